/*
 * Lets the user manage a project's imported data sources. A top grid lists every source from the
 * data source service, with a check column marking which ones are selected. A paged bottom grid
 * previews the raw data of the focused source. Menu items start imports of new sources or master
 * data through DMController, while rename, delete and folder commands act on the focused row and
 * then reload the list. Checking a source saves the choice at once and raises DataSourceSelected;
 * when the grid later loses focus, one source-changed event is sent through DMController.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Licensing;
using BrivoRia.Core.Utils.Attributes;
using System.Drawing;
using BrivoRia.Controls;
using BrivoRia.Dialogs;
using BrivoRia.Storage.MsSqlStorage;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Help;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;

namespace BrivoRia.Import
{
    /// <summary>
    /// User control that combines the source list and the paged preview. It receives engine
    /// notifications and supplies a help topic.
    /// </summary>
    public class SourceChooseControl : PagingGrid, ProductMatch.Common.UI.Contracts.IEngineNotified, IControlHelp
    {
        public SourceChooseControl()
        {
            InitializeComponent();
            // Listens for DMController's import-finished event. When the finished task ended in
            // the Error state, it reports the failure with a message box, marshalled to the UI
            // thread through Invoke.
            DMController.OnImportSourceFinished += (sender, args) =>
            {
                if ((args as ProcessingEngine.TaskFinishedEventArgs).Result.TaskState == BrivoRia.Engine.Tasks.TaskState.Error)
                {
                    if (this.InvokeRequired)
                        this.Invoke(new MethodInvoker(() =>
                                                    XtraMessageBox.Show("Some error was occurred during import.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation)
                        ));
                }
            };

            // Replaces the sort order set up in InitializeComponent (folder ascending, then
            // creation date descending) with one ascending sort on the caption. This happens only
            // when the view has a column bound to DataSetCaption.
            if (SourcesView.Columns.Any(c => c.FieldName == "DataSetCaption"))
            {
                SourcesView.ClearSorting();
                SourcesView.Columns["DataSetCaption"].SortOrder = ColumnSortOrder.Ascending;
            }
        }

        #region private fields

        /// <summary>
        /// Set by AddOrRemoveSource and cleared by SourcesView_LostFocus. Any number of check
        /// changes made while the grid has focus therefore lead to only one SendSourceChangedEvent
        /// call.
        /// </summary>
        private bool isAddOrRemoveSource;

        #endregion
        #region public properties

        /// <summary>
        /// The vwAllSource row focused in the sources grid, or null when no row is focused. Rename,
        /// delete, folder, command-state and preview code all read it afresh on each use.
        /// </summary>
        public vwAllSource CurrentDataSet
        {
            get { return (vwAllSource)SourcesView.GetFocusedRow(); }
        }

        /// <summary>
        /// Raised after every selection change, focus change and ReloadData pass, so listeners can
        /// re-read SelectedSources.
        /// </summary>
        public event EventHandler DataSourceSelected;

        /// <summary>
        /// Typed view of the sources grid's data source. It is null when the grid holds nothing or
        /// holds something other than a List&lt;vwAllSource&gt;, for example after
        /// RefreshSourcesList runs without read rights.
        /// </summary>
        internal List<vwAllSource> DataSetSource
        {
            get { return SourcesGrid.DataSource as List<vwAllSource>; }
            set { SourcesGrid.DataSource = value; }
        }

        #endregion
        #region public services methods

        /// <summary>
        /// Returns a new list of the sources whose IsSelected flag is true, or an empty list when
        /// the grid has no data. Changing this list does not change the grid.
        /// </summary>
        public List<vwAllSource> SelectedSources
        {
            get
            {
                if (DataSetSource == null)
                {
                    return new List<vwAllSource>();
                }
                return DataSetSource.Where(s => s.IsSelected.Value == true).ToList();
            }
        }

        /// <summary>
        /// Reacts only to the "Import Source" task, and only once it has reached Executed or Error.
        /// Other task names and states are ignored.
        /// </summary>
        public void EngineNotification(BrivoRia.Engine.EngineNotification notification)
        {
            if (notification.TaskName == "Import Source")
            {
                if (notification.TaskState == BrivoRia.Engine.Tasks.TaskState.Executed
                    || notification.TaskState == BrivoRia.Engine.Tasks.TaskState.Error)
                {
                    RefreshSourcesList();
                    // The newly imported source is taken to be the one with the latest CreateDate.
                    // For example, with sources created at 10:00 and 10:05, the 10:05 one is
                    // picked; if two share that time, First picks the earlier one in list order.
                    vwAllSource lastDataSet = DataSetSource.First(ds => ds.CreateDate == DataSetSource.Max(d => d.CreateDate));
                    lastDataSet.IsSelected = true;
                    // Stores the automatic selection through the service and raises
                    // DataSourceSelected, just as a manual check would.
                    AddOrRemoveSource(lastDataSet.Id, (bool)lastDataSet.IsSelected);
                    this.ReloadData();
                    // The list is fetched a second time after the selection was stored, so the
                    // grid shows the service's state, including the stored selection.
                    RefreshSourcesList();
                    // After each import, an unregistered copy warns once the stored row count has
                    // reached the demo limit.
                    CheckIfRowLimitExceeded();
                }
            }
        }

        /// <summary>
        /// Reloads the preview page through the PagingGrid base, passing PreviewView and an empty
        /// field map.
        /// </summary>
        public void RefreshPreviewList()
        {
            base.FillGrid(PreviewView, new Dictionary<FieldType, List<string>>());
        }

        #endregion
        #region private methods

        /// <summary>
        /// Puts the matching SourceDb value into the Tag of each import item and its master-import
        /// twin. The two menu click handlers cast that Tag back, so each item wired to them needs a
        /// Tag here. Called from the Load handler.
        /// </summary>
        private void SetTagsToMenuImport()
        {
            MenuAccess.Tag = MenuMasterAccess.Tag = SourceDb.Access;
            MenuCSV.Tag = MenuMasterCSV.Tag = SourceDb.CSV;
            MenuDBase.Tag = MenuMasterDBase.Tag = SourceDb.DBase;
            MenuExcel.Tag = MenuMasterExcel.Tag = SourceDb.Excel;
            MenuExcel2007.Tag = MenuMasterExcel2007.Tag = SourceDb.Excel2007;
            MenuFixedWidthTextFile.Tag = MenuMasterFixedWidthTextFile.Tag = SourceDb.FixedWidthTextFile;
            MenuMySql.Tag = MenuMasterMySql.Tag = SourceDb.Mysql;
            MenuOdbc.Tag = MenuMasterOdbc.Tag = SourceDb.Odbc;
            MenuMsSql.Tag = MenuMasterMsSql.Tag = SourceDb.SqlServer;
            MenuOleDB.Tag = MenuMasterOleDB.Tag = SourceDb.OleUniversal;
        }

        /// <summary>
        /// Returns true only for an unregistered installation whose stored raw-row count is at or
        /// above DemoRowsLimit, and shows the warning in that case. For example, with a limit of
        /// 1000, a count of 999 returns false and a count of 1000 returns true. Registered
        /// installations never query the count.
        /// </summary>
        private bool CheckIfRowLimitExceeded()
        {
            if (!Registration.Registered)
            {
                int count = 0;
                using (IDataSourceService dataSourceService = ServiceFactory.CreateDataSourceService(true))
                {
                    count = dataSourceService.GetRawDataCount();
                }
                if (count >= Registration.DemoRowsLimit())
                {
                    XtraMessageBox.Show(string.Format("Import limit in {0} rows exeeded", Registration.DemoRowsLimit()), "Trial version limitation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts an import of the given source type, unless the trial row limit has already been
        /// reached.
        /// </summary>
        private void NewDataSource(SourceDb sourceDbType)
        {
            if (CheckIfRowLimitExceeded())
                return;
            DMController.ImportDataSource(sourceDbType);
        }

        /// <summary>
        /// Fetches all sources when the user may read them; otherwise it clears the grid by setting
        /// its data source to null. In both cases it then restores the check flags (ReloadData) and
        /// reloads the preview.
        /// </summary>
        private void RefreshSourcesList()
        {
            if (DMController.UserHasRightsToRead)
            {
                using (IDataSourceService dataSourceService = ServiceFactory.CreateDataSourceService(true))
                {
                    var dataSets = dataSourceService.GetAllSources();
                    foreach (var ds in dataSets)
                    {
                        // For SQL Server sources, a non-empty password in the connection string is
                        // replaced with asterisks before the list reaches the grid. The Source
                        // column therefore shows the masked string, and a source without a
                        // password is re-emitted by the builder unchanged in content.
                        if (ds.SourceType == (int)SourceDb.SqlServer)
                        {
                            var builder = new System.Data.SqlClient.SqlConnectionStringBuilder(ds.ConnString);
                            if (!String.IsNullOrEmpty(builder.Password))
                                builder.Password = "*****";
                            ds.ConnString = builder.ConnectionString;
                        }
                    }
                    DataSetSource = dataSets;
                }
            }
            else
                DataSetSource = null;
            ReloadData();
            RefreshPreviewList();
        }

        /// <summary>
        /// Opens the edit dialog filled with the focused source's caption and description. Only on
        /// OK are the new values written to the row and saved, and the list reloaded.
        /// </summary>
        private void ChangeNameSource()
        {
            using (EditSourceDialog editSourceName = new EditSourceDialog(false))
            {
                editSourceName.DataSetName = CurrentDataSet.DataSetCaption;
                editSourceName.DataSetDescription = CurrentDataSet.DataSetDescription;
                if (editSourceName.ShowDialog() == DialogResult.OK)
                {
                    CurrentDataSet.DataSetCaption = editSourceName.DataSetName;
                    CurrentDataSet.DataSetDescription = editSourceName.DataSetDescription;
                    using (var dataSourceService = ServiceFactory.CreateDataSourceService(true))
                    {
                        // The update sends a DataSet built from the focused row's id, project,
                        // caption, description and row count.
                        dataSourceService.UpdateSource(new BrivoRia.Core.Entities.Data.DataSet
                        {
                            Id = CurrentDataSet.Id,
                            ProjectId = CurrentDataSet.ProjectId,
                            DataSetCaption = CurrentDataSet.DataSetCaption,
                            DataSetDescription = CurrentDataSet.DataSetDescription,
                            DataSetRows = CurrentDataSet.DataSetRows
                        });
                    }
                    RefreshSourcesList();
                }
            }
        }

        /// <summary>
        /// Asks the user to confirm, then removes the focused source and reloads the list.
        /// </summary>
        private void RemoveSource()
        {
            var result = XtraMessageBox.Show(this,
               string.Format("Source [{0}] will be removed. \r\nDo you want to proceed?", CurrentDataSet.TableName), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                using (var dictionaryService = ServiceFactory.CreateDictionaryService(true))
                {
                    List<vwAllDictionaryDataSet> dictionaries = dictionaryService.GetProjectDictionaryForDataSets(CurrentDataSet.Id);
                    // When any dictionary still uses the source, a second question lists those
                    // dictionaries by caption. Yes removes the source from each of them first; No
                    // cancels the whole removal, so the source itself is kept.
                    if (dictionaries != null && dictionaries.Count > 0)
                    {
                        var removeFromDictionariesResult = XtraMessageBox.Show(this,
                           string.Format("Source [{0}] used into dictionaries {1}. \r\nDo you want to delete Soutce [{0}] of them?",
                                            CurrentDataSet.TableName, string.Join(", ", dictionaries.Select(i => i.DictionaryCaption).ToArray())),
                                            "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (removeFromDictionariesResult == DialogResult.Yes)
                        {
                            using (new Core.Utils.WaitCursor())
                            {
                                dictionaries.ForEach(i => dictionaryService.RemoveProjectDictionaryDataSet(i.ProjectDictionaryDataSetId));
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // The source is deleted only after the dictionary links, if there were any, have
                // been removed.
                using (var dataSourceService = ServiceFactory.CreateDataSourceService(true))
                {
                    using (new Core.Utils.WaitCursor())
                    {
                        dataSourceService.RemoveSource(CurrentDataSet.Id);
                    }
                }
                RefreshSourcesList();
            }
        }

        /// <summary>
        /// Commits any pending edit in the check cell, saves the selected or cleared state for the
        /// given data set, and marks that a change needs broadcasting. It then raises
        /// DataSourceSelected.
        /// </summary>
        private void AddOrRemoveSource(Guid dataSetId, bool isSelected)
        {
            //To save after edit 
            SourcesView.CloseEditor();
            using (var dataSourceService = ServiceFactory.CreateDataSourceService(true))
            {
                dataSourceService.AddOrRemoveSource(dataSetId, isSelected);
            }
            isAddOrRemoveSource = true;
            OnDataSourceSelected();
        }

        /// <summary>
        /// Raises DataSourceSelected with empty arguments; when no handler is attached, nothing
        /// happens.
        /// </summary>
        private void OnDataSourceSelected()
        {
            if (DataSourceSelected != null)
                DataSourceSelected.Invoke(this, new EventArgs());
        }

        #endregion
        #region IView members

        /// <summary>
        /// Registers the import submenu and the rename, delete and folder buttons with the master
        /// view as UI commands tied to this control.
        /// </summary>
        public override void Initialize(IMasterView masterView)
        {
            masterView.RegisterUICommand(new UICommand(MenuImportSource.Name, MenuImportSource, this));
            masterView.RegisterUICommand(new UICommand(RenameButton.Name, RenameButton, this));
            masterView.RegisterUICommand(new UICommand(DeleteButton.Name, DeleteButton, this));
            masterView.RegisterUICommand(new UICommand(PutDataSourceToFolderButton.Name, PutDataSourceToFolderButton, this));
        }

        /// <summary>
        /// Hides the delete, rename and folder commands while no source row is focused. All other
        /// commands, and these three when a row is focused, get CommandFlag.None.
        /// </summary>
        public override void RefreshCommandState(string commandName, out BrivoRia.Core.Entities.CommandFlag flag)
        {
            flag = BrivoRia.Core.Entities.CommandFlag.None;
            if (commandName == DeleteButton.Name)
            {
                if (CurrentDataSet == null)
                    flag = BrivoRia.Core.Entities.CommandFlag.Unvisible;
            }
            if (commandName == RenameButton.Name)
            {
                if (CurrentDataSet == null)
                    flag = BrivoRia.Core.Entities.CommandFlag.Unvisible;
            }
            if (commandName == PutDataSourceToFolderButton.Name)
            {
                if (CurrentDataSet == null)
                    flag = BrivoRia.Core.Entities.CommandFlag.Unvisible;
            }
        }

        #endregion
        #region mathods workspace

        /// <summary>
        /// Re-applies the stored selection to the listed sources. Only flags for data sets the
        /// service reports as selected are set to true; no flag is cleared here.
        /// </summary>
        public override void ReloadData()
        {
            SourcesView.RefreshData();
            // The check editor's handler is detached while the flags are restored, so that nothing
            // raised during the refresh reaches AddOrRemoveSource. The finally block reattaches it
            // even when the service call throws.
            SelectedCheckEdit.CheckStateChanged -= SelectedCheckEdit_CheckedChanged;
            try
            {
                using (var dataSourceService = ServiceFactory.CreateDataSourceService(true))
                {
                    if (DataSetSource != null)
                    {
                        var chosenDataSets = dataSourceService.GetSelectedDataSets().Select(s => s.Id).ToList();
                        foreach (var dataSet in DataSetSource)
                        {
                            if (chosenDataSets.Contains(dataSet.Id))
                                dataSet.IsSelected = true;
                        }
                        // Listeners are told about the restored selection even when nothing
                        // changed.
                        OnDataSourceSelected();
                    }
                }
            }
            finally
            {
                SelectedCheckEdit.CheckStateChanged += SelectedCheckEdit_CheckedChanged;
            }
        }

        /// <summary>
        /// Does nothing until a current project exists in the session. Otherwise it reloads the
        /// source list and the check flags each time the view becomes active.
        /// </summary>
        public override void Activated()
        {
            if (Session.Current.CurrentProject == null)
                return;
            RefreshSourcesList();
            ReloadData();
        }

        /// <summary>
        /// Nothing needs releasing when the view closes.
        /// </summary>
        public override void Closing()
        {
        }

        #endregion

        /// <summary>
        /// Tags are set at Load rather than in the constructor, after InitializeComponent has
        /// created the menu items.
        /// </summary>
        private void SourceChooseControl_Load(object sender, EventArgs e)
        {
            SetTagsToMenuImport();
        }

        #region menu events

        /// <summary>
        /// Import items carry their SourceDb in Tag (see SetTagsToMenuImport), and the import goes
        /// through the row-limit check in NewDataSource.
        /// </summary>
        private void MenuImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            SourceDb sourceDbType = (SourceDb)e.Item.Tag;
            NewDataSource(sourceDbType);
        }

        /// <summary>
        /// Master-data import items pass their tagged SourceDb straight to
        /// DMController.ImportMasterData.
        /// </summary>
        private void MenuMasterImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            DMController.ImportMasterData((SourceDb)e.Item.Tag);
        }

        #endregion

        #region Sources grid events

        /// <summary>
        /// Moving to another source reloads the preview for that source and tells listeners that
        /// the focused source changed.
        /// </summary>
        private void SourcesView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.RefreshPreviewList();
            OnDataSourceSelected();
        }

        private void RenameButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentDataSet != null)
                ChangeNameSource();
        }

        private void DeleteButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentDataSet != null)
                RemoveSource();
        }

        /// <summary>
        /// Delete removes and F2 renames the focused source. After either key, or any other key
        /// while a row is focused, the source list is reloaded. With no focused row, the key is
        /// ignored.
        /// </summary>
        private void SourcesGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (CurrentDataSet == null)
                return;
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    RemoveSource();
                    break;
                case Keys.F2:
                    ChangeNameSource();
                    break;
            }
            this.RefreshSourcesList();
        }

        /// <summary>
        /// Fires when the check editor in the focused row changes state; the new state is saved for
        /// the focused source.
        /// </summary>
        private void SelectedCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            var chb = (CheckEdit)sender;
            AddOrRemoveSource(CurrentDataSet.Id, chb.Checked);
        }

        /// <summary>
        /// Covers IsSelected changes reported as cell value changes. The row is taken from the
        /// event's row handle rather than from the focus, and the preview is reloaded afterwards.
        /// </summary>
        private void SourcesView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == CheckColumn)
            {
                vwAllSource editRow = (vwAllSource)SourcesView.GetRow(e.RowHandle);
                if (editRow != null)
                {
                    AddOrRemoveSource(editRow.Id, (bool)e.Value);
                    this.RefreshPreviewList();
                }
            }
        }

        /// <summary>
        /// Opens the folder dialog for the focused source. The list is reloaded only when the
        /// dialog returns OK, so a new folder assignment shows up in the Folder column.
        /// </summary>
        private void PutDataSourceToFolderButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentDataSet != null)
            {
                using (BrivoRia.Import.Folder.DataSourceFolderDialog f = new BrivoRia.Import.Folder.DataSourceFolderDialog())
                {
                    f.Initialize(CurrentDataSet.Id);
                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        RefreshSourcesList();
                    }
                }
            }
        }
        #endregion

        #region workspace events
        /// <summary>
        /// Each navigation handler changes the page through the PagingGrid base and then reloads
        /// the preview for the new page.
        /// </summary>
        private void NavMenuFirstPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetFirstPage();
            RefreshPreviewList();
        }

        private void NavMenuPrevPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetPrevPage();
            RefreshPreviewList();
        }

        private void NavMenuCurrPage_EditValueChanged(object sender, EventArgs e)
        {
            // The typed page number is passed on as text, and ChangeCurrPage handles turning it
            // into a page.
            ChangeCurrPage(NavMenuCurrPage.EditValue.ToString());
            RefreshPreviewList();
        }

        private void NavMenuNextPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetNextPage();
            RefreshPreviewList();
        }

        private void NavMenuLastPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetLastPage();
            RefreshPreviewList();
        }

        /// <summary>
        /// Sorting and filtering in the preview are passed to the PagingGrid base with an empty
        /// field map, so the server-side page is fetched again.
        /// </summary>
        private void PreviewView_StartSorting(object sender, EventArgs e)
        {
            StartingSort(PreviewView, new Dictionary<FieldType, List<string>>());
        }

        private void PreviewView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateButtonsView();
        }

        private void PreviewView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateButtonsView();
        }

        private void PreviewView_ColumnFilterChanged(object sender, EventArgs e)
        {
            ColumnFilterChanged(PreviewView, new Dictionary<FieldType, List<string>>());
        }

        #endregion

        #region IControlHelp Members

        /// <summary>
        /// Help topic opened for this control through IControlHelp.
        /// </summary>
        public string TopicId
        {
            get
            {
                return "data-in.html";
            }
        }

        #endregion

        /// <summary>
        /// PagingGrid override that fetches one page of raw data for the focused source only, as
        /// described by listAttributes. With no focused source, the preview is cleared and no
        /// service call is made.
        /// </summary>
        public override void FillGrid(ListAttributes listAttributes)
        {
            if (CurrentDataSet == null)
            {
                PreviewGrid.DataSource = null;
                return;
            }
            using (var dataSourceService = ServiceFactory.CreateDataSourceService(true))
            {
                BusinessList<DataSetListItem> list = dataSourceService.GetRawDataForSource(listAttributes, new Guid[] { CurrentDataSet.Id });
                PreviewGrid.DataSource = list.List;
                // Passes the total item count, not the page count, to the base, which turns it
                // into the number of pages.
                SetTotalPages(list.TotalCount);
            }
            PreviewGrid.RefreshDataSource();
            UpdateButtonsView();
        }

        /// <summary>
        /// Shows the base's current page number in the page box.
        /// </summary>
        public override void SetViewCurrentPage(int value)
        {
            NavMenuCurrPage.EditValue = value;
        }

        /// <summary>
        /// Shows the page count and updates the navigation buttons to match.
        /// </summary>
        public override void SetViewTotalPages(int value)
        {
            NavMenuPageCount.EditValue = value;
            UpdateButtonsView();
        }

        /// <summary>
        /// Turns off First and Prev on the first page, and Next and Last on the last page, then
        /// writes the base's current page back into the page box. For a single page, all four
        /// buttons are disabled.
        /// </summary>
        private void UpdateButtonsView()
        {
            NavMenuPrevPage.Enabled = !IsFirstPage;
            NavMenuFirstPage.Enabled = !IsFirstPage;
            NavMenuNextPage.Enabled = !IsLastPage;
            NavMenuLastPage.Enabled = !IsLastPage;
            NavMenuCurrPage.EditValue = GetCurrentPage();
        }

        /// <summary>
        /// Sends one source-changed event through DMController once the user leaves the grid after
        /// checking or clearing sources. The flag is reset so that later focus losses send nothing
        /// until another change is made.
        /// </summary>
        private void SourcesView_LostFocus(object sender, EventArgs e)
        {
            if (isAddOrRemoveSource)
            {
                DMController.SendSourceChangedEvent();
                isAddOrRemoveSource = false;
            }
        }

        private void DefineMastedItemsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditMasterItems();
        }

        /// <summary>
        /// Opens the master items dialog. Changed items are passed to DMController only when the
        /// dialog returns OK and at least one item changed.
        /// </summary>
        private void EditMasterItems()
        {
            using (var defineMasterItemsDialog = new Import.MasterItems.DefineMasterItemsDialog())
            {
                if (defineMasterItemsDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    List<MasterDataItem> changedData = defineMasterItemsDialog.GetChangedItems();
                    if (changedData.Count > 0)
                    {
                        DMController.UpdateProductItemTypes(changedData);
                    }
                }
            }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Manager for the top toolbar with the import, rename, delete, folder and master-item
        /// commands.
        /// </summary>
        private DevExpress.XtraBars.BarManager BarManager;
        private DevExpress.XtraBars.Bar MainMenu;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        /// <summary>
        /// Upper grid bound through DataSetSource to the list of vwAllSource rows.
        /// </summary>
        private DevExpress.XtraGrid.GridControl SourcesGrid;
        /// <summary>
        /// View of the sources; it raises focus, cell-change and lost-focus events for the handlers
        /// above.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView SourcesView;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        /// <summary>
        /// Lower grid that shows one page of raw data for the focused source.
        /// </summary>
        private DevExpress.XtraGrid.GridControl PreviewGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView PreviewView;
        private DevExpress.XtraBars.BarSubItem MenuImportSource;
        private DevExpress.XtraBars.BarButtonItem MenuExcel;
        private DevExpress.XtraBars.BarButtonItem MenuAccess;
        private DevExpress.XtraBars.BarButtonItem MenuCSV;
        private DevExpress.XtraBars.BarButtonItem MenuFixedWidthTextFile;
        private DevExpress.XtraBars.BarButtonItem MenuDBase;
        private DevExpress.XtraBars.BarButtonItem MenuMsSql;
        private DevExpress.XtraBars.BarButtonItem MenuMySql;
        private DevExpress.XtraBars.BarButtonItem MenuOdbc;
        private DevExpress.XtraBars.BarButtonItem MenuOleDB;
        private DevExpress.XtraBars.BarButtonItem MenuMasterAccess;
        private DevExpress.XtraBars.BarButtonItem MenuMasterCSV;
        private DevExpress.XtraBars.BarButtonItem MenuMasterFixedWidthTextFile;
        private DevExpress.XtraBars.BarButtonItem MenuMasterDBase;
        private DevExpress.XtraBars.BarButtonItem MenuMasterMsSql;
        private DevExpress.XtraBars.BarButtonItem MenuMasterMySql;
        private DevExpress.XtraBars.BarButtonItem MenuMasterOdbc;
        private DevExpress.XtraBars.BarButtonItem MenuMasterOleDB;
        private DevExpress.XtraGrid.Columns.GridColumn TableNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CreateDateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn UserColumn;
        private DevExpress.XtraGrid.Columns.GridColumn KeyColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DescriptionColumn;
        /// <summary>
        /// Check column bound to IsSelected; its values also feed the group summary of selected and
        /// total sources.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn CheckColumn;
        /// <summary>
        /// Check editor used in the IsSelected column; its state-change handler is detached and
        /// reattached by ReloadData.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit SelectedCheckEdit;
        private DevExpress.XtraBars.BarButtonItem MenuMasterExcel;
        private DevExpress.XtraBars.BarButtonItem MenuExcel2007;
        private DevExpress.XtraBars.BarButtonItem MenuMasterExcel2007;
        private DevExpress.XtraBars.BarButtonItem RenameButton;
        private DevExpress.XtraBars.BarButtonItem DeleteButton;
        private DevExpress.XtraBars.BarButtonItem PutDataSourceToFolderButton;
        private DevExpress.XtraGrid.Columns.GridColumn FolderGrid;
        private DevExpress.XtraGrid.Columns.GridColumn ConnectionColumn;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        /// <summary>
        /// Second bar manager, hosted in the preview group, that carries the page navigation bar.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem CreateWithDesignerBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem CreateManuallyBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem NavMenuFirstPage;
        private DevExpress.XtraBars.BarButtonItem NavMenuPrevPage;
        /// <summary>
        /// Editable page box; editing it jumps to the typed page, and UpdateButtonsView writes the
        /// current page back into it.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem NavMenuCurrPage;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit NavMenuCurrPageTextEdit;
        /// <summary>
        /// Read-only box that shows the total number of preview pages.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem NavMenuPageCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit NavMenuPageCountTextEdit;
        private DevExpress.XtraBars.BarButtonItem NavMenuNextPage;
        private DevExpress.XtraBars.BarButtonItem NavMenuLastPage;
        private DevExpress.XtraBars.BarSubItem EditBarSubItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraGrid.Columns.GridColumn DataSetCaptionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DataSetDescriptionColumn;
        private DevExpress.XtraBars.BarButtonItem ViewMasterTableButton;
        private DevExpress.XtraGrid.Columns.GridColumn DataSetRowsColumn;
        private DevExpress.XtraBars.BarButtonItem DefineMastedItemsButton;
        private DevExpress.XtraGrid.Columns.GridColumn ValueColumn;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only on an explicit Dispose call, not from
            // a finalizer.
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
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourceChooseControl));
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            this.BarManager = new DevExpress.XtraBars.BarManager();
            this.MainMenu = new DevExpress.XtraBars.Bar();
            this.MenuImportSource = new DevExpress.XtraBars.BarSubItem();
            this.MenuExcel = new DevExpress.XtraBars.BarButtonItem();
            this.MenuExcel2007 = new DevExpress.XtraBars.BarButtonItem();
            this.MenuFixedWidthTextFile = new DevExpress.XtraBars.BarButtonItem();
            this.MenuCSV = new DevExpress.XtraBars.BarButtonItem();
            this.MenuAccess = new DevExpress.XtraBars.BarButtonItem();
            this.MenuDBase = new DevExpress.XtraBars.BarButtonItem();
            this.MenuMsSql = new DevExpress.XtraBars.BarButtonItem();
            this.MenuMySql = new DevExpress.XtraBars.BarButtonItem();
            this.MenuOdbc = new DevExpress.XtraBars.BarButtonItem();
            this.MenuOleDB = new DevExpress.XtraBars.BarButtonItem();
            this.RenameButton = new DevExpress.XtraBars.BarButtonItem();
            this.DeleteButton = new DevExpress.XtraBars.BarButtonItem();
            this.PutDataSourceToFolderButton = new DevExpress.XtraBars.BarButtonItem();
            this.DefineMastedItemsButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.MenuMasterExcel = new DevExpress.XtraBars.BarButtonItem();
            this.MenuMasterAccess = new DevExpress.XtraBars.BarButtonItem();
            this.MenuMasterFixedWidthTextFile = new DevExpress.XtraBars.BarButtonItem();
            this.MenuMasterCSV = new DevExpress.XtraBars.BarButtonItem();
            this.MenuMasterDBase = new DevExpress.XtraBars.BarButtonItem();
            this.MenuMasterMsSql = new DevExpress.XtraBars.BarButtonItem();
            this.MenuMasterMySql = new DevExpress.XtraBars.BarButtonItem();
            this.MenuMasterOdbc = new DevExpress.XtraBars.BarButtonItem();
            this.MenuMasterOleDB = new DevExpress.XtraBars.BarButtonItem();
            this.MenuMasterExcel2007 = new DevExpress.XtraBars.BarButtonItem();
            this.ViewMasterTableButton = new DevExpress.XtraBars.BarButtonItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.SourcesGrid = new DevExpress.XtraGrid.GridControl();
            this.SourcesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CheckColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SelectedCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.FolderGrid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DataSetCaptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TableNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ConnectionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DataSetRowsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CreateDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UserColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DataSetDescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.PreviewGrid = new DevExpress.XtraGrid.GridControl();
            this.PreviewView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.KeyColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.NavMenuFirstPage = new DevExpress.XtraBars.BarButtonItem();
            this.NavMenuPrevPage = new DevExpress.XtraBars.BarButtonItem();
            this.NavMenuCurrPage = new DevExpress.XtraBars.BarEditItem();
            this.NavMenuCurrPageTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.NavMenuPageCount = new DevExpress.XtraBars.BarEditItem();
            this.NavMenuPageCountTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.NavMenuNextPage = new DevExpress.XtraBars.BarButtonItem();
            this.NavMenuLastPage = new DevExpress.XtraBars.BarButtonItem();
            this.CreateWithDesignerBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.CreateManuallyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.EditBarSubItem = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.ValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SourcesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourcesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectedCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavMenuCurrPageTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavMenuPageCountTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // BarManager
            // 
            this.BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.MainMenu});
            this.BarManager.DockControls.Add(this.barDockControlTop);
            this.BarManager.DockControls.Add(this.barDockControlBottom);
            this.BarManager.DockControls.Add(this.barDockControlLeft);
            this.BarManager.DockControls.Add(this.barDockControlRight);
            this.BarManager.Form = this;
            this.BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.MenuExcel,
            this.MenuAccess,
            this.MenuFixedWidthTextFile,
            this.MenuCSV,
            this.MenuDBase,
            this.MenuMsSql,
            this.MenuMySql,
            this.MenuOdbc,
            this.MenuOleDB,
            this.MenuImportSource,
            this.MenuMasterExcel,
            this.MenuMasterAccess,
            this.MenuMasterFixedWidthTextFile,
            this.MenuMasterCSV,
            this.MenuMasterDBase,
            this.MenuMasterMsSql,
            this.MenuMasterMySql,
            this.MenuMasterOdbc,
            this.MenuMasterOleDB,
            this.MenuExcel2007,
            this.MenuMasterExcel2007,
            this.RenameButton,
            this.DeleteButton,
            this.PutDataSourceToFolderButton,
            this.ViewMasterTableButton,
            this.DefineMastedItemsButton});
            this.BarManager.MaxItemId = 17;
            // 
            // MainMenu
            // 
            this.MainMenu.BarName = "Tools";
            this.MainMenu.DockCol = 0;
            this.MainMenu.DockRow = 0;
            this.MainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.MainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.MenuImportSource, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.RenameButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeleteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.PutDataSourceToFolderButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.DefineMastedItemsButton)});
            this.MainMenu.OptionsBar.AllowQuickCustomization = false;
            this.MainMenu.OptionsBar.DisableClose = true;
            this.MainMenu.OptionsBar.DisableCustomization = true;
            this.MainMenu.OptionsBar.DrawDragBorder = false;
            this.MainMenu.OptionsBar.UseWholeRow = true;
            this.MainMenu.Text = "Tools";
            // 
            // MenuImportSource
            // 
            this.MenuImportSource.Caption = "Add Data Source";
            this.MenuImportSource.Glyph = global::BrivoRia.Properties.Resources.import;
            this.MenuImportSource.Id = 4;
            this.MenuImportSource.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuExcel2007),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuFixedWidthTextFile, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuCSV),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuAccess, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuDBase),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuMsSql),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuMySql),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuOdbc, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuOleDB)});
            this.MenuImportSource.Name = "MenuImportSource";
            // 
            // MenuExcel
            // 
            this.MenuExcel.Caption = "Excel";
            this.MenuExcel.Id = 6;
            this.MenuExcel.Name = "MenuExcel";
            this.MenuExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuImport_ItemClick);
            // 
            // MenuExcel2007
            // 
            this.MenuExcel2007.Caption = "Excel 2007";
            this.MenuExcel2007.Id = 10;
            this.MenuExcel2007.Name = "MenuExcel2007";
            this.MenuExcel2007.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuImport_ItemClick);
            // 
            // MenuFixedWidthTextFile
            // 
            this.MenuFixedWidthTextFile.Caption = "Fixed Width Text File";
            this.MenuFixedWidthTextFile.Id = 13;
            this.MenuFixedWidthTextFile.Name = "MenuFixedWidthTextFile";
            this.MenuFixedWidthTextFile.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.MenuFixedWidthTextFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuImport_ItemClick);
            // 
            // MenuCSV
            // 
            this.MenuCSV.Caption = "CSV";
            this.MenuCSV.Id = 12;
            this.MenuCSV.Name = "MenuCSV";
            this.MenuCSV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuImport_ItemClick);
            // 
            // MenuAccess
            // 
            this.MenuAccess.Caption = "Access";
            this.MenuAccess.Id = 10;
            this.MenuAccess.Name = "MenuAccess";
            this.MenuAccess.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuImport_ItemClick);
            // 
            // MenuDBase
            // 
            this.MenuDBase.Caption = "DBase";
            this.MenuDBase.Id = 11;
            this.MenuDBase.Name = "MenuDBase";
            this.MenuDBase.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.MenuDBase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuImport_ItemClick);
            // 
            // MenuMsSql
            // 
            this.MenuMsSql.Caption = "MS SQL";
            this.MenuMsSql.Id = 7;
            this.MenuMsSql.Name = "MenuMsSql";
            this.MenuMsSql.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuImport_ItemClick);
            // 
            // MenuMySql
            // 
            this.MenuMySql.Caption = "MySql";
            this.MenuMySql.Id = 8;
            this.MenuMySql.Name = "MenuMySql";
            this.MenuMySql.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.MenuMySql.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuImport_ItemClick);
            // 
            // MenuOdbc
            // 
            this.MenuOdbc.Caption = "ODBC";
            this.MenuOdbc.Id = 9;
            this.MenuOdbc.Name = "MenuOdbc";
            this.MenuOdbc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.MenuOdbc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuImport_ItemClick);
            // 
            // MenuOleDB
            // 
            this.MenuOleDB.Caption = "Ole DB";
            this.MenuOleDB.Id = 14;
            this.MenuOleDB.Name = "MenuOleDB";
            this.MenuOleDB.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.MenuOleDB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuImport_ItemClick);
            // 
            // RenameButton
            // 
            this.RenameButton.Caption = "Edit Info";
            this.RenameButton.Enabled = false;
            this.RenameButton.Glyph = global::BrivoRia.Properties.Resources.edit;
            this.RenameButton.Id = 12;
            this.RenameButton.Name = "RenameButton";
            this.RenameButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem1.Text = "Rename source";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.RenameButton.SuperTip = superToolTip1;
            this.RenameButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RenameButton_ItemClick);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Caption = "Delete";
            this.DeleteButton.Enabled = false;
            this.DeleteButton.Glyph = global::BrivoRia.Properties.Resources.delete;
            this.DeleteButton.Id = 13;
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem2.Text = "Delete source";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.DeleteButton.SuperTip = superToolTip2;
            this.DeleteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteButton_ItemClick);
            // 
            // PutDataSourceToFolderButton
            // 
            this.PutDataSourceToFolderButton.Caption = "Put Data Source to Folder";
            this.PutDataSourceToFolderButton.Glyph = global::BrivoRia.Properties.Resources.move;
            this.PutDataSourceToFolderButton.Id = 14;
            this.PutDataSourceToFolderButton.Name = "PutDataSourceToFolderButton";
            this.PutDataSourceToFolderButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem3.Text = "Put Data Source to Folder";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Use Folders to group data sources by categories. Each Data Source may be placed i" +
                "n one or more folders.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem1);
            this.PutDataSourceToFolderButton.SuperTip = superToolTip3;
            this.PutDataSourceToFolderButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PutDataSourceToFolderButton_ItemClick);
            // 
            // DefineMastedItemsButton
            // 
            this.DefineMastedItemsButton.Caption = "Master Items and Duplicates";
            this.DefineMastedItemsButton.Glyph = ((System.Drawing.Image)(resources.GetObject("DefineMastedItemsButton.Glyph")));
            this.DefineMastedItemsButton.Id = 16;
            this.DefineMastedItemsButton.Name = "DefineMastedItemsButton";
            this.DefineMastedItemsButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem4.Text = "Master Items and Duplicates";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Use this feature to determine which of the newly imported items are unique, maste" +
                "r items and which are duplicates of actual master items";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem2);
            this.DefineMastedItemsButton.SuperTip = superToolTip4;
            this.DefineMastedItemsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DefineMastedItemsButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(814, 47);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 628);
            this.barDockControlBottom.Size = new System.Drawing.Size(814, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 47);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 581);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(814, 47);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 581);
            // 
            // MenuMasterExcel
            // 
            this.MenuMasterExcel.Caption = "Excel";
            this.MenuMasterExcel.Id = 6;
            this.MenuMasterExcel.Name = "MenuMasterExcel";
            this.MenuMasterExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuMasterImport_ItemClick);
            // 
            // MenuMasterAccess
            // 
            this.MenuMasterAccess.Caption = "Access";
            this.MenuMasterAccess.Id = 10;
            this.MenuMasterAccess.Name = "MenuMasterAccess";
            this.MenuMasterAccess.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuMasterImport_ItemClick);
            // 
            // MenuMasterFixedWidthTextFile
            // 
            this.MenuMasterFixedWidthTextFile.Caption = "Fixed Width Text File";
            this.MenuMasterFixedWidthTextFile.Id = 13;
            this.MenuMasterFixedWidthTextFile.Name = "MenuMasterFixedWidthTextFile";
            this.MenuMasterFixedWidthTextFile.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.MenuMasterFixedWidthTextFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuMasterImport_ItemClick);
            // 
            // MenuMasterCSV
            // 
            this.MenuMasterCSV.Caption = "CSV";
            this.MenuMasterCSV.Id = 12;
            this.MenuMasterCSV.Name = "MenuMasterCSV";
            this.MenuMasterCSV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuMasterImport_ItemClick);
            // 
            // MenuMasterDBase
            // 
            this.MenuMasterDBase.Caption = "DBase";
            this.MenuMasterDBase.Id = 11;
            this.MenuMasterDBase.Name = "MenuMasterDBase";
            this.MenuMasterDBase.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.MenuMasterDBase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuMasterImport_ItemClick);
            // 
            // MenuMasterMsSql
            // 
            this.MenuMasterMsSql.Caption = "MS SQL";
            this.MenuMasterMsSql.Id = 7;
            this.MenuMasterMsSql.Name = "MenuMasterMsSql";
            this.MenuMasterMsSql.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuMasterImport_ItemClick);
            // 
            // MenuMasterMySql
            // 
            this.MenuMasterMySql.Caption = "MySql";
            this.MenuMasterMySql.Id = 8;
            this.MenuMasterMySql.Name = "MenuMasterMySql";
            this.MenuMasterMySql.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuMasterImport_ItemClick);
            // 
            // MenuMasterOdbc
            // 
            this.MenuMasterOdbc.Caption = "ODBC";
            this.MenuMasterOdbc.Id = 7;
            this.MenuMasterOdbc.Name = "MenuMasterOdbc";
            this.MenuMasterOdbc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.MenuMasterOdbc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuMasterImport_ItemClick);
            // 
            // MenuMasterOleDB
            // 
            this.MenuMasterOleDB.Caption = "Ole DB";
            this.MenuMasterOleDB.Id = 8;
            this.MenuMasterOleDB.Name = "MenuMasterOleDB";
            this.MenuMasterOleDB.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.MenuMasterOleDB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuMasterImport_ItemClick);
            // 
            // MenuMasterExcel2007
            // 
            this.MenuMasterExcel2007.Caption = "Excel 2007";
            this.MenuMasterExcel2007.Id = 11;
            this.MenuMasterExcel2007.Name = "MenuMasterExcel2007";
            this.MenuMasterExcel2007.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuMasterImport_ItemClick);
            // 
            // ViewMasterTableButton
            // 
            this.ViewMasterTableButton.Caption = "View Master Table";
            this.ViewMasterTableButton.Id = 15;
            this.ViewMasterTableButton.Name = "ViewMasterTableButton";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 47);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.groupControl2);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.groupControl1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(814, 581);
            this.splitContainerControl1.SplitterPosition = 319;
            this.splitContainerControl1.TabIndex = 4;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.Controls.Add(this.SourcesGrid);
            this.groupControl2.Location = new System.Drawing.Point(0, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(814, 319);
            this.groupControl2.TabIndex = 0;
            this.groupControl2.Text = "Sources";
            // 
            // SourcesGrid
            // 
            this.SourcesGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.SourcesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SourcesGrid.Location = new System.Drawing.Point(2, 20);
            this.SourcesGrid.MainView = this.SourcesView;
            this.SourcesGrid.MenuManager = this.BarManager;
            this.SourcesGrid.Name = "SourcesGrid";
            this.SourcesGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SelectedCheckEdit});
            this.SourcesGrid.Size = new System.Drawing.Size(810, 297);
            this.SourcesGrid.TabIndex = 0;
            this.SourcesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SourcesView});
            this.SourcesGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SourcesGrid_KeyDown);
            // 
            // SourcesView
            // 
            this.SourcesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.CheckColumn,
            this.FolderGrid,
            this.DataSetCaptionColumn,
            this.TableNameColumn,
            this.ConnectionColumn,
            this.DataSetRowsColumn,
            this.CreateDateColumn,
            this.UserColumn,
            this.DataSetDescriptionColumn});
            this.SourcesView.GridControl = this.SourcesGrid;
            this.SourcesView.GroupCount = 1;
            this.SourcesView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "IsSelected", null, "( Selected {0} from"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "IsSelected", null, " {0} sources)")});
            this.SourcesView.Name = "SourcesView";
            this.SourcesView.OptionsBehavior.FocusLeaveOnTab = true;
            this.SourcesView.OptionsCustomization.AllowFilter = false;
            this.SourcesView.OptionsCustomization.AllowGroup = false;
            this.SourcesView.OptionsDetail.EnableMasterViewMode = false;
            this.SourcesView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.SourcesView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FolderGrid, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.CreateDateColumn, DevExpress.Data.ColumnSortOrder.Descending)});
            this.SourcesView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.SourcesView_FocusedRowChanged);
            this.SourcesView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.SourcesView_CellValueChanged);
            this.SourcesView.LostFocus += new EventHandler(this.SourcesView_LostFocus);
            // 
            // CheckColumn
            // 
            this.CheckColumn.Caption = " ";
            this.CheckColumn.ColumnEdit = this.SelectedCheckEdit;
            this.CheckColumn.FieldName = "IsSelected";
            this.CheckColumn.MaxWidth = 40;
            this.CheckColumn.Name = "CheckColumn";
            this.CheckColumn.Visible = true;
            this.CheckColumn.VisibleIndex = 0;
            this.CheckColumn.Width = 41;
            // 
            // SelectedCheckEdit
            // 
            this.SelectedCheckEdit.AutoHeight = false;
            this.SelectedCheckEdit.Caption = "Check";
            this.SelectedCheckEdit.Name = "SelectedCheckEdit";
            this.SelectedCheckEdit.CheckStateChanged += new System.EventHandler(this.SelectedCheckEdit_CheckedChanged);
            // 
            // FolderGrid
            // 
            this.FolderGrid.Caption = "Folder";
            this.FolderGrid.FieldName = "FolderName";
            this.FolderGrid.Name = "FolderGrid";
            this.FolderGrid.OptionsColumn.AllowEdit = false;
            this.FolderGrid.Visible = true;
            this.FolderGrid.VisibleIndex = 2;
            // 
            // DataSetCaptionColumn
            // 
            this.DataSetCaptionColumn.Caption = "Caption";
            this.DataSetCaptionColumn.FieldName = "DataSetCaption";
            this.DataSetCaptionColumn.Name = "DataSetCaptionColumn";
            this.DataSetCaptionColumn.OptionsColumn.AllowEdit = false;
            this.DataSetCaptionColumn.Visible = true;
            this.DataSetCaptionColumn.VisibleIndex = 1;
            this.DataSetCaptionColumn.Width = 106;
            // 
            // TableNameColumn
            // 
            this.TableNameColumn.Caption = "Table";
            this.TableNameColumn.FieldName = "TableName";
            this.TableNameColumn.Name = "TableNameColumn";
            this.TableNameColumn.OptionsColumn.AllowEdit = false;
            this.TableNameColumn.OptionsColumn.AllowFocus = false;
            this.TableNameColumn.Visible = true;
            this.TableNameColumn.VisibleIndex = 2;
            this.TableNameColumn.Width = 81;
            // 
            // ConnectionColumn
            // 
            this.ConnectionColumn.Caption = "Source";
            this.ConnectionColumn.FieldName = "ConnString";
            this.ConnectionColumn.Name = "ConnectionColumn";
            this.ConnectionColumn.OptionsColumn.AllowEdit = false;
            this.ConnectionColumn.Visible = true;
            this.ConnectionColumn.VisibleIndex = 3;
            this.ConnectionColumn.Width = 99;
            // 
            // DataSetRowsColumn
            // 
            this.DataSetRowsColumn.AppearanceCell.Options.UseTextOptions = true;
            this.DataSetRowsColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.DataSetRowsColumn.Caption = "Rows Count";
            this.DataSetRowsColumn.FieldName = "DataSetRows";
            this.DataSetRowsColumn.Name = "DataSetRowsColumn";
            this.DataSetRowsColumn.Visible = true;
            this.DataSetRowsColumn.VisibleIndex = 5;
            this.DataSetRowsColumn.Width = 35;
            // 
            // CreateDateColumn
            // 
            this.CreateDateColumn.Caption = "Created on";
            this.CreateDateColumn.FieldName = "CreateDate";
            this.CreateDateColumn.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.CreateDateColumn.Name = "CreateDateColumn";
            this.CreateDateColumn.OptionsColumn.AllowEdit = false;
            this.CreateDateColumn.OptionsColumn.AllowFocus = false;
            this.CreateDateColumn.Visible = true;
            this.CreateDateColumn.VisibleIndex = 6;
            this.CreateDateColumn.Width = 112;
            // 
            // UserColumn
            // 
            this.UserColumn.Caption = "Created by";
            this.UserColumn.FieldName = "UserName";
            this.UserColumn.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.UserColumn.Name = "UserColumn";
            this.UserColumn.OptionsColumn.AllowEdit = false;
            this.UserColumn.OptionsColumn.AllowFocus = false;
            this.UserColumn.Visible = true;
            this.UserColumn.VisibleIndex = 7;
            this.UserColumn.Width = 111;
            // 
            // DataSetDescriptionColumn
            // 
            this.DataSetDescriptionColumn.Caption = "Description";
            this.DataSetDescriptionColumn.FieldName = "DataSetDescription";
            this.DataSetDescriptionColumn.Name = "DataSetDescriptionColumn";
            this.DataSetDescriptionColumn.OptionsColumn.AllowEdit = false;
            this.DataSetDescriptionColumn.Visible = true;
            this.DataSetDescriptionColumn.VisibleIndex = 4;
            this.DataSetDescriptionColumn.Width = 204;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.PreviewGrid);
            this.groupControl1.Controls.Add(this.barDockControl3);
            this.groupControl1.Controls.Add(this.barDockControl4);
            this.groupControl1.Controls.Add(this.barDockControl2);
            this.groupControl1.Controls.Add(this.barDockControl1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(814, 257);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Preview";
            // 
            // PreviewGrid
            // 
            this.PreviewGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.PreviewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PreviewGrid.Location = new System.Drawing.Point(2, 51);
            this.PreviewGrid.MainView = this.PreviewView;
            this.PreviewGrid.MenuManager = this.BarManager;
            this.PreviewGrid.Name = "PreviewGrid";
            this.PreviewGrid.Size = new System.Drawing.Size(810, 204);
            this.PreviewGrid.TabIndex = 0;
            this.PreviewGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PreviewView});
            // 
            // PreviewView
            // 
            this.PreviewView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.KeyColumn,
            this.DescriptionColumn,
            this.ValueColumn});
            this.PreviewView.GridControl = this.PreviewGrid;
            this.PreviewView.Name = "PreviewView";
            this.PreviewView.OptionsDetail.EnableMasterViewMode = false;
            this.PreviewView.OptionsView.ShowGroupPanel = false;
            this.PreviewView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.PreviewView_SelectionChanged);
            this.PreviewView.StartSorting += new System.EventHandler(this.PreviewView_StartSorting);
            this.PreviewView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.PreviewView_FocusedRowChanged);
            this.PreviewView.ColumnFilterChanged += new System.EventHandler(this.PreviewView_ColumnFilterChanged);
            // 
            // KeyColumn
            // 
            this.KeyColumn.Caption = "Item Name";
            this.KeyColumn.FieldName = "Key";
            this.KeyColumn.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.KeyColumn.Name = "KeyColumn";
            this.KeyColumn.OptionsColumn.AllowFocus = false;
            this.KeyColumn.Visible = true;
            this.KeyColumn.VisibleIndex = 0;
            this.KeyColumn.Width = 130;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.Caption = "Data";
            this.DescriptionColumn.FieldName = "Data";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.OptionsColumn.AllowFocus = false;
            this.DescriptionColumn.Visible = true;
            this.DescriptionColumn.VisibleIndex = 1;
            this.DescriptionColumn.Width = 594;
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(2, 51);
            this.barDockControl3.Size = new System.Drawing.Size(0, 204);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(812, 51);
            this.barDockControl4.Size = new System.Drawing.Size(0, 204);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(2, 255);
            this.barDockControl2.Size = new System.Drawing.Size(810, 0);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(2, 20);
            this.barDockControl1.Size = new System.Drawing.Size(810, 31);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.Form = this.groupControl1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.CreateWithDesignerBarButtonItem,
            this.CreateManuallyBarButtonItem,
            this.EditBarSubItem,
            this.barButtonItem1,
            this.NavMenuFirstPage,
            this.NavMenuPrevPage,
            this.NavMenuCurrPage,
            this.NavMenuPageCount,
            this.NavMenuNextPage,
            this.NavMenuLastPage});
            this.barManager1.MaxItemId = 23;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.NavMenuCurrPageTextEdit,
            this.NavMenuPageCountTextEdit});
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.NavMenuFirstPage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.NavMenuPrevPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.NavMenuCurrPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.NavMenuPageCount),
            new DevExpress.XtraBars.LinkPersistInfo(this.NavMenuNextPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.NavMenuLastPage)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // NavMenuFirstPage
            // 
            this.NavMenuFirstPage.Caption = "First Page";
            this.NavMenuFirstPage.Glyph = global::BrivoRia.Properties.Resources.navigate_beginning;
            this.NavMenuFirstPage.Id = 17;
            this.NavMenuFirstPage.Name = "NavMenuFirstPage";
            toolTipTitleItem5.Text = "Go To First Page";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.NavMenuFirstPage.SuperTip = superToolTip5;
            this.NavMenuFirstPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NavMenuFirstPage_ItemClick);
            // 
            // NavMenuPrevPage
            // 
            this.NavMenuPrevPage.Caption = "Prev Page";
            this.NavMenuPrevPage.Glyph = global::BrivoRia.Properties.Resources.navigate_left;
            this.NavMenuPrevPage.Id = 18;
            this.NavMenuPrevPage.Name = "NavMenuPrevPage";
            toolTipTitleItem6.Text = "Go To Previous Page";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.NavMenuPrevPage.SuperTip = superToolTip6;
            this.NavMenuPrevPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NavMenuPrevPage_ItemClick);
            // 
            // NavMenuCurrPage
            // 
            this.NavMenuCurrPage.Caption = "CurrentPage";
            this.NavMenuCurrPage.Edit = this.NavMenuCurrPageTextEdit;
            this.NavMenuCurrPage.Id = 19;
            this.NavMenuCurrPage.Name = "NavMenuCurrPage";
            this.NavMenuCurrPage.EditValueChanged += new System.EventHandler(this.NavMenuCurrPage_EditValueChanged);
            // 
            // NavMenuCurrPageTextEdit
            // 
            this.NavMenuCurrPageTextEdit.AutoHeight = false;
            this.NavMenuCurrPageTextEdit.Name = "NavMenuCurrPageTextEdit";
            // 
            // NavMenuPageCount
            // 
            this.NavMenuPageCount.Caption = "NavBarPageCount";
            this.NavMenuPageCount.Edit = this.NavMenuPageCountTextEdit;
            this.NavMenuPageCount.Enabled = false;
            this.NavMenuPageCount.Id = 20;
            this.NavMenuPageCount.Name = "NavMenuPageCount";
            // 
            // NavMenuPageCountTextEdit
            // 
            this.NavMenuPageCountTextEdit.AutoHeight = false;
            this.NavMenuPageCountTextEdit.Name = "NavMenuPageCountTextEdit";
            // 
            // NavMenuNextPage
            // 
            this.NavMenuNextPage.Caption = "Next Page";
            this.NavMenuNextPage.Glyph = global::BrivoRia.Properties.Resources.navigate_right;
            this.NavMenuNextPage.Id = 21;
            this.NavMenuNextPage.Name = "NavMenuNextPage";
            toolTipTitleItem7.Text = "Go To Next Page";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.NavMenuNextPage.SuperTip = superToolTip7;
            this.NavMenuNextPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NavMenuNextPage_ItemClick);
            // 
            // NavMenuLastPage
            // 
            this.NavMenuLastPage.Caption = "Last Page";
            this.NavMenuLastPage.Glyph = global::BrivoRia.Properties.Resources.navigate_end;
            this.NavMenuLastPage.Id = 22;
            this.NavMenuLastPage.Name = "NavMenuLastPage";
            toolTipTitleItem8.Text = "Go To Last Page";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.NavMenuLastPage.SuperTip = superToolTip8;
            this.NavMenuLastPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NavMenuLastPage_ItemClick);
            // 
            // CreateWithDesignerBarButtonItem
            // 
            this.CreateWithDesignerBarButtonItem.Caption = "Create with \'Regexp Designer\'";
            this.CreateWithDesignerBarButtonItem.Glyph = global::BrivoRia.Properties.Resources.configure;
            this.CreateWithDesignerBarButtonItem.Id = 6;
            this.CreateWithDesignerBarButtonItem.Name = "CreateWithDesignerBarButtonItem";
            // 
            // CreateManuallyBarButtonItem
            // 
            this.CreateManuallyBarButtonItem.Caption = "Create manually";
            this.CreateManuallyBarButtonItem.Glyph = global::BrivoRia.Properties.Resources.file_edit;
            this.CreateManuallyBarButtonItem.Id = 7;
            this.CreateManuallyBarButtonItem.Name = "CreateManuallyBarButtonItem";
            // 
            // EditBarSubItem
            // 
            this.EditBarSubItem.Caption = "Edit";
            this.EditBarSubItem.Glyph = global::BrivoRia.Properties.Resources.file_edit;
            this.EditBarSubItem.Id = 8;
            this.EditBarSubItem.Name = "EditBarSubItem";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Edit";
            this.barButtonItem1.Glyph = global::BrivoRia.Properties.Resources.file_edit;
            this.barButtonItem1.Id = 11;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // ValueColumn
            // 
            this.ValueColumn.Caption = "Value";
            this.ValueColumn.FieldName = "Value";
            this.ValueColumn.Name = "ValueColumn";
            this.ValueColumn.OptionsColumn.AllowFocus = false;
            this.ValueColumn.Visible = true;
            this.ValueColumn.VisibleIndex = 2;
            this.ValueColumn.Width = 130;
            // 
            // SourceChooseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SourceChooseControl";
            this.Size = new System.Drawing.Size(814, 628);
            this.Load += new System.EventHandler(this.SourceChooseControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SourcesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourcesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectedCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavMenuCurrPageTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavMenuPageCountTextEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
