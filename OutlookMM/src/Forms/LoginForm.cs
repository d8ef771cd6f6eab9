/*
 * Collects a user name, customer ID and password and drives sign-in and sign-out through the
 * add-in's AccountManager. The constructor fills the fields from the current account, mirrors the
 * keep-me-logged-in setting and subscribes to the manager's Login, Logout and LoginError events,
 * which OnClosing removes again. One button toggles between LogIn, which validates the fields and
 * starts a login, and LogOut. The progress bar shows 35 after a login starts, 60 while the manager
 * reports one in progress and 100 when logged in, and is hidden at 0.
 */
using System;
using System.Windows.Forms;
using OutlookMM.Accounts;
using OutlookMM.Settings;
using OutlookMM.Errors;
using OutlookMM.Localization;

namespace OutlookMM.Forms
{
    /// <summary>
    /// Login form
    /// </summary>
    public partial class LoginForm : Form
    {
        AccountManager AccountManager;
        LocalizationManager Localization;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="localization">Localization manager</param>
        public LoginForm(LocalizationManager localization)
        {
            Localization = localization;
            // Set before InitializeComponent so that the ApplyResources calls inside it load
            // resources for the chosen culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = Localization.CurrentCultureInfo;

            InitializeComponent();

            // Get account info
            AccountManager = AddinModule.CurrentInstance.AccountManager;
            // A logged-in account prefills all three fields, so logging out and back in needs no
            // retyping.
            if (AccountManager.Current.IsLogin)
            {
                tbCustomerID.Text = AccountManager.Current.CustomerID.ToString();
                tbPassword.Text = AccountManager.Current.Password;
                tbUserName.Text = AccountManager.Current.UserName;
            }

            // Get remember account flag
            cbKeepMeLogin.Checked = UserSettings.Instance.KeepMeLogin;

            linkChangePassword.Visible = GlobalSettings.Instance.AllowChangePassword;

            // subscribe for log in/log out event
            AccountManager.Login += AccountManager_Login;
            AccountManager.Logout += AccountManager_Logout;
            AccountManager.LoginError += AccountManager_LoginError;

            // Must run before the branch below, because it sets the button to the login text that
            // the logged-in case then replaces with the logout text.
            ApplyLocalization();
            SetProgress(0);

            // A login already under way shows 60 and disables the button until the Login or
            // LoginError handler re-enables it.
            if (AccountManager.IsInLoginProcess)
            {
                SetProgress(60);
                bLogIn.Enabled = false;
            }
            else if (AccountManager.Current.IsLogin)
            {
                SetProgress(100);
                bLogIn.Text = Localization.Sentences.LogoutButton;
            }
        }

        /// <summary>
        /// Zero hides the bar instead of showing it empty. ProgressBar.Value throws for a value
        /// outside the bar's Minimum..Maximum range, and the catch then hides the bar rather than
        /// failing.
        /// </summary>
        private void SetProgress(int progress)
        {
            try
            {
                if (progress == 0)
                    progressBar.Visible = false;
                else
                {
                    progressBar.Visible = true;
                    progressBar.Value = progress;
                }
            }
            catch
            {
                progressBar.Visible = false;
            }
        }

        /// <summary>
        /// Returns the form to its logged-out state and then reports the failure. IncorrectResponse
        /// gets a localized text; any other exception shows its own message.
        /// </summary>
        private void AccountManager_LoginError(object sender, ExceptionEventArgs e)
        {
            Action action = new Action(() =>
            {
                SetProgress(0);
                bLogIn.Enabled = true;
                bLogIn.Text = Localization.Sentences.LoginButton;
                linkChangePassword.Visible = false;
            });

            // Invoke waits for the reset to finish, so the controls are updated before the message
            // box appears.
            if (this.InvokeRequired)
                this.Invoke(action);
            else
                action();

            string message;

            if (e.Exception is OutlookMM.ServiceClient.IncorrectResponse)
                message = Localization.Sentences.Error_BadResponse;
            else
                message = e.Exception.Message;

            ErrorMessageBox.Show(message, false);
        }

		/// <summary>
		/// Same reset as after a login error, with no message.
		/// </summary>
		private void AccountManager_Logout(object sender, EventArgs args)
		{
			Action action = new Action(() =>
			{
				SetProgress(0);
				bLogIn.Enabled = true;
				bLogIn.Text = Localization.Sentences.LoginButton;
				linkChangePassword.Visible = false;
			});

			if (this.InvokeRequired)
				this.Invoke(action);
			else
				action();
		}

