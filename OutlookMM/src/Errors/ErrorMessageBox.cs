/*
 * Shows localized warning or error message boxes over a tiny topmost owner window, so the dialog
 * appears in front of other windows. The owner form is created before the box and closed after the
 * user dismisses it.
 */
using System.Windows.Forms;


namespace OutlookMM.Errors
{
    public static class ErrorMessageBox
    {
        public static void Show(string error, bool critical = false)
        {
            // A 1x1 owner form, placed from the virtual-screen bounds plus 10 pixels, lets
            // MessageBox.Show be parented to a topmost window.
            Form f = new Form();
            f.Size = new System.Drawing.Size(1, 1);
            f.StartPosition = FormStartPosition.Manual;
            var r = SystemInformation.VirtualScreen;
            f.Location = new System.Drawing.Point(r.Bottom + 10, r.Right + 10);
            f.Show();
            f.Focus();
            f.BringToFront();
            f.TopMost = true;

            // The caption comes from the add-in's localization, so AddinModule.CurrentInstance
            // must already be set. A critical error shows the Error icon; otherwise the Warning
            // icon is used.
            MessageBox.Show(f,
                error,
                AddinModule.CurrentInstance.LocalizationManager.Sentences.Error,
                MessageBoxButtons.OK,
                critical ? MessageBoxIcon.Error : MessageBoxIcon.Warning
                );

            // Closed only after the modal box returns, so the owner lives for the whole dialog.
            f.Close();
        }


        /// <summary>
        /// Parameterless overload that always shows the fixed text "Internal error" with the Error
        /// icon.
        /// </summary>
        public static void Show()
        {
            Form f = new Form();
            f.Size = new System.Drawing.Size(1, 1);
            f.StartPosition = FormStartPosition.Manual;
            var r = SystemInformation.VirtualScreen;
            f.Location = new System.Drawing.Point(r.Bottom + 10, r.Right + 10);
            f.Show();
            f.Focus();
            f.BringToFront();
            f.TopMost = true;

            MessageBox.Show(f,
                "Internal error",
                AddinModule.CurrentInstance.LocalizationManager.Sentences.Error,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error
                );

            f.Close();
        }

    }
}
