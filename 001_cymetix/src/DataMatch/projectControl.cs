/*
 * Hosts a project of tabular data sources and lets the user add, edit, remove and flag them, then
 * shows their rows. Toolbar clicks and grid check edits change the Project, and each change ends
 * in refreshDataGrids. That method rebinds dataSourcesBindingSource to Project.DataSetsTable,
 * reloads the master grid and resizes the tab pages, then raises OnProjectChanged. Tab 0 is the
 * fixed project page, so data source i appears on tab i + 1. The Project property setter attaches
 * the load and name handlers, so new projects must be assigned through it rather than the field.
 * NewProject raises OnBeforeProjectChanged before it disposes the old project.
 */
#pragma warning disable 1591

namespace DataMatch
{
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using static gardelio.App;
    using BrivoRia.Core.Entities.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using cymetix.BarManager;
    using cymetix.Data;
    using cymetix.GridModified;
    using cymetix.XtraCopmonents;
    using cymetix.XtraGridHelper;
    using cymetix.Environment;

    /// <summary>
    /// This is the Project Control
    /// </summary>
    public class ProjectControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set only by the constructor that takes a file name; OpenProject and SaveProjectAs leave
        /// it unchanged, so it can differ from Project.FileName.
        /// </summary>
        private string fileName = "";


        /// <summary>
        /// This EventHandler is raised before the project changes
        /// </summary>
        public delegate void BeforeProjectChangedDelegate();

        /// <summary>
        /// This EventHandler is raised when the connect button is clicked
        /// </summary>
        public delegate void ConnectDelegate();

        /// <summary>
        /// This EventHandler is raised if the document has been matched
        /// </summary>
        public delegate cymetix.FuzzyDups.ResultIndexer DoMatchDelegate(bool matchTaxonomy, cymetix.Data.MatchControl.MatchControl.MatchDoneDelegate OnMatchDone, bool calledFromWizard);

        /// <summary>
        /// This EventHandler is raised after the project has changed
        /// </summary>
        public delegate void ProjectChangedDelegate();

        /// <summary>
        /// Passed to refreshDataGrid as the previously shown master source; when it equals the
        /// current master, the master grid is left as it is.
        /// </summary>
        private DMDataSource oldMasterSource;

        /// <summary>
        /// Backing field for Project; assign through the property so the progress and name handlers
        /// get attached.
        /// </summary>
        private Project project;

        /// <summary>
        /// Define some events to communicate what is happening
        /// </summary>
        public ProjectControl.ConnectDelegate OnConnect;

        /// <summary>
        /// OnProjectChanged event
        /// </summary>
        public ProjectControl.ProjectChangedDelegate OnProjectChanged;

        /// <summary>
        /// OnBeforeProjectChanged event
        /// </summary>
        public ProjectControl.BeforeProjectChangedDelegate OnBeforeProjectChanged;

        /// <summary>
        /// OnDoMatch event
        /// </summary>
        public ProjectControl.DoMatchDelegate OnDoMatch;

        /// <summary>
        /// Raised when the project is loaded
        /// </summary>
        public Project.OnStartLoadingDelagate OnStartLoading;

        /// <summary>
        /// Owns the binding source, tooltip controller and BarManager created in
        /// InitializeComponent, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl dataSourcesGridControl;
        private cymetix.GridModified.XtraGridWithCustomizableColumns dataSourcesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colDataSourceType;
        private DevExpress.XtraGrid.Columns.GridColumn colMasterDataSet;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit masterRepositoryItemCheckEdit;
        private DevExpress.XtraBars.Bar topBar;
        private DevExpress.XtraBars.BarSubItem addBarSubItem;
        private DevExpress.XtraBars.BarButtonItem excelBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem sqlServerBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem accessBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem dbaseBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem csvBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem removeBarButtonItem;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SplitContainerControl mainSplitContainerControl;
        /// <summary>
        /// Bound to Project.DataSetsTable by refreshDataGrids; its Position is mapped directly to a
        /// project index by GetCurrentDataSource.
        /// </summary>
        public System.Windows.Forms.BindingSource dataSourcesBindingSource;
        private DevExpress.XtraBars.BarButtonItem refreshBarButtonItem;
        private DevExpress.XtraEditors.GroupControl masterdataGroupControl;
        private DevExpress.XtraGrid.GridControl masterGridControl;
        private cymetix.XtraCopmonents.GridViewFilteredExport topGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colTableName;
        private DevExpress.XtraTab.XtraTabControl mainXtraTabControl;
        private DevExpress.XtraTab.XtraTabPage projectXtraTabPage;
        private DevExpress.Utils.ToolTipController toolTipController;
        public DevExpress.XtraBars.BarManager BarManager;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colToMatch;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.HelpProvider helpProvider;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraBars.BarButtonItem wizardBarButtonItem;
        private DevExpress.XtraGrid.Columns.GridColumn colWatchInScheduler;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit watchInSchedulerRepositoryItemCheckEdit;
        private DevExpress.XtraBars.BarButtonItem excel2007BarButtonItem;
        private DevExpress.XtraBars.BarButtonItem access2007BarButtonItem;
        private DevExpress.XtraBars.BarButtonItem mySqlBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem odbcBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem editDataSourceBarButtonItem;
        private DevExpress.XtraBars.Bar statusBar;
        private DevExpress.XtraBars.BarStaticItem statusBarStaticItem;
        private DevExpress.XtraBars.BarButtonItem oleUniversalBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem fixedWidthBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem db2BarButtonItem;

