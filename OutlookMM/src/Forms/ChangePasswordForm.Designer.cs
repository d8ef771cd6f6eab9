namespace OutlookMM.Forms
{
    partial class ChangePasswordForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangePasswordForm));
            this.lOldPassword = new System.Windows.Forms.Label();
            this.lNewPassword = new System.Windows.Forms.Label();
            this.lConfirmPassword = new System.Windows.Forms.Label();
            this.tbOldPassword = new System.Windows.Forms.TextBox();
            this.tbNewPassword = new System.Windows.Forms.TextBox();
            this.tbConfirmPassword = new System.Windows.Forms.TextBox();
            this.bChange = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lOldPassword
            // 
            resources.ApplyResources(this.lOldPassword, "lOldPassword");
            this.lOldPassword.Name = "lOldPassword";
            // 
            // lNewPassword
            // 
            resources.ApplyResources(this.lNewPassword, "lNewPassword");
            this.lNewPassword.Name = "lNewPassword";
            // 
            // lConfirmPassword
            // 
            resources.ApplyResources(this.lConfirmPassword, "lConfirmPassword");
            this.lConfirmPassword.Name = "lConfirmPassword";
            // 
            // tbOldPassword
            // 
            resources.ApplyResources(this.tbOldPassword, "tbOldPasswod");
            this.tbOldPassword.Name = "tbOldPasswod";
            // 
            // tbNewPassword
            // 
            resources.ApplyResources(this.tbNewPassword, "tbNewPassword");
            this.tbNewPassword.Name = "tbNewPassword";
            // 
            // tbConfirmPassword
            // 
            resources.ApplyResources(this.tbConfirmPassword, "tbConfirmPassword");
            this.tbConfirmPassword.Name = "tbConfirmPassword";
            // 
            // bChange
            // 
            resources.ApplyResources(this.bChange, "bChange");
            this.bChange.Name = "bChange";
            this.bChange.UseVisualStyleBackColor = true;
            this.bChange.Click += new System.EventHandler(this.bChange_Click);
            // 
            // ChangePasswordForm
            // 
            this.AcceptButton = this.bChange;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bChange);
            this.Controls.Add(this.tbConfirmPassword);
            this.Controls.Add(this.tbNewPassword);
            this.Controls.Add(this.tbOldPassword);
            this.Controls.Add(this.lConfirmPassword);
            this.Controls.Add(this.lNewPassword);
            this.Controls.Add(this.lOldPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasswordForm";
            this.Load += new System.EventHandler(this.ChangePasswordForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lOldPassword;
        private System.Windows.Forms.Label lNewPassword;
        private System.Windows.Forms.Label lConfirmPassword;
        private System.Windows.Forms.TextBox tbOldPassword;
        private System.Windows.Forms.TextBox tbNewPassword;
        private System.Windows.Forms.TextBox tbConfirmPassword;
        private System.Windows.Forms.Button bChange;
    }
}
