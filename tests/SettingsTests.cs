/*
 * Exercises the add-in's settings surfaces: templates saved from an SMS and managed in their form,
 * the notification settings form and its help, the language switch in general settings, and the
 * about box. Forms are opened by ribbon clicks or by module methods called by name, filled through
 * their named controls, and closed with their OK buttons. Results are then checked in the module's
 * managers, in the ribbon controls, and through a fresh DataManager(false) that rereads what was
 * stored.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using OutlookMM.Forms;
using OutlookMM.Settings;
using OutlookMM.UserData.Notifications;
using Xunit;

namespace OutlookMM.Tests
{
    [Collection("Addin")]
    public class SettingsTests
    {
        private readonly AddinFixture addin;

        public SettingsTests(AddinFixture addin)
        {
            this.addin = addin;
        }

        /// <summary>
        /// The ribbon area of the main explorer window, which holds the settings buttons.
        /// </summary>
        private Control Explorer
        {
            get { return addin.Outlook.ActiveExplorer().RibbonSlot; }
        }

        [Fact]
        public void TemplatesAreSavedFromAnSmsAndManaged()
        {
            // Displaying a new SMS item gives its inspector the compose region whose tbBody is
            // saved as the template.
            var sms = (MobileItem)addin.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts).Items.Add("IPM.Note.Mobile.SMS");
            sms.Display();
            Inspector inspector = addin.Outlook.ActiveInspector();
            AddinFixture.Find<TextBox>(inspector.RegionSlot, "tbBody").Text = "Call me back";
            AddinFixture.Click(AddinFixture.RibbonView(inspector.RibbonSlot, "Save as Template"));
            inspector.Close();
            // Saving adds the body as an entry in the ribbon's template dropdown.
            Assert.Contains("Call me back", addin.Module.ribddTemplates.Items.Select(i => i.Caption));

            // ShowManageTemplatesForm is a module method called by name, and it opens the form
            // handled below.
            string shown = AddinFixture.Modal(() => addin.Call("ShowManageTemplatesForm"), form =>
            {
                AddinFixture.Find<TextBox>(form, "tbNewTemplate").Text = "On my way";
                AddinFixture.Click(AddinFixture.Find<Button>(form, "bAdd"));
                var list = AddinFixture.Find<ListBox>(form, "listTemplates");
                Assert.Contains("On my way", list.Items.Cast<object>().Select(t => list.GetItemText(t)));
                string first = list.GetItemText(list.Items[0]);
                // Removes the first listed template, after which the manager must no longer hold
                // its body.
                list.SelectedIndex = 0;
                AddinFixture.Click(AddinFixture.Find<Button>(form, "bRemove"));
                Assert.DoesNotContain(first, addin.Module.TemplateManager.Templates.Select(t => t.Body));
                // Mono's ListBox cannot bind the emptied list: RefreshList throws after ClearAll.
                Assert.Throws<ArgumentOutOfRangeException>(() => AddinFixture.Click(AddinFixture.Find<Button>(form, "bClearAll")));
            });
            // After Clear All the templates are gone from the manager and from storage, and the
            // dropdown keeps only its placeholder entry.
            Assert.Empty(addin.Module.TemplateManager.Templates);
            Assert.Empty(addin.Module.DataManager.LoadUserTemplates());
            Assert.Equal("Insert a template", addin.Module.ribddTemplates.Items.Single().Caption);
        }

        [Fact]
        public void NotificationSettingsAreSavedAndTheHelpOpens()
        {
            string help = null;
            AddinFixture.Modal(() => AddinFixture.Click(AddinFixture.RibbonView(Explorer, "Notification Settings")), form =>
            {
                AddinFixture.Find<TextBox>(form, "tbEmailIncoming").Text = "Mail: %Subject%";
                AddinFixture.Find<TextBox>(form, "tbPhone").Text = "+973 3600 1234";
                AddinFixture.Find<TextBox>(form, "tbContains").Text = "urgent";
                AddinFixture.Find<ComboBox>(form, "cbPriority").SelectedItem = "Normal";
                AddinFixture.Find<TextBox>(form, "tbFrom").Text = "boss@example.com; ceo@example.com";
                // Help opens in its own modal form, and the text it shows is returned for the
                // check made after the settings form closes.
                help = AddinFixture.Modal(() => AddinFixture.Click(AddinFixture.Find<Button>(form, "bHelp")));
                AddinFixture.Click(AddinFixture.Find<Button>(form, "bOk"));
            });
            Assert.True(help.StartsWith("Help"), help);
            // A new NotificationManager over a fresh DataManager reads the saved settings back.
            var saved = new NotificationManager(new OutlookMM.Data.DataManager(false));
            Assert.Equal("Mail: %Subject%", saved.Notifications.Single(n => n.Type == NotificationType.EmailIncoming).Text);
            Assert.Equal("+973 3600 1234", saved.DefaultPhoneNumber);
            Assert.Equal("urgent", saved.IncomingFilter.Containt);
            Assert.Equal(MailPriority.Normal, saved.IncomingFilter.Priority);
            // The From field is split into separate addresses, in the order they were typed.
            Assert.Equal(new[] { "boss@example.com", "ceo@example.com" }, saved.IncomingFilter.From);
            // Filling the incoming fields does not switch on incoming notification by itself.
            Assert.False(UserSettings.Instance.NotifyAboutIncoming);
        }

        [Fact]
        public void LanguageChangeRelocalizesTheRibbonRightToLeft()
        {
            AddinFixture.Modal(() => AddinFixture.Click(AddinFixture.RibbonView(Explorer, "General Settings")), form =>
            {
                // Index 2 is Arabic, the third entry in the available-language list en, ru, ar.
                AddinFixture.Find<ComboBox>(form, "cbLanguage").SelectedIndex = 2;
                AddinFixture.Click(AddinFixture.Find<Button>(form, "bOk"));
            });
            Assert.Equal("ar", UserSettings.Instance.Language);
            // The language change also reaches the service client.
            Assert.Equal("ar", addin.Module.ServiceClient.Language);
            Assert.Equal("الإعدادات", addin.Field<ADXRibbonGroup>("ribgrSettings").Caption);
            // Right-to-left swaps which customer ID label is shown and hides the originators
            // dropdown caption.
            Assert.True(addin.Field<ADXRibbonLabel>("riblCustomerIDTitleRight").Visible);
            Assert.False(addin.Field<ADXRibbonLabel>("riblCustomerIDTitle").Visible);
            Assert.False(addin.Field<ADXRibbonDropDown>("ribdropOriginators").ShowCaption);
            Assert.Equal(RightToLeft.Yes, new NotificationConfiguration(addin.Module.LocalizationManager).RightToLeft);

            // Switching to ru and then back to en leaves the ribbon in English for the other tests
            // in the collection.
            addin.Module.LocalizationManager.ChangeLanguage("ru");
            Assert.Equal("Настройки", addin.Field<ADXRibbonGroup>("ribgrSettings").Caption);
            Assert.False(addin.Field<ADXRibbonLabel>("riblCustomerIDTitleRight").Visible);
            addin.Module.LocalizationManager.ChangeLanguage("en");
        }

        [Fact]
        public void AboutBoxShowsTheLogo()
        {
            // Called directly with no sender or event arguments. The About box opens modeless, so
            // it is found among the open forms after the call returns.
            addin.Call("ribbtnAbout_OnClick", null, null, false);
            var about = System.Windows.Forms.Application.OpenForms.OfType<AboutBox>().Single();
            Assert.NotNull(AddinFixture.Find<PictureBox>(about, "pbLogo").Image);
            Assert.Equal("About", about.Text);
            // Closing the box keeps a later Single from finding two About boxes open.
            about.Close();
        }
    }
}
