using Microsoft.Office.Interop.Outlook;

namespace OutlookMessageWrapper
{
    /// <summary>
    /// The Outlook message item factory produces Outlook item wrappers for the given Outlook item types.
    /// </summary>
    public class OutlookMessageItemFactory
    {
        /// <summary>
        /// Gets the outlook message item for the given underlying message.
        /// </summary>
        /// <param name="message">The underlying message</param>
        /// <returns>The outlook message item for the outlook message, else null</returns>
        public static OutlookMessageItemWrapper GetMailItem(object message)
        {
            // Stays null when the item matches none of the listed types, including a null message,
            // so callers must check the result before use.
            OutlookMessageItemWrapper outlookMessageItem = null;

            // The checks run in a fixed order and the first type that matches wins, so an object
            // matching several interop interfaces gets the earliest wrapper in this chain.
            if (message is Microsoft.Office.Interop.Outlook.MailItem)
            {
                outlookMessageItem = new OutlookMailItem((Microsoft.Office.Interop.Outlook.MailItem)message);

            }
            else if (message is Microsoft.Office.Interop.Outlook.AppointmentItem)
            {
                outlookMessageItem = new OutlookAppointmentItem((Microsoft.Office.Interop.Outlook.AppointmentItem)message);
            }
            else if (message is Microsoft.Office.Interop.Outlook.TaskItem)
            {
                outlookMessageItem = new OutlookTaskItem((Microsoft.Office.Interop.Outlook.TaskItem)message);
            }
            else if (message is Microsoft.Office.Interop.Outlook.PostItem)
            {
                outlookMessageItem = new OutlookPostItem((Microsoft.Office.Interop.Outlook.PostItem)message);
            }
            else if (message is Microsoft.Office.Interop.Outlook.ContactItem)
            {
                outlookMessageItem = new OutlookContactItem((Microsoft.Office.Interop.Outlook.ContactItem)message);
            }
            else if(message is Microsoft.Office.Interop.Outlook.DocumentItem)
            {
                outlookMessageItem = new OutlookDocumentItem((Microsoft.Office.Interop.Outlook.DocumentItem)message);
            }
            else
            {
                // Do nothing
            }


            // Each call builds a new wrapper, so the same item passed twice gets two separate
            // wrappers.
            return outlookMessageItem;
        }
    }
}
