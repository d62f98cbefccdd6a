namespace GardeLio.DataMatch.MatchDefinition
{
    partial class StandardizationInfoControlForMD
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
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.StandardInfoGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.StandardPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.ProjectGroup = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.ProjectNameProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.FormatGroup = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.FormatNameProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.FormatDescriptionProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.StandardizationGroup = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.CreateDateProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.CreatedByNameProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.DataSetsCountProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.DefinitionsCountProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.StandardizationModeProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.OutputNameProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.SelectingDataSetGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.DataSetGrid = new DevExpress.XtraGrid.GridControl();
            this.DataSetGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FolderGrid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CaptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StandardInfoGroupControl)).BeginInit();
            this.StandardInfoGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StandardPropertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectingDataSetGroupControl)).BeginInit();
            this.SelectingDataSetGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.StandardInfoGroupControl);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.SelectingDataSetGroupControl);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(432, 582);
            this.splitContainerControl1.SplitterPosition = 207;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // StandardInfoGroupControl
            // 
            this.StandardInfoGroupControl.Controls.Add(this.StandardPropertyGridControl);
            this.StandardInfoGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StandardInfoGroupControl.Location = new System.Drawing.Point(0, 0);
            this.StandardInfoGroupControl.Name = "StandardInfoGroupControl";
            this.StandardInfoGroupControl.Size = new System.Drawing.Size(432, 207);
            this.StandardInfoGroupControl.TabIndex = 0;
            this.StandardInfoGroupControl.Text = "Standardization Info";
            // 
            // StandardPropertyGridControl
            // 
            this.StandardPropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeWE;
            this.StandardPropertyGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StandardPropertyGridControl.Location = new System.Drawing.Point(2, 21);
            this.StandardPropertyGridControl.Name = "StandardPropertyGridControl";
            this.StandardPropertyGridControl.OptionsBehavior.Editable = false;
            this.StandardPropertyGridControl.OptionsView.ShowRootCategories = false;
            this.StandardPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ProjectGroup,
            this.FormatGroup,
            this.StandardizationGroup});
            this.StandardPropertyGridControl.Size = new System.Drawing.Size(428, 184);
            this.StandardPropertyGridControl.TabIndex = 1;
            // 
            // ProjectGroup
            // 
            this.ProjectGroup.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ProjectNameProp});
            this.ProjectGroup.IsChildRowsLoaded = true;
            this.ProjectGroup.Name = "ProjectGroup";
            this.ProjectGroup.Properties.Caption = "Project";
            this.ProjectGroup.Properties.FieldName = "Project";
            // 
            // ProjectNameProp
            // 
            this.ProjectNameProp.IsChildRowsLoaded = true;
            this.ProjectNameProp.Name = "ProjectNameProp";
            this.ProjectNameProp.Properties.Caption = "Project Name";
            this.ProjectNameProp.Properties.FieldName = "ProjectName";
            // 
            // FormatGroup
            // 
            this.FormatGroup.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.FormatNameProp,
            this.FormatDescriptionProp});
            this.FormatGroup.IsChildRowsLoaded = true;
            this.FormatGroup.Name = "FormatGroup";
            this.FormatGroup.Properties.Caption = "Format";
            this.FormatGroup.Properties.FieldName = "Format";
            // 
            // FormatNameProp
            // 
            this.FormatNameProp.IsChildRowsLoaded = true;
            this.FormatNameProp.Name = "FormatNameProp";
            this.FormatNameProp.Properties.Caption = "Format Name";
            this.FormatNameProp.Properties.FieldName = "FormatName";
            // 
            // FormatDescriptionProp
            // 
            this.FormatDescriptionProp.IsChildRowsLoaded = true;
            this.FormatDescriptionProp.Name = "FormatDescriptionProp";
            this.FormatDescriptionProp.Properties.Caption = "Format Description";
            this.FormatDescriptionProp.Properties.FieldName = "FormatDescription";
            // 
            // StandardizationGroup
            // 
            this.StandardizationGroup.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.CreateDateProp,
            this.CreatedByNameProp,
            this.DataSetsCountProp,
            this.DefinitionsCountProp,
            this.StandardizationModeProp,
            this.OutputNameProp});
            this.StandardizationGroup.IsChildRowsLoaded = true;
            this.StandardizationGroup.Name = "StandardizationGroup";
            this.StandardizationGroup.Properties.Caption = "Standardization";
            this.StandardizationGroup.Properties.FieldName = "Standardization";
            // 
            // CreateDateProp
            // 
            this.CreateDateProp.IsChildRowsLoaded = true;
            this.CreateDateProp.Name = "CreateDateProp";
            this.CreateDateProp.Properties.Caption = "Create Date";
            this.CreateDateProp.Properties.FieldName = "CreateDate";
            // 
            // CreatedByNameProp
            // 
            this.CreatedByNameProp.IsChildRowsLoaded = true;
            this.CreatedByNameProp.Name = "CreatedByNameProp";
            this.CreatedByNameProp.Properties.Caption = "Create By";
            this.CreatedByNameProp.Properties.FieldName = "CreatedByName";
            // 
            // DataSetsCountProp
            // 
            this.DataSetsCountProp.IsChildRowsLoaded = true;
            this.DataSetsCountProp.Name = "DataSetsCountProp";
            this.DataSetsCountProp.Properties.Caption = "Data Sets Count";
            this.DataSetsCountProp.Properties.FieldName = "DataSetsCount";
            // 
            // DefinitionsCountProp
            // 
            this.DefinitionsCountProp.IsChildRowsLoaded = true;
            this.DefinitionsCountProp.Name = "DefinitionsCountProp";
            this.DefinitionsCountProp.Properties.Caption = "Definitions Count";
            this.DefinitionsCountProp.Properties.FieldName = "DefinitionsCount";
            // 
            // StandardizationModeProp
            // 
            this.StandardizationModeProp.IsChildRowsLoaded = true;
            this.StandardizationModeProp.Name = "StandardizationModeProp";
            this.StandardizationModeProp.Properties.Caption = "Standardization Mode";
            this.StandardizationModeProp.Properties.FieldName = "StandardizationModeText";
            // 
            // OutputNameProp
            // 
            this.OutputNameProp.IsChildRowsLoaded = true;
            this.OutputNameProp.Name = "OutputNameProp";
            this.OutputNameProp.Properties.Caption = "Output Name";
            this.OutputNameProp.Properties.FieldName = "OutputName";
            // 
            // SelectingDataSetGroupControl
            // 
            this.SelectingDataSetGroupControl.Controls.Add(this.DataSetGrid);
            this.SelectingDataSetGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelectingDataSetGroupControl.Location = new System.Drawing.Point(0, 0);
            this.SelectingDataSetGroupControl.Name = "SelectingDataSetGroupControl";
            this.SelectingDataSetGroupControl.Size = new System.Drawing.Size(432, 370);
            this.SelectingDataSetGroupControl.TabIndex = 0;
            this.SelectingDataSetGroupControl.Text = "Selected Data Set";
            // 
            // DataSetGrid
            // 
            this.DataSetGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.DataSetGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataSetGrid.Location = new System.Drawing.Point(2, 21);
            this.DataSetGrid.MainView = this.DataSetGridView;
            this.DataSetGrid.Name = "DataSetGrid";
            this.DataSetGrid.Size = new System.Drawing.Size(428, 347);
            this.DataSetGrid.TabIndex = 0;
            this.DataSetGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataSetGridView});
            // 
            // DataSetGridView
            // 
            this.DataSetGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.FolderGrid,
            this.DescriptionColumn,
            this.CaptionColumn});
            this.DataSetGridView.GridControl = this.DataSetGrid;
            this.DataSetGridView.Name = "DataSetGridView";
            this.DataSetGridView.OptionsCustomization.AllowFilter = false;
            this.DataSetGridView.OptionsCustomization.AllowGroup = false;
            this.DataSetGridView.OptionsDetail.EnableMasterViewMode = false;
            this.DataSetGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.DataSetGridView.OptionsView.ShowGroupPanel = false;
            // 
            // FolderGrid
            // 
            this.FolderGrid.Caption = "Folder";
            this.FolderGrid.FieldName = "FolderName";
            this.FolderGrid.Name = "FolderGrid";
            this.FolderGrid.OptionsColumn.ReadOnly = true;
            this.FolderGrid.Visible = true;
            this.FolderGrid.VisibleIndex = 0;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.Caption = "Description";
            this.DescriptionColumn.FieldName = "DataSetDescription";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.OptionsColumn.ReadOnly = true;
            this.DescriptionColumn.Visible = true;
            this.DescriptionColumn.VisibleIndex = 2;
            // 
            // CaptionColumn
            // 
            this.CaptionColumn.Caption = "Caption";
            this.CaptionColumn.FieldName = "DataSetCaption";
            this.CaptionColumn.Name = "CaptionColumn";
            this.CaptionColumn.OptionsColumn.ReadOnly = true;
            this.CaptionColumn.Visible = true;
            this.CaptionColumn.VisibleIndex = 1;
            // 
            // StandardizationInfoControlForMD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "StandardizationInfoControlForMD";
            this.Size = new System.Drawing.Size(432, 582);
            this.Load += new System.EventHandler(this.StandardizationInfoControlForMD_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StandardInfoGroupControl)).EndInit();
            this.StandardInfoGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StandardPropertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectingDataSetGroupControl)).EndInit();
            this.SelectingDataSetGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGridView)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.GroupControl StandardInfoGroupControl;
        private DevExpress.XtraEditors.GroupControl SelectingDataSetGroupControl;
        private DevExpress.XtraVerticalGrid.PropertyGridControl StandardPropertyGridControl;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow ProjectGroup;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow ProjectNameProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow FormatGroup;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow FormatNameProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow FormatDescriptionProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow StandardizationGroup;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow CreateDateProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow CreatedByNameProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow DataSetsCountProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow DefinitionsCountProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow StandardizationModeProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow OutputNameProp;
        private DevExpress.XtraGrid.GridControl DataSetGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView DataSetGridView;
        private DevExpress.XtraGrid.Columns.GridColumn FolderGrid;
        private DevExpress.XtraGrid.Columns.GridColumn DescriptionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CaptionColumn;
    }
}
