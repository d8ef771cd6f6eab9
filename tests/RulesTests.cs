/*
 * Runs the converter, the macros, the settings and the data files against the live add-in.
 * Converter is internal to the add-in, so its static methods are reached by reflection through the
 * add-in assembly. Invocation errors are unwrapped so that assertions see the method's own
 * exception type. Persistence checks write through the module's DataManager and read back through
 * a fresh DataManager(false), so they see what was stored rather than the writing instance's
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Interop.Outlook;
using OutlookMessageWrapper;
using OutlookMM.Data;
using OutlookMM.Macros;
using OutlookMM.Settings;
using OutlookMM.UserData.Notifications;
using Xunit;

namespace OutlookMM.Tests
{
    /// <summary>The rules the jobs rest on: the converter, the macros, settings parsing and the data files.</summary>
    [Collection("Addin")]
    public class RulesTests
    {
        private readonly AddinFixture addin;

        public RulesTests(AddinFixture addin)
        {
            this.addin = addin;
        }

        /// <summary>
        /// The type and method are looked up by name, so renaming either one shows up here as a
        /// NullReferenceException, not as a build error.
        /// </summary>
        private static object Converter(string method, params object[] args)
        {
            try
            {
                return typeof(AddinModule).Assembly.GetType("OutlookMM.Helpers.Converter").GetMethod(method).Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                // MethodInfo.Invoke wraps whatever the method throws. Rethrowing the inner
                // exception lets Assert.Throws<Exception> match the exact type.
                throw e.InnerException;
            }
        }

        private object Item(OlDefaultFolders folder, string subject)
        {
            // First takes the first match in folder order and, unlike Single, tolerates repeated
            // subjects.
            return addin.Outlook.Session.GetDefaultFolder(folder).Items.Cast<OutlookItem>().First(i => i.Subject == subject);
        }

        [Fact]
        public void ConverterReadsDelaysImportanceAndRecipientText()
        {
            // A delay string is a number followed by a unit. Hours, minutes and the Russian minute
            // unit are all read.
            Assert.Equal(TimeSpan.FromHours(2), Converter("FromStringToTimeSpan", "2 h"));
            Assert.Equal(TimeSpan.FromMinutes(15), Converter("FromStringToTimeSpan", "15 min"));
            Assert.Equal(TimeSpan.FromMinutes(30), Converter("FromStringToTimeSpan", "30 мин"));
            // Text that doesn't parse gives TimeSpan.Zero, not an exception.
            Assert.Equal(TimeSpan.Zero, Converter("FromStringToTimeSpan", "soon"));

            // Case by case, an item matches when its importance is at or above the filter
            // priority. High against Normal and Low against Low match; Low against Normal and
            // Normal against High don't.
            Assert.True((bool)Converter("EqualsImportanse", OlImportance.olImportanceHigh, MailPriority.Normal));
            Assert.False((bool)Converter("EqualsImportanse", OlImportance.olImportanceLow, MailPriority.Normal));
            Assert.True((bool)Converter("EqualsImportanse", OlImportance.olImportanceLow, MailPriority.Low));
            Assert.False((bool)Converter("EqualsImportanse", OlImportance.olImportanceNormal, MailPriority.High));

            // Entries are split on ';' and ','. An entry with a name before its angle brackets
            // keeps the name, an entry that is only a bracketed number keeps the number, and empty
            // entries are dropped.
            Assert.Equal(new List<string> { "John Smith", "79123456789" }, Converter("FromTextToRecipientsNameList", "John Smith <+44 7700 900123>; <79123456789>, ;"));
            // Text made only of separators has no entry to split out, so it comes back whole as
            // one item.
            Assert.Equal(new List<string> { ", ;" }, Converter("FromTextToRecipientsNameList", ", ;"));
            // Empty and null names are skipped, and the rest are joined with ', '.
            Assert.Equal("a, b", Converter("FromRecipientsListToString", new List<string> { "a", "", null, "b" }));
            // The code 'ku' maps to the ar-IQ culture. A code with no language, such as 'de',
            // throws a plain Exception.
            Assert.Equal("ar-IQ", ((OutlookMM.Localization.Language)Converter("GetLanguage", "ku")).CultureInfo.Name);
            Assert.Throws<Exception>(() => Converter("GetLanguage", "de"));
        }

        [Fact]
        public void ConverterFindsNumbersAndNotificationTypes()
        {
            var mail = (MailItem)addin.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts).Items.Add("IPM.Note");
            mail.Recipients.Add("maria.ivanova@example.com");
            mail.Recipients.Add("+44 7700 900123");
            mail.Recipients.Add("+1 555 0100");
            // Each recipient yields digits only, in recipient order. The e-mail address resolves
            // to its contact's stored number, and the typed numbers lose their plus sign and
            // spaces.
            Assert.Equal(new List<string> { "79123456789", "447700900123", "15550100" }, Converter("FromRecipientsToListPhoneNumbers", mail.Recipients));

            Func<object, NotificationType> type = item => (NotificationType)Converter("FromOutlookItemToNotificationType", OutlookMessageItemFactory.GetMailItem(item));
            Assert.Equal(NotificationType.EmailOutgoing, type(mail));
            // A plain appointment maps to the reminder type and a meeting with attendees to a
            // meeting request. A new task maps to None.
            Assert.Equal(NotificationType.ApointmentReminder, type(Item(OlDefaultFolders.olFolderCalendar, "Dentist")));
            Assert.Equal(NotificationType.MeetingRequest, type(Item(OlDefaultFolders.olFolderCalendar, "Team meeting")));
            Assert.Equal(NotificationType.None, type(addin.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts).Items.Add("IPM.Task")));
        }

        [Fact]
        public void MacrosAreFilledFromTheItem()
        {
            var meeting = (AppointmentItem)Item(OlDefaultFolders.olFolderCalendar, "Team meeting");
            meeting.Body = "Agenda: %Location%";
            // The body itself holds a macro, and it is expanded in the output along with the
            // template's own macros.
            string text = MacrosManager.ProcessItem("%Subject%|%Start%|%End%|%From%|%To%|%Body%", OutlookMessageItemFactory.GetMailItem(meeting));
            // Dates use yyyy.MM.dd HH:mm. %To% ends each attendee name with '; ', including the
            // last one.
            Assert.Equal("Team meeting|" + meeting.Start.ToString("yyyy.MM.dd HH:mm") + "|" + meeting.End.ToString("yyyy.MM.dd HH:mm")
                + "|Outlook User|John Smith; Ahmed Ali; |Agenda: Room 2", text);
            var mail = (MailItem)Item(OlDefaultFolders.olFolderInbox, "Project update");
            // Mail has no start, so %Start% becomes an empty string.
            Assert.Equal("Maria Ivanova: Project update at ", MacrosManager.ProcessItem("%From%: %Subject% at %Start%", OutlookMessageItemFactory.GetMailItem(mail)));
        }

        [Fact]
        public void SettingsParseTheStoredValues()
        {
            Assert.Equal(new[] { "en", "ru", "ar" }, GlobalSettings.Instance.ListOfAviableLanguages);
            Assert.Equal(153, GlobalSettings.Instance.OtherASCIILetters);
            Assert.True(GlobalSettings.Instance.AllowChangePassword);
            // A stored language that is not in the available list reads back as English.
            addin.Module.DataManager.SetValueInUserSettingsSource("Language", "Language", "de");
            Assert.Equal("en", UserSettings.Instance.Language);
            addin.Module.DataManager.SetValueInUserSettingsSource("Account", "KeepMeLogIn", "yes");
            // KeepMeLogIn must hold a .NET boolean string, so 'yes' raises FormatException when
            // read. Setting the property stores bool's text form, 'False'.
            Assert.Throws<FormatException>(() => UserSettings.Instance.KeepMeLogin);
            UserSettings.Instance.KeepMeLogin = false;
            Assert.Equal("False", addin.Module.DataManager.GetValueFromUserSettingsSource("Account", "KeepMeLogIn"));
            // MMSEnable writes the user feature 'mms'. It is set back to true so later tests in
            // the collection can still send MMS.
            UserSettings.Instance.MMSEnable = false;
            Assert.Equal("False", addin.Module.SettingsManager.GetValueUserFeature("mms"));
            UserSettings.Instance.MMSEnable = true;
        }

        [Fact]
        public void DataFilesKeepWhatIsSaved()
        {
            IDataManager data = addin.Module.DataManager;
            var template = new OutlookMM.UserData.Templates.Template("Kept");
            data.AddTemplate(template);
            data.SaveAccountToDataSource("1001", "demo", "secret");
            Assert.True(data.SetValueInGlobalDB("OneBalance", "False"));

            // A second DataManager reads the stored data anew, so these assertions see only what
            // the first one wrote.
            var reread = new DataManager(false);
            Assert.Contains(reread.LoadUserTemplates(), t => t.ID == template.ID && t.Body == "Kept");
            Assert.Equal("secret", reread.ReadSavedAccountFromDataSource().Password);
            Assert.Equal("False", reread.GetValueFromGlobalDB("OneBalance"));
            Assert.Equal("Настройки", reread.GetLocalizedStringFromDB("SettingsGroup", "ru"));
            // A language without the sentence falls back to the English text, and an unknown key
            // gives null.
            Assert.Equal("Settings", reread.GetLocalizedStringFromDB("SettingsGroup", "ku"));
            Assert.Null(reread.GetLocalizedStringFromDB("NoSuchSentence", "en"));
            // The stored notifications cover five distinct notification types.
            Assert.Equal(5, reread.LoadUserNotifications().Select(n => n.Type).Distinct().Count());

            // Removal and logout are checked the same way, through yet another fresh DataManager.
            data.RemoveTemplate(template.ID);
            data.LogOutCurrentAccountFromDataSource();
            reread = new DataManager(false);
            Assert.DoesNotContain(reread.LoadUserTemplates(), t => t.ID == template.ID);
            Assert.Null(reread.ReadSavedAccountFromDataSource());
        }
    }
}
