namespace GardeLio.DataMatch.MatchDefinition
{
    partial class StandardHistoryControlForMD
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
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.ToolBar = new DevExpress.XtraBars.Bar();
            this.MenuRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.StandardGridControl = new DevExpress.XtraGrid.GridControl();
            this.StandardGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.StandardId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CreateDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FormatNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CreatedByColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StandardGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StandardGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.ToolBar});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.MenuRefresh});
            this.barManager1.MaxItemId = 1;
            // 
            // ToolBar
            // 
            this.ToolBar.BarName = "Tools";
            this.ToolBar.DockCol = 0;
            this.ToolBar.DockRow = 0;
            this.ToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.ToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuRefresh)});
            this.ToolBar.OptionsBar.DrawDragBorder = false;
            this.ToolBar.OptionsBar.UseWholeRow = true;
            this.ToolBar.Text = "Custom 2";
            // 
            // MenuRefresh
            // 
            this.MenuRefresh.Caption = "Refresh";
            this.MenuRefresh.Glyph = global::GardeLio.DataMatch.Properties.Resources.refresh;
            this.MenuRefresh.Id = 0;
            this.MenuRefresh.Name = "MenuRefresh";
            this.MenuRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.MenuRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuRefresh_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(365, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 562);
            this.barDockControlBottom.Size = new System.Drawing.Size(365, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 531);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(365, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 531);
            // 
            // StandardGridControl
            // 
            this.StandardGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.StandardGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StandardGridControl.Location = new System.Drawing.Point(0, 31);
            this.StandardGridControl.MainView = this.StandardGridView;
            this.StandardGridControl.Name = "StandardGridControl";
            this.StandardGridControl.Size = new System.Drawing.Size(365, 531);
            this.StandardGridControl.TabIndex = 4;
            this.StandardGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.StandardGridView});
            // 
            // StandardGridView
            // 
            this.StandardGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.StandardId,
            this.CreateDateColumn,
            this.FormatNameColumn,
            this.CreatedByColumn});
            this.StandardGridView.GridControl = this.StandardGridControl;
            this.StandardGridView.GroupCount = 1;
            this.StandardGridView.Name = "StandardGridView";
            this.StandardGridView.OptionsBehavior.Editable = false;
            this.StandardGridView.OptionsBehavior.ReadOnly = true;
            this.StandardGridView.OptionsDetail.EnableMasterViewMode = false;
            this.StandardGridView.OptionsSelection.MultiSelect = true;
            this.StandardGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.StandardGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FormatNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.StandardGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.StandardGridView_FocusedRowChanged);
            // 
            // StandardId
            // 
            this.StandardId.Caption = "StandardId";
            this.StandardId.FieldName = "StandardId";
            this.StandardId.Name = "StandardId";
            // 
            // CreateDateColumn
            // 
            this.CreateDateColumn.Caption = "Date";
            this.CreateDateColumn.DisplayFormat.FormatString = "MM/d/yyyy HH:mm tt";
            this.CreateDateColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.CreateDateColumn.FieldName = "CreateDate";
            this.CreateDateColumn.Name = "CreateDateColumn";
            this.CreateDateColumn.Visible = true;
            this.CreateDateColumn.VisibleIndex = 1;
            // 
            // FormatNameColumn
            // 
            this.FormatNameColumn.Caption = "Format";
            this.FormatNameColumn.FieldName = "FormatName";
            this.FormatNameColumn.Name = "FormatNameColumn";
            this.FormatNameColumn.Visible = true;
            this.FormatNameColumn.VisibleIndex = 1;
            // 
            // CreatedByColumn
            // 
            this.CreatedByColumn.Caption = "Created By";
            this.CreatedByColumn.FieldName = "CreatedByName";
            this.CreatedByColumn.Name = "CreatedByColumn";
            this.CreatedByColumn.Visible = true;
            this.CreatedByColumn.VisibleIndex = 2;
            // 
            // StandardHistoryControlForMD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.StandardGridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "StandardHistoryControlForMD";
            this.Size = new System.Drawing.Size(365, 562);
            this.Load += new System.EventHandler(this.StandardHistoryControlForMD_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StandardGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StandardGridView)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar ToolBar;
        private DevExpress.XtraBars.BarButtonItem MenuRefresh;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.GridControl StandardGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView StandardGridView;
        private DevExpress.XtraGrid.Columns.GridColumn StandardId;
        private DevExpress.XtraGrid.Columns.GridColumn CreateDateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FormatNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CreatedByColumn;
    }
}
