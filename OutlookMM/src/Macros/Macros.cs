/*
 * Placeholder tokens, each a field name between percent signs, that MacrosManager.ProcessItem
 * replaces with the matching field of an Outlook item.
 */
namespace OutlookMM.Macros
{
    internal static class Macros
    {
        public static readonly string Subject = "%Subject%";
        public static readonly string From = "%From%";
        public static readonly string Location = "%Location%";
        public static readonly string Start = "%Start%";
        public static readonly string End = "%End%";
        public static readonly string Body = "%Body%";
        public static readonly string To = "%To%";
    }
}
