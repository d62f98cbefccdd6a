using System;
using System.Windows.Forms;
using BrivoRia.BusinessLayer;
using DevExpress.XtraEditors;
using BrivoRia.Core.Entities.Data;

namespace DataMatch.Wizard
{
    public class ProjectInWizardControl : DevExpress.XtraEditors.XtraUserControl
    {

        #region Delegates

        public delegate void OnAddDataSourceDelegate(SourceDb sourceDbType);
        public delegate void OnRefreshDelegate(Project project);
        public delegate void OnRemoveDataSourceDelegate(cymetix.Data.DMDataSource dataSource);
        
        #endregion

        #region Constructor

        public ProjectInWizardControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        private Project project;
        public Project Project
        {
            get { return project; }
            set 
            { 
                project = value;

                if (project != null)
                {
                    dataSourcesBindingSource.DataSource = project.DataSetsTable;
                }
            }
        }

        public OnRefreshDelegate OnRefresh;
        public OnAddDataSourceDelegate OnAddDataSource;
        public OnRemoveDataSourceDelegate OnRemoveDataSource;

        #endregion

        #region Events

        private void newDataSource(SourceDb sourceDb)
        {
            if (this.OnAddDataSource != null)
            {
                this.OnAddDataSource(sourceDb);
                ProjectControl.RefreshGridsOnTabs(this.Project, projectXtraTabControl);
                if (OnRefresh != null) 
                    OnRefresh(this.Project);
            }
        }

        private void excelBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            newDataSource(SourceDb.Excel);
        }

