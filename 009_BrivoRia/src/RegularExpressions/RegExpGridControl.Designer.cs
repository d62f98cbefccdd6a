namespace BrivoRia.RegularExpressions
{
    partial class RegExpGridControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegExpGridControl));
            this.RegexpLinkButton = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.RegExpGrid = new DevExpress.XtraGrid.GridControl();
            this.RegexpView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.RegexpColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DeleteColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RemoveRegExpLinkButton = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.IsDisabledColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IsDisabledCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.MainToolStrip = new System.Windows.Forms.ToolStrip();
            this.AddButton = new System.Windows.Forms.ToolStripButton();
            this.AddExisting = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.RegexpLinkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegExpGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegexpView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveRegExpLinkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsDisabledCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // RegexpLinkButton
            // 
            this.RegexpLinkButton.AutoHeight = false;
            this.RegexpLinkButton.Name = "RegexpLinkButton";
            // 
            // RegExpGrid
            // 
            this.RegExpGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.RegExpGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RegExpGrid.Location = new System.Drawing.Point(0, 27);
            this.RegExpGrid.MainView = this.RegexpView;
            this.RegExpGrid.Name = "RegExpGrid";
            this.RegExpGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RegexpLinkButton,
            this.RemoveRegExpLinkButton,
            this.IsDisabledCheckEdit});
            this.RegExpGrid.Size = new System.Drawing.Size(613, 390);
            this.RegExpGrid.TabIndex = 4;
            this.RegExpGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.RegexpView});
            this.RegExpGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RegExpGrid_MouseUp);
            // 
            // RegexpView
            // 
            this.RegexpView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.RegexpColumn,
            this.DeleteColumn,
            this.IsDisabledColumn});
            this.RegexpView.GridControl = this.RegExpGrid;
            this.RegexpView.Name = "RegexpView";
            this.RegexpView.OptionsBehavior.Editable = false;
            this.RegexpView.OptionsFind.FindDelay = 200;
            this.RegexpView.OptionsFind.FindFilterColumns = "Name";
            this.RegexpView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.RegexpView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.RegexpView.OptionsSelection.UseIndicatorForSelection = false;
            this.RegexpView.OptionsView.ShowDetailButtons = false;
            this.RegexpView.OptionsView.ShowGroupPanel = false;
            this.RegexpView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.RegexpColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // RegexpColumn
            // 
            this.RegexpColumn.Caption = "Patterns";
            this.RegexpColumn.ColumnEdit = this.RegexpLinkButton;
            this.RegexpColumn.FieldName = "Name";
            this.RegexpColumn.MinWidth = 60;
            this.RegexpColumn.Name = "RegexpColumn";
            this.RegexpColumn.Visible = true;
            this.RegexpColumn.VisibleIndex = 0;
            this.RegexpColumn.Width = 200;
            // 
            // DeleteColumn
            // 
            this.DeleteColumn.Caption = "Action";
            this.DeleteColumn.ColumnEdit = this.RemoveRegExpLinkButton;
            this.DeleteColumn.FieldName = "DeleteColumn";
            this.DeleteColumn.MinWidth = 60;
            this.DeleteColumn.Name = "DeleteColumn";
            this.DeleteColumn.Visible = true;
            this.DeleteColumn.VisibleIndex = 1;
            this.DeleteColumn.Width = 283;
            // 
            // RemoveRegExpLinkButton
            // 
            this.RemoveRegExpLinkButton.AutoHeight = false;
            this.RemoveRegExpLinkButton.Name = "RemoveRegExpLinkButton";
            // 
            // IsDisabledColumn
            // 
            this.IsDisabledColumn.Caption = "Disabled";
            this.IsDisabledColumn.ColumnEdit = this.IsDisabledCheckEdit;
            this.IsDisabledColumn.FieldName = "IsDisabled";
            this.IsDisabledColumn.Name = "IsDisabledColumn";
            this.IsDisabledColumn.Visible = true;
            this.IsDisabledColumn.VisibleIndex = 2;
            this.IsDisabledColumn.Width = 112;
            // 
            // IsDisabledCheckEdit
            // 
            this.IsDisabledCheckEdit.AutoHeight = false;
            this.IsDisabledCheckEdit.Name = "IsDisabledCheckEdit";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.MainToolStrip);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(613, 27);
            this.panelControl1.TabIndex = 3;
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddButton,
            this.AddExisting});
            this.MainToolStrip.Location = new System.Drawing.Point(2, 2);
            this.MainToolStrip.Name = "MainToolStrip";
            this.MainToolStrip.Size = new System.Drawing.Size(609, 25);
            this.MainToolStrip.TabIndex = 0;
            this.MainToolStrip.Text = "toolStrip1";
            // 
            // AddButton
            // 
            this.AddButton.Image = ((System.Drawing.Image)(resources.GetObject("AddButton.Image")));
            this.AddButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(74, 22);
            this.AddButton.Text = "Add new";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // AddExisting
            // 
            this.AddExisting.Image = global::BrivoRia.Properties.Resources.add2;
            this.AddExisting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddExisting.Name = "AddExisting";
            this.AddExisting.Size = new System.Drawing.Size(92, 22);
            this.AddExisting.Text = "Add existing";
            this.AddExisting.Click += new System.EventHandler(this.AddExisting_Click);
            // 
            // RegExpGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RegExpGrid);
            this.Controls.Add(this.panelControl1);
            this.Name = "RegExpGridControl";
            this.Size = new System.Drawing.Size(613, 417);
            this.Load += new System.EventHandler(this.RegExpGridControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RegexpLinkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegExpGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegexpView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveRegExpLinkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsDisabledCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit RegexpLinkButton;
        private DevExpress.XtraGrid.GridControl RegExpGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView RegexpView;
        private DevExpress.XtraGrid.Columns.GridColumn RegexpColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RemoveRegExpColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit RemoveRegExpLinkButton;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.ToolStrip MainToolStrip;
        private System.Windows.Forms.ToolStripButton AddButton;
        private DevExpress.XtraGrid.Columns.GridColumn DeleteColumn;
        private System.Windows.Forms.ToolStripButton AddExisting;
        private DevExpress.XtraGrid.Columns.GridColumn IsDisabledColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit IsDisabledCheckEdit;


    }
}
