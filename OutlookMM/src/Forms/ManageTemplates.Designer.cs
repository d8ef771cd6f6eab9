namespace OutlookMM.Forms
{
	partial class ManageTemplates
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageTemplates));
			this.bClearAll = new System.Windows.Forms.Button();
			this.tbNewTemplate = new System.Windows.Forms.TextBox();
			this.listTemplates = new System.Windows.Forms.ListBox();
			this.lTemplate = new System.Windows.Forms.Label();
			this.bAdd = new System.Windows.Forms.Button();
			this.bRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// bClearAll
			// 
			resources.ApplyResources(this.bClearAll, "bClearAll");
			this.bClearAll.Name = "bClearAll";
			this.bClearAll.UseVisualStyleBackColor = true;
			this.bClearAll.Click += new System.EventHandler(this.bClearAll_Click);
			// 
			// tbNewTemplate
			// 
			resources.ApplyResources(this.tbNewTemplate, "tbNewTemplate");
			this.tbNewTemplate.Name = "tbNewTemplate";
			// 
			// listTemplates
			// 
			resources.ApplyResources(this.listTemplates, "listTemplates");
			this.listTemplates.FormattingEnabled = true;
			this.listTemplates.Name = "listTemplates";
			// 
			// lTemplate
			// 
			resources.ApplyResources(this.lTemplate, "lTemplate");
			this.lTemplate.Name = "lTemplate";
			// 
			// bAdd
			// 
			resources.ApplyResources(this.bAdd, "bAdd");
			this.bAdd.Image = OutlookMM.Properties.Resources.@add;
			this.bAdd.Name = "bAdd";
			this.bAdd.UseVisualStyleBackColor = true;
			this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
			// 
			// bRemove
			// 
			resources.ApplyResources(this.bRemove, "bRemove");
			this.bRemove.Image = OutlookMM.Properties.Resources.Remove;
			this.bRemove.Name = "bRemove";
			this.bRemove.UseVisualStyleBackColor = true;
			this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
			// 
			// ManageTemplates
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lTemplate);
			this.Controls.Add(this.listTemplates);
			this.Controls.Add(this.tbNewTemplate);
			this.Controls.Add(this.bAdd);
			this.Controls.Add(this.bClearAll);
			this.Controls.Add(this.bRemove);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ManageTemplates";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button bRemove;
		private System.Windows.Forms.Button bClearAll;
		private System.Windows.Forms.Button bAdd;
		private System.Windows.Forms.TextBox tbNewTemplate;
		private System.Windows.Forms.Label lTemplate;
		public System.Windows.Forms.ListBox listTemplates;
	}
}
