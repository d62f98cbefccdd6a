namespace BrivoRia.Controls
{
	partial class WordVariationGenerationOptionsControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.VariationsGeneratedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.GenerateAbbrevationsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.GeneratePluralsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.RemoveVowelsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.VariationsMsSqlCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.VariationsGeneratedCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GenerateAbbrevationsCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GeneratePluralsCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RemoveVowelsCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VariationsMsSqlCheckEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// VariationsGeneratedCheckEdit
			// 
			this.VariationsGeneratedCheckEdit.Location = new System.Drawing.Point(3, 3);
			this.VariationsGeneratedCheckEdit.Name = "VariationsGeneratedCheckEdit";
			this.VariationsGeneratedCheckEdit.Properties.AutoWidth = true;
			this.VariationsGeneratedCheckEdit.Properties.Caption = "Generate Variations Programmatically";
			this.VariationsGeneratedCheckEdit.Size = new System.Drawing.Size(201, 19);
			this.VariationsGeneratedCheckEdit.TabIndex = 0;
			this.VariationsGeneratedCheckEdit.CheckedChanged += new System.EventHandler(this.CheckEdit_CheckedChanged);
			// 
			// GenerateAbbrevationsCheckEdit
			// 
			this.GenerateAbbrevationsCheckEdit.Location = new System.Drawing.Point(44, 28);
			this.GenerateAbbrevationsCheckEdit.Name = "GenerateAbbrevationsCheckEdit";
			this.GenerateAbbrevationsCheckEdit.Properties.AutoWidth = true;
			this.GenerateAbbrevationsCheckEdit.Properties.Caption = "Generate Abbrevations";
			this.GenerateAbbrevationsCheckEdit.Size = new System.Drawing.Size(134, 19);
			this.GenerateAbbrevationsCheckEdit.TabIndex = 1;
			this.GenerateAbbrevationsCheckEdit.CheckedChanged += new System.EventHandler(this.CheckEdit_CheckedChanged);
			// 
			// GeneratePluralsCheckEdit
			// 
			this.GeneratePluralsCheckEdit.Location = new System.Drawing.Point(204, 28);
			this.GeneratePluralsCheckEdit.Name = "GeneratePluralsCheckEdit";
			this.GeneratePluralsCheckEdit.Properties.AutoWidth = true;
			this.GeneratePluralsCheckEdit.Properties.Caption = "Generate Plurals";
			this.GeneratePluralsCheckEdit.Size = new System.Drawing.Size(101, 19);
			this.GeneratePluralsCheckEdit.TabIndex = 2;
			this.GeneratePluralsCheckEdit.CheckedChanged += new System.EventHandler(this.CheckEdit_CheckedChanged);
			// 
			// RemoveVowelsCheckEdit
			// 
			this.RemoveVowelsCheckEdit.Location = new System.Drawing.Point(336, 28);
			this.RemoveVowelsCheckEdit.Name = "RemoveVowelsCheckEdit";
			this.RemoveVowelsCheckEdit.Properties.AutoWidth = true;
			this.RemoveVowelsCheckEdit.Properties.Caption = "Remove Vowels";
			this.RemoveVowelsCheckEdit.Size = new System.Drawing.Size(97, 19);
			this.RemoveVowelsCheckEdit.TabIndex = 3;
			this.RemoveVowelsCheckEdit.CheckedChanged += new System.EventHandler(this.CheckEdit_CheckedChanged);
			// 
			// VariationsMsSqlCheckEdit
			// 
			this.VariationsMsSqlCheckEdit.Location = new System.Drawing.Point(3, 53);
			this.VariationsMsSqlCheckEdit.Name = "VariationsMsSqlCheckEdit";
			this.VariationsMsSqlCheckEdit.Properties.AutoWidth = true;
			this.VariationsMsSqlCheckEdit.Properties.Caption = "Generate Similar Word Variations";
			this.VariationsMsSqlCheckEdit.Size = new System.Drawing.Size(179, 19);
			this.VariationsMsSqlCheckEdit.TabIndex = 4;
			this.VariationsMsSqlCheckEdit.CheckedChanged += new System.EventHandler(this.CheckEdit_CheckedChanged);
			// 
			// WordVariationGenerationOptionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.VariationsMsSqlCheckEdit);
			this.Controls.Add(this.RemoveVowelsCheckEdit);
			this.Controls.Add(this.GeneratePluralsCheckEdit);
			this.Controls.Add(this.GenerateAbbrevationsCheckEdit);
			this.Controls.Add(this.VariationsGeneratedCheckEdit);
			this.Name = "WordVariationGenerationOptionsControl";
			this.Size = new System.Drawing.Size(438, 78);
			((System.ComponentModel.ISupportInitialize)(this.VariationsGeneratedCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GenerateAbbrevationsCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GeneratePluralsCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RemoveVowelsCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VariationsMsSqlCheckEdit.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.CheckEdit VariationsGeneratedCheckEdit;
		private DevExpress.XtraEditors.CheckEdit GenerateAbbrevationsCheckEdit;
		private DevExpress.XtraEditors.CheckEdit GeneratePluralsCheckEdit;
		private DevExpress.XtraEditors.CheckEdit RemoveVowelsCheckEdit;
		private DevExpress.XtraEditors.CheckEdit VariationsMsSqlCheckEdit;
	}
}
