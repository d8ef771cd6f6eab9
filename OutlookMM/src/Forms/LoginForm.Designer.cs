namespace OutlookMM.Forms
{
	partial class LoginForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
			this.gbLoginDetails = new System.Windows.Forms.GroupBox();
			this.cbKeepMeLogin = new System.Windows.Forms.CheckBox();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.linkChangePassword = new System.Windows.Forms.LinkLabel();
			this.bLogIn = new System.Windows.Forms.Button();
			this.tbCustomerID = new System.Windows.Forms.TextBox();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.tbUserName = new System.Windows.Forms.TextBox();
			this.lCustomerID = new System.Windows.Forms.Label();
			this.lPassword = new System.Windows.Forms.Label();
			this.lUserName = new System.Windows.Forms.Label();
			this.lError = new System.Windows.Forms.Label();
			this.gbLoginDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbLoginDetails
			// 
			resources.ApplyResources(this.gbLoginDetails, "gbLoginDetails");
			this.gbLoginDetails.Controls.Add(this.cbKeepMeLogin);
			this.gbLoginDetails.Controls.Add(this.progressBar);
			this.gbLoginDetails.Controls.Add(this.linkChangePassword);
			this.gbLoginDetails.Controls.Add(this.bLogIn);
			this.gbLoginDetails.Controls.Add(this.tbCustomerID);
			this.gbLoginDetails.Controls.Add(this.tbPassword);
			this.gbLoginDetails.Controls.Add(this.tbUserName);
			this.gbLoginDetails.Controls.Add(this.lCustomerID);
			this.gbLoginDetails.Controls.Add(this.lPassword);
			this.gbLoginDetails.Controls.Add(this.lUserName);
			this.gbLoginDetails.Name = "gbLoginDetails";
			this.gbLoginDetails.TabStop = false;
			// 
			// cbKeepMeLogin
			// 
			resources.ApplyResources(this.cbKeepMeLogin, "cbKeepMeLogin");
			this.cbKeepMeLogin.Name = "cbKeepMeLogin";
			this.cbKeepMeLogin.UseVisualStyleBackColor = true;
			this.cbKeepMeLogin.CheckedChanged += new System.EventHandler(this.cbKeepMeLogin_CheckedChanged);
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			// 
			// linkChangePassword
			// 
			resources.ApplyResources(this.linkChangePassword, "linkChangePassword");
			this.linkChangePassword.Name = "linkChangePassword";
			this.linkChangePassword.TabStop = true;
			this.linkChangePassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkChangePassword_LinkClicked);
			// 
			// bLogIn
			// 
			resources.ApplyResources(this.bLogIn, "bLogIn");
			this.bLogIn.Name = "bLogIn";
			this.bLogIn.UseVisualStyleBackColor = true;
			this.bLogIn.Click += new System.EventHandler(this.bLogIn_Click);
			// 
			// tbCustomerID
			// 
			resources.ApplyResources(this.tbCustomerID, "tbCustomerID");
			this.tbCustomerID.Name = "tbCustomerID";
			// 
			// tbPassword
			// 
			resources.ApplyResources(this.tbPassword, "tbPassword");
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.UseSystemPasswordChar = true;
			// 
			// tbUserName
			// 
			resources.ApplyResources(this.tbUserName, "tbUserName");
			this.tbUserName.Name = "tbUserName";
			// 
			// lCustomerID
			// 
			resources.ApplyResources(this.lCustomerID, "lCustomerID");
			this.lCustomerID.Name = "lCustomerID";
			// 
			// lPassword
			// 
			resources.ApplyResources(this.lPassword, "lPassword");
			this.lPassword.Name = "lPassword";
			// 
			// lUserName
			// 
			resources.ApplyResources(this.lUserName, "lUserName");
			this.lUserName.Name = "lUserName";
			// 
			// lError
			// 
			resources.ApplyResources(this.lError, "lError");
			this.lError.ForeColor = System.Drawing.Color.Red;
			this.lError.Name = "lError";
			// 
			// LoginForm
			// 
			this.AcceptButton = this.bLogIn;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lError);
			this.Controls.Add(this.gbLoginDetails);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginForm";
			this.Load += new System.EventHandler(this.LoginForm_Load);
			this.gbLoginDetails.ResumeLayout(false);
			this.gbLoginDetails.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.GroupBox gbLoginDetails;
		private System.Windows.Forms.TextBox tbCustomerID;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.TextBox tbUserName;
		private System.Windows.Forms.Label lCustomerID;
		private System.Windows.Forms.Label lPassword;
		private System.Windows.Forms.Label lUserName;
		private System.Windows.Forms.Label lError;
		private System.Windows.Forms.Button bLogIn;
		private System.Windows.Forms.LinkLabel linkChangePassword;
		private System.Windows.Forms.CheckBox cbKeepMeLogin;
		private System.Windows.Forms.ProgressBar progressBar;

	}
}
