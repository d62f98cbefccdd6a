namespace BrivoRia.Vocabulary
{
    partial class EditVocabularyWordControl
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
            this.components = new System.ComponentModel.Container();
            this.WordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.CategoryComboEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.VariationsCheckedListBoxSql = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.VariationsCheckedListBoxGenerate = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.VariationsSqlGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.VariationsMsSqlCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.VariationsDbGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.CurrentVariationsMemo = new DevExpress.XtraEditors.MemoEdit();
            this.VariationsGeneratedGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.VariationsGeneratedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.VariationsCustomGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.CustomVariantsRemoveButton = new DevExpress.XtraEditors.SimpleButton();
            this.CustomVariantsAddButton = new DevExpress.XtraEditors.SimpleButton();
            this.VariationsCustomMemo = new DevExpress.XtraEditors.MemoEdit();
            this.VariationsAllGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.VariationsCheckedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.GenerateAbbrevationsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.GeneratePluralsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.RemoveVowelsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.WordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryComboEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsCheckedListBoxSql)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsCheckedListBoxGenerate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsSqlGroupControl)).BeginInit();
            this.VariationsSqlGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsMsSqlCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsDbGroupControl)).BeginInit();
            this.VariationsDbGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentVariationsMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsGeneratedGroupControl)).BeginInit();
            this.VariationsGeneratedGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsGeneratedCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsCustomGroupControl)).BeginInit();
            this.VariationsCustomGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsCustomMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsAllGroupControl)).BeginInit();
            this.VariationsAllGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsCheckedListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GenerateAbbrevationsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GeneratePluralsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveVowelsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // WordTextEdit
            // 
            this.WordTextEdit.Location = new System.Drawing.Point(71, 8);
            this.WordTextEdit.Name = "WordTextEdit";
            this.WordTextEdit.Size = new System.Drawing.Size(355, 20);
            this.WordTextEdit.TabIndex = 0;
            this.WordTextEdit.Leave += new System.EventHandler(this.WordTextEdit_Leave);
            // 
            // CategoryComboEdit
            // 
            this.CategoryComboEdit.Location = new System.Drawing.Point(71, 34);
            this.CategoryComboEdit.Name = "CategoryComboEdit";
            this.CategoryComboEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CategoryComboEdit.Size = new System.Drawing.Size(355, 20);
            this.CategoryComboEdit.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(8, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(30, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Word:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(8, 37);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(49, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Category:";
            // 
            // VariationsCheckedListBoxSql
            // 
            this.VariationsCheckedListBoxSql.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.VariationsCheckedListBoxSql.Location = new System.Drawing.Point(2, 21);
            this.VariationsCheckedListBoxSql.Name = "VariationsCheckedListBoxSql";
            this.VariationsCheckedListBoxSql.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.VariationsCheckedListBoxSql.Size = new System.Drawing.Size(198, 72);
            this.VariationsCheckedListBoxSql.TabIndex = 4;
            // 
            // VariationsCheckedListBoxGenerate
            // 
            this.VariationsCheckedListBoxGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.VariationsCheckedListBoxGenerate.Location = new System.Drawing.Point(2, 21);
            this.VariationsCheckedListBoxGenerate.Name = "VariationsCheckedListBoxGenerate";
            this.VariationsCheckedListBoxGenerate.Size = new System.Drawing.Size(198, 72);
            this.VariationsCheckedListBoxGenerate.TabIndex = 6;
            // 
            // VariationsSqlGroupControl
            // 
            this.VariationsSqlGroupControl.Controls.Add(this.VariationsCheckedListBoxSql);
            this.VariationsSqlGroupControl.Location = new System.Drawing.Point(8, 348);
            this.VariationsSqlGroupControl.Name = "VariationsSqlGroupControl";
            this.VariationsSqlGroupControl.Size = new System.Drawing.Size(202, 96);
            this.VariationsSqlGroupControl.TabIndex = 8;
            this.VariationsSqlGroupControl.Text = "Variations (MS SQL Server)";
            this.VariationsSqlGroupControl.Visible = false;
            // 
            // VariationsMsSqlCheckEdit
            // 
            this.VariationsMsSqlCheckEdit.Location = new System.Drawing.Point(10, 110);
            this.VariationsMsSqlCheckEdit.Name = "VariationsMsSqlCheckEdit";
            this.VariationsMsSqlCheckEdit.Properties.Caption = "Generate Similar Word Variations";
            this.VariationsMsSqlCheckEdit.Size = new System.Drawing.Size(181, 19);
            this.VariationsMsSqlCheckEdit.TabIndex = 6;
            this.VariationsMsSqlCheckEdit.CheckedChanged += new System.EventHandler(this.VariationsMsSqlCheckEdit_CheckedChanged);
            // 
            // VariationsDbGroupControl
            // 
            this.VariationsDbGroupControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.VariationsDbGroupControl.Controls.Add(this.CurrentVariationsMemo);
            this.VariationsDbGroupControl.Location = new System.Drawing.Point(8, 135);
            this.VariationsDbGroupControl.Name = "VariationsDbGroupControl";
            this.VariationsDbGroupControl.Size = new System.Drawing.Size(200, 198);
            this.VariationsDbGroupControl.TabIndex = 9;
            this.VariationsDbGroupControl.Text = "Current Variations";
            // 
            // CurrentVariationsMemo
            // 
            this.CurrentVariationsMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurrentVariationsMemo.Location = new System.Drawing.Point(2, 20);
            this.CurrentVariationsMemo.Name = "CurrentVariationsMemo";
            this.CurrentVariationsMemo.Properties.ReadOnly = true;
            this.CurrentVariationsMemo.Size = new System.Drawing.Size(196, 176);
            this.CurrentVariationsMemo.TabIndex = 17;
            // 
            // VariationsGeneratedGroupControl
            // 
            this.VariationsGeneratedGroupControl.Controls.Add(this.VariationsCheckedListBoxGenerate);
            this.VariationsGeneratedGroupControl.Location = new System.Drawing.Point(216, 348);
            this.VariationsGeneratedGroupControl.Name = "VariationsGeneratedGroupControl";
            this.VariationsGeneratedGroupControl.Size = new System.Drawing.Size(202, 96);
            this.VariationsGeneratedGroupControl.TabIndex = 10;
            this.VariationsGeneratedGroupControl.Text = "Generated Variations";
            this.VariationsGeneratedGroupControl.Visible = false;
            // 
            // VariationsGeneratedCheckEdit
            // 
            this.VariationsGeneratedCheckEdit.Location = new System.Drawing.Point(10, 60);
            this.VariationsGeneratedCheckEdit.Name = "VariationsGeneratedCheckEdit";
            this.VariationsGeneratedCheckEdit.Properties.Caption = "Generate Variations Programmatically";
            this.VariationsGeneratedCheckEdit.Size = new System.Drawing.Size(205, 19);
            this.VariationsGeneratedCheckEdit.TabIndex = 16;
            this.VariationsGeneratedCheckEdit.CheckedChanged += new System.EventHandler(this.VariationsGeneratedCheckEdit_CheckedChanged);
            // 
            // VariationsCustomGroupControl
            // 
            this.VariationsCustomGroupControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.VariationsCustomGroupControl.Controls.Add(this.CustomVariantsRemoveButton);
            this.VariationsCustomGroupControl.Controls.Add(this.CustomVariantsAddButton);
            this.VariationsCustomGroupControl.Controls.Add(this.VariationsCustomMemo);
            this.VariationsCustomGroupControl.Location = new System.Drawing.Point(216, 135);
            this.VariationsCustomGroupControl.Name = "VariationsCustomGroupControl";
            this.VariationsCustomGroupControl.Size = new System.Drawing.Size(200, 198);
            this.VariationsCustomGroupControl.TabIndex = 11;
            this.VariationsCustomGroupControl.Text = "User Defined Variations";
            // 
            // CustomVariantsRemoveButton
            // 
            this.CustomVariantsRemoveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CustomVariantsRemoveButton.Image = global::BrivoRia.Properties.Resources.remove_16;
            this.CustomVariantsRemoveButton.Location = new System.Drawing.Point(110, 169);
            this.CustomVariantsRemoveButton.Name = "CustomVariantsRemoveButton";
            this.CustomVariantsRemoveButton.Size = new System.Drawing.Size(75, 23);
            this.CustomVariantsRemoveButton.TabIndex = 2;
            this.CustomVariantsRemoveButton.Text = "Remove";
            this.CustomVariantsRemoveButton.Click += new System.EventHandler(this.CustomVariantsRemoveButton_Click);
            // 
            // CustomVariantsAddButton
            // 
            this.CustomVariantsAddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CustomVariantsAddButton.Image = global::BrivoRia.Properties.Resources.add2;
            this.CustomVariantsAddButton.Location = new System.Drawing.Point(16, 169);
            this.CustomVariantsAddButton.Name = "CustomVariantsAddButton";
            this.CustomVariantsAddButton.Size = new System.Drawing.Size(75, 23);
            this.CustomVariantsAddButton.TabIndex = 1;
            this.CustomVariantsAddButton.Text = "Add";
            this.CustomVariantsAddButton.Click += new System.EventHandler(this.CustomVariantsAddButton_Click);
            // 
            // VariationsCustomMemo
            // 
            this.VariationsCustomMemo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.VariationsCustomMemo.Location = new System.Drawing.Point(2, 21);
            this.VariationsCustomMemo.Name = "VariationsCustomMemo";
            this.VariationsCustomMemo.Size = new System.Drawing.Size(198, 142);
            this.VariationsCustomMemo.TabIndex = 0;
            // 
            // VariationsAllGroupControl
            // 
            this.VariationsAllGroupControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.VariationsAllGroupControl.Controls.Add(this.VariationsCheckedListBox);
            this.VariationsAllGroupControl.Location = new System.Drawing.Point(424, 135);
            this.VariationsAllGroupControl.Name = "VariationsAllGroupControl";
            this.VariationsAllGroupControl.Size = new System.Drawing.Size(200, 198);
            this.VariationsAllGroupControl.TabIndex = 12;
            this.VariationsAllGroupControl.Text = "Variations to be Added";
            // 
            // VariationsCheckedListBox
            // 
            this.VariationsCheckedListBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.VariationsCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VariationsCheckedListBox.Location = new System.Drawing.Point(2, 20);
            this.VariationsCheckedListBox.Name = "VariationsCheckedListBox";
            this.VariationsCheckedListBox.Size = new System.Drawing.Size(196, 176);
            this.VariationsCheckedListBox.TabIndex = 0;
            this.VariationsCheckedListBox.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.VariationsCheckedListBox_ItemCheck);
            // 
            // GenerateAbbrevationsCheckEdit
            // 
            this.GenerateAbbrevationsCheckEdit.Location = new System.Drawing.Point(50, 85);
            this.GenerateAbbrevationsCheckEdit.Name = "GenerateAbbrevationsCheckEdit";
            this.GenerateAbbrevationsCheckEdit.Properties.Caption = "Generate Abbrevations";
            this.GenerateAbbrevationsCheckEdit.Size = new System.Drawing.Size(141, 19);
            this.GenerateAbbrevationsCheckEdit.TabIndex = 13;
            // 
            // GeneratePluralsCheckEdit
            // 
            this.GeneratePluralsCheckEdit.Location = new System.Drawing.Point(203, 85);
            this.GeneratePluralsCheckEdit.Name = "GeneratePluralsCheckEdit";
            this.GeneratePluralsCheckEdit.Properties.Caption = "Generate Plurals";
            this.GeneratePluralsCheckEdit.Size = new System.Drawing.Size(104, 19);
            this.GeneratePluralsCheckEdit.TabIndex = 14;
            // 
            // RemoveVowelsCheckEdit
            // 
            this.RemoveVowelsCheckEdit.Location = new System.Drawing.Point(322, 85);
            this.RemoveVowelsCheckEdit.Name = "RemoveVowelsCheckEdit";
            this.RemoveVowelsCheckEdit.Properties.Caption = "Remove Vowels";
            this.RemoveVowelsCheckEdit.Size = new System.Drawing.Size(104, 19);
            this.RemoveVowelsCheckEdit.TabIndex = 15;
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // EditVocabularyWordControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.VariationsMsSqlCheckEdit);
            this.Controls.Add(this.VariationsGeneratedCheckEdit);
            this.Controls.Add(this.RemoveVowelsCheckEdit);
            this.Controls.Add(this.GeneratePluralsCheckEdit);
            this.Controls.Add(this.GenerateAbbrevationsCheckEdit);
            this.Controls.Add(this.VariationsAllGroupControl);
            this.Controls.Add(this.VariationsCustomGroupControl);
            this.Controls.Add(this.VariationsGeneratedGroupControl);
            this.Controls.Add(this.VariationsDbGroupControl);
            this.Controls.Add(this.VariationsSqlGroupControl);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.CategoryComboEdit);
            this.Controls.Add(this.WordTextEdit);
            this.Name = "EditVocabularyWordControl";
            this.Size = new System.Drawing.Size(631, 339);
            this.Load += new System.EventHandler(this.EditVocabularyWordControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.WordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryComboEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsCheckedListBoxSql)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsCheckedListBoxGenerate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsSqlGroupControl)).EndInit();
            this.VariationsSqlGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VariationsMsSqlCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsDbGroupControl)).EndInit();
            this.VariationsDbGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CurrentVariationsMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsGeneratedGroupControl)).EndInit();
            this.VariationsGeneratedGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VariationsGeneratedCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsCustomGroupControl)).EndInit();
            this.VariationsCustomGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VariationsCustomMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsAllGroupControl)).EndInit();
            this.VariationsAllGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VariationsCheckedListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GenerateAbbrevationsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GeneratePluralsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveVowelsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GroupControl VariationsSqlGroupControl;
        private DevExpress.XtraEditors.GroupControl VariationsDbGroupControl;
        private DevExpress.XtraEditors.GroupControl VariationsGeneratedGroupControl;
        private DevExpress.XtraEditors.GroupControl VariationsCustomGroupControl;
        private DevExpress.XtraEditors.MemoEdit VariationsCustomMemo;
        private DevExpress.XtraEditors.GroupControl VariationsAllGroupControl;
        private DevExpress.XtraEditors.SimpleButton CustomVariantsRemoveButton;
        private DevExpress.XtraEditors.SimpleButton CustomVariantsAddButton;
        private DevExpress.XtraEditors.CheckEdit GenerateAbbrevationsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit GeneratePluralsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit RemoveVowelsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit VariationsMsSqlCheckEdit;
        private DevExpress.XtraEditors.CheckEdit VariationsGeneratedCheckEdit;
        private DevExpress.XtraEditors.ComboBoxEdit CategoryComboEdit;
        public DevExpress.XtraEditors.TextEdit WordTextEdit;
        private DevExpress.XtraEditors.CheckedListBoxControl VariationsCheckedListBoxSql;
        private DevExpress.XtraEditors.CheckedListBoxControl VariationsCheckedListBoxGenerate;
        private DevExpress.XtraEditors.CheckedListBoxControl VariationsCheckedListBox;
        private DevExpress.XtraEditors.MemoEdit CurrentVariationsMemo;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
    }
}
