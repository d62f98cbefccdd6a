namespace BrivoRia.Project
{
    partial class HierarchyCategory
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.cbeHierarchy = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeListLookUpEdit1TreeList = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.CategoryTreeList = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.colNameCategory = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.cbeHierarchy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryTreeList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.SuspendLayout();
            // 
            // cbeHierarchy
            // 
            this.cbeHierarchy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbeHierarchy.Location = new System.Drawing.Point(77, -25);
            this.cbeHierarchy.Name = "cbeHierarchy";
            this.cbeHierarchy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeHierarchy.Properties.NullText = "";
            this.cbeHierarchy.Properties.PopupSizeable = false;
            this.cbeHierarchy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cbeHierarchy.Properties.TreeList = this.treeListLookUpEdit1TreeList;
            this.cbeHierarchy.Size = new System.Drawing.Size(89, 20);
            this.cbeHierarchy.TabIndex = 1;
            // 
            // treeListLookUpEdit1TreeList
            // 
            this.treeListLookUpEdit1TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName});
            this.treeListLookUpEdit1TreeList.Location = new System.Drawing.Point(76, -25);
            this.treeListLookUpEdit1TreeList.Name = "treeListLookUpEdit1TreeList";
            this.treeListLookUpEdit1TreeList.OptionsBehavior.EnableFiltering = true;
            this.treeListLookUpEdit1TreeList.Size = new System.Drawing.Size(400, 200);
            this.treeListLookUpEdit1TreeList.TabIndex = 0;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.MinWidth = 33;
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // CategoryTreeList
            // 
            this.CategoryTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CategoryTreeList.Location = new System.Drawing.Point(0, 0);
            this.CategoryTreeList.Name = "CategoryTreeList";
            this.CategoryTreeList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CategoryTreeList.Properties.NullText = "";
            this.CategoryTreeList.Properties.PopupSizeable = false;
            this.CategoryTreeList.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.CategoryTreeList.Properties.TreeList = this.treeList1;
            this.CategoryTreeList.Size = new System.Drawing.Size(250, 20);
            this.CategoryTreeList.TabIndex = 2;
            this.CategoryTreeList.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.CategoryTreeList_CloseUp);
            this.CategoryTreeList.Leave += new System.EventHandler(this.CategoryTreeList_Leave);
            this.CategoryTreeList.Validated += new System.EventHandler(this.CategoryTreeList_Validated);
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colNameCategory});
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.EnableFiltering = true;
            this.treeList1.Size = new System.Drawing.Size(400, 200);
            this.treeList1.TabIndex = 0;
            // 
            // colNameCategory
            // 
            this.colNameCategory.Caption = "Name";
            this.colNameCategory.FieldName = "DisplayName";
            this.colNameCategory.MinWidth = 33;
            this.colNameCategory.Name = "colNameCategory";
            this.colNameCategory.Visible = true;
            this.colNameCategory.VisibleIndex = 0;
            // 
            // HierarchyCategory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CategoryTreeList);
            this.Controls.Add(this.cbeHierarchy);
            this.Name = "HierarchyCategory";
            this.Size = new System.Drawing.Size(250, 20);
            ((System.ComponentModel.ISupportInitialize)(this.cbeHierarchy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryTreeList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.TreeListLookUpEdit cbeHierarchy;
        private DevExpress.XtraTreeList.TreeList treeListLookUpEdit1TreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraEditors.TreeListLookUpEdit CategoryTreeList;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colNameCategory;
    }
}
