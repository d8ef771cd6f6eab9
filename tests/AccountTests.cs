/*
 * Tests the add-in's account flow through the shared add-in fixture. Logging in fills the ribbon's
 * user label and originator list, and logging out clears the login. The login form checks its
 * fields in a set order, and the change-password form reports all its errors before it changes the
 * password on the service. Keep me logged in stores the account so that a later TryLogin logs in
 * with it. The tests share the add-in and the settings singletons, so each test that changes them
 * sets them back before it ends.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using OutlookMM.Forms;
using OutlookMM.ServiceClient;
using OutlookMM.Settings;
using Xunit;

namespace OutlookMM.Tests
{
    /// <summary>
    /// xUnit gives every class in this collection one AddinFixture instance and runs those classes
    /// one after another, so login state and settings carry over from test to test.
    /// </summary>
    [Collection("Addin")]
    public class AccountTests
    {
        private readonly AddinFixture addin;

        public AccountTests(AddinFixture addin)
        {
            this.addin = addin;
        }

        [Fact]
        public void LogInShowsUserAndOriginatorsAndLogOutClearsThem()
        {
            // LogIn returns the exception that the LoginError event carried, or null if no error
            // was raised.
            Exception error = addin.LogIn("demo", 1001, "demo123");
            // Mono has no Dispatcher.Invoke(Action): the add-in's Login handler fails there and
            // the account manager reports that as a login error; the account is logged in.
            Assert.IsType<MissingMethodException>(error);
            var account = addin.Module.AccountManager.Current;
            Assert.True(account.IsLogin);
            // The names are compared in order, so the originators of customer 1001 must come back
            // as Alpha and then Zeta.
            Assert.Equal(new[] { "Alpha", "Zeta" }, account.Originators.Select(o => o.Name));
            Assert.Equal("Logout", addin.Field<ADXRibbonButton>("ribbtnLogIN").Caption);
            Assert.Equal("demo", addin.Field<ADXRibbonLabel>("riblUserName").Caption);
            // One dropdown item per originator, two here.
            Assert.Equal(2, addin.Field<ADXRibbonDropDown>("ribdropOriginators").Items.Count);

            // Choosing an originator in the explorer's ribbon selects it for the next sends.
            var combo = AddinFixture.All(addin.Outlook.ActiveExplorer().RibbonSlot).OfType<ComboBox>().First(c => c.Items.Contains("Zeta"));
            // Index 1 is Zeta, given the Alpha, Zeta order checked above.
            combo.SelectedIndex = 1;
            Assert.Equal("Zeta", account.CurrentOriginator);
            // Selects Alpha again, so later tests send with the first originator.
            combo.SelectedIndex = 0;

            // The ribbon's Logout; the add-in's Logout handler stops at the Dispatcher too.
            AddinFixture.Click(AddinFixture.RibbonView(addin.Outlook.ActiveExplorer().RibbonSlot, "Logout"));
            // The account manager is read again and not through the local variable, in case
            // logging out replaces Current.
            Assert.False(addin.Module.AccountManager.Current.IsLogin);
        }

        [Fact]
        public void LoginFormChecksItsFieldsInOrder()
        {
            // The form is built directly rather than opened from the ribbon, so nothing is sent to
            // the service unless the checks pass.
            var form = new LoginForm(addin.Module.LocalizationManager);
            form.Show();
            // The form stays open between calls, so each call overwrites all three fields before
            // it clicks and then reads the error label.
            Func<string, string, string, string> logIn = (customer, user, password) =>
            {
                AddinFixture.Find<TextBox>(form, "tbCustomerID").Text = customer;
                AddinFixture.Find<TextBox>(form, "tbUserName").Text = user;
                AddinFixture.Find<TextBox>(form, "tbPassword").Text = password;
                AddinFixture.Click(AddinFixture.Find<Button>(form, "bLogIn"));
                return AddinFixture.Find<Label>(form, "lError").Text;
            };
            // All three fields are empty, yet only the customer ID is reported, so that field is
            // checked first.
            Assert.Equal("The field \"Customer ID\" is empty.", logIn("", "", ""));
            // The number check comes before the other fields, because user and password are both
            // filled here.
            Assert.Equal("The customer ID must be a number.", logIn("abc", "demo", "demo123"));
            // User name and password are both empty, yet the password is reported, so it is
            // checked before the user name.
            Assert.Equal("The field \"Password\" is empty.", logIn("1001", "", ""));
            Assert.Equal("The field \"User name\" is empty.", logIn("1001", "", "demo123"));
            form.Close();
        }

        [Fact]
        public void ChangePasswordChecksThenChangesIt()
        {
            addin.LogIn("one", 1003, "one123");
            // The global setting hides the Login dialog's link even while a user is logged in.
            GlobalSettings.Instance.AllowChangePassword = false;
            var login = new LoginForm(addin.Module.LocalizationManager);
            login.Show();
            Assert.False(AddinFixture.Find<LinkLabel>(login, "linkChangePassword").Visible);
            login.Close();
            GlobalSettings.Instance.AllowChangePassword = true;
            var form = new ChangePasswordForm(addin.Module.LocalizationManager, addin.Module.AccountManager);
            form.Show();
            Func<string, string, string, string> change = (old, password, confirm) =>
            {
                AddinFixture.Find<TextBox>(form, "tbOldPasswod").Text = old;
                AddinFixture.Find<TextBox>(form, "tbNewPassword").Text = password;
                AddinFixture.Find<TextBox>(form, "tbConfirmPassword").Text = confirm;
                return AddinFixture.Modal(() => AddinFixture.Click(AddinFixture.Find<Button>(form, "bChange")));
            };
            // Modal closes each message box that the click opens and returns their texts, so all
            // three messages appearing together show that the form reports every failed check at
            // once.
            string errors = change("bad", "", "x");
            Assert.Contains("The new password is empty.", errors);
            Assert.Contains("The passwords do not match.", errors);
            Assert.Contains("The old password is incorrect.", errors);
            // Correct input opens no message box, so Modal returns the empty string.
            Assert.Equal("", change("one123", "two456", "two456"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // A fresh service client confirms that the service now accepts the new password.
            Assert.True(new CYSAVANServiceClient(ServiceClientTests.Url, "en").LoadUser(1003, "one", "two456"));
            // Sets the password back to one123 so that other tests can log in as "one" again.
            Assert.True(addin.Module.AccountManager.ChangePassword("one123"));
            addin.LogOut();
        }

        [Fact]
        public void KeepMeLoggedInSavesTheAccountForTheNextStart()
        {
            var form = new LoginForm(addin.Module.LocalizationManager);
            form.Show();
            // Closing the form right after ticking the box must be enough to store the flag in
            // UserSettings.
            AddinFixture.Find<CheckBox>(form, "cbKeepMeLogin").Checked = true;
            form.Close();
            Assert.True(UserSettings.Instance.KeepMeLogin);
            addin.LogIn("demo", 1001, "demo123");
            var saved = addin.Module.DataManager.ReadSavedAccountFromDataSource();
            // The saved account reads back with the plain password, while the user XML checked
            // next must not hold it in plain text.
            Assert.Equal("demo123", saved.Password);
            Assert.DoesNotContain("demo123", addin.Module.DataManager.LoadUserXMLData().ToString());

            // The next start: AddinStartupComplete's TryLogin (Mono stops start-up before it, at
            // Marshal.ReleaseComObject in AssociateFolder) logs in with the saved account.
            addin.LogOut();
            // The flag and the account are set again after LogOut, so TryLogin does not depend on
            // what logging out left behind.
            UserSettings.Instance.KeepMeLogin = true;
            addin.Module.DataManager.SaveAccountToDataSource("1001", "demo", "demo123");
            addin.Call("TryLogin");
            // WaitFor polls up to 300 times at 50 ms while pumping messages, because the login
            // runs off this thread.
            AddinFixture.WaitFor(() => addin.Module.AccountManager.Current.IsLogin);
            // Clears the flag so that later tests do not log in on their own.
            UserSettings.Instance.KeepMeLogin = false;
            addin.LogOut();
        }
    }
}
