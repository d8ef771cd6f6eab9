using System;
using System.Collections.Generic;

namespace OutlookMM.Localization
{
    /// <summary>
    /// Localized lists for the forms: the reminder delays, where index 0 means "now".
    /// </summary>
    public class LocalizeWrapper
    {
        private readonly LocalizationManager Localization;

        public LocalizeWrapper(LocalizationManager localization)
        {
            Localization = localization;
        }

        public class DelayLocalize
        {
            public string Title { get; set; }
            public TimeSpan Span { get; set; }
        }

        /// <summary>
        /// Titles end with the unit ("15 min", "1 h"; "мин" and "ч" in Russian) that
        /// Converter.FromStringToTimeSpan reads back from typed text.
        /// </summary>
        public List<DelayLocalize> GetDelayLocalizeDatasource()
        {
            bool russian = Localization.LanguageID == "ru";
            string minutes = russian ? "мин" : "min", hours = russian ? "ч" : "h";
            string now = russian ? "Сейчас" : Localization.LanguageID == "ar" ? "الآن" : "Now";
            var list = new List<DelayLocalize> { new DelayLocalize { Title = now, Span = TimeSpan.Zero } };
            foreach (int m in new[] { 5, 15, 30 })
                list.Add(new DelayLocalize { Title = m + " " + minutes, Span = TimeSpan.FromMinutes(m) });
            foreach (int h in new[] { 1, 2, 24 })
                list.Add(new DelayLocalize { Title = h + " " + hours, Span = TimeSpan.FromHours(h) });
            return list;
        }
    }
}
