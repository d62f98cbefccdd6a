namespace cymetix.Data.Wizard
{
    partial class WizardControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardControl));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.applyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.cancelBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.applyMatchBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.addBarSubItem = new DevExpress.XtraBars.BarSubItem();
            this.excelBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.excel2007BarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.sqlServerBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mySqlBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.odbcBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.accessBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.access2007BarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.dbaseBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.csvBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.oleUniversalBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new cymetix.GridModified.XtraGridModified();
            this.gridSelectionControl = new cymetix.XtraGridHelper.GridSelectionControl();
            this.gridLegendControl = new cymetix.Data.MatchDefinition.GridLegendControl();
            this.mappingGroupControl = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingGroupControl)).BeginInit();
            this.mappingGroupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.applyBarButtonItem,
            this.cancelBarButtonItem,
            this.applyMatchBarButtonItem,
            this.addBarSubItem,
            this.excelBarButtonItem,
            this.excel2007BarButtonItem,
            this.sqlServerBarButtonItem,
            this.mySqlBarButtonItem,
            this.odbcBarButtonItem,
            this.accessBarButtonItem,
            this.access2007BarButtonItem,
            this.dbaseBarButtonItem,
            this.csvBarButtonItem,
            this.oleUniversalBarButtonItem});
            this.barManager.MaxItemId = 23;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(800, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 640);
            this.barDockControlBottom.Size = new System.Drawing.Size(800, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 640);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(800, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 640);
            // 
            // applyBarButtonItem
            // 
            this.applyBarButtonItem.Caption = "Apply";
            this.applyBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("applyBarButtonItem.Glyph")));
            this.applyBarButtonItem.Id = 0;
            this.applyBarButtonItem.Name = "applyBarButtonItem";
            this.applyBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // cancelBarButtonItem
            // 
            this.cancelBarButtonItem.Caption = "Cancel Wizard";
            this.cancelBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("cancelBarButtonItem.Glyph")));
            this.cancelBarButtonItem.Id = 1;
            this.cancelBarButtonItem.Name = "cancelBarButtonItem";
            this.cancelBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // applyMatchBarButtonItem
            // 
            this.applyMatchBarButtonItem.Caption = "Apply and Match";
            this.applyMatchBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("applyMatchBarButtonItem.Glyph")));
            this.applyMatchBarButtonItem.Id = 2;
            this.applyMatchBarButtonItem.Name = "applyMatchBarButtonItem";
            this.applyMatchBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // addBarSubItem
            // 
            this.addBarSubItem.Caption = "Add Table";
            this.addBarSubItem.Glyph = ((System.Drawing.Image)(resources.GetObject("addBarSubItem.Glyph")));
            this.addBarSubItem.Id = 3;
            this.addBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.excelBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.excel2007BarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.sqlServerBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.mySqlBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.odbcBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.accessBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.access2007BarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dbaseBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.csvBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.oleUniversalBarButtonItem)});
            this.addBarSubItem.Name = "addBarSubItem";
            this.addBarSubItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipItem1.Text = "Add table/Add new table to the project";
            superToolTip1.Items.Add(toolTipItem1);
            this.addBarSubItem.SuperTip = superToolTip1;
            // 
            // excelBarButtonItem
            // 
            this.excelBarButtonItem.Caption = "Excel";
            this.excelBarButtonItem.Id = 13;
            this.excelBarButtonItem.Name = "excelBarButtonItem";
            // 
            // excel2007BarButtonItem
            // 
            this.excel2007BarButtonItem.Caption = "Excel 2007";
            this.excel2007BarButtonItem.Id = 14;
            this.excel2007BarButtonItem.Name = "excel2007BarButtonItem";
            // 
            // sqlServerBarButtonItem
            // 
            this.sqlServerBarButtonItem.Caption = "SQL Server";
            this.sqlServerBarButtonItem.Id = 15;
            this.sqlServerBarButtonItem.Name = "sqlServerBarButtonItem";
            // 
            // mySqlBarButtonItem
            // 
            this.mySqlBarButtonItem.Caption = "mysql";
            this.mySqlBarButtonItem.Id = 16;
            this.mySqlBarButtonItem.Name = "mySqlBarButtonItem";
            // 
            // odbcBarButtonItem
            // 
            this.odbcBarButtonItem.Caption = "ODBC";
            this.odbcBarButtonItem.Id = 17;
            this.odbcBarButtonItem.Name = "odbcBarButtonItem";
            // 
            // accessBarButtonItem
            // 
            this.accessBarButtonItem.Caption = "Access";
            this.accessBarButtonItem.Id = 18;
            this.accessBarButtonItem.Name = "accessBarButtonItem";
            // 
            // access2007BarButtonItem
            // 
            this.access2007BarButtonItem.Caption = "Access 2007";
            this.access2007BarButtonItem.Id = 19;
            this.access2007BarButtonItem.Name = "access2007BarButtonItem";
            // 
            // dbaseBarButtonItem
            // 
            this.dbaseBarButtonItem.Caption = "DBase";
            this.dbaseBarButtonItem.Id = 20;
            this.dbaseBarButtonItem.Name = "dbaseBarButtonItem";
            // 
            // csvBarButtonItem
            // 
            this.csvBarButtonItem.Caption = "CSV";
            this.csvBarButtonItem.Id = 21;
            this.csvBarButtonItem.Name = "csvBarButtonItem";
            // 
            // oleUniversalBarButtonItem
            // 
            this.oleUniversalBarButtonItem.Caption = "Ole DB";
            this.oleUniversalBarButtonItem.Id = 22;
            this.oleUniversalBarButtonItem.Name = "oleUniversalBarButtonItem";
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 21);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(796, 543);
            this.gridControl.TabIndex = 4;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.GridSelectionControl = this.gridSelectionControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
            this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanging);
            // 
            // gridSelectionControl
            // 
            this.gridSelectionControl.ColumnsMapper = ((System.Collections.Generic.List<int>)(resources.GetObject("gridSelectionControl.ColumnsMapper")));
            this.gridSelectionControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridSelectionControl.GridView = this.gridView;
            this.gridSelectionControl.Location = new System.Drawing.Point(0, 566);
            this.gridSelectionControl.Name = "gridSelectionControl";
            this.gridSelectionControl.Size = new System.Drawing.Size(800, 27);
            this.gridSelectionControl.TabIndex = 5;
            // 
            // gridLegendControl
            // 
            this.gridLegendControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridLegendControl.Location = new System.Drawing.Point(0, 593);
            this.gridLegendControl.Name = "gridLegendControl";
            this.gridLegendControl.Size = new System.Drawing.Size(800, 47);
            this.gridLegendControl.TabIndex = 6;
            // 
            // mappingGroupControl
            // 
            this.mappingGroupControl.Controls.Add(this.gridControl);
            this.mappingGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mappingGroupControl.Location = new System.Drawing.Point(0, 0);
            this.mappingGroupControl.Name = "mappingGroupControl";
            this.mappingGroupControl.Size = new System.Drawing.Size(800, 566);
            this.mappingGroupControl.TabIndex = 8;
            this.mappingGroupControl.Text = "Mapping and matching options";
            // 
            // WizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mappingGroupControl);
            this.Controls.Add(this.gridSelectionControl);
            this.Controls.Add(this.gridLegendControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "WizardControl";
            this.Size = new System.Drawing.Size(800, 640);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingGroupControl)).EndInit();
            this.mappingGroupControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem applyBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem cancelBarButtonItem;
        private DevExpress.XtraGrid.GridControl gridControl;
        private cymetix.GridModified.XtraGridModified gridView;
        private DevExpress.XtraBars.BarButtonItem applyMatchBarButtonItem;
        private cymetix.XtraGridHelper.GridSelectionControl gridSelectionControl;
        private cymetix.Data.MatchDefinition.GridLegendControl gridLegendControl;
        private DevExpress.XtraBars.BarSubItem addBarSubItem;
        private DevExpress.XtraBars.BarButtonItem excelBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem excel2007BarButtonItem;
        private DevExpress.XtraBars.BarButtonItem sqlServerBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem mySqlBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem odbcBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem accessBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem access2007BarButtonItem;
        private DevExpress.XtraBars.BarButtonItem dbaseBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem csvBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem oleUniversalBarButtonItem;
        private DevExpress.XtraEditors.GroupControl mappingGroupControl;
    }
}
