/*
 * Static conversions between Outlook interop objects and the add-in's own types. They map item
 * wrappers to notification types, priorities to Outlook importance, language codes to Language
 * objects and interval text to TimeSpan. They also build ribbon items from originators and
 * templates, and turn recipient collections or free text into display strings and phone-number
 * lists. The recipient methods resolve each Recipient to a ContactItem, first through its address
 * entry and then by scanning the default Contacts folder of the add-in's Outlook session. When
 * that lookup throws, they fall back to the recipient's name. Apart from the trace logger, no
 * state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using OutlookMessageWrapper;
using OutlookMM.Accounts;
using OutlookMM.Localization;
using OutlookMM.Log;
using OutlookMM.UserData.Notifications;
using OutlookMM.UserData.Templates;
using Application = Microsoft.Office.Interop.Outlook.Application;
using Exception = System.Exception;
using Recipient = Microsoft.Office.Interop.Outlook.Recipient;

namespace OutlookMM.Helpers
{
    static class Converter
    {
        private static TraceSource Logger = LogManager.GetLogger("Converter");

        #region ConverterItem

        /// <summary>
        /// Преобразует OutlookItem в NotificationType
        /// </summary>
        /// <param name="item">Элемент</param>
        /// <returns>NotificationType</returns>
        public static NotificationType FromOutlookItemToNotificationType(OutlookMessageItemWrapper item)
        {
            // The match uses the wrapper's runtime class name, so any other wrapper class yields
            // None.
            string type = item.GetType().Name;

            if (type == "OutlookMailItem")
                return NotificationType.EmailOutgoing;

            if (type == "OutlookAppointmentItem")
            {
                // An appointment that is not a meeting counts as a reminder; any other meeting
                // status counts as a meeting request.
                if (item.MeetingStatus == OlMeetingStatus.olNonMeeting)
                    return NotificationType.ApointmentReminder;
                else
                    return NotificationType.MeetingRequest;
            }
            
            return NotificationType.None;
        }

        #endregion

        #region ConvertImpotanse

        public static OlImportance GetImpotarnce(MailPriority priority)
        {
            if (priority == MailPriority.High)
                return OlImportance.olImportanceHigh;
            
            if (priority == MailPriority.Low)
                return OlImportance.olImportanceLow;

            if (priority == MailPriority.Normal)
                return OlImportance.olImportanceNormal;
            
            // Any priority value other than the three handled ones also maps to normal importance.
            return OlImportance.olImportanceNormal;
        }

        /// <summary>
        /// The filter works as a minimum level: High passes only high mail, Normal passes normal or
        /// high, and Low passes all three levels. Any other filter value returns false.
        /// </summary>
        public static bool EqualsImportanse(OlImportance mail, MailPriority filter)
        {

            if (filter == MailPriority.High && mail == OlImportance.olImportanceHigh)
                return true;

            if (filter == MailPriority.Normal && (mail == OlImportance.olImportanceNormal || mail == OlImportance.olImportanceHigh))
                return true;

            if (filter == MailPriority.Low && (mail == OlImportance.olImportanceNormal || mail == OlImportance.olImportanceHigh ||  mail == OlImportance.olImportanceLow))
                return true;

            return false;
        }

        #endregion

        #region ConvertLanguageToList

        /// <summary>
        /// Из списка строк получить список языков
        /// </summary>
        /// <param name="langs">Кода стран </param>
        /// <returns>Список объектов типа Language</returns>
        public static List<Language> GetLanguages(List<string> langs)
        {
            var result = new List<Language>();

            // GetLanguage throws on an unknown code, so one bad entry makes the whole call fail
            // and no partial list is returned.
            foreach (var lang in langs)
                result.Add(GetLanguage(lang));

            return result;
        }

        /// <summary>
        /// Из кода страны получить тип Language.
        /// </summary>
        /// <param name="id">Код страны</param>
        /// <returns>Язык типа Language</returns>
        public static Language GetLanguage(string id)
        {
            var result = new Language();
            string name = "";
            CultureInfo info = null;

            // Only these four codes are accepted. Each call builds a new CultureInfo, and "ku" is
            // given the ar-IQ culture.
            switch (id)
            {
                case "en":
                    name = "English";
                    info = new CultureInfo("en-US");
                    break;
                case "ru":
                    name = "Русский";
                    info = new CultureInfo("ru-RU");
                    break;
                case "ar":
                    name = "العربية"; 
                    info = new CultureInfo("ar-BH");
                    break;
                case "ku":
                    name = "كوردى";
                    info = new CultureInfo("ar-IQ");
                    break;
                default:
                    throw new Exception("Unknow language");
            }
            
            result.CultureInfo = info;
            result.ID = id;
            result.Name = name;

            return result;
        }

        #endregion


        /// <summary>
        /// Из строки типа 1h(ч) 6min(мин) получить интервал
        /// </summary>
        /// <param name="interval">Интервал в виде строки</param>
        /// <returns>Интервал TimeSpan</returns>
        public static TimeSpan FromStringToTimeSpan(string interval)
        {
            TimeSpan span = new TimeSpan();
            // The patterns are unanchored, so each one needs only a digit somewhere before the
            // unit letters. In both cases the number comes from the first run of digits.
            var hourReg = new Regex(@".*\d+.*(h|ч)");
            var minReg = new Regex(@".*\d+.*(min|мин)");
            var digetsReg = new Regex(@"\d+");

            // Hours are tested first. "2h" gives 2:00:00 and "6min" gives 0:06:00; text that
            // matches neither pattern returns a zero TimeSpan.
            if (hourReg.IsMatch(interval))
            {
                span = new TimeSpan(int.Parse(digetsReg.Match(interval).Value), 0, 0);
            }
            else if (minReg.IsMatch(interval))
            {
                span = new TimeSpan(0, int.Parse(digetsReg.Match(interval).Value), 0);
            }

            return span;
        }

        public static List<ADXRibbonItem> FromOriginatorsToRibbonItem(List<Originator> originators)
        {
            List<ADXRibbonItem> result = new List<ADXRibbonItem>();

            foreach (var originator in originators)
            {
                var adxItem = new ADXRibbonItem();
                adxItem.Caption = originator.Name;
                // The ribbon Id is the fixed prefix followed by the originator's ID, so the ID can
                // be recovered from a clicked item's Id.
                adxItem.Id = "adxRibbonItem_" + originator.ID;
                adxItem.ImageTransparentColor = System.Drawing.Color.Transparent;
                result.Add(adxItem);
            }

            return result;
        }

        public static List<ADXRibbonItem> FromTemplatesToRibbonItem(List<Template> templates)
        {
            List<ADXRibbonItem> result = new List<ADXRibbonItem>();

            foreach (var template in templates)
            {
                var adxItem = new ADXRibbonItem();
                // The caption shows the template's full Body text.
                adxItem.Caption = template.Body;
                adxItem.Id = "adxRibbonItem_" + template.ID;
                adxItem.ImageTransparentColor = System.Drawing.Color.Transparent;
                result.Add(adxItem);
            }

            return result;
        }
        

        /// <summary>
        /// Преобразует получателей входящих писем в единую строку с получателями.
        /// </summary>
        /// <param name="recipients">Список контактов</param>
        /// <returns>Строка</returns>
        public static string FromRecipientsListToString(List<string> recipients)
        {
            StringBuilder builder = new StringBuilder();

            foreach (var item in recipients)
            {
                // Null or empty names are skipped, so they leave no empty slot between commas.
                if (!string.IsNullOrEmpty(item))
                    builder.AppendFormat("{0}, ", item);
            }

            // This drops the trailing ", ". For example, ["a", "", "b"] first builds "a, b, " and
            // then becomes "a, b". An empty list stays "".
            if (builder.Length > 2)
                builder.Remove(builder.Length - 2, 2);

            return builder.ToString();
        }

        /// <summary>
        /// Из текстовой строки получить список имен получателей
        /// </summary>
        /// <param name="text">Текстовая строка</param>
        /// <returns>Список строк с именами ресипиентов</returns>
        public static List<string> FromTextToRecipientsNameList(string text)
        {
            char[] delimiterChars = new char[] { ' ', '\t' };
            // The text is split on both ';' and ','. Pieces that are only whitespace are then
            // dropped.
            var recipients = text.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            recipients.RemoveAll(s => s.Trim().Length == 0);

            // If every piece was blank but the text as a whole is not, the raw text is kept as the
            // single entry.
            if (recipients.Count() == 0 && text.Trim().Length != 0)
                recipients.Add(text);

            Regex regPhone = new Regex(@"<\+?[\d, ,-,(,)]+>");
            Regex regMail = new Regex(@".+ <.*>");

            for (int i = 0; i < recipients.Count; i++)
            {
                string item = recipients[i];

                if (regMail.IsMatch(item))
                    item = regPhone.Replace(item, "");

                item = item.TrimStart(delimiterChars);
                item = item.TrimEnd(delimiterChars);
                item = item.Replace("<", "");
                item = item.Replace(">", "");

                recipients[i] = item;
            }

            return recipients;
        }

        /// <summary>
        /// Получить список имен получателей на основе объекта Collection
        /// </summary>
        /// <param name="recipients">Ресипиенты входящего сообщения</param>
        /// <returns>Список получателей</returns>
        public static List<string> FromRecipientsToList(Recipients recipients)
        {
            List<string> result = new List<string>();

            foreach (Recipient recipient in recipients)
                result.Add(recipient.Name);

            return result;
        }

        /// <summary>
        /// Преобразует получателей в строку с разделителем ";"
        /// </summary>
        /// <param name="recipients">Список</param>
        /// <returns>Строка</returns>
        public static string FromRecipientsToStringWithEmail(Microsoft.Office.Interop.Outlook.Recipients recipients)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Microsoft.Office.Interop.Outlook.Recipient recipient in recipients)
            {
                // Each name is followed by "; ", including the last one.
                sb.AppendFormat("{0}; ", recipient.Name);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Преобразует получателей в строку с разделителем ";"
        /// </summary>
        /// <param name="recipients">Список</param>
        /// <returns>Строка</returns>
        public static string FromRecipientsToStringWithPhoneNumber(Microsoft.Office.Interop.Outlook.Recipients recipients)
        {
            // A null collection gives an empty string here.
            if (recipients == null)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            Regex rgxMail = new Regex(@" \(.+@.+\)");

            foreach (Microsoft.Office.Interop.Outlook.Recipient recipient in recipients)
            {
                FromRecipientsToString(sb, rgxMail, recipient);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Преобразует получателей в строку с разделителем ";"
        /// </summary>
        /// <param name="recipients">Список</param>
        /// <returns>Строка</returns>
        public static string FromRecipientsToStringWithPhoneNumber(List<Microsoft.Office.Interop.Outlook.Recipient> recipients)
        {
            if (recipients == null)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            Regex rgxMail = new Regex(@" \(.+@.+\)");

            foreach (Microsoft.Office.Interop.Outlook.Recipient recipient in recipients)
            {
                FromRecipientsToString(sb, rgxMail, recipient);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Appends "FullName &lt;mobile&gt;; " for the recipient. Any exception during the lookup
        /// appends "&lt;Name&gt;; " instead.
        /// </summary>
        private static void FromRecipientsToString(StringBuilder sb, Regex rgxMail, Recipient recipient)
        {
            try
            {
                ContactItem contact = recipient.AddressEntry.GetContact();

                if (contact == null)
                {
                    // Fallback search over the default Contacts folder. An item matches if any of
                    // its three email addresses or its mobile number equals the recipient's
                    // address. The loop does not stop at a match, so the last matching contact is
                    // used.
                    var items = AddinModule.CurrentInstance.OutlookApp.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items;
                    foreach (var item in items)
                    {
                        var ci = item as ContactItem;

                        if (ci != null)
                            if (ci.Email1Address == recipient.Address ||
                               ci.Email2Address == recipient.Address ||
                               ci.Email3Address == recipient.Address ||
                               ci.MobileTelephoneNumber == recipient.Address)

                                contact = ci;
                    }
                }
                sb.AppendFormat("{0} <{1}>; ", rgxMail.Replace(contact.FullName, ""), 
                                                contact != null ? contact.MobileTelephoneNumber : "");

            }
            catch (Exception)
            {
                sb.AppendFormat("<{0}>; ", recipient.Name);
            }  
        }

        /// <summary>
        /// Преобразование получателей в список номеров.
        /// </summary>
        public static List<string> FromRecipientsToListPhoneNumbers(Microsoft.Office.Interop.Outlook.Recipients recipients)
        {
            Logger.TraceInformation("Converting to phone numbers...");

            // Unlike the string overloads, a null collection returns null here.
            if (recipients == null)
                return null;

            List<string> result = new List<string>();
            Regex rgxMail = new Regex(@" \(.+@.+\)");

            foreach (Recipient recipient in recipients)
            {

                Logger.TraceInformation("Recipient: {0}", recipient.Name);

                try
                {
                    ContactItem contact = null;
                    // AddressEntry is checked before GetContact is called on it.
                    if (recipient.AddressEntry != null)
                        contact = recipient.AddressEntry.GetContact();

                    // This fallback scan compares only Email1Address with the recipient's address,
                    // and the last matching contact is kept.
                    if (contact == null)
                    {
                        var items = AddinModule.CurrentInstance.OutlookApp.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items;
                        foreach (var item in items)
                        {
                            Logger.TraceInformation("Searching by email [{0}]...", recipient.Address);
                            var ci = item as ContactItem;
                            if (ci != null)
                                if (ci.Email1Address == recipient.Address)
                                    contact = ci;
                        }
                    }

                    // The mobile number is normalised by dropping spaces, '+' and ';', so "+7 900
                    // 123" becomes "7900123". A recipient with no matching contact adds nothing.
                    if (contact != null)
                        result.Add(new StringBuilder(contact.MobileTelephoneNumber)
                            .Replace(" ", "")
                            .Replace("+", "")
                            .Replace(";", "")
                            .ToString());

                    if (result.Count != 0)
                        Logger.TraceInformation("Contact info: {0}", result.Last());


                }
                catch (COMException)
                {
                    // Only COM errors are handled here, and the recipient's name is normalised the
                    // same way as a phone number. Any other exception leaves the method.
                    result.Add(new StringBuilder(recipient.Name)
                            .Replace(" ", "")
                            .Replace("+", "")
                            .Replace(";", "")
                            .ToString());

                    Logger.TraceInformation("Is Not from contacts book. Source value: {0}", result.Last());
                }

            }

            return result;
        }
    }
}
