/*
 * Small helpers for reading an Outlook COM object's property by name through late binding, and for
 * classifying message text as ASCII or Unicode.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using OutlookMM.ServiceClient.CYSAVAN;
using OutlookMM.Settings;

namespace OutlookMM.Helpers
{
    public static class Utils
    {

        public static object OLLateBoundPropertyGetHelper(object targetObject, string propertyName)
        {
            return targetObject.GetType().InvokeMember(
        propertyName,
        BindingFlags.Public |
        BindingFlags.Instance |
        BindingFlags.GetProperty,
        null,
        targetObject,
        null,
        System.Globalization.CultureInfo.CurrentCulture);
        }

        public static bool OnlyASCII(string message)
        {
            if (String.IsNullOrEmpty(message)) return true;
            // Strips every character above U+007F; if nothing was removed, the lengths still
            // match. For example, "hi" stays 2 long and counts as ASCII, while "hé" drops to 1 and
            // does not; null or empty text counts as ASCII.
            string changedMessage = Regex.Replace(message, @"[^\u0000-\u007F]", "");
            if (changedMessage.Length == message.Length) return true;
            else return false;
        }

        public static MessageType GetMessageType(string message)
        {
            if (OnlyASCII(message)) return MessageType.ASCII;
            else return MessageType.Unicode;
        }

    }
}
