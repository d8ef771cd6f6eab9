/*
 * Fills a notification template by replacing each macro token with the matching field of an
 * Outlook item wrapper. It traces the start, the expanded text and the end to the MacrosManager
 * log source.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using OutlookMessageWrapper;

namespace OutlookMM.Macros
{
    public static class MacrosManager
    {
        private static TraceSource Logger;

        static MacrosManager()
        {
            Logger = OutlookMM.Log.LogManager.GetLogger("MacrosManager");
        }

        public static string ProcessItem(string template, OutlookMessageItemWrapper item)
        {
            Logger.TraceEvent(TraceEventType.Start, 1, "Process template...");
            StringBuilder sb = new StringBuilder();
            sb.Append(template);

            // Body is replaced first, so tokens inside the body text are also expanded by the
            // later steps. A start or end time equal to MinValue becomes empty.
            sb.Replace(Macros.Body, item.Body);
            sb.Replace(Macros.End, (item.End != DateTime.MinValue) ? item.End.ToString("yyyy.MM.dd HH:mm") : "");
            sb.Replace(Macros.Start, (item.Start != DateTime.MinValue) ? item.Start.ToString("yyyy.MM.dd HH:mm") : "");
            sb.Replace(Macros.To, OutlookMM.Helpers.Converter.FromRecipientsToStringWithEmail(item.Recipients));
            // With no sender name, the current Outlook user's name is used.
            sb.Replace(Macros.From, item.SenderName ?? AddinModule.CurrentInstance.OutlookApp.Session.CurrentUser.Name);
            sb.Replace(Macros.Location, item.Location);
            sb.Replace(Macros.Subject, item.Subject);

            Logger.TraceData(TraceEventType.Information, 1, sb);
            Logger.TraceEvent(TraceEventType.Stop, 1, "Template has been processed");
            return sb.ToString();
        }
    }
}
