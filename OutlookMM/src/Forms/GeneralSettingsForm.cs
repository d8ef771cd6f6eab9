/*
 * Shows a fixed dialog with a drop-down of the languages from the global settings, bound by ID and
 * showing their names. The current language is selected once the form loads, and OK switches the
 * localization only when another language was picked, then closes the dialog.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OutlookMM.Helpers;
using OutlookMM.Localization;
using OutlookMM.Settings;

namespace OutlookMM.Forms
{
    /// <summary>The user interface's language, from the languages the store offers.</summary>
    public class GeneralSettingsForm : Form
    {
        private readonly LocalizationManager Localization;
        private readonly ComboBox cbLanguage;

        public GeneralSettingsForm()
        {
            Localization = AddinModule.CurrentInstance.LocalizationManager;
            Text = Localization.Sentences.SettingsGeneralButton;
            ClientSize = new Size(280, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            cbLanguage = new ComboBox { Name = "cbLanguage", Location = new Point(12, 12), Width = 256, DropDownStyle = ComboBoxStyle.DropDownList };
            // The bound items are Language objects, which the OK handler casts SelectedItem back
            // to.
            cbLanguage.DataSource = Converter.GetLanguages(GlobalSettings.Instance.ListOfAviableLanguages);
            cbLanguage.DisplayMember = "Name";
            cbLanguage.ValueMember = "ID";
            var ok = new Button { Name = "bOk", Text = Localization.Sentences.ConfirmButton, Location = new Point(188, 44) };
            ok.Click += (s, e) =>
            {
                var language = (Language)cbLanguage.SelectedItem;
                if (language != null && language.ID != Localization.LanguageID)
                    Localization.ChangeLanguage(language.ID);
                DialogResult = DialogResult.OK;
                Close();
            };
            Controls.Add(cbLanguage);
            Controls.Add(ok);
            AcceptButton = ok;
            // Selecting by value is left to Load, once the form and its bound list exist, so the
            // current language ID can be matched.
            Load += (s, e) => cbLanguage.SelectedValue = Localization.LanguageID;
        }
    }
}
