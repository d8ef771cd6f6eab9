using Microsoft.Office.Interop.Outlook;
using System.Runtime.CompilerServices;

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
                // The cast cannot yield null here because the type test above has already passed.
                Microsoft.Office.Interop.Outlook.MailItem mailItem = message as Microsoft.Office.Interop.Outlook.MailItem;
                outlookMessageItem = new OutlookMailItem(mailItem);

            }
            else if (message is Microsoft.Office.Interop.Outlook.AppointmentItem)
            {
                Microsoft.Office.Interop.Outlook.AppointmentItem appointmentItem = message as Microsoft.Office.Interop.Outlook.AppointmentItem;
                outlookMessageItem = new OutlookAppointmentItem(appointmentItem);
            }
            else if (message is Microsoft.Office.Interop.Outlook.TaskItem)
            {
                Microsoft.Office.Interop.Outlook.TaskItem taskItem = message as Microsoft.Office.Interop.Outlook.TaskItem;
                outlookMessageItem = new OutlookTaskItem(taskItem);
            }
            else if (message is Microsoft.Office.Interop.Outlook.PostItem)
            {
                Microsoft.Office.Interop.Outlook.PostItem postItem = message as Microsoft.Office.Interop.Outlook.PostItem;
                outlookMessageItem = new OutlookPostItem(postItem);
            }
            else if (message is Microsoft.Office.Interop.Outlook.ContactItem)
            {
                Microsoft.Office.Interop.Outlook.ContactItem contactItem = message as Microsoft.Office.Interop.Outlook.ContactItem;
                outlookMessageItem = new OutlookContactItem(contactItem);
            }
            else if(message is Microsoft.Office.Interop.Outlook.DocumentItem)
            {
                Microsoft.Office.Interop.Outlook.DocumentItem docItem = message as Microsoft.Office.Interop.Outlook.DocumentItem;
                outlookMessageItem = new OutlookDocumentItem(docItem);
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