		/// <summary>
		/// Shows the logged-in state and closes the form. Closing goes through OnClosing, which
		/// unsubscribes from these events.
		/// </summary>
		private void AccountManager_Login(object sender, EventArgs args)
		{
			Action action = new Action(() =>
			{
				SetProgress(100);
				bLogIn.Enabled = true;
				bLogIn.Text = Localization.Sentences.LogoutButton;
				linkChangePassword.Visible = true;

				Close();
			});

			if (this.InvokeRequired)
				this.Invoke(action);
			else
				action();
		}

		/// <summary>
		/// Replaces the resource texts with the localization manager's sentences, including the
		/// button caption.
		/// </summary>
		private void ApplyLocalization()
		{
			// Localize window
			Text = Localization.Sentences.LoginWindowName;
			gbLoginDetails.Text = Localization.Sentences.LoginWindowAccountDetailsPanelTitle;
			lUserName.Text = Localization.Sentences.LoginWindowUserName;
			lCustomerID.Text = Localization.Sentences.LoginWindowCustomerID;
			lPassword.Text = Localization.Sentences.LoginWindowPassword;
			linkChangePassword.Text = Localization.Sentences.LoginWindowChangePasswordLink;
			cbKeepMeLogin.Text = Localization.Sentences.LoginWindowKeepMeLoginFlag;
			bLogIn.Text = Localization.Sentences.LoginWindowLoginButton;
		}

        /// <summary>
        /// Checks the fields in order: customer ID empty, customer ID not an integer, password
        /// empty, user name empty. The first failure is written to lError and no login starts. For
        /// example, "12a" gives Error_InvalidCustomerID. The empty-field message is formatted with
        /// the label's text, so it names the field.
        /// </summary>
        private void LogIn()
        {
            lError.Text = "";
            if (tbCustomerID.Text == "")
            {
                lError.Text = string.Format(Localization.Sentences.Error_EmptyField, lCustomerID.Text);
            }
            else
            {
                int customerId;
                if (!int.TryParse(tbCustomerID.Text, out customerId))
                {
                    lError.Text = Localization.Sentences.Error_InvalidCustomerID;
                }
                else if (tbPassword.Text == "")
                {
                    lError.Text = string.Format(Localization.Sentences.Error_EmptyField, lPassword.Text);
                }
                else if (tbUserName.Text == "")
                {
                    lError.Text = string.Format(Localization.Sentences.Error_EmptyField, lUserName.Text);
                }
                else
                {
                    try
                    {
                        // Any current session is ended first. The button stays disabled until the
                        // Login or LoginError handler, or the catch below, re-enables it.
                        AccountManager.LogOut();
                        bLogIn.Enabled = false;
                        AccountManager.LogIn(tbUserName.Text, customerId, tbPassword.Text);
                        // The result of the login arrives later through the Login or LoginError
                        // event; 35 only marks that it has started.
                        SetProgress(35);
                        lError.Text = "";
                    }
                    catch (Exception exception)
                    {
                        // No handler runs after a throw, so the button is turned back on here.
                        bLogIn.Enabled = true;
                        // Show error window
                        ErrorMessageBox.Show(exception.Message, false);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the password but keeps the user name and customer ID for the next login.
        /// </summary>
        private void LogOut()
        {
            SetProgress(0);
            lError.Text = "";
            tbPassword.Text = string.Empty;

            AccountManager.LogOut();

            // Reset remember account flag
            UserSettings.Instance.KeepMeLogin = false;
            // Resetting the check box raises CheckedChanged when it was checked, which writes the
            // same false value to the settings again.
            cbKeepMeLogin.Checked = false;
        }

        private void bLogIn_Click(object sender, EventArgs e)
        {
            // The choice follows the account state, not the button caption.
            if (!AccountManager.Current.IsLogin)
                LogIn();
            else
                LogOut();
        }

        private void cbKeepMeLogin_CheckedChanged(object sender, EventArgs e)
        {
            // Saved on every change, not when the form closes.
            UserSettings.Instance.KeepMeLogin = cbKeepMeLogin.Checked;
        }

        private void linkChangePassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ChangePasswordForm form = new ChangePasswordForm(Localization, AccountManager);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The account already holds the new password after an OK result, so the field is
                // refreshed from it.
                tbPassword.Text = AccountManager.Current.Password;
                lError.Text = Localization.Sentences.ChangePasswordSuccess;
            }
            // A dialog shown with ShowDialog is not disposed when it closes.
            form.Dispose();
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor: the link shows only when GlobalSettings allows it and a
            // user is logged in.
            linkChangePassword.Visible = GlobalSettings.Instance.AllowChangePassword && AccountManager.Current.IsLogin;
        }

        /// <summary>
        /// Runs on every close, including the one started by the Login handler.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            AccountManager.Login -= AccountManager_Login;
            AccountManager.Logout -= AccountManager_Logout;
            AccountManager.LoginError -= AccountManager_LoginError;

            base.OnClosing(e);
        }
    }
}
