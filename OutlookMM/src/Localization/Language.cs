using System.Globalization;

namespace OutlookMM.Localization
{
    /// <summary>
    /// A language the user can choose: its code (en, ru, ar), its own name and its culture.
    /// </summary>
    public class Language
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public CultureInfo CultureInfo { get; set; }
    }
}
