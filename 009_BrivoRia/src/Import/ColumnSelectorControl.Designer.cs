#region Using
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
#endregion;


namespace BrivoRia.Import
{
    partial class ColumnSelectorControl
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
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.Grid = new DevExpress.XtraGrid.GridControl();
            this.MainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColumnSourceName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnItemDefinition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MasterDefenitionCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColumnRequiredAttribute = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MasterRequiredCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColumnScoringAttribute = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MasterScoringCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColumnDynamicAttribute = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DynamicAttributeCheckBox = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColumnDynamicValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DynamicValueCheckBox = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColumnItemName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemNameCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColumnTextForMatching = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TextForMatchingCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.HyperlinkColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.HyperlinkCheckRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.PictureLinkColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PictureLinkEditRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColumnTextTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TitleCheckRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColumnTextAttributes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AttributesCheckRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColumnTextDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DescriptionCheckRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColumnValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ValueColumnCheckRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.WaightSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ColumnWeightScoring = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MasterDefenitionCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MasterRequiredCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MasterScoringCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicAttributeCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicValueCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemNameCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextForMatchingCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HyperlinkCheckRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureLinkEditRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitleCheckRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributesCheckRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionCheckRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueColumnCheckRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaightSpinEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.Grid);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(1102, 316);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Choose Columns For Input";
            // 
            // Grid
            // 
            this.Grid.Cursor = System.Windows.Forms.Cursors.Default;
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid.Location = new System.Drawing.Point(2, 20);
            this.Grid.MainView = this.MainView;
            this.Grid.Name = "Grid";
            this.Grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.WaightSpinEdit,
            this.TextForMatchingCheckEdit,
            this.MasterDefenitionCheckEdit,
            this.MasterRequiredCheckEdit,
            this.MasterScoringCheckEdit,
            this.ItemNameCheckEdit,
            this.HyperlinkCheckRepositoryItem,
            this.PictureLinkEditRepositoryItem,
            this.DynamicAttributeCheckBox,
            this.DynamicValueCheckBox,
            this.TitleCheckRepositoryItem,
            this.AttributesCheckRepositoryItem,
            this.DescriptionCheckRepositoryItem,
            this.ValueColumnCheckRepositoryItem});
            this.Grid.Size = new System.Drawing.Size(1098, 294);
            this.Grid.TabIndex = 0;
            this.Grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.MainView});
            // 
            // MainView
            // 
            this.MainView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.MainView.Appearance.EvenRow.Options.UseBackColor = true;
            this.MainView.Appearance.SelectedRow.BackColor = System.Drawing.Color.Blue;
            this.MainView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.MainView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.MainView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.MainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColumnSourceName,
            this.ColumnItemDefinition,
            this.ColumnRequiredAttribute,
            this.ColumnScoringAttribute,
            this.ColumnDynamicAttribute,
            this.ColumnDynamicValue,
            this.ColumnItemName,
            this.ColumnTextForMatching,
            this.HyperlinkColumn,
            this.PictureLinkColumn,
            this.ColumnTextTitle,
            this.ColumnTextAttributes,
            this.ColumnTextDescription,
            this.ColumnValueColumn});
            this.MainView.GridControl = this.Grid;
            this.MainView.Name = "MainView";
            this.MainView.OptionsCustomization.AllowGroup = false;
            this.MainView.OptionsPrint.EnableAppearanceEvenRow = true;
            this.MainView.OptionsPrint.EnableAppearanceOddRow = true;
            this.MainView.OptionsView.ShowGroupPanel = false;
            this.MainView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.MainView_FocusedRowChanged);
            // 
            // ColumnSourceName
            // 
            this.ColumnSourceName.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
            this.ColumnSourceName.AppearanceCell.Options.UseBackColor = true;
            this.ColumnSourceName.Caption = "Source";
            this.ColumnSourceName.FieldName = "FieldName";
            this.ColumnSourceName.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.ColumnSourceName.MinWidth = 250;
            this.ColumnSourceName.Name = "ColumnSourceName";
            this.ColumnSourceName.OptionsColumn.AllowEdit = false;
            this.ColumnSourceName.OptionsColumn.AllowFocus = false;
            this.ColumnSourceName.OptionsColumn.ReadOnly = true;
            this.ColumnSourceName.OptionsColumn.ShowInCustomizationForm = false;
            this.ColumnSourceName.Visible = true;
            this.ColumnSourceName.VisibleIndex = 0;
            this.ColumnSourceName.Width = 250;
            // 
            // ColumnItemDefinition
            // 
            this.ColumnItemDefinition.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.ColumnItemDefinition.AppearanceCell.Options.UseBackColor = true;
            this.ColumnItemDefinition.Caption = "Item Category";
            this.ColumnItemDefinition.ColumnEdit = this.MasterDefenitionCheckEdit;
            this.ColumnItemDefinition.FieldName = "ItemDefinition";
            this.ColumnItemDefinition.Name = "ColumnItemDefinition";
            this.ColumnItemDefinition.OptionsColumn.FixedWidth = true;
            this.ColumnItemDefinition.OptionsColumn.ShowInCustomizationForm = false;
            this.ColumnItemDefinition.Visible = true;
            this.ColumnItemDefinition.VisibleIndex = 2;
            this.ColumnItemDefinition.Width = 90;
            // 
            // MasterDefenitionCheckEdit
            // 
            this.MasterDefenitionCheckEdit.AutoHeight = false;
            this.MasterDefenitionCheckEdit.Name = "MasterDefenitionCheckEdit";
            this.MasterDefenitionCheckEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.MasterDefenitionCheckEdit_EditValueChanging);
            // 
            // ColumnRequiredAttribute
            // 
            this.ColumnRequiredAttribute.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.ColumnRequiredAttribute.AppearanceCell.Options.UseBackColor = true;
            this.ColumnRequiredAttribute.Caption = "Required Attribute";
            this.ColumnRequiredAttribute.ColumnEdit = this.MasterRequiredCheckEdit;
            this.ColumnRequiredAttribute.FieldName = "RequiredAttribute";
            this.ColumnRequiredAttribute.Name = "ColumnRequiredAttribute";
            this.ColumnRequiredAttribute.OptionsColumn.FixedWidth = true;
            this.ColumnRequiredAttribute.OptionsColumn.ShowInCustomizationForm = false;
            this.ColumnRequiredAttribute.Visible = true;
            this.ColumnRequiredAttribute.VisibleIndex = 3;
            this.ColumnRequiredAttribute.Width = 90;
            // 
            // MasterRequiredCheckEdit
            // 
            this.MasterRequiredCheckEdit.AutoHeight = false;
            this.MasterRequiredCheckEdit.Name = "MasterRequiredCheckEdit";
            this.MasterRequiredCheckEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.MasterRequiredCheckEdit_EditValueChanging);
            // 
            // ColumnScoringAttribute
            // 
            this.ColumnScoringAttribute.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.ColumnScoringAttribute.AppearanceCell.Options.UseBackColor = true;
            this.ColumnScoringAttribute.Caption = "Scoring Attribute";
            this.ColumnScoringAttribute.ColumnEdit = this.MasterScoringCheckEdit;
            this.ColumnScoringAttribute.FieldName = "ScoringAttribute";
            this.ColumnScoringAttribute.Name = "ColumnScoringAttribute";
            this.ColumnScoringAttribute.OptionsColumn.FixedWidth = true;
            this.ColumnScoringAttribute.OptionsColumn.ShowInCustomizationForm = false;
            this.ColumnScoringAttribute.Visible = true;
            this.ColumnScoringAttribute.VisibleIndex = 4;
            this.ColumnScoringAttribute.Width = 90;
            // 
            // MasterScoringCheckEdit
            // 
            this.MasterScoringCheckEdit.AutoHeight = false;
            this.MasterScoringCheckEdit.Name = "MasterScoringCheckEdit";
            this.MasterScoringCheckEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.MasterScoringCheckEdit_EditValueChanging);
            // 
            // ColumnDynamicAttribute
            // 
            this.ColumnDynamicAttribute.Caption = "Attributes";
            this.ColumnDynamicAttribute.ColumnEdit = this.DynamicAttributeCheckBox;
            this.ColumnDynamicAttribute.FieldName = "IsDynamicAttribute";
            this.ColumnDynamicAttribute.Name = "ColumnDynamicAttribute";
            this.ColumnDynamicAttribute.OptionsColumn.FixedWidth = true;
            this.ColumnDynamicAttribute.OptionsColumn.ShowInCustomizationForm = false;
            this.ColumnDynamicAttribute.Visible = true;
            this.ColumnDynamicAttribute.VisibleIndex = 5;
            this.ColumnDynamicAttribute.Width = 90;
            // 
            // DynamicAttributeCheckBox
            // 
            this.DynamicAttributeCheckBox.AutoHeight = false;
            this.DynamicAttributeCheckBox.Name = "DynamicAttributeCheckBox";
            this.DynamicAttributeCheckBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.DynamicAttributeCheckBox_EditValueChanging);
            // 
            // ColumnDynamicValue
            // 
            this.ColumnDynamicValue.Caption = "Values";
            this.ColumnDynamicValue.ColumnEdit = this.DynamicValueCheckBox;
            this.ColumnDynamicValue.FieldName = "IsDynamicValue";
            this.ColumnDynamicValue.Name = "ColumnDynamicValue";
            this.ColumnDynamicValue.OptionsColumn.FixedWidth = true;
            this.ColumnDynamicValue.OptionsColumn.ShowInExpressionEditor = false;
            this.ColumnDynamicValue.Visible = true;
            this.ColumnDynamicValue.VisibleIndex = 6;
            this.ColumnDynamicValue.Width = 90;
            // 
            // DynamicValueCheckBox
            // 
            this.DynamicValueCheckBox.AutoHeight = false;
            this.DynamicValueCheckBox.Name = "DynamicValueCheckBox";
            this.DynamicValueCheckBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.DynamicValueCheckBox_EditValueChanging);
            // 
            // ColumnItemName
            // 
            this.ColumnItemName.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.ColumnItemName.AppearanceCell.Options.UseBackColor = true;
            this.ColumnItemName.Caption = "Item Name";
            this.ColumnItemName.ColumnEdit = this.ItemNameCheckEdit;
            this.ColumnItemName.FieldName = "ItemName";
            this.ColumnItemName.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.ColumnItemName.Name = "ColumnItemName";
            this.ColumnItemName.OptionsColumn.FixedWidth = true;
            this.ColumnItemName.OptionsColumn.ShowInCustomizationForm = false;
            this.ColumnItemName.Visible = true;
            this.ColumnItemName.VisibleIndex = 1;
            this.ColumnItemName.Width = 90;
            // 
            // ItemNameCheckEdit
            // 
            this.ItemNameCheckEdit.AutoHeight = false;
            this.ItemNameCheckEdit.Name = "ItemNameCheckEdit";
            this.ItemNameCheckEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ItemNameCheckEdit_EditValueChanging);
            // 
            // ColumnTextForMatching
            // 
            this.ColumnTextForMatching.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.ColumnTextForMatching.AppearanceCell.Options.UseBackColor = true;
            this.ColumnTextForMatching.Caption = "Text for Raw Matching";
            this.ColumnTextForMatching.ColumnEdit = this.TextForMatchingCheckEdit;
            this.ColumnTextForMatching.FieldName = "TextForRowMatching";
            this.ColumnTextForMatching.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.ColumnTextForMatching.Name = "ColumnTextForMatching";
            this.ColumnTextForMatching.OptionsColumn.FixedWidth = true;
            this.ColumnTextForMatching.OptionsColumn.ShowInCustomizationForm = false;
            this.ColumnTextForMatching.Width = 90;
            // 
            // TextForMatchingCheckEdit
            // 
            this.TextForMatchingCheckEdit.AutoHeight = false;
            this.TextForMatchingCheckEdit.Name = "TextForMatchingCheckEdit";
            this.TextForMatchingCheckEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.TextForMatchingCheckEdit_EditValueChanging);
            // 
            // HyperlinkColumn
            // 
            this.HyperlinkColumn.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.HyperlinkColumn.AppearanceCell.Options.UseBackColor = true;
            this.HyperlinkColumn.Caption = "Hyperlink";
            this.HyperlinkColumn.ColumnEdit = this.HyperlinkCheckRepositoryItem;
            this.HyperlinkColumn.FieldName = "IsHyperlink";
            this.HyperlinkColumn.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.HyperlinkColumn.Name = "HyperlinkColumn";
            this.HyperlinkColumn.Visible = true;
            this.HyperlinkColumn.VisibleIndex = 12;
            this.HyperlinkColumn.Width = 50;
            // 
            // HyperlinkCheckRepositoryItem
            // 
            this.HyperlinkCheckRepositoryItem.AutoHeight = false;
            this.HyperlinkCheckRepositoryItem.Name = "HyperlinkCheckRepositoryItem";
            this.HyperlinkCheckRepositoryItem.CheckedChanged += new System.EventHandler(this.HyperlinkCheckRepositoryItem_CheckedChanged);
            // 
            // PictureLinkColumn
            // 
            this.PictureLinkColumn.Caption = "Picture";
            this.PictureLinkColumn.ColumnEdit = this.PictureLinkEditRepositoryItem;
            this.PictureLinkColumn.FieldName = "IsPictureLink";
            this.PictureLinkColumn.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.PictureLinkColumn.Name = "PictureLinkColumn";
            this.PictureLinkColumn.Visible = true;
            this.PictureLinkColumn.VisibleIndex = 11;
            this.PictureLinkColumn.Width = 50;
            // 
            // PictureLinkEditRepositoryItem
            // 
            this.PictureLinkEditRepositoryItem.AutoHeight = false;
            this.PictureLinkEditRepositoryItem.Name = "PictureLinkEditRepositoryItem";
            this.PictureLinkEditRepositoryItem.CheckedChanged += new System.EventHandler(this.PictureLinkEditRepositoryItem_CheckedChanged);
            // 
            // ColumnTextTitle
            // 
            this.ColumnTextTitle.Caption = "Title Part";
            this.ColumnTextTitle.ColumnEdit = this.TitleCheckRepositoryItem;
            this.ColumnTextTitle.FieldName = "TitleForRawMatching";
            this.ColumnTextTitle.Name = "ColumnTextTitle";
            this.ColumnTextTitle.Visible = true;
            this.ColumnTextTitle.VisibleIndex = 7;
            this.ColumnTextTitle.Width = 45;
            // 
            // TitleCheckRepositoryItem
            // 
            this.TitleCheckRepositoryItem.AutoHeight = false;
            this.TitleCheckRepositoryItem.Name = "TitleCheckRepositoryItem";
            this.TitleCheckRepositoryItem.CheckedChanged += new System.EventHandler(this.TitleCheckRepositoryItem_CheckedChanged);
            // 
            // ColumnTextAttributes
            // 
            this.ColumnTextAttributes.Caption = "Attributes Part";
            this.ColumnTextAttributes.ColumnEdit = this.AttributesCheckRepositoryItem;
            this.ColumnTextAttributes.FieldName = "AttributesForRawMatching";
            this.ColumnTextAttributes.Name = "ColumnTextAttributes";
            this.ColumnTextAttributes.Visible = true;
            this.ColumnTextAttributes.VisibleIndex = 8;
            this.ColumnTextAttributes.Width = 45;
            // 
            // AttributesCheckRepositoryItem
            // 
            this.AttributesCheckRepositoryItem.AutoHeight = false;
            this.AttributesCheckRepositoryItem.Name = "AttributesCheckRepositoryItem";
            this.AttributesCheckRepositoryItem.CheckedChanged += new System.EventHandler(this.AttributesCheckRepositoryItem_CheckedChanged);
            // 
            // ColumnTextDescription
            // 
            this.ColumnTextDescription.Caption = "Description Part";
            this.ColumnTextDescription.ColumnEdit = this.DescriptionCheckRepositoryItem;
            this.ColumnTextDescription.FieldName = "DescriptionForRawMatching";
            this.ColumnTextDescription.Name = "ColumnTextDescription";
            this.ColumnTextDescription.Visible = true;
            this.ColumnTextDescription.VisibleIndex = 9;
            this.ColumnTextDescription.Width = 45;
            // 
            // DescriptionCheckRepositoryItem
            // 
            this.DescriptionCheckRepositoryItem.AutoHeight = false;
            this.DescriptionCheckRepositoryItem.Name = "DescriptionCheckRepositoryItem";
            this.DescriptionCheckRepositoryItem.CheckedChanged += new System.EventHandler(this.DescriptionCheckRepositoryItem_CheckedChanged);
            // 
            // ColumnValueColumn
            // 
            this.ColumnValueColumn.Caption = "Value";
            this.ColumnValueColumn.ColumnEdit = this.ValueColumnCheckRepositoryItem;
            this.ColumnValueColumn.FieldName = "IsValueColumn";
            this.ColumnValueColumn.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.ColumnValueColumn.Name = "ColumnValueColumn";
            this.ColumnValueColumn.OptionsColumn.FixedWidth = true;
            this.ColumnValueColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.ColumnValueColumn.Visible = true;
            this.ColumnValueColumn.VisibleIndex = 10;
            this.ColumnValueColumn.Width = 53;
            // 
            // ValueColumnCheckRepositoryItem
            // 
            this.ValueColumnCheckRepositoryItem.AutoHeight = false;
            this.ValueColumnCheckRepositoryItem.Name = "ValueColumnCheckRepositoryItem";
            this.ValueColumnCheckRepositoryItem.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ValueColumnCheckRepositoryItem_EditValueChanging);
            // 
            // WaightSpinEdit
            // 
            this.WaightSpinEdit.AutoHeight = false;
            this.WaightSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.WaightSpinEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.WaightSpinEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.WaightSpinEdit.IsFloatValue = false;
            this.WaightSpinEdit.Mask.EditMask = "N00";
            this.WaightSpinEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.WaightSpinEdit.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.WaightSpinEdit.Name = "WaightSpinEdit";
            this.WaightSpinEdit.NullText = "0";
            // 
            // ColumnWeightScoring
            // 
            this.ColumnWeightScoring.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.ColumnWeightScoring.AppearanceCell.Options.UseBackColor = true;
            this.ColumnWeightScoring.Caption = "Weight for Scoring";
            this.ColumnWeightScoring.ColumnEdit = this.WaightSpinEdit;
            this.ColumnWeightScoring.FieldName = "WeightForScoring";
            this.ColumnWeightScoring.Name = "ColumnWeightScoring";
            this.ColumnWeightScoring.OptionsColumn.FixedWidth = true;
            this.ColumnWeightScoring.OptionsColumn.ShowInCustomizationForm = false;
            this.ColumnWeightScoring.Visible = true;
            this.ColumnWeightScoring.VisibleIndex = 4;
            this.ColumnWeightScoring.Width = 90;
            // 
            // ColumnSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "ColumnSelectorControl";
            this.Size = new System.Drawing.Size(1102, 316);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MasterDefenitionCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MasterRequiredCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MasterScoringCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicAttributeCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicValueCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemNameCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextForMatchingCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HyperlinkCheckRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureLinkEditRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitleCheckRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributesCheckRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionCheckRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueColumnCheckRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaightSpinEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl Grid;
        private DevExpress.XtraGrid.Views.Grid.GridView MainView;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnSourceName;

        private DevExpress.XtraGrid.Columns.GridColumn ColumnItemDefinition;

        private DevExpress.XtraGrid.Columns.GridColumn ColumnRequiredAttribute;

        private DevExpress.XtraGrid.Columns.GridColumn ColumnScoringAttribute;

        private DevExpress.XtraGrid.Columns.GridColumn ColumnWeightScoring;

        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit WaightSpinEdit;

        private DevExpress.XtraGrid.Columns.GridColumn ColumnItemName;

        private DevExpress.XtraGrid.Columns.GridColumn ColumnTextForMatching;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit TextForMatchingCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit MasterDefenitionCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit MasterRequiredCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit MasterScoringCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemNameCheckEdit;


        private DevExpress.XtraGrid.Columns.GridColumn HyperlinkColumn;

       
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit HyperlinkCheckRepositoryItem;

        private DevExpress.XtraGrid.Columns.GridColumn PictureLinkColumn;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit PictureLinkEditRepositoryItem;

        private DevExpress.XtraGrid.Columns.GridColumn ColumnDynamicAttribute;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit DynamicAttributeCheckBox;

        private DevExpress.XtraGrid.Columns.GridColumn ColumnDynamicValue;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit DynamicValueCheckBox;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnTextTitle;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit TitleCheckRepositoryItem;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnTextAttributes;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit AttributesCheckRepositoryItem;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnTextDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit DescriptionCheckRepositoryItem;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnValueColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ValueColumnCheckRepositoryItem;
    }
}
