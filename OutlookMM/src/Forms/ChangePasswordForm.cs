/*
 * Dialog that changes the current account's password. It checks the three fields together, shows
 * every failed check in one message box, and only then asks AccountManager to change it. The UI
 * culture is set from LocalizationManager before the designer code runs. The Load handler then
 * replaces the label, button and title texts with localized sentences.
 */
using System;
using System.Windows.Forms;
using OutlookMM.Localization;
using System.Threading;
using OutlookMM.Accounts;
using OutlookMM.Errors;
using AddinExpress.MSO;

namespace OutlookMM.Forms
{
    public partial class ChangePasswordForm : Form
    {
        private LocalizationManager Localization;
        private AccountManager AccountManager;

        public ChangePasswordForm(LocalizationManager localization, AccountManager accountManager)
        {
            this.Localization = localization;
            
            // This must come before InitializeComponent, because the designer's ApplyResources
            // calls read resources for the current UI culture.
            Thread.CurrentThread.CurrentUICulture = Localization.CurrentCultureInfo;
            
            InitializeComponent();
            AccountManager = accountManager;
        }

        private void ChangePasswordForm_Load(object sender, EventArgs e)
        {
            ApplyLocalization();
        }

        private void ApplyLocalization()
        {
            lConfirmPassword.Text = Localization.Sentences.ChangePasswordConfirmPasswordLabel;
            lOldPassword.Text = Localization.Sentences.ChangePasswordOldPasswordLabel;
            lNewPassword.Text = Localization.Sentences.ChangePasswordNewPasswordLabel;
            Text = Localization.Sentences.ChangePasswordWindowName;
            bChange.Text = Localization.Sentences.ConfirmButton;
        }

        private void bChange_Click(object sender, EventArgs e)
        {
            try
            {
                ErrorCollection errors = new ErrorCollection();
                if (tbNewPassword.Text == string.Empty)
                {
                    errors.Errors.Add(Localization.Sentences.Error_ChangePassword_Empty);
                }

                if (tbNewPassword.Text != tbConfirmPassword.Text)
                {
                    errors.Errors.Add(Localization.Sentences.Error_ChangePassword_NotMatch);
                }

                // The old password is compared with the current account's Password. For example,
                // an empty new password in both boxes plus a wrong old one gives two errors, Empty
                // and Incorrect, but not NotMatch.
                if (tbOldPassword.Text != AccountManager.Current.Password)
                {
                    errors.Errors.Add(Localization.Sentences.Error_IncorrectPassword);
                }

                if (!errors.IsEmpty)
                {
                    ErrorMessageBox.Show(errors.GetListOfErrors(), false);
                    return;
                }

                // The form closes with DialogResult.OK only when ChangePassword returns true. On
                // false it stays open for another try.
                if (AccountManager.ChangePassword(tbNewPassword.Text))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                ErrorMessageBox.Show(ex.Message, false);
            }
        }
    }
}
