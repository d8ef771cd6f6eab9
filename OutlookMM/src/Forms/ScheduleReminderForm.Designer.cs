namespace OutlookMM.Forms
{
    partial class ScheduleReminderForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleReminderForm));
            this.bTo = new System.Windows.Forms.Button();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.rbDate = new System.Windows.Forms.RadioButton();
            this.rbDelay = new System.Windows.Forms.RadioButton();
            this.combDelay = new System.Windows.Forms.ComboBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.bSend = new System.Windows.Forms.Button();
            this.lRemindBefore = new System.Windows.Forms.Label();
            this.lRemindAt = new System.Windows.Forms.Label();
            this.tbTo = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // bTo
            // 
            resources.ApplyResources(this.bTo, "bTo");
            this.bTo.Name = "bTo";
            this.bTo.UseVisualStyleBackColor = true;
            this.bTo.Click += new System.EventHandler(this.bTo_Click);
            // 
            // tbMessage
            // 
            resources.ApplyResources(this.tbMessage, "tbMessage");
            this.tbMessage.Name = "tbMessage";
            // 
            // rbDate
            // 
            resources.ApplyResources(this.rbDate, "rbDate");
            this.rbDate.Name = "rbDate";
            this.rbDate.TabStop = true;
            this.rbDate.UseVisualStyleBackColor = true;
            this.rbDate.CheckedChanged += new System.EventHandler(this.rbDate_CheckedChanged);
            // 
            // rbDelay
            // 
            resources.ApplyResources(this.rbDelay, "rbDelay");
            this.rbDelay.Checked = true;
            this.rbDelay.Name = "rbDelay";
            this.rbDelay.TabStop = true;
            this.rbDelay.UseVisualStyleBackColor = true;
            this.rbDelay.CheckedChanged += new System.EventHandler(this.rbDelay_CheckedChanged);
            // 
            // combDelay
            // 
            this.combDelay.FormattingEnabled = true;
            resources.ApplyResources(this.combDelay, "combDelay");
            this.combDelay.Name = "combDelay";
            // 
            // dtpDate
            // 
            resources.ApplyResources(this.dtpDate, "dtpDate");
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Value = new System.DateTime(2012, 10, 26, 20, 0, 26, 0);
            // 
            // bSend
            // 
            resources.ApplyResources(this.bSend, "bSend");
            this.bSend.Image = global::OutlookMM.Properties.Resources.Notify_Receiver;
            this.bSend.Name = "bSend";
            this.bSend.UseVisualStyleBackColor = true;
            this.bSend.Click += new System.EventHandler(this.bSend_Click);
            // 
            // lRemindBefore
            // 
            resources.ApplyResources(this.lRemindBefore, "lRemindBefore");
            this.lRemindBefore.Name = "lRemindBefore";
            // 
            // lRemindAt
            // 
            resources.ApplyResources(this.lRemindAt, "lRemindAt");
            this.lRemindAt.Name = "lRemindAt";
            // 
            // tbTo
            // 
            resources.ApplyResources(this.tbTo, "tbTo");
            this.tbTo.Name = "tbTo";
            this.tbTo.Leave += new System.EventHandler(this.tbTo_Leave);
            this.tbTo.SelectionChanged += new System.EventHandler(this.tbTo_SelectionChanged);
            this.tbTo.TextChanged += new System.EventHandler(this.tbTo_TextChanged);
            // 
            // ScheduleReminderForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbTo);
            this.Controls.Add(this.lRemindAt);
            this.Controls.Add(this.lRemindBefore);
            this.Controls.Add(this.bSend);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.combDelay);
            this.Controls.Add(this.rbDelay);
            this.Controls.Add(this.rbDate);
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.bTo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScheduleReminderForm";
            this.Load += new System.EventHandler(this.SheduleReminderForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bTo;
        private System.Windows.Forms.TextBox tbMessage;
        private System.Windows.Forms.RadioButton rbDate;
        private System.Windows.Forms.RadioButton rbDelay;
        private System.Windows.Forms.ComboBox combDelay;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Button bSend;
        private System.Windows.Forms.Label lRemindBefore;
        private System.Windows.Forms.Label lRemindAt;
        private System.Windows.Forms.RichTextBox tbTo;
    }
}