        private void excel2007BarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            newDataSource(SourceDb.Excel2007);
        }

        private void sqlServerBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            newDataSource(SourceDb.SqlServer);
        }

        private void mySqlBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            newDataSource(SourceDb.Mysql);
        }

        private void odbcBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            newDataSource(SourceDb.Odbc);
        }

        private void accessBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            newDataSource(SourceDb.Access);
        }

        private void access2007BarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            newDataSource(SourceDb.Access2007);
        }

        private void dbaseBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            newDataSource(SourceDb.DBase);
        }

        private void csvBarButtonItem_ItemClick(object sender,  DevExpress.XtraBars.ItemClickEventArgs e)
        {
            newDataSource(SourceDb.CSV);
        }

        private void fixedWidthBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            newDataSource(SourceDb.FixedWidthTextFile);
        }

        private void oleUniversalBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            newDataSource(SourceDb.OleUniversal);
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.OnRemoveDataSource != null)
            {
                var dataSource = ProjectControl.GetCurrentDataSource(this.Project, this.dataSourcesBindingSource);
                this.OnRemoveDataSource(dataSource);
            }
            ProjectControl.RefreshGridsOnTabs(this.Project, projectXtraTabControl);    
            if (OnRefresh != null) 
                OnRefresh(this.Project);
        }

        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectInWizardControl));
            this.dataSourcesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.projectXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.projectXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.dataSourcesGridControl = new DevExpress.XtraGrid.GridControl();
            this.dataSourcesGridView = new cymetix.GridModified.XtraGridModified();
            this.colDataSourceType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTableName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMasterDataSet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.masterRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.watchInSchedulerRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topbar = new DevExpress.XtraBars.Bar();
            this.addBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.excelBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.excel2007BarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.sqlServerBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mySqlBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.odbcBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.accessBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.access2007BarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.dbaseBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.csvBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.fixedWidthBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.oleUniversalBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourcesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectXtraTabControl)).BeginInit();
            this.projectXtraTabControl.SuspendLayout();
            this.projectXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourcesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourcesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.watchInSchedulerRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // projectXtraTabControl
            // 
            this.projectXtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectXtraTabControl.Location = new System.Drawing.Point(0, 42);
            this.projectXtraTabControl.Name = "projectXtraTabControl";
            this.projectXtraTabControl.SelectedTabPage = this.projectXtraTabPage;
            this.projectXtraTabControl.Size = new System.Drawing.Size(760, 340);
            this.projectXtraTabControl.TabIndex = 1;
            this.projectXtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.projectXtraTabPage});
            // 
            // projectXtraTabPage
            // 
            this.projectXtraTabPage.Controls.Add(this.dataSourcesGridControl);
            this.projectXtraTabPage.Name = "projectXtraTabPage";
            this.projectXtraTabPage.Size = new System.Drawing.Size(755, 314);
            this.projectXtraTabPage.Text = "Project";
            // 
            // dataSourcesGridControl
            // 
            this.dataSourcesGridControl.DataSource = this.dataSourcesBindingSource;
            this.dataSourcesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataSourcesGridControl.Location = new System.Drawing.Point(0, 0);
            this.dataSourcesGridControl.MainView = this.dataSourcesGridView;
            this.dataSourcesGridControl.Name = "dataSourcesGridControl";
            this.dataSourcesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.masterRepositoryItemCheckEdit,
            this.repositoryItemCheckEdit1,
            this.watchInSchedulerRepositoryItemCheckEdit});
            this.dataSourcesGridControl.Size = new System.Drawing.Size(755, 314);
            this.dataSourcesGridControl.TabIndex = 6;
            this.dataSourcesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dataSourcesGridView});
            // 
            // dataSourcesGridView
            // 
            this.dataSourcesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDataSourceType,
            this.colTableName,
            this.colMasterDataSet});
            this.dataSourcesGridView.GridControl = this.dataSourcesGridControl;
            this.dataSourcesGridView.GridSelectionControl = null;
            this.dataSourcesGridView.Name = "dataSourcesGridView";
            this.dataSourcesGridView.OptionsView.ShowGroupPanel = false;
            // 
            // colDataSourceType
            // 
            this.colDataSourceType.Caption = "Type";
            this.colDataSourceType.FieldName = "DataSourceType";
            this.colDataSourceType.Name = "colDataSourceType";
            this.colDataSourceType.OptionsColumn.AllowEdit = false;
            this.colDataSourceType.OptionsColumn.ReadOnly = true;
            this.colDataSourceType.Visible = true;
            this.colDataSourceType.VisibleIndex = 0;
            this.colDataSourceType.Width = 150;
            // 
            // colTableName
            // 
            this.colTableName.Caption = "TableName";
            this.colTableName.FieldName = "TableName";
            this.colTableName.Name = "colTableName";
            this.colTableName.Visible = true;
            this.colTableName.VisibleIndex = 1;
            this.colTableName.Width = 246;
            // 
            // colMasterDataSet
            // 
            this.colMasterDataSet.Caption = "Master";
            this.colMasterDataSet.ColumnEdit = this.masterRepositoryItemCheckEdit;
            this.colMasterDataSet.FieldName = "MasterDataSet";
            this.colMasterDataSet.Name = "colMasterDataSet";
            this.colMasterDataSet.ToolTip = "Master: check which tables is the master. This selects the default field names to" +
    " be used in the project.";
            this.colMasterDataSet.Visible = true;
            this.colMasterDataSet.VisibleIndex = 2;
            this.colMasterDataSet.Width = 71;
            // 
            // masterRepositoryItemCheckEdit
            // 
            this.masterRepositoryItemCheckEdit.AutoHeight = false;
            this.masterRepositoryItemCheckEdit.Caption = "Check";
            this.masterRepositoryItemCheckEdit.Name = "masterRepositoryItemCheckEdit";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Check";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // watchInSchedulerRepositoryItemCheckEdit
            // 
            this.watchInSchedulerRepositoryItemCheckEdit.AutoHeight = false;
            this.watchInSchedulerRepositoryItemCheckEdit.Caption = "Check";
            this.watchInSchedulerRepositoryItemCheckEdit.Name = "watchInSchedulerRepositoryItemCheckEdit";
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.topbar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.excelBarButtonItem,
            this.excel2007BarButtonItem,
            this.sqlServerBarButtonItem,
            this.mySqlBarButtonItem,
            this.odbcBarButtonItem,
            this.accessBarButtonItem,
            this.access2007BarButtonItem,
            this.dbaseBarButtonItem,
            this.csvBarButtonItem,
            this.fixedWidthBarButtonItem,
            this.oleUniversalBarButtonItem,
            this.addBarStaticItem,
            this.barButtonItem1});
            this.barManager.MaxItemId = 15;
            // 
            // topbar
            // 
            this.topbar.BarName = "topBar";
            this.topbar.DockCol = 0;
            this.topbar.DockRow = 0;
            this.topbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.topbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addBarStaticItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.topbar.OptionsBar.AllowRename = true;
            this.topbar.OptionsBar.UseWholeRow = true;
            this.topbar.Text = "topBar";
            // 
            // addBarStaticItem
            // 
            this.addBarStaticItem.Caption = "                          ";
            this.addBarStaticItem.Id = 13;
            this.addBarStaticItem.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.addBarStaticItem.ItemAppearance.Normal.Options.UseFont = true;
            this.addBarStaticItem.Name = "addBarStaticItem";
            this.addBarStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Add Table";
            this.barSubItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("barSubItem1.Glyph")));
            this.barSubItem1.Id = 1;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.excelBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.excel2007BarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.sqlServerBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.mySqlBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.odbcBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.accessBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.access2007BarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dbaseBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.csvBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.fixedWidthBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.oleUniversalBarButtonItem)});
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // excelBarButtonItem
            // 
            this.excelBarButtonItem.Caption = "Excel";
            this.excelBarButtonItem.Id = 2;
            this.excelBarButtonItem.Name = "excelBarButtonItem";
            this.excelBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.excelBarButtonItem_ItemClick);
            // 
            // excel2007BarButtonItem
            // 
            this.excel2007BarButtonItem.Caption = "Excel 2007";
            this.excel2007BarButtonItem.Id = 3;
            this.excel2007BarButtonItem.Name = "excel2007BarButtonItem";
            this.excel2007BarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.excel2007BarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.excel2007BarButtonItem_ItemClick);
            // 
            // sqlServerBarButtonItem
            // 
            this.sqlServerBarButtonItem.Caption = "SQL Server";
            this.sqlServerBarButtonItem.Id = 4;
            this.sqlServerBarButtonItem.Name = "sqlServerBarButtonItem";
            this.sqlServerBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.sqlServerBarButtonItem_ItemClick);
            // 
            // mySqlBarButtonItem
            // 
            this.mySqlBarButtonItem.Caption = "mysql";
            this.mySqlBarButtonItem.Id = 5;
            this.mySqlBarButtonItem.Name = "mySqlBarButtonItem";
            this.mySqlBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mySqlBarButtonItem_ItemClick);
            // 
            // odbcBarButtonItem
            // 
            this.odbcBarButtonItem.Caption = "ODBC";
            this.odbcBarButtonItem.Id = 6;
            this.odbcBarButtonItem.Name = "odbcBarButtonItem";
            this.odbcBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.odbcBarButtonItem_ItemClick);
            // 
            // accessBarButtonItem
            // 
            this.accessBarButtonItem.Caption = "Access";
            this.accessBarButtonItem.Id = 7;
            this.accessBarButtonItem.Name = "accessBarButtonItem";
            this.accessBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.accessBarButtonItem_ItemClick);
            // 
            // access2007BarButtonItem
            // 
            this.access2007BarButtonItem.Caption = "Access 2007";
            this.access2007BarButtonItem.Id = 8;
            this.access2007BarButtonItem.Name = "access2007BarButtonItem";
            this.access2007BarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.access2007BarButtonItem_ItemClick);
            // 
            // dbaseBarButtonItem
            // 
            this.dbaseBarButtonItem.Caption = "DBase";
            this.dbaseBarButtonItem.Id = 9;
            this.dbaseBarButtonItem.Name = "dbaseBarButtonItem";
            this.dbaseBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dbaseBarButtonItem_ItemClick);
            // 
            // csvBarButtonItem
            // 
            this.csvBarButtonItem.Caption = "CSV";
            this.csvBarButtonItem.Id = 10;
            this.csvBarButtonItem.Name = "csvBarButtonItem";
            this.csvBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.csvBarButtonItem_ItemClick);
            // 
            // fixedWidthBarButtonItem
            // 
            this.fixedWidthBarButtonItem.Caption = "Fixed Width Text File";
            this.fixedWidthBarButtonItem.Id = 11;
            this.fixedWidthBarButtonItem.Name = "fixedWidthBarButtonItem";
            this.fixedWidthBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fixedWidthBarButtonItem_ItemClick);
            // 
            // oleUniversalBarButtonItem
            // 
            this.oleUniversalBarButtonItem.Caption = "Ole DB";
            this.oleUniversalBarButtonItem.Id = 12;
            this.oleUniversalBarButtonItem.Name = "oleUniversalBarButtonItem";
            this.oleUniversalBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.oleUniversalBarButtonItem_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Remove Table";
            this.barButtonItem1.Id = 14;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(760, 42);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 382);
            this.barDockControlBottom.Size = new System.Drawing.Size(760, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 42);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 340);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(760, 42);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 340);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(11, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(189, 36);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Add your data sources";
            // 
            // ProjectInWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.projectXtraTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ProjectInWizardControl";
            this.Size = new System.Drawing.Size(760, 382);
            ((System.ComponentModel.ISupportInitialize)(this.dataSourcesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectXtraTabControl)).EndInit();
            this.projectXtraTabControl.ResumeLayout(false);
            this.projectXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataSourcesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourcesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.watchInSchedulerRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.BindingSource dataSourcesBindingSource;
        private DevExpress.XtraTab.XtraTabControl projectXtraTabControl;
        private DevExpress.XtraTab.XtraTabPage projectXtraTabPage;
        private DevExpress.XtraGrid.GridControl dataSourcesGridControl;
        private cymetix.GridModified.XtraGridModified dataSourcesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colDataSourceType;
        private DevExpress.XtraGrid.Columns.GridColumn colTableName;
        private DevExpress.XtraGrid.Columns.GridColumn colMasterDataSet;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit masterRepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit watchInSchedulerRepositoryItemCheckEdit;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar topbar;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem excelBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem excel2007BarButtonItem;
        private DevExpress.XtraBars.BarButtonItem sqlServerBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem mySqlBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem odbcBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem accessBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem access2007BarButtonItem;
        private DevExpress.XtraBars.BarButtonItem dbaseBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem csvBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem fixedWidthBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem oleUniversalBarButtonItem;
        private DevExpress.XtraBars.BarStaticItem addBarStaticItem;
        private LabelControl labelControl3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        
    }
}
