/*
 * Fixed-size window showing a help picture. The constructor sets the UI culture before
 * InitializeComponent so resource lookups use it, then sets the title to the localized Help
 * sentence.
 */
using System.Windows.Forms;
using OutlookMM.Properties;
using System.Threading;
using OutlookMM.Localization;

namespace OutlookMM.Forms
{
    public partial class NotificationsHelpForm : Form
    {
        private LocalizationManager Localization;

        public NotificationsHelpForm(LocalizationManager localization)
        {
            this.Localization = localization;
            Thread.CurrentThread.CurrentUICulture = this.Localization.CurrentCultureInfo;
            InitializeComponent();
            ApplyLocalization();
        }


        private void ApplyLocalization()
        {
            this.Text = this.Localization.Sentences.Help;
        }
    }
}
