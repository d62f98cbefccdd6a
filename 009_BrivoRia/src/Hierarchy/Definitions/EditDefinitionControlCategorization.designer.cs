namespace BrivoRia.Hierarchy.Definitions
{
    partial class EditDefinitionControlCategorization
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDefinitionControlCategorization));
            this.PropertiesGridControl = new DevExpress.XtraGrid.GridControl();
            this.PropertiesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ImageColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.AttributeNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AttributeNameLinkButton = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.WeightColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AttributeWeightTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.AttributeTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IsDisabledColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DefaultValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Images = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.PropertiesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PropertiesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeNameLinkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeWeightTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // PropertiesGridControl
            // 
            this.PropertiesGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.PropertiesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PropertiesGridControl.Location = new System.Drawing.Point(0, 0);
            this.PropertiesGridControl.MainView = this.PropertiesGridView;
            this.PropertiesGridControl.Name = "PropertiesGridControl";
            this.PropertiesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.AttributeNameLinkButton,
            this.repositoryItemImageComboBox1,
            this.AttributeWeightTextEdit});
            this.PropertiesGridControl.Size = new System.Drawing.Size(416, 216);
            this.PropertiesGridControl.TabIndex = 0;
            this.PropertiesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PropertiesGridView});
            this.PropertiesGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PropertiesGridControl_MouseDown);
            this.PropertiesGridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PropertiesGridControl_MouseUp);
            // 
            // PropertiesGridView
            // 
            this.PropertiesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ImageColumn,
            this.AttributeNameColumn,
            this.WeightColumn,
            this.AttributeTypeColumn,
            this.IsDisabledColumn,
            this.DefaultValueColumn});
            this.PropertiesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.PropertiesGridView.GridControl = this.PropertiesGridControl;
            this.PropertiesGridView.Images = this.Images;
            this.PropertiesGridView.Name = "PropertiesGridView";
            this.PropertiesGridView.OptionsFind.FindDelay = 200;
            this.PropertiesGridView.OptionsFind.FindFilterColumns = "Name";
            this.PropertiesGridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.PropertiesGridView.OptionsSelection.MultiSelect = true;
            this.PropertiesGridView.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.PropertiesGridView.OptionsView.ShowDetailButtons = false;
            this.PropertiesGridView.OptionsView.ShowGroupPanel = false;
            this.PropertiesGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.AttributeNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.PropertiesGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.PropertiesGridView_CustomDrawCell);
            // 
            // ImageColumn
            // 
            this.ImageColumn.Caption = " ";
            this.ImageColumn.ColumnEdit = this.repositoryItemImageComboBox1;
            this.ImageColumn.Name = "ImageColumn";
            this.ImageColumn.OptionsColumn.AllowEdit = false;
            this.ImageColumn.OptionsColumn.AllowFocus = false;
            this.ImageColumn.OptionsColumn.AllowShowHide = false;
            this.ImageColumn.OptionsColumn.AllowSize = false;
            this.ImageColumn.OptionsColumn.ReadOnly = true;
            this.ImageColumn.OptionsColumn.ShowCaption = false;
            this.ImageColumn.Visible = true;
            this.ImageColumn.VisibleIndex = 0;
            this.ImageColumn.Width = 32;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7, 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 9, 9),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 10, 10),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 11, 11)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // AttributeNameColumn
            // 
            this.AttributeNameColumn.Caption = "Attribute Name";
            this.AttributeNameColumn.ColumnEdit = this.AttributeNameLinkButton;
            this.AttributeNameColumn.FieldName = "Name";
            this.AttributeNameColumn.Name = "AttributeNameColumn";
            this.AttributeNameColumn.OptionsColumn.AllowEdit = false;
            this.AttributeNameColumn.OptionsColumn.ReadOnly = true;
            this.AttributeNameColumn.Visible = true;
            this.AttributeNameColumn.VisibleIndex = 1;
            this.AttributeNameColumn.Width = 113;
            // 
            // AttributeNameLinkButton
            // 
            this.AttributeNameLinkButton.AutoHeight = false;
            this.AttributeNameLinkButton.Name = "AttributeNameLinkButton";
            // 
            // WeightColumn
            // 
            this.WeightColumn.Caption = "Weight";
            this.WeightColumn.ColumnEdit = this.AttributeWeightTextEdit;
            this.WeightColumn.FieldName = "Weight";
            this.WeightColumn.Name = "WeightColumn";
            this.WeightColumn.Visible = true;
            this.WeightColumn.VisibleIndex = 2;
            this.WeightColumn.Width = 61;
            // 
            // AttributeWeightTextEdit
            // 
            this.AttributeWeightTextEdit.AutoHeight = false;
            this.AttributeWeightTextEdit.Name = "AttributeWeightTextEdit";
            this.AttributeWeightTextEdit.Leave += new System.EventHandler(this.AttributeWeightTextEdit_Leave);
            // 
            // AttributeTypeColumn
            // 
            this.AttributeTypeColumn.Caption = "Attribute Type";
            this.AttributeTypeColumn.FieldName = "AttributeType";
            this.AttributeTypeColumn.Name = "AttributeTypeColumn";
            this.AttributeTypeColumn.OptionsColumn.AllowEdit = false;
            this.AttributeTypeColumn.OptionsColumn.ReadOnly = true;
            this.AttributeTypeColumn.Visible = true;
            this.AttributeTypeColumn.VisibleIndex = 3;
            this.AttributeTypeColumn.Width = 61;
            // 
            // IsDisabledColumn
            // 
            this.IsDisabledColumn.Caption = "Disabled";
            this.IsDisabledColumn.FieldName = "IsDisabled";
            this.IsDisabledColumn.Name = "IsDisabledColumn";
            this.IsDisabledColumn.OptionsColumn.AllowEdit = false;
            this.IsDisabledColumn.OptionsColumn.ReadOnly = true;
            this.IsDisabledColumn.Visible = true;
            this.IsDisabledColumn.VisibleIndex = 4;
            this.IsDisabledColumn.Width = 61;
            // 
            // DefaultValueColumn
            // 
            this.DefaultValueColumn.Caption = "Default Value";
            this.DefaultValueColumn.FieldName = "DefaultValue";
            this.DefaultValueColumn.Name = "DefaultValueColumn";
            this.DefaultValueColumn.OptionsColumn.AllowEdit = false;
            this.DefaultValueColumn.OptionsColumn.ReadOnly = true;
            this.DefaultValueColumn.Visible = true;
            this.DefaultValueColumn.VisibleIndex = 5;
            this.DefaultValueColumn.Width = 70;
            // 
            // Images
            // 
            this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            this.Images.TransparentColor = System.Drawing.Color.Transparent;
            this.Images.Images.SetKeyName(0, "circle-blue-16-ns.png");
            this.Images.Images.SetKeyName(1, "circle-glass-16-ns.png");
            this.Images.Images.SetKeyName(2, "circle-grey-16-ns.png");
            this.Images.Images.SetKeyName(3, "square-green-16-ns.png");
            this.Images.Images.SetKeyName(4, "square-glass-16-ns.png");
            this.Images.Images.SetKeyName(5, "square-green--16-ns.png");
            this.Images.Images.SetKeyName(6, "square-glass--16-с-ns.png");
            this.Images.Images.SetKeyName(7, "square-black-16-ns.png");
            this.Images.Images.SetKeyName(8, "square-glass--red-16-ns.png");
            this.Images.Images.SetKeyName(9, "square-green-red-16-ns.png");
            this.Images.Images.SetKeyName(10, "square-grey-red-16-ns.png");
            this.Images.Images.SetKeyName(11, "square-glass-16-с-ns.png");
            this.Images.Images.SetKeyName(12, "square-black--16-ns.png");
            this.Images.Images.SetKeyName(13, "square-green--16-R-ns.png");
            this.Images.Images.SetKeyName(14, "square-yellow-16-ns.png");
            this.Images.Images.SetKeyName(15, "square-grey-16-ns.png");
            // 
            // EditDefinitionControlCategorization
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PropertiesGridControl);
            this.Name = "EditDefinitionControlCategorization";
            this.Size = new System.Drawing.Size(416, 216);
            this.Load += new System.EventHandler(this.EditDefinitionControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PropertiesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PropertiesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeNameLinkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeWeightTextEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl PropertiesGridControl;
        private DevExpress.XtraGrid.Columns.GridColumn AttributeNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn WeightColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AttributeTypeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn IsDisabledColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DefaultValueColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit AttributeNameLinkButton;
        private DevExpress.XtraGrid.Views.Grid.GridView PropertiesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn ImageColumn;
        private System.Windows.Forms.ImageList Images;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit AttributeWeightTextEdit;
    }
}