        /// <summary>
        /// InitializeComponent must run first, because the 64-bit check and BarManagerHelper both
        /// work on bar items it creates.
        /// </summary>
        public ProjectControl()
        {
            this.InitializeComponent();

            // On 64-bit processes only the DBase menu item is disabled and relabelled; every other
            // source type stays available.
            if (_3264bitTest.Is64Bit())
            {
                this.disableIncompatibleItemsOn64bit();
            }

            // Apply Common BarManager Properties
            BarManagerHelper.AlterCommonProperties(this.topBar);

            // The status bar is shown again only for the length of OpenProject and newDataSource.
            this.statusBar.Visible = false; // hide the status bar, as it is only a progress status bar now
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the UI exists before the project loads; the
        /// grids are not refreshed here, and the boolean returned by Load is not checked.
        /// </summary>
        public ProjectControl(string fileName) : this()
        {
            this.fileName = fileName;
            // Assigning through the property rather than the field wires OnStartLoading and the
            // progress handler before Load starts reporting.
            this.Project = new Project();
            this.project.Load(fileName);
        }

        #region Properties
        /// <summary>
        /// Gets the project object
        /// </summary>
        public Project Project
        {
            // Returns the current project, which is null only briefly inside NewProject.
            get
            {
                return this.project;
            }
            // OnStartLoading is copied at assignment time, so replacing this control's
            // OnStartLoading later does not reach a project already assigned. Assigning null skips
            // all wiring.
            set
            {
                this.project = value;

                if (this.project != null)
                {
                    this.project.OnStartLoading = this.OnStartLoading;

                    // Runs before any grid binds, so refreshDataGrids finds Project.DataSetsTable
                    // ready to bind.
                    this.project.ToTable();

                    // Handlers are added with += and are never removed from a replaced project;
                    // NewProject disposes the old one before assigning the new one.
                    this.project.OnProjectNameChanged += this.projectNameChanged;
                    this.project.OnLoadProgress += this.loadProgress;
                }
            }
        }

        /// <summary>
        /// Get the filename of the project
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }

        /// <summary>
        /// Returns the DataRow behind the binding source's current item, or null when nothing is
        /// current or the current item is not a DataRowView.
        /// </summary>
        private DataRow currentDataSourceRow
        {
            get
            {
                DataRow result = null;
                DataRowView row = this.dataSourcesBindingSource.Current as DataRowView;
                if (row != null)
                {
                    result = row.Row;
                }

                return result;
            }
        }
        #endregion

        /// <summary>
        /// Get the currently selected dataset
        /// </summary>
        /// <param name="project">the project</param>
        /// <param name="dataSourcesBindingSource">the binding source</param>
        public static DMDataSource GetCurrentDataSource(Project project, BindingSource dataSourcesBindingSource)
        {
            // The binding position is used directly as the project index, which relies on
            // DataSetsTable rows following the project's data source order. For example, with 3
            // sources, Position 2 gives project[2], while Position -1 (empty list) or 3 gives
            // null.
            DMDataSource result = null;

            if ((dataSourcesBindingSource.Position >= 0))
            {
                int index = dataSourcesBindingSource.Position;
                if (index < project.DataSourceCount)
                {
                    result = project[index];
                }
            }

            return result;
        }

        /// <summary>
        /// Creates a new project object, and discards the old one
        /// </summary>
        public void NewProject()
        {
            // Listeners are told before Dispose so they can drop references to the old project
            // while it is still usable.
            if (this.Project != null)
            {
                if (this.OnBeforeProjectChanged != null)
                {
                    this.OnBeforeProjectChanged();
                }

                this.Project.Dispose();

                this.Project = null;
            }

            // Going through the setter wires the handlers; refreshDataGrids then clears the grids
            // and raises OnProjectChanged.
            this.Project = new Project();

            this.refreshDataGrids();
        }

        /// <summary>
        /// Opens the project, by loading it from file
        /// </summary>
        /// <param name="fileName">The filename to load the project from</param>
        /// <returns>true if loaded</returns>
        public bool OpenProject(string fileName)
        {
            // The status bar shows loadProgress captions while Load runs.
            this.statusBar.Visible = true;

            bool result = false;

            // The current project is always discarded first, so cancelling the dialog (empty name)
            // leaves an empty project and returns false.
            this.NewProject();

            if (fileName != string.Empty)
            {
                // An empty string is what GetProjectFileName returns when the dialog is cancelled.
                result = this.Project.Load(fileName);

                if (result)
                {
                    this.refreshDataGrids();
                }
                else
                {
                    // A failed load replaces the partly filled project with a fresh empty one, so
                    // no half-loaded state remains.
                    this.NewProject();
                }
            }
            this.statusBar.Visible = false;
            return result;
        }

        /// <summary>
        /// User select a file from the File Dialog, and Project is loaded
        /// </summary>
        /// <returns>true if loaded</returns>
        public bool OpenProject()
        {
            // Opens the file dialog; a cancelled dialog flows into OpenProject as an empty name.
            string fileName = GetProjectFileName();
            return this.OpenProject(fileName);
        }

        /// <summary>
        /// Retry opening the current project
        /// </summary>
        public void ReOpenProject()
        {
            // Needs a non-null Project; reloading uses the project's own stored source, and the
            // grids are refreshed afterwards.
            this.Project.ReLoad();
            this.refreshDataGrids();            
        }

        /// <summary>
        /// Prompts the user to select the filename of the project to load
        /// </summary>
        /// <returns>The filename the user has selected</returns>
        public static string GetProjectFileName()
        {
            // Stays empty when the user cancels, which OpenProject treats as nothing to load.
            string result = string.Empty;

            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();

            dialog.Filter = Project.FileFilter;

            // The start folder is the last project folder remembered under the Projects kind,
            // keyed with SourceDb.Access, the same key SaveProjectAs uses.
            dialog.InitialDirectory = Paths.GetLastVisitedPath(
                    Paths.VisitedPathKind.Projects,
                    SourceDb.Access);

            dialog.Multiselect = false;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Lets the form repaint where the dialog covered it before the caller starts a
                // possibly long load on the UI thread.
                Application.DoEvents();

                result = dialog.FileName;

                // The folder is remembered only after a confirmed choice.
                Paths.SetLastVisitedPath(
                    Path.GetDirectoryName(dialog.FileName),
                    Paths.VisitedPathKind.Projects,
                    SourceDb.Access);
            }

