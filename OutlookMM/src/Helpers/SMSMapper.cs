using System;
using Microsoft.Office.Interop.Outlook;
using OutlookMM.Sending;

namespace OutlookMM.Helpers
{
    /// <summary>
    /// Fills an SMS from a mobile item: the recipients' phone numbers, the body, the "id" and the
    /// deferral properties.
    /// </summary>
    public class SMSMapper
    {
        public void MapOutlookMobileItem(MobileItem item, SMS sms)
        {
            sms.Recipients = Converter.FromRecipientsToListPhoneNumbers(item.Recipients);
            sms.Body = item.Body ?? string.Empty;
            sms.ID = (string)item.UserProperties[CustomProperties.ID].Value;
            sms.IsDeferred = (bool)item.UserProperties[CustomProperties.IS_DEFERRED].Value;
            sms.DeferredDateTime = (DateTime)item.UserProperties[CustomProperties.DEFERRED_DATETIME].Value;
        }
    }
}
