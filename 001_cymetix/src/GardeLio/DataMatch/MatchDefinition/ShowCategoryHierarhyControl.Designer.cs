namespace GardeLio.DataMatch.MatchDefinition
{
    partial class ShowCategoryHierarhyControl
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
            this.cbeHierarchy = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeListLookUpEdit1TreeList = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ApplyButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbeHierarchy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // cbeHierarchy
            // 
            this.cbeHierarchy.Location = new System.Drawing.Point(0, 0);
            this.cbeHierarchy.Name = "cbeHierarchy";
            this.cbeHierarchy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeHierarchy.Properties.TreeList = this.treeListLookUpEdit1TreeList;
            this.cbeHierarchy.Size = new System.Drawing.Size(314, 20);
            this.cbeHierarchy.TabIndex = 0;
            this.cbeHierarchy.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.cbeHierarchy_Closed);
            this.cbeHierarchy.EditValueChanged += new System.EventHandler(this.cbeHierarchy_EditValueChanged);
            this.cbeHierarchy.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.cbeHierarchy_CustomDisplayText);
            // 
            // treeListLookUpEdit1TreeList
            // 
            this.treeListLookUpEdit1TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colValue});
            this.treeListLookUpEdit1TreeList.Location = new System.Drawing.Point(0, 0);
            this.treeListLookUpEdit1TreeList.Name = "treeListLookUpEdit1TreeList";
            this.treeListLookUpEdit1TreeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeListLookUpEdit1TreeList.OptionsBehavior.EnableFiltering = true;
            this.treeListLookUpEdit1TreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.treeListLookUpEdit1TreeList.Size = new System.Drawing.Size(400, 200);
            this.treeListLookUpEdit1TreeList.TabIndex = 0;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // colValue
            // 
            this.colValue.Caption = "Value";
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            // 
            // ApplyButton
            // 
            this.ApplyButton.Location = new System.Drawing.Point(318, 0);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(75, 20);
            this.ApplyButton.TabIndex = 1;
            this.ApplyButton.Text = "Apply Filter";
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // ShowCategoryHierarhyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ApplyButton);
            this.Controls.Add(this.cbeHierarchy);
            this.Name = "ShowCategoryHierarhyControl";
            this.Size = new System.Drawing.Size(398, 21);
            ((System.ComponentModel.ISupportInitialize)(this.cbeHierarchy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.TreeListLookUpEdit cbeHierarchy;
        private DevExpress.XtraTreeList.TreeList treeListLookUpEdit1TreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colValue;
        private DevExpress.XtraEditors.SimpleButton ApplyButton;
    }
}
