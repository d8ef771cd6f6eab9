/*
 * Shows the user's message templates in a list and lets them be added, removed or all cleared.
 * Every edit goes through the add-in's shared TemplateManager, and RefreshList then rebinds the
 * list to its Templates collection. The constructor must set the UI culture before
 * InitializeComponent, and must fetch the manager before RefreshList runs.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using OutlookMM.Localization;
using OutlookMM.UserData.Templates;

namespace OutlookMM.Forms
{
	public partial class ManageTemplates : Form
	{
		private TemplateManager TemplateManager;
		private LocalizationManager Localization;

        public ManageTemplates(LocalizationManager localization)
		{
            Localization = localization;

			// ApplyResources in InitializeComponent reads the current UI culture, so setting it
			// first loads this form's layout resources for the chosen language.
			Thread.CurrentThread.CurrentUICulture = Localization.CurrentCultureInfo;
			
			InitializeComponent();

            // This is the add-in's single manager instance, so changes here show in its Templates
            // list.
            TemplateManager = AddinModule.CurrentInstance.TemplateManager;
			ApplyLocalization();

			RefreshList();
		}

		private void ApplyLocalization()
		{
			Text = Localization.Sentences.TemplateManagerWindowName;
			lTemplate.Text = Localization.Sentences.TemplateManagerWindowTitleLabel;
			bRemove.Text = Localization.Sentences.TemplateManagerWindowRemoveButton;
			bAdd.Text = Localization.Sentences.TemplateManagerWindowAddButton;
            bClearAll.Text = Localization.Sentences.TemplateManagerWindowClearAllButton;
		}

		private void bAdd_Click(object sender, EventArgs e)
		{
			// Input that is empty or only whitespace is ignored; otherwise the untrimmed text is
			// stored.
			if (!string.IsNullOrEmpty(tbNewTemplate.Text.Trim()))
			{
                TemplateManager.AddTemplate(tbNewTemplate.Text);
				tbNewTemplate.Clear();
				RefreshList();
			}
		}

    	private void RefreshList()
		{
			// The binding is cleared first because assigning the same list instance again would
			// not re-read its changed contents.
			listTemplates.DataSource = null;
			listTemplates.DataSource = TemplateManager.Templates;
			listTemplates.DisplayMember = "SimpleText";
			listTemplates.ValueMember = "ID";

			// Binding selects the first row by default; clearing it means Remove does nothing
			// until the user picks an item.
			listTemplates.ClearSelected();
			listTemplates.Refresh();
		}

		private void bRemove_Click(object sender, EventArgs e)
		{
			// With ValueMember set to "ID", this is the template's Guid, or null when nothing is
			// selected.
			var selectedItem = listTemplates.SelectedValue;
			if (selectedItem != null)
			{
				TemplateManager.RemoveTemplate((Guid)selectedItem);
				RefreshList();
			}
		}

		private void bClearAll_Click(object sender, EventArgs e)
		{
			TemplateManager.ClearAll();
			RefreshList();
		}
	}
}
