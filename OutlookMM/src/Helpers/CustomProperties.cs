/*
 * Names the user properties stored on Outlook mobile items and adds them with starting values. SMS
 * items get five properties, and MMS items get those five plus a temp id.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using System.Reflection;


namespace OutlookMM.Helpers
{
    public static class CustomProperties
    {
        public const string IS_DEFERRED = "Deferred";
        public const string DEFERRED_DATETIME = "Deferred at";
        public const string ID = "id";
        public const string TEMP_ID = "temp id";
        public const string TRANSACTION_ID = "transactionID";
        public const string IS_REMINDER = "is reminder";


        public static void AddCustomPropertiesToSMSItem(MobileItem item)
        {
            UserProperty propertyIsDeferred = item.UserProperties.Add(IS_DEFERRED, OlUserPropertyType.olYesNo, true, OlFormatYesNo.olFormatYesNoTrueFalse);
            propertyIsDeferred.Value = false;

            UserProperty propertyDeferred = item.UserProperties.Add(DEFERRED_DATETIME, OlUserPropertyType.olDateTime, true, OlFormatDateTime.olFormatDateTime);
            propertyDeferred.Value = DateTime.Now;


            UserProperty propertyId = item.UserProperties.Add(ID, OlUserPropertyType.olText, true, Type.Missing);
            // Each call gives the item a fresh GUID as its id. SaveMMS in the item events class
            // later swaps this value with the temp id.
            propertyId.Value = Guid.NewGuid().ToString();

            UserProperty propertyTransactionId = item.UserProperties.Add(TRANSACTION_ID, OlUserPropertyType.olText, true, Type.Missing);
            propertyTransactionId.Value = String.Empty;

            UserProperty propertyIsReminder = item.UserProperties.Add(IS_REMINDER, OlUserPropertyType.olYesNo, true, Type.Missing);
            propertyIsReminder.Value = false;
        }

        public static void AddCustomPropertiesToMMSItem(MobileItem item)
        {
            AddCustomPropertiesToSMSItem(item);

            // Unlike the SMS properties, the temp id is added with AddToFolderFields left as
            // Type.Missing, so Outlook's default applies.
            UserProperty propertyTempId = item.UserProperties.Add(TEMP_ID, OlUserPropertyType.olText, Type.Missing, Type.Missing);
            propertyTempId.Value = Guid.NewGuid().ToString();
        }

    }
}
