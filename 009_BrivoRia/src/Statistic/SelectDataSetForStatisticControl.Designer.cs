namespace BrivoRia.Statistic
{
    partial class SelectDataSetForStatisticControl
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
            this.DataSourceSelectLookupEdit = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.m_folderNameTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_sourceCaptionTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_descriptionTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceSelectLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            this.SuspendLayout();
            // 
            // DataSourceSelectLookupEdit
            // 
            this.DataSourceSelectLookupEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataSourceSelectLookupEdit.EditValue = "";
            this.DataSourceSelectLookupEdit.Location = new System.Drawing.Point(0, 0);
            this.DataSourceSelectLookupEdit.Name = "DataSourceSelectLookupEdit";
            this.DataSourceSelectLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DataSourceSelectLookupEdit.Properties.TreeList = this.treeList;
            this.DataSourceSelectLookupEdit.Size = new System.Drawing.Size(400, 20);
            this.DataSourceSelectLookupEdit.TabIndex = 0;
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_folderNameTreeListColumn,
            this.m_sourceCaptionTreeListColumn,
            this.m_descriptionTreeListColumn});
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.EnableFiltering = true;
            this.treeList.OptionsBehavior.KeepSelectedOnClick = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeList.OptionsSelection.MultiSelect = true;
            this.treeList.OptionsSelection.UseIndicatorForSelection = true;
            this.treeList.OptionsView.ShowCheckBoxes = true;
            this.treeList.OptionsView.ShowIndentAsRowStyle = true;
            this.treeList.Size = new System.Drawing.Size(400, 200);
            this.treeList.TabIndex = 0;
            this.treeList.NodeChanged += new DevExpress.XtraTreeList.NodeChangedEventHandler(this.DataSourceSelectTreeList_NodeChanged);
            // 
            // m_folderNameTreeListColumn
            // 
            this.m_folderNameTreeListColumn.Caption = "Folder Name";
            this.m_folderNameTreeListColumn.FieldName = "FolderName";
            this.m_folderNameTreeListColumn.MinWidth = 32;
            this.m_folderNameTreeListColumn.Name = "m_folderNameTreeListColumn";
            this.m_folderNameTreeListColumn.OptionsColumn.AllowEdit = false;
            this.m_folderNameTreeListColumn.OptionsColumn.ReadOnly = true;
            this.m_folderNameTreeListColumn.Visible = true;
            this.m_folderNameTreeListColumn.VisibleIndex = 0;
            this.m_folderNameTreeListColumn.Width = 50;
            // 
            // m_sourceCaptionTreeListColumn
            // 
            this.m_sourceCaptionTreeListColumn.Caption = "Source Caption";
            this.m_sourceCaptionTreeListColumn.FieldName = "DataSetCaption";
            this.m_sourceCaptionTreeListColumn.Name = "m_sourceCaptionTreeListColumn";
            this.m_sourceCaptionTreeListColumn.OptionsColumn.AllowEdit = false;
            this.m_sourceCaptionTreeListColumn.OptionsColumn.ReadOnly = true;
            this.m_sourceCaptionTreeListColumn.Visible = true;
            this.m_sourceCaptionTreeListColumn.VisibleIndex = 1;
            // 
            // m_descriptionTreeListColumn
            // 
            this.m_descriptionTreeListColumn.Caption = "Description";
            this.m_descriptionTreeListColumn.FieldName = "DataSetDescription";
            this.m_descriptionTreeListColumn.Name = "m_descriptionTreeListColumn";
            this.m_descriptionTreeListColumn.OptionsColumn.AllowEdit = false;
            this.m_descriptionTreeListColumn.OptionsColumn.ReadOnly = true;
            this.m_descriptionTreeListColumn.Visible = true;
            this.m_descriptionTreeListColumn.VisibleIndex = 2;
            this.m_descriptionTreeListColumn.Width = 150;
            // 
            // SelectDataSetForStatisticControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DataSourceSelectLookupEdit);
            this.Name = "SelectDataSetForStatisticControl";
            this.Size = new System.Drawing.Size(400, 20);
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceSelectLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.TreeListLookUpEdit DataSourceSelectLookupEdit;
        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_folderNameTreeListColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_sourceCaptionTreeListColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_descriptionTreeListColumn;
    }
}