            return result;
        }

        /// <summary>
        /// Only links placed directly on topBar are touched. Menu items inside Add Table keep their
        /// own Enabled state, so the DBase item disabled on 64-bit stays disabled after
        /// re-enabling.
        /// </summary>
        private void setTopBarStatus(bool enabled)
        {
            for (int i = 0; i < this.topBar.ItemLinks.Count; i++)
            {
                this.topBar.ItemLinks[i].Item.Enabled = enabled;
            }
        }

        /// <summary>
        /// The toolbar stays disabled while Connect runs its dialogs, and the finally block
        /// restores it and hides the status bar even if Connect throws. When Connect fails or
        /// yields no reader, nothing is refreshed.
        /// </summary>
        private void newDataSource(SourceDb sourceDbType)
        {
            this.statusBar.Visible = true;
            this.setTopBarStatus(false);
            try
            {
                DMDataSource dataSource = new DMDataSource(this.Project);
                
                // The master is looked up before connecting, so a newly added source can never be
                // the master found here.
                DMDataSource masterDataSource = this.Project.GetMasterDataSource();

                if (dataSource.Connect(sourceDbType, this.LookAndFeel) && dataSource.InputGardeLioReader != null)
                {
                    // Only first data source is master, unless there is already a master dataset
                    if (masterDataSource == null)
                        dataSource.InputGardeLioReader.DataSourceId = 0;
                    else dataSource.InputGardeLioReader.DataSourceId = -1;

                    // Moves the selection to the last row, where a new source is expected to
                    // appear.
                    this.dataSourcesBindingSource.MoveLast();

                    this.refreshDataGrids();
                }
            }
            finally
            {
                this.statusBar.Visible = false;
                this.setTopBarStatus(true);
            }
        }

        /// <summary>
        /// Acts only when the grid has a view, and treats Views[0] as XtraGridModified. There are
        /// three cases: a null source clears the grid; a source that is not loaded leaves the grid
        /// untouched; a loaded source that differs from oldDataSource is rebound over its
        /// InputData. An equal source is skipped.
        /// </summary>
        private static void refreshDataGrid(
            DevExpress.XtraGrid.GridControl gridToRefresh, DMDataSource dataSourceToRefresh, DMDataSource oldDataSource)
        {
            // Cleanup panel1 grids
            if (gridToRefresh.Views.Count > 0)
            {
                XtraGridModified view = gridToRefresh.Views[0] as XtraGridModified;

                if (dataSourceToRefresh != null)
                {
                    if (dataSourceToRefresh.Loaded == true)
                    {
                        if (!(dataSourceToRefresh == oldDataSource))
                        {
                            // Columns are cleared first so the grid generates columns from the new
                            // source instead of keeping the previous source's columns.
                            view.Columns.Clear();

                            gridToRefresh.DataSource =
                                new VirtualListDynamic(
                                    dataSourceToRefresh.InputData);

                            // Removing before adding keeps exactly one FitColumnsOfView
                            // subscription, however often the same grid is refreshed.
                            gridToRefresh.SizeChanged -= MiscRoutines.FitColumnsOfView;
                            gridToRefresh.SizeChanged += MiscRoutines.FitColumnsOfView;                            

                            // Called once directly so the columns fit immediately rather than on
                            // the next resize.
                            MiscRoutines.FitColumnsOfView(gridToRefresh, null);

                            oldDataSource = dataSourceToRefresh;

                            // Puts the row count of the newly bound data in the footer.
                            MiscRoutines.DisplayRowsCountInFooter(view);
                        }
                    }
                }
                else
                {
                    // No data source present: clean up the grid
                    view.GridControl.DataSource = null;// remove the subdata
                    view.Columns.Clear();// remove columns with subdata
                   
                    view.RefreshData();// clean up!
                }
            }
        }

        //Refresh Data grids on each tab,
        private void refreshDataGrids()
        {
            // Setting null first makes the binding source rebind even when DataSetsTable is the
            // same instance, so the grid picks up changed rows and values.
            this.dataSourcesBindingSource.DataSource = null;
            this.dataSourcesBindingSource.DataSource = this.Project.DataSetsTable;

            // Refresh the master grid
            DMDataSource masterDataSource = this.Project.GetMasterDataSource();

            // Only the master grid uses the stored previous source; tab grids are always passed
            // null.
            refreshDataGrid(
                this.masterGridControl, 
                masterDataSource,
                this.oldMasterSource);

            RefreshGridsOnTabs(this.Project, this.mainXtraTabControl);

            // Raised after every refresh, including those from NewProject, cell edits and
            // removals.
            if (this.OnProjectChanged != null)
            {
                this.OnProjectChanged();
            }
        }

        /// <summary>
        /// Refresh the grids on the tabs
        /// </summary>
        /// <param name="project">the project</param>
        /// <param name="tabControl">the tabcontrol</param>
        public static void RefreshGridsOnTabs(Project project, XtraTabControl tabControl)
        {
            // Tab pages must exist before the loop indexes them. With 2 sources, tabs 1 and 2
            // exist, and tab 0 keeps the project page.
            adjustNumberOfTabPagesToDataSources(project, tabControl);

            // Refresh the tab grids -- one grid per data source
            for (int i = 0; i < project.DataSourceCount; i++)
            {
                // Offset by one because tab 0 is the project page.
                int tabPageIndex = i + 1;

                Control tabPage = tabControl.TabPages[tabPageIndex];
                DMDataSource dataSource = project[i];
                // The tab title becomes the reader's TypeIdentification, ": ", then the configured
                // table name.
                ReaderConfiguration configuration =
                                dataSource.InputGardeLioReader.GetConfiguration();
                tabPage.Text = string.Concat(
                    dataSource.InputGardeLioReader.TypeIdentification, 
                    ": ", 
                    configuration.TableName);

                // Controls[0] is the GridControl that adjustNumberOfTabPagesToDataSources put on
                // each added page. Passing null as the old source rebinds every loaded source on
                // every refresh.
                refreshDataGrid(
                    (tabPage.Controls[0] as DevExpress.XtraGrid.GridControl), 
                    dataSource, 
                    null);
            }
        }

        private static void adjustNumberOfTabPagesToDataSources(
            Project project, XtraTabControl tabControl)
        {
            // One tab per data source plus the project page; 3 sources give 4 tabs. Because the
            // count is at least 1, the project page at index 0 is never removed.
            int tabsCount = project.DataSourceCount + 1;
            if (tabControl.Controls.Count > tabsCount)
            {
                // Removing from the end backwards keeps the remaining indices valid while the loop
                // runs.
                for (int i = tabControl.TabPages.Count - 1; i >= tabsCount; i--)
                {
                    tabControl.TabPages.RemoveAt(i);
                }
            }

            if (tabControl.Controls.Count < tabsCount)
            {
                // Starts at the current page count, so each new page's name suffix matches its tab
                // index.
                for (int i = tabControl.TabPages.Count; i < tabsCount; i++)
                {
                    Control tabPage =
                        new DevExpress.XtraTab.XtraTabPage
                            {
                                Name = "projectXtraTabPage" + i.ToString()
                            };

                    // set the tooltip for the tab pages
                    tabControl.TabPages.Add(tabPage as DevExpress.XtraTab.XtraTabPage);
                    (tabPage as DevExpress.XtraTab.XtraTabPage).Tooltip =
                        "Data Tabs: These tabs show the starting data for your project.";

                    // The grid fills the page, and it is the page's first control, which
                    // RefreshGridsOnTabs relies on.
                    DevExpress.XtraGrid.GridControl dataGrid 
                        = new DevExpress.XtraGrid.GridControl
                              {
                                  Dock = System.Windows.Forms.DockStyle.Fill
                              };
                    tabPage.Controls.Add(dataGrid);

                    // It must be an XtraGridModified, because refreshDataGrid casts Views[0] to
                    // that type. Auto width is off so FitColumnsOfView controls the widths.
                    GridView view = new XtraGridModified(dataGrid);
                    view.OptionsView.ColumnAutoWidth = false;
                    dataGrid.ViewCollection.Add(view);
                    dataGrid.MainView = view;
                }
            }
        }

        /// <summary>
        /// Saves the project to a file
        /// </summary>
        public void SaveProject()
        {
            // A project that has never been saved has no file name, so it goes through the Save As
            // dialog instead.
            if (string.IsNullOrEmpty(this.Project.FileName))
            {
                this.SaveProjectAs();
                return;
            }

            this.saveProjectToFile(this.Project.FileName);
        }

        /// <summary>
        /// Presents a dialog to the user to select the file to save the project to.
        /// The project is saved when the user has made a selection, else nothing is saved
        /// </summary>
        public void SaveProjectAs()
        {
            // Nothing is saved if the dialog is cancelled. It starts in the same remembered
            // Projects folder as the open dialog.
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();

            dialog.Filter = Project.FileFilter;

            dialog.InitialDirectory = Paths.GetLastVisitedPath(
                    Paths.VisitedPathKind.Projects,
                    SourceDb.Access);

            dialog.RestoreDirectory = false;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The project is saved before the folder is remembered.
                this.saveProjectToFile(dialog.FileName);

                Paths.SetLastVisitedPath(
                    Path.GetDirectoryName(dialog.FileName),
                    Paths.VisitedPathKind.Projects,
                    SourceDb.Access);
            }
        }

        private void saveProjectToFile(string fileName)
        {
            // Project.Save does the writing; this control keeps no state about the save.
            this.Project.Save(fileName);
        }

        private void projectNameChanged()
        {
            // For example, a project named Sales shows the tab title "Project: Sales".
            this.projectXtraTabPage.Text = "Project: " + project.Name;
        }

        private void loadProgress(int recordCount)
        {
            // A count of 0 shows "Loading project...". Any other count uses int.ToString with the
            // current culture, which has no group separators, so 12500 shows "Records read:
            // 12500".
            string loading = 
                (recordCount == 0)
                ? "Loading project..." 
                : "Records read: " + recordCount.ToString(System.Globalization.CultureInfo.CurrentCulture);

            this.statusBarStaticItem.Caption = loading;
            // Loading runs on the UI thread, so DoEvents is what lets the caption repaint between
            // progress reports.
            Application.DoEvents();
        }

        private void removeDataSource(DMDataSource dataSource)
        {
            // Refreshes right away; removeBarButtonItem_ItemClick refreshes again after it repairs
            // the master.
            this.Project.Remove(dataSource);
            this.refreshDataGrids();
        }

        private void disableAndNote(BarButtonItem barButtonItem)
        {
            barButtonItem.Enabled = false;
            // Appends to the caption, so it is meant to be called once per item; the constructor
            // does that.
            barButtonItem.Caption += " (64 bit incompatible)";
        }

        private void disableIncompatibleItemsOn64bit()
        {
            this.disableAndNote(dbaseBarButtonItem);
        }


        private void excelBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Each menu handler only passes its source type to newDataSource, which does the
            // connecting and refreshing.
            this.newDataSource(SourceDb.Excel);
        }

        private void excel2007BarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.newDataSource(SourceDb.Excel2007);
        }

        private void sqlServerBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.newDataSource(SourceDb.SqlServer);
        }

        /// <summary>
        /// Wired to the mysql menu item in InitializeComponent despite its generic name.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.newDataSource(SourceDb.Mysql);
        }

        private void odbcBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.newDataSource(SourceDb.Odbc);
        }

        private void accessBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.newDataSource(SourceDb.Access);
        }

        private void access2007BarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.newDataSource(SourceDb.Access2007);
        }

        private void dbaseBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.newDataSource(SourceDb.DBase);
        }

        private void csvBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.newDataSource(SourceDb.CSV);
        }

        private void fixedWidthBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.newDataSource(SourceDb.FixedWidthTextFile);
        }

        private void oleUniversalBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.newDataSource(SourceDb.OleUniversal);
        }

        /// <summary>
        /// Wired to the DB2 menu item in InitializeComponent despite its generic name.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.newDataSource(SourceDb.DB2);
        }

        /// <summary>
        /// The Refresh button is wired here. It only raises OnConnect, and the host does the
        /// reconnecting.
        /// </summary>
        private void connectBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.OnConnect != null)
            {
                this.OnConnect();
            }
        }

        private void wizardBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        private void editDataSourceBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // int.MinValue is the grid's invalid row handle, meaning no row is focused.
            if (this.dataSourcesGridView.FocusedRowHandle != int.MinValue)
            {
                // The focused handle is turned into a data source index, so sorting in the grid
                // does not select the wrong source.
                var dataSource = this.Project[this.dataSourcesGridView.GetDataSourceRowIndex(this.dataSourcesGridView.FocusedRowHandle)];

                // CSV sources are refused before the reader is replaced, so their reader stays
                // untouched.
                if (dataSource.InputGardeLioReader.GetConfiguration().DataSourceType == 
                    SourceDb.CSV)
                {// non-Managed CSV remaining inconsistant
                    // limit the damages...
                    XtraMessageBox.Show("CSV type not supported.");
                    return;
                }

                // A fresh reader is built from the existing one before the table and SQL dialog
                // opens with empty SQL text.
                dataSource.CreateNewEmptyReaderFromExistingOne();

                // The project is synchronised and the grids refreshed only when the dialog reports
                // a confirmed selection.
                if (dataSource.SelectTableAndEditSql(dataSource.InputGardeLioReader, ""))
                {
                    this.Project.SynchronizeWithDataSet();
                    this.refreshDataGrids();
                }
            }
            else
            {
                XtraMessageBox.Show("Data source not selected!");
            }
        }

        private void dataSourcesGridView_CellValueChanging(
                    object sender,
                    DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {

                    // Only the three check columns carry booleans, so edits to other cells pass
                    // through without any effect here.
                    if (e.Value.GetType() == typeof(System.Boolean))
                    {
                        // The edited row is taken from the binding source's current item, which is
                        // the focused row being edited.
                        DataRow row = ((DataRowView)this.dataSourcesBindingSource.Current).Row;

                        if (row != null)
                        {
                            if (e.Column.FieldName == Project.DataSourceFieldNames.MasterDataSet)
                            {
                                // The new value is written straight to the row, because the
                                // handler runs while the value is still changing.
                                bool newValue = (bool)e.Value;

                                row[e.Column.FieldName] = newValue;

                                // Checking one master clears all others, so at most one row is
                                // master. For example, with A as master, checking B leaves B true
                                // and A false.
                                if (newValue == true)
                                {
                                    foreach (DataRow r in this.Project.DataSetsTable.Rows)
                                    {
                                        if (r != row)
                                        {
                                            r[e.Column.FieldName] = false;
                                        }
                                    }
                                }
                            }
                            else if (e.Column.FieldName == Project.DataSourceFieldNames.ToMatch)
                            {
                                // ToMatch goes to the data source object; the row index comes from
                                // e.RowHandle, mapped through the view.
                                bool newValue = (bool)e.Value;

                                int dataSourceIndex = this.dataSourcesGridView.GetDataSourceRowIndex(e.RowHandle);
                                this.Project[dataSourceIndex].ToMatch = newValue;
                                // Excluding a source from matching also drops its master flag, so
                                // a master is always a source to match.
                                if (newValue == false)
                                {
                                    row[Project.DataSourceFieldNames.MasterDataSet] = false;
                                }
                            }
                            else if (e.Column.FieldName == Project.DataSourceFieldNames.WatchInScheduler)
                            {
                                bool newValue = (bool)e.Value;

                                int dataSourceIndex = this.dataSourcesGridView.GetDataSourceRowIndex(e.RowHandle);
                                // The monitor flag is stored on the data source, like ToMatch.
                                this.Project[dataSourceIndex].WatchInScheduler = newValue;
                            }
                        }
                        // Any boolean change resynchronises the project with the table and
                        // refreshes all grids, which also raises OnProjectChanged.
                        this.Project.SynchronizeWithDataSet();
                        this.refreshDataGrids();
                    }

        }

        private void removeBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The selection comes from the binding position, so it relies on the row order
            // matching the source order.
            DMDataSource dataSource = GetCurrentDataSource(this.Project, this.dataSourcesBindingSource);

            this.removeDataSource(dataSource);

            // If the removed source was the master and sources remain, the first one is promoted.
            // Removing master A from A, B, C makes B, now at index 0, the master.
            if (project.GetMasterDataSource() == null && project.DataSourceCount > 0)
            {
                project.SetMasterDataSource(project[0]);
            }

            // Selection moves to the last row before the project is synchronised and the grids are
            // refreshed again.
            this.dataSourcesBindingSource.MoveLast();
            this.Project.SynchronizeWithDataSet();

            this.refreshDataGrids();
        }


        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the binding source, tooltip controller and BarManager. The Project
            // is not disposed here; NewProject disposes it only when it replaces it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectControl));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.dataSourcesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSourcesGridControl = new DevExpress.XtraGrid.GridControl();
            this.dataSourcesGridView = new cymetix.GridModified.XtraGridWithCustomizableColumns();
            this.colDataSourceType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTableName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMasterDataSet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.masterRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colToMatch = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colWatchInScheduler = new DevExpress.XtraGrid.Columns.GridColumn();
            this.watchInSchedulerRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.masterdataGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.masterGridControl = new DevExpress.XtraGrid.GridControl();
            this.topGridView = new cymetix.XtraCopmonents.GridViewFilteredExport();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.mainSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topBar = new DevExpress.XtraBars.Bar();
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
            this.fixedWidthBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.oleUniversalBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.db2BarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.removeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.refreshBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.wizardBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.editDataSourceBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.statusBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.mainXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.projectXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourcesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourcesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourcesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.watchInSchedulerRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterdataGroupControl)).BeginInit();
            this.masterdataGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.masterGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainerControl)).BeginInit();
            this.mainSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).BeginInit();
            this.mainXtraTabControl.SuspendLayout();
            this.projectXtraTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataSourcesGridControl
            // 
            this.dataSourcesGridControl.DataSource = this.dataSourcesBindingSource;
            this.dataSourcesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.dataSourcesGridControl, "");
            this.helpProvider.SetHelpString(this.dataSourcesGridControl, "");
            this.dataSourcesGridControl.Location = new System.Drawing.Point(0, 0);
            this.dataSourcesGridControl.MainView = this.dataSourcesGridView;
            this.dataSourcesGridControl.Name = "dataSourcesGridControl";
            this.dataSourcesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.masterRepositoryItemCheckEdit,
            this.repositoryItemCheckEdit1,
            this.watchInSchedulerRepositoryItemCheckEdit});
            this.helpProvider.SetShowHelp(this.dataSourcesGridControl, false);
            this.dataSourcesGridControl.Size = new System.Drawing.Size(964, 163);
            this.dataSourcesGridControl.TabIndex = 5;
            this.dataSourcesGridControl.ToolTipController = this.toolTipController;
            this.dataSourcesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dataSourcesGridView});
            // 
            // dataSourcesGridView
            // 
            this.dataSourcesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDataSourceType,
            this.colTableName,
            this.colMasterDataSet,
            this.colToMatch,
            this.colWatchInScheduler});
            this.dataSourcesGridView.GridControl = this.dataSourcesGridControl;
            this.dataSourcesGridView.GridSelectionControl = null;
            this.dataSourcesGridView.Name = "dataSourcesGridView";
            this.dataSourcesGridView.OptionsView.ShowGroupPanel = false;
            this.dataSourcesGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.dataSourcesGridView_CellValueChanging);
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
            // colToMatch
            // 
            this.colToMatch.Caption = "To Match";
            this.colToMatch.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colToMatch.FieldName = "ToMatch";
            this.colToMatch.Name = "colToMatch";
            this.colToMatch.ToolTip = "To Match: Select which table you would like to match. All tables are checked by d" +
    "efault.";
            this.colToMatch.Visible = true;
            this.colToMatch.VisibleIndex = 3;
            this.colToMatch.Width = 93;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Check";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colWatchInScheduler
            // 
            this.colWatchInScheduler.Caption = "Monitor";
            this.colWatchInScheduler.ColumnEdit = this.watchInSchedulerRepositoryItemCheckEdit;
            this.colWatchInScheduler.FieldName = "WatchInScheduler";
            this.colWatchInScheduler.Name = "colWatchInScheduler";
            this.colWatchInScheduler.ToolTip = "When checked the file is monitored for changes when a project is scheduled";
            this.colWatchInScheduler.Visible = true;
            this.colWatchInScheduler.VisibleIndex = 4;
            this.colWatchInScheduler.Width = 528;
            // 
            // watchInSchedulerRepositoryItemCheckEdit
            // 
            this.watchInSchedulerRepositoryItemCheckEdit.AutoHeight = false;
            this.watchInSchedulerRepositoryItemCheckEdit.Caption = "Check";
            this.watchInSchedulerRepositoryItemCheckEdit.Name = "watchInSchedulerRepositoryItemCheckEdit";
            // 
            // masterdataGroupControl
            // 
            this.masterdataGroupControl.Controls.Add(this.masterGridControl);
            this.masterdataGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.masterdataGroupControl.Location = new System.Drawing.Point(0, 0);
            this.masterdataGroupControl.Name = "masterdataGroupControl";
            this.masterdataGroupControl.Size = new System.Drawing.Size(964, 262);
            this.masterdataGroupControl.TabIndex = 0;
            this.masterdataGroupControl.Text = "Master data";
            this.toolTipController.SetToolTip(this.masterdataGroupControl, "This tab shows the starting data for your master table.");
            this.toolTipController.SetToolTipIconType(this.masterdataGroupControl, DevExpress.Utils.ToolTipIconType.Hand);
            // 
            // masterGridControl
            // 
            this.masterGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.masterGridControl, "");
            gridLevelNode1.RelationName = "Level1";
            this.masterGridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.masterGridControl.Location = new System.Drawing.Point(2, 21);
            this.masterGridControl.MainView = this.topGridView;
            this.masterGridControl.Name = "masterGridControl";
            this.helpProvider.SetShowHelp(this.masterGridControl, false);
            this.masterGridControl.Size = new System.Drawing.Size(960, 239);
            this.masterGridControl.TabIndex = 0;
            this.masterGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.topGridView});
            // 
            // topGridView
            // 
            this.topGridView.GridControl = this.masterGridControl;
            this.topGridView.GridSelectionControl = null;
            this.topGridView.Name = "topGridView";
            this.topGridView.OptionsView.ColumnAutoWidth = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(969, 44);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 521);
            this.barDockControlBottom.Size = new System.Drawing.Size(969, 28);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 44);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 477);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(969, 44);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 477);
            // 
            // mainSplitContainerControl
            // 
            this.mainSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainerControl.Horizontal = false;
            this.mainSplitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.mainSplitContainerControl.Name = "mainSplitContainerControl";
            this.mainSplitContainerControl.Panel1.Controls.Add(this.dataSourcesGridControl);
            this.mainSplitContainerControl.Panel1.Text = "Panel1";
            this.mainSplitContainerControl.Panel2.Controls.Add(this.masterdataGroupControl);
            this.mainSplitContainerControl.Panel2.Text = "Panel2";
            this.mainSplitContainerControl.Size = new System.Drawing.Size(964, 431);
            this.mainSplitContainerControl.SplitterPosition = 163;
            this.mainSplitContainerControl.TabIndex = 6;
            this.mainSplitContainerControl.Text = "splitContainerControl1";
            // 
            // BarManager
            // 
            this.BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.topBar,
            this.statusBar});
            this.BarManager.DockControls.Add(this.barDockControlTop);
            this.BarManager.DockControls.Add(this.barDockControlBottom);
            this.BarManager.DockControls.Add(this.barDockControlLeft);
            this.BarManager.DockControls.Add(this.barDockControlRight);
            this.BarManager.Form = this;
            this.BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addBarSubItem,
            this.excelBarButtonItem,
            this.sqlServerBarButtonItem,
            this.accessBarButtonItem,
            this.dbaseBarButtonItem,
            this.csvBarButtonItem,
            this.removeBarButtonItem,
            this.refreshBarButtonItem,
            this.barButtonItem1,
            this.wizardBarButtonItem,
            this.excel2007BarButtonItem,
            this.access2007BarButtonItem,
            this.mySqlBarButtonItem,
            this.odbcBarButtonItem,
            this.editDataSourceBarButtonItem,
            this.statusBarStaticItem,
            this.oleUniversalBarButtonItem,
            this.fixedWidthBarButtonItem,
            this.db2BarButtonItem});
            this.BarManager.MaxItemId = 23;
            // 
            // topBar
            // 
            this.topBar.BarName = "Actions";
            this.topBar.DockCol = 0;
            this.topBar.DockRow = 0;
            this.topBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.topBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addBarSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.wizardBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.editDataSourceBarButtonItem)});
            this.topBar.OptionsBar.UseWholeRow = true;
            this.topBar.Text = "Actions";
            // 
            // addBarSubItem
            // 
            this.addBarSubItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.addBarSubItem.Caption = "Add Table";
            this.addBarSubItem.Description = "Add new data source";
            this.addBarSubItem.Glyph = ((System.Drawing.Image)(resources.GetObject("addBarSubItem.Glyph")));
            this.addBarSubItem.Hint = "Add new data source to the project";
            this.addBarSubItem.Id = 1;
            this.addBarSubItem.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.addBarSubItem.ItemAppearance.Normal.Options.UseFont = true;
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
            new DevExpress.XtraBars.LinkPersistInfo(this.fixedWidthBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.oleUniversalBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.db2BarButtonItem)});
            this.addBarSubItem.Name = "addBarSubItem";
            this.addBarSubItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem1.Text = "Add table";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Add new table to the project";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.addBarSubItem.SuperTip = superToolTip1;
            // 
            // excelBarButtonItem
            // 
            this.excelBarButtonItem.Caption = "Excel";
            this.excelBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("excelBarButtonItem.Glyph")));
            this.excelBarButtonItem.Id = 2;
            this.excelBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("excelBarButtonItem.LargeGlyph")));
            this.excelBarButtonItem.Name = "excelBarButtonItem";
            this.excelBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.excelBarButtonItem_ItemClick);
            // 
            // excel2007BarButtonItem
            // 
            this.excel2007BarButtonItem.Caption = "Excel 2007/2010";
            this.excel2007BarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("excel2007BarButtonItem.Glyph")));
            this.excel2007BarButtonItem.Id = 14;
            this.excel2007BarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("excel2007BarButtonItem.LargeGlyph")));
            this.excel2007BarButtonItem.Name = "excel2007BarButtonItem";
            this.excel2007BarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.excel2007BarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.excel2007BarButtonItem_ItemClick);
            // 
            // sqlServerBarButtonItem
            // 
            this.sqlServerBarButtonItem.Caption = "SQL Server";
            this.sqlServerBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("sqlServerBarButtonItem.Glyph")));
            this.sqlServerBarButtonItem.Id = 3;
            this.sqlServerBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("sqlServerBarButtonItem.LargeGlyph")));
            this.sqlServerBarButtonItem.Name = "sqlServerBarButtonItem";
            this.sqlServerBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.sqlServerBarButtonItem_ItemClick);
            // 
            // mySqlBarButtonItem
            // 
            this.mySqlBarButtonItem.Caption = "mysql";
            this.mySqlBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("mySqlBarButtonItem.Glyph")));
            this.mySqlBarButtonItem.Id = 16;
            this.mySqlBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("mySqlBarButtonItem.LargeGlyph")));
            this.mySqlBarButtonItem.Name = "mySqlBarButtonItem";
            this.mySqlBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // odbcBarButtonItem
            // 
            this.odbcBarButtonItem.Caption = "ODBC";
            this.odbcBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("odbcBarButtonItem.Glyph")));
            this.odbcBarButtonItem.Id = 17;
            this.odbcBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("odbcBarButtonItem.LargeGlyph")));
            this.odbcBarButtonItem.Name = "odbcBarButtonItem";
            this.odbcBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.odbcBarButtonItem_ItemClick);
            // 
            // accessBarButtonItem
            // 
            this.accessBarButtonItem.Caption = "Access";
            this.accessBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("accessBarButtonItem.Glyph")));
            this.accessBarButtonItem.Id = 4;
            this.accessBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("accessBarButtonItem.LargeGlyph")));
            this.accessBarButtonItem.Name = "accessBarButtonItem";
            this.accessBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.accessBarButtonItem_ItemClick);
            // 
            // access2007BarButtonItem
            // 
            this.access2007BarButtonItem.Caption = "Access 2007/2010";
            this.access2007BarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("access2007BarButtonItem.Glyph")));
            this.access2007BarButtonItem.Id = 15;
            this.access2007BarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("access2007BarButtonItem.LargeGlyph")));
            this.access2007BarButtonItem.Name = "access2007BarButtonItem";
            this.access2007BarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.access2007BarButtonItem_ItemClick);
            // 
            // dbaseBarButtonItem
            // 
            this.dbaseBarButtonItem.Caption = "DBase";
            this.dbaseBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("dbaseBarButtonItem.Glyph")));
            this.dbaseBarButtonItem.Id = 5;
            this.dbaseBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("dbaseBarButtonItem.LargeGlyph")));
            this.dbaseBarButtonItem.Name = "dbaseBarButtonItem";
            this.dbaseBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dbaseBarButtonItem_ItemClick);
            // 
            // csvBarButtonItem
            // 
            this.csvBarButtonItem.Caption = "CSV";
            this.csvBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("csvBarButtonItem.Glyph")));
            this.csvBarButtonItem.Id = 6;
            this.csvBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("csvBarButtonItem.LargeGlyph")));
            this.csvBarButtonItem.Name = "csvBarButtonItem";
            this.csvBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.csvBarButtonItem_ItemClick);
            // 
            // fixedWidthBarButtonItem
            // 
            this.fixedWidthBarButtonItem.Caption = "Fixed Width Text File";
            this.fixedWidthBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("fixedWidthBarButtonItem.Glyph")));
            this.fixedWidthBarButtonItem.Id = 21;
            this.fixedWidthBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("fixedWidthBarButtonItem.LargeGlyph")));
            this.fixedWidthBarButtonItem.Name = "fixedWidthBarButtonItem";
            this.fixedWidthBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fixedWidthBarButtonItem_ItemClick);
            // 
            // oleUniversalBarButtonItem
            // 
            this.oleUniversalBarButtonItem.Caption = "Ole DB";
            this.oleUniversalBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("oleUniversalBarButtonItem.Glyph")));
            this.oleUniversalBarButtonItem.Id = 20;
            this.oleUniversalBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("oleUniversalBarButtonItem.LargeGlyph")));
            this.oleUniversalBarButtonItem.Name = "oleUniversalBarButtonItem";
            this.oleUniversalBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.oleUniversalBarButtonItem_ItemClick);
            // 
            // db2BarButtonItem
            // 
            this.db2BarButtonItem.Caption = "DB2 (requires .NET driver)";
            this.db2BarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("db2BarButtonItem.Glyph")));
            this.db2BarButtonItem.Id = 22;
            this.db2BarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("db2BarButtonItem.LargeGlyph")));
            this.db2BarButtonItem.Name = "db2BarButtonItem";
            this.db2BarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // removeBarButtonItem
            // 
            this.removeBarButtonItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.removeBarButtonItem.Caption = "Remove Table";
            this.removeBarButtonItem.Description = "Remove data source";
            this.removeBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("removeBarButtonItem.Glyph")));
            this.removeBarButtonItem.Hint = "Remove data source from the project";
            this.removeBarButtonItem.Id = 7;
            this.removeBarButtonItem.Name = "removeBarButtonItem";
            this.removeBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.removeBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.removeBarButtonItem_ItemClick);
            // 
            // refreshBarButtonItem
            // 
            this.refreshBarButtonItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.refreshBarButtonItem.Caption = "Refresh";
            this.refreshBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("refreshBarButtonItem.Glyph")));
            this.refreshBarButtonItem.Hint = "Connect to all data sources (refresh the data)";
            this.refreshBarButtonItem.Id = 10;
            this.refreshBarButtonItem.Name = "refreshBarButtonItem";
            this.refreshBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.refreshBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.connectBarButtonItem_ItemClick);
            // 
            // wizardBarButtonItem
            // 
            this.wizardBarButtonItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.wizardBarButtonItem.Caption = "Wizard";
            this.wizardBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("wizardBarButtonItem.Glyph")));
            this.wizardBarButtonItem.Id = 13;
            this.wizardBarButtonItem.Name = "wizardBarButtonItem";
            this.wizardBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.wizardBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.wizardBarButtonItem_ItemClick);
            // 
            // editDataSourceBarButtonItem
            // 
            this.editDataSourceBarButtonItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.editDataSourceBarButtonItem.Caption = "Edit Table";
            this.editDataSourceBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("editDataSourceBarButtonItem.Glyph")));
            this.editDataSourceBarButtonItem.Id = 18;
            this.editDataSourceBarButtonItem.Name = "editDataSourceBarButtonItem";
            this.editDataSourceBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.editDataSourceBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.editDataSourceBarButtonItem_ItemClick);
            // 
            // statusBar
            // 
            this.statusBar.BarName = "statusBar";
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.statusBarStaticItem)});
            this.statusBar.OptionsBar.AllowRename = true;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = "Status";
            // 
            // statusBarStaticItem
            // 
            this.statusBarStaticItem.Caption = "...";
            this.statusBarStaticItem.Id = 19;
            this.statusBarStaticItem.Name = "statusBarStaticItem";
            this.statusBarStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "tmp export";
            this.barButtonItem1.Id = 12;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // mainXtraTabControl
            // 
            this.mainXtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainXtraTabControl.Location = new System.Drawing.Point(0, 64);
            this.mainXtraTabControl.Name = "mainXtraTabControl";
            this.mainXtraTabControl.SelectedTabPage = this.projectXtraTabPage;
            this.mainXtraTabControl.Size = new System.Drawing.Size(969, 457);
            this.mainXtraTabControl.TabIndex = 7;
            this.mainXtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.projectXtraTabPage});
            // 
            // projectXtraTabPage
            // 
            this.projectXtraTabPage.Controls.Add(this.mainSplitContainerControl);
            this.helpProvider.SetHelpString(this.projectXtraTabPage, "");
            this.projectXtraTabPage.Name = "projectXtraTabPage";
            this.helpProvider.SetShowHelp(this.projectXtraTabPage, false);
            this.projectXtraTabPage.Size = new System.Drawing.Size(964, 431);
            this.projectXtraTabPage.Text = "Project";
            this.projectXtraTabPage.Tooltip = "Project Tab: This tab sets the table options for the project. Here you can add re" +
    "move and refresh tables.";
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = "datamatchhelp.chm";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Green;
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControl1.Location = new System.Drawing.Point(0, 44);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(969, 20);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "Click the Add Table button to get started and import your data";
            // 
            // ProjectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainXtraTabControl);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ProjectControl";
            this.Size = new System.Drawing.Size(969, 549);
            ((System.ComponentModel.ISupportInitialize)(this.dataSourcesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourcesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourcesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.watchInSchedulerRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.masterdataGroupControl)).EndInit();
            this.masterdataGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.masterGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainerControl)).EndInit();
            this.mainSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).EndInit();
            this.mainXtraTabControl.ResumeLayout(false);
            this.projectXtraTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

#pragma warning restore 1591
