/*
 * Shows records of type RawData in a grid, 20 at a time, and asks the definition service for each
 * page using the grid's sort columns and filters. Paging, approval, disapproval, editing and
 * statistics are driven from the toolbar. Updated records published through
 * DMController.RowUpdated are queued by the event handler and merged into the page by a background
 * thread. That thread swaps data under processRowSyncObject and then redraws the view on the UI
 * thread. Two counters, suspended and suspendSorting, stop re-entrant reloads while the code
 * changes the page number, the page editor or the sort. Disposal sets the stop event and waits up
 * to ten seconds for the thread to finish.
 */
using BrivoRia;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.Core.Collections;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Utils;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Core.Utils.Attributes.Sorting;
using BrivoRia.Dialogs;
using BrivoRia.Engine;
using BrivoRia.Engine.Tasks;
using BrivoRia.Utils;
using BrivoRia.Entity;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraRichEdit;
using log4net;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BrivoRia.Hierarchy
{
    public partial class RawDataControl : BaseUserControl, IEngineNotified, IControlHelp
    {
        public event EventHandler GlobalOptionsChanged;
        /// <summary>
        /// Raised only by the Preview Record toolbar button; the control shows no preview itself
        /// and leaves that to subscribers.
        /// </summary>
        public event EventHandler PreviewClicked;
        /// <summary>
        /// Raised by the Current Page entry of the Refresh Categories submenu; the control does no
        /// recalculation of its own here, so a subscriber must do it.
        /// </summary>
        public event EventHandler RefreshCurrentPageClicked;
        /// <summary>
        /// Raised after focus moves, after page navigation other than Last Page, after a sort
        /// reload and after an edit; it is dropped while the control is suspended.
        /// </summary>
        public event EventHandler CurrentRawDataChanged;
        /// <summary>
        /// Raised when the source text editor parses a value; OnCurrentRawDataModified always
        /// follows it with CurrentRawDataChanged.
        /// </summary>
        public event EventHandler CurrentRawDataModified;

        /// <summary>
        /// Page size, used both for the row offset of a page and for the page count; for example 45
        /// records give 3 pages, and page 3 starts at row 40 and holds 5 rows.
        /// </summary>
        private const int RecordsPerPage = 20;

        private static readonly ILog log = LogManager.GetLogger(typeof(RawDataControl));

        /// <summary>
        /// Nesting counter raised by SuspendControl and lowered by ResumeControl in finally blocks.
        /// While it is above zero, RefreshData returns early, change events are not raised, and the
        /// page editor and filter handlers ignore changes.
        /// </summary>
        private int suspended;
        /// <summary>
        /// Nesting counter checked by MainView_StartSorting, so that view refreshes made by the
        /// code do not start another reset to page 1 and another server reload.
        /// </summary>
        private int suspendSorting;
        /// <summary>
        /// One-based page number; the CurrentPageNumber setter keeps it between 1 and the larger of
        /// TotalPages and 1.
        /// </summary>
        private int currentPageNumber = 1;
        private int totalPages;
        /// <summary>
        /// Ensures the grid layout is read from the registry only on the first activation of this
        /// instance.
        /// </summary>
        private bool isLayoutRestored;
        /// <summary>
        /// Created and started by the first RefreshData call and runs UpdateRowsThread until the
        /// stop event is set or closing is flagged.
        /// </summary>
        private Thread updateRowsThread;
        /// <summary>
        /// Index 0 of events; setting it makes the update thread leave its loop.
        /// </summary>
        private readonly ManualResetEvent stopEvent;
        /// <summary>
        /// Index 1 of events; set whenever a record is queued and reset by the thread only after it
        /// finds the queue empty.
        /// </summary>
        private readonly ManualResetEvent newRowCalculatedEvent;
        /// <summary>
        /// WaitAny returns an index into this array, so the order stop then new row is what the
        /// switch in UpdateRowsThread relies on.
        /// </summary>
        private readonly ManualResetEvent[] events;
        /// <summary>
        /// Set by the update thread on exit so that RawDataControl_Disposed can wait for it.
        /// </summary>
        private readonly ManualResetEvent threadStoppedEvent;
        /// <summary>
        /// Set to 1 through Interlocked by Closing and by Disposed; the thread checks it when it
        /// wakes for new rows and exits instead of merging.
        /// </summary>
        private int closing;
        /// <summary>
        /// Record that was current when the rich text cell first reported a change; on Leave it
        /// tells whether the edit still belongs to the focused record.
        /// </summary>
        private RawData selectedRow;
        /// <summary>
        /// Becomes 1 once the update thread's loop has woken at least once; Disposed waits for the
        /// thread only in that case.
        /// </summary>
        private int isUpdateRowsThreadLoopStarted = 0;
        /// <summary>
        /// Filter debounce timer. The 250 ms instance made in the constructor is replaced by a 500
        /// ms one on each filter change and set to null after it fires.
        /// </summary>
        private System.Windows.Forms.Timer refreshDataTimer;
        /// <summary>
        /// Set to the auto-filter row handle when a filter changes, which makes RefreshData put
        /// focus and the caret back into the filter cell.
        /// </summary>
        private int focusedRowHandle;
        /// <summary>
        /// Guards Grid.DataSource between the UI thread that replaces it, the update thread that
        /// merges into it and CurrentDataPage that clones it.
        /// </summary>
        private readonly object processRowSyncObject = new object();
        /// <summary>
        /// Guards rawDataQueue and the reset of newRowCalculatedEvent, so that queueing a record
        /// and setting the event cannot interleave with the thread's empty-queue reset.
        /// </summary>
        private readonly object queueSyncObject = new object();
        /// <summary>
        /// Updated records waiting to be merged; the queue is cleared on every page change because
        /// its records would belong to the old page.
        /// </summary>
        private readonly Queue<RawData> rawDataQueue = new Queue<RawData>();
        /// <summary>
        /// Column of the last clicked cell; a double-click opens the editor only when this is the
        /// Raw Data column.
        /// </summary>
        private GridColumn selectedColumn;
        /// <summary>
        /// Downloaded pictures keyed by link text, so each link is fetched at most once for the
        /// life of the control.
        /// </summary>
        private Dictionary<string, Bitmap> iconsCache = new Dictionary<string, Bitmap>();

        public RawDataControl()
        {
            InitializeComponent();

            // Binds each column to its RawData property. The same names are sent to the server as
            // sort fields, except ColoredRepresentation, which RefreshData maps to Data.
            this.SpecifyColumnFieldName();

            // Both values start null so the shared display-text handler shows "Not calculated"
            // until UpdateStatistic writes percentages.
            this.ClassifiedProgressBarEditItem.EditValue = null;
            this.ProcessedProgressBar.EditValue = null;

            this.stopEvent = new ManualResetEvent(false);
            this.newRowCalculatedEvent = new ManualResetEvent(false);
            // Stop comes first, so when both events are set WaitAny reports index 0 and stopping
            // wins over pending rows.
            this.events = new[] { this.stopEvent, this.newRowCalculatedEvent };
            this.threadStoppedEvent = new ManualResetEvent(false);

            // The handler only queues the record under queueSyncObject and sets the event, so it
            // can run on whichever thread raises it.
            DMController.RowUpdated += this.DMFacade_RowUpdated;

            this.Disposed += this.RawDataControl_Disposed;

            this.refreshDataTimer = new System.Windows.Forms.Timer { Interval = 250 };

            // After a session change, a control whose isActivated flag is true clears the flag and
            // runs Activated again on the UI thread, which reloads the layout, page and
            // statistics.
            DMController.SessionChanged += (sender, args) =>
            {
                if (this.isActivated)
                {
                    this.isActivated = false;
                    if (this.InvokeRequired)
                        this.Invoke(new MethodInvoker(this.Activated));
                    else
                        this.Activated();
                }
            };
        }

        /// <summary>
        /// Repeats the field bindings in code; the filter and sort code in this class compares
        /// against these names, so they must match the RawData property names.
        /// </summary>
        private void SpecifyColumnFieldName()
        {
            this.ItemNumberColumn.FieldName = "ItemName";
            this.SourceColumn.FieldName = "SourceName";
            this.UserColumn.FieldName = "UserName";
            this.CreateDateColumn.FieldName = "CreateDate";
            this.BestDefinitionColumn.FieldName = "BestDefinition";
            this.DefinitionColumn.FieldName = "Definitions";
            this.DefinitionCountColumn.FieldName = "DefinitionCount";
            this.PrefferedDefinitionColumn.FieldName = "PreferredDefinition";
            this.ScoreColumn.FieldName = "BestScore";
            this.GalbeRelScoreColumn.FieldName = "GalbeRelBestScore";
            this.IsDefinitionMatchColumn.FieldName = "IsDefinitionMatch";
            this.ApprovalStatusColumn.FieldName = "ApproveStatusName";
            this.OriginalDataColumn.FieldName = "OriginalRow";
            this.ColoredRepresentationColumn.FieldName = "ColoredRepresentation";
            this.NotesColumn.FieldName = "Notes";
            this.HyperlinkColumn.FieldName = "Hyperlink";
            this.PictureColumn.FieldName = "Picture";
            this.PictureLinkColumn.FieldName = "PictureLink";
            this.ProductItemTypeColumn.FieldName = "ProductTypeName";
        }

        /// <summary>
        /// Record the approve, disapprove, preview and context-menu actions work on; the setter
        /// swaps in an updated copy of a record on the page.
        /// </summary>
        public RawData CurrentRawData
        {
            get
            {
                // With multi-select enabled, zero selected rows or two and more count as no
                // current record; RefreshCommandState then hides Approve and Disapprove.
                if (MainView.GetSelectedRows().Count() != 1)
                    return null;

                // Falls back to the first row when the focused handle is not a data row, for
                // example while the auto-filter row has focus.
                return MainView.GetFocusedRow() as RawData ?? MainView.GetRow(0) as RawData;
            }
            set
            {
                // A null value is ignored, and so is a grid with no data source; the data source
                // is expected to be a List<RawData>.
                if (value != null)
                {
                    var dataSourceCollection = (List<RawData>)Grid.DataSource;

                    if (dataSourceCollection != null)
                    {
                        //Get old object
                        var oldData = dataSourceCollection.SingleOrDefault(rd => rd.ProductItemId == value.ProductItemId);

                        // The updated record replaces the old one at the same index, so its row
                        // keeps its position on the page.
                        if (oldData != null)
                        {
                            var index = dataSourceCollection.IndexOf(oldData);

                            dataSourceCollection.RemoveAt(index);
                            dataSourceCollection.Insert(index, value);
                        }
                        else
                        {
                            // An unknown ProductItemId is appended, so the page can hold more than
                            // 20 rows until the next reload.
                            dataSourceCollection.Add(value);
                        }

                        // Sorting is suspended so the view refresh cannot reach
                        // MainView_StartSorting and reload page 1.
                        this.SuspendSorting();
                        try
                        {
                            this.MainView.RefreshData();
                        }
                        finally 
                        {
                            this.ResumeSorting();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a collection sized to the selection and maps each selected handle to its record
        /// in selection order; the cast assumes every handle is a data row.
        /// </summary>
        public RawDataCollection SelectedRows
        {
            get
            {
                var result = new RawDataCollection(MainView.GetSelectedRows().Count());
                result.AddRange(MainView.GetSelectedRows().Select(rowHandle => (RawData)MainView.GetRow(rowHandle)));
                return result;
            }
        }

        /// <summary>
        /// Returns a new collection of each record's Clone() result, or null when no data source is
        /// set. Cloning under processRowSyncObject keeps the update thread from merging into a
        /// record while it is copied.
        /// </summary>
        public RawDataCollection CurrentDataPage
        {
            get
            {
                RawDataCollection result = null;
                lock (this.processRowSyncObject)
                {
                    var dataSourceCollection = (List<RawData>)Grid.DataSource;

                    if (dataSourceCollection != null)
                    {
                        result = new RawDataCollection(dataSourceCollection.Count);
                        result.AddRange(dataSourceCollection.Select(sourceData => sourceData.Clone() as RawData));
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Clamps the requested page, clears the pending update queue, updates the page editor and
        /// reloads; a value equal to the current page does nothing.
        /// </summary>
        private int CurrentPageNumber
        {
            get { return currentPageNumber; }
            set
            {
                if (value != currentPageNumber)
                {
                    lock (this.queueSyncObject)
                    {
                        this.rawDataQueue.Clear();
                    }
                    // Clamping example with TotalPages 3: 5 becomes 3, 0 becomes 1, 2 stays 2.
                    // With TotalPages 0, any value of 0 or more becomes 1.
                    if (value >= this.TotalPages)
                        currentPageNumber = Math.Max(this.TotalPages, 1);
                    else if (value < 1)
                        currentPageNumber = 1;
                    else
                        currentPageNumber = value;

                    // The editor is written under suspension so NavMenuCurrPage_EditValueChanged
                    // ignores the change and does not set the page again. The editor's value is
                    // parsed as an int, which UpdateButtonsView always writes.
                    if (int.Parse(NavMenuCurrPage.EditValue.ToString()) != currentPageNumber)
                    {
                        this.SuspendControl();
                        try
                        {
                            NavMenuCurrPage.EditValue = currentPageNumber;
                        }
                        finally
                        {
                            this.ResumeControl();
                        }
                    }

                    // Reloads the page from the server; inside RefreshData's own suspension this
                    // call returns at once and only the number changes.
                    this.RefreshData(false,false);

                }
            }
        }

        /// <summary>
        /// Setting the count also refreshes the page-count box and the enabled state of the
        /// navigation buttons.
        /// </summary>
        private int TotalPages
        {
            get { return totalPages; }
            set
            {
                totalPages = value;

                this.NavMenuPageCount.EditValue = totalPages;
                this.UpdateButtonsView();
            }
        }

        /// <summary>
        /// Total count returned by the last page query; EngineNotification ignores task notices
        /// while it is zero.
        /// </summary>
        private long TotalRecords { get; set; }

        private bool IsFirstPage
        {
            get { return CurrentPageNumber == 1; }
        }

        /// <summary>
        /// With TotalPages 0 and page 1 this is false, so Next and Last stay enabled, but the page
        /// setter clamps their result back to 1.
        /// </summary>
        private bool IsLastPage
        {
            get { return CurrentPageNumber == TotalPages; }
        }

        /// <summary>
        /// Reloads the current page unless doNotReloadData is set, then refreshes the view. It
        /// restores the selection when keepSelection is set, or the auto-filter focus after a
        /// filter change. With recalcScores it also recalculates the page's scores.
        /// </summary>
        public void RefreshData(bool keepSelection = false, bool doNotReloadData = false, bool skipCheckActualDefinition = true, bool recalcScores = false)
        {
            this.UpdateButtonsView();

            // The update thread is started lazily here, so no merging happens before the first
            // refresh.
            if (this.updateRowsThread == null)
            {
                this.updateRowsThread = new Thread(this.UpdateRowsThread) { Priority = ThreadPriority.BelowNormal };
                this.updateRowsThread.Start();
            }

            //check suspends object

            if (this.IsControlSuspended)
                return;

            // With no data sets selected the grid is hidden, which leaves the docked label behind
            // it in view, and nothing is loaded.
            using (IDataSourceService service = ServiceFactory.CreateDataSourceService(false))
            {
                if (service.GetSelectedDataSets().Count == 0)
                {
                    this.Grid.Visible = false;

                    return;
                }
            }

            this.Grid.Visible = true;

            // Selection and focus are saved as row handles, so keepSelection reselects the same
            // positions on the reloaded page, not necessarily the same records.
            var selectedRows = this.MainView.GetSelectedRows();

            //save focused row
            var oldFocusedRowhandle = MainView.FocusedRowHandle;

            // While suspended, the page setter's nested RefreshData returns immediately and no
            // change events fire, so the reload happens once. Sorting is suspended too, so the
            // view refresh cannot trigger MainView_StartSorting.
            this.SuspendControl();
            this.SuspendSorting();
            try
            {

                if (!doNotReloadData)
                {
                    using (var service = ServiceFactory.CreateDefinitionService(true))
                    {
                        // Offset example: page 3 gives FirstRowNum 40 and RowCount 20.
                        var listAttr = new ListAttributes
                        {
                            Paging =
                                { FirstRowNum = (CurrentPageNumber - 1) * RecordsPerPage, RowCount = RecordsPerPage }
                        };

                        // Sort fields follow the grid's sorted columns except picture and
                        // hyperlink; ColoredRepresentation is a display property, so the server
                        // sorts by Data instead.
                        foreach (var sortField in this.MainView.SortedColumns.Cast<GridColumn>()
                            .Where(column => column != this.PictureColumn && column != this.HyperlinkColumn)
                            .Select(column => new SortField(column.FieldName, column.SortOrder)))
                        {
                            if (sortField.Name == "ColoredRepresentation")
                            {
                                sortField.Name = "Data";
                            }

                            listAttr.SortExpression.Fields.Add(sortField);
                        }

                        // DevExpressGridHelper.ApplyFilters takes the view's filters into
                        // listAttr; this map gives it the field type of the numeric, boolean, date
                        // and decimal columns, and ColoredRepresentation is passed as a separate
                        // list.
                        var badColumnFormatCondition =
                            new Dictionary<FieldType, List<string>>
                            {
                                {FieldType.Int32, new List<string> { this.DefinitionCountColumn.FieldName, this.ScoreColumn.FieldName } },
                                {FieldType.Boolean, new List<string> {this.IsDefinitionMatchColumn.FieldName}},
                                {FieldType.DateTime, new List<string> {this.CreateDateColumn.FieldName}},
                                {FieldType.Decimal, new List<string> {this.GalbeRelScoreColumn.FieldName}},
                            };
                        DevExpressGridHelper.ApplyFilters(this.MainView, listAttr, new List<string> { this.ColoredRepresentationColumn.FieldName }, badColumnFormatCondition);

                        var data = service.List(listAttr);

                        // Every loaded record takes the current highlight setting, which decides
                        // whether its coloured text is shown.
                        data.List.ForEach(rd =>
                        {
                            rd.NeedShowColoredText = BrivoRia.Core.Settings.AnalyseSettings.Current.HighlightMatchedText;
                        });

                        // The list is swapped under the lock shared with the update thread, so a
                        // merge in progress finishes on the old list before the new one is
                        // installed.
                        lock (this.processRowSyncObject)
                        {
                            this.Grid.DataSource = data.List;
                        }

                        // Page count is rounded up: 41 records give ceil(2.05) = 3 pages, and 0
                        // records give 0 pages.
                        this.TotalPages = (int)Math.Ceiling((double)data.TotalCount / RecordsPerPage);
                        this.TotalRecords = data.TotalCount;

                        // Moves to the last page when the current page is past it or there is just
                        // one page. Because the control is suspended, the setter's reload returns
                        // at once and only the page number and buttons change.
                        if ((this.CurrentPageNumber > Math.Max(this.TotalPages, 1)) || (this.TotalPages == 1))
                        {
                            this.CurrentPageNumber = this.TotalPages;
                        }
                    }
                }


                // Focused column is captured before RefreshData so it can be restored with the
                // selection.
                var focusedColumn = MainView.FocusedColumn;

                this.MainView.RefreshData();

                // Clears and reselects the saved handles, then restores focus, so actions such as
                // Approve keep their target rows after a reload.
                if (keepSelection && selectedRows.Length > 0)
                {
                    this.MainView.ClearSelection();
                    foreach (var selectedRow in selectedRows)
                    {
                        this.MainView.SelectRow(selectedRow);
                    }

                    MainView.FocusedRowHandle = oldFocusedRowhandle;
                    MainView.FocusedColumn = focusedColumn;
                }
                else if (this.focusedRowHandle == GridControl.AutoFilterRowHandle)
                {
                    // After a filter reload, focus goes back to the auto-filter cell, the editor
                    // reopens and the caret moves to the end, so typing continues where it
                    // stopped.
                    this.MainView.FocusedRowHandle = this.focusedRowHandle;
                    this.MainView.FocusedColumn = focusedColumn;
                    this.MainView.ShowEditor();

                    var autofilterTextBox = this.MainView.ActiveEditor as TextEdit;

                    if (autofilterTextBox != null)
                        autofilterTextBox.Select(autofilterTextBox.Text.Length, 0);
                }

                if (recalcScores)
                {
                    // Scores are recalculated on clones of the page, passing the highlight setting
                    // and skipCheckActualDefinition.
                    this.RecalculateRawDataScores(this.CurrentDataPage, AnalyseSettings.Current.HighlightMatchedText,skipCheckActualDefinition);
                }

                this.UpdateButtonsView();

            }
            finally
            {
                // Counters are lowered in reverse order, and in finally so an exception from the
                // service does not leave the control suspended for good.
                this.ResumeSorting();
                this.ResumeControl();
            }
        }

        /// <summary>
        /// Repaints the rows shown from the records they hold; may be called from another thread.
        /// </summary>
        public void RefreshGrid()
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call and returns without waiting, so a worker thread is
                // not blocked on the UI thread.
                this.BeginInvoke(new MethodInvoker(this.RefreshGrid));
                return;
            }
            this.Grid.RefreshDataSource();
        }

        /// <summary>
        /// Full reload of the page with definition checking turned on and scores recalculated.
        /// </summary>
        public void RefreshCurrentPage()
        {
            this.RefreshData(false,false,false,true);
        }

        /// <summary>
        /// Zero is clamped to 1 by the setter; because 0 never equals the current page, this
        /// reloads page 1 even when it is already shown.
        /// </summary>
        public void SetFirstPage()
        {
            this.CurrentPageNumber = 0;
        }

        /// <summary>
        /// Does nothing on a disposed control; from another thread, Invoke blocks the caller until
        /// the statistics are updated on the UI thread.
        /// </summary>
        public void RefreshScores()
        {
            if (this.IsDisposed)
                return;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.UpdateStatistic));
                return;
            }

            this.UpdateStatistic();
        }

        /// <summary>
        /// Replaces the item's SuperTip with a new one made of a title and one text line.
        /// </summary>
        private void SetSuperTipTytle_BarItem(string tytle, string content, BarItem objBarItem)
        {
            var toolTipTitleItem1 = new ToolTipTitleItem { Text = tytle };
            var toolTipItem1 = new ToolTipItem { Text = content };
            var superToolTip1 = new SuperToolTip();
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            objBarItem.SuperTip = superToolTip1;
        }

        /// <summary>
        /// One service call fills the three toolbar bars and their tooltips, then the harmonization
        /// and attribute bars are coloured by their percentage.
        /// </summary>
        private void UpdateStatistic()
        {

            BrivoRia.BusinessLayer.Entities.ProcessedStatistic model;
            using (var service = ServiceFactory.CreateDataSourceService(true))
            {
                model = service.GetHarmonizedStatistic(AnalyseSettings.Current.MinimumHarmonizationScore);
                this.ClassifiedProgressBarEditItem.EditValue = model.GetGoodHarmonizationInPercent();
                this.ProcessedProgressBar.EditValue = model.GetProcessedRowInPercent();
                this.AttributesScoreQualityProgressBarEditItem.EditValue = model.GetGalbeRelScoreInPercent();

                //Set superTip toolTip
                this.SetSuperTipTytle_BarItem("Records Processed", String.Format("Processed {0} rows from {1}", model.ProcessedlRows, model.TotalRows), this.ProcessedProgressBar);
                this.SetSuperTipTytle_BarItem("Calculate harmonized score in percentages", String.Format("There are {0} rows from {1} processed rows which have score more than {2} %", model.GoodScoreRows, model.ProcessedlRows, AnalyseSettings.Current.MinimumHarmonizationScore), this.ClassifiedProgressBarEditItem);
                this.SetSuperTipTytle_BarItem("Calculate primary score in percentages", String.Format("There are {0} rows from {1} harmonized rows which have primary attributes", model.CountMIGoodScore, model.CountHarmonizationProduct), this.AttributesScoreQualityProgressBarEditItem);

            }

            // Colour bands: 40 or less is pink, above 40 and under 90 is gold, 90 and more is
            // green; for example 40 is pink, 75 gold and 90 green. Start and end colours are made
            // equal, so the bar is one solid colour.
            if (model.GetGoodHarmonizationInPercent() <= 40)
            {
                this.ClassificateQualityProgressBarEditRepositoryItem.StartColor = this.ClassificateQualityProgressBarEditRepositoryItem.EndColor = Color.LightPink;
            }
            else if (model.GetGoodHarmonizationInPercent() < 90)
            {
                this.ClassificateQualityProgressBarEditRepositoryItem.StartColor = this.ClassificateQualityProgressBarEditRepositoryItem.EndColor = Color.Gold;
            }
            else
            {
                this.ClassificateQualityProgressBarEditRepositoryItem.StartColor = this.ClassificateQualityProgressBarEditRepositoryItem.EndColor = Color.LightGreen;
            }

            if (model.GetGalbeRelScoreInPercent() <= 40)
            {
                this.AttributesScoreQualityProgressBarEditRepositoryItem.StartColor = this.AttributesScoreQualityProgressBarEditRepositoryItem.EndColor = Color.LightPink;
            }
            else if (model.GetGalbeRelScoreInPercent() < 90)
            {
                this.AttributesScoreQualityProgressBarEditRepositoryItem.StartColor = this.AttributesScoreQualityProgressBarEditRepositoryItem.EndColor = Color.Gold;
            }
            else
            {
                this.AttributesScoreQualityProgressBarEditRepositoryItem.StartColor = this.AttributesScoreQualityProgressBarEditRepositoryItem.EndColor = Color.LightGreen;
            }
        }

        public void ResetGridViewFocus()
        {
            this.MainView.FocusedColumn = null;
        }

        /// <summary>
        /// Redraws the focused row. From another thread, the suspendSorting counter is raised on
        /// the caller, raised again inside the invoked call and lowered once by each finally block.
        /// </summary>
        public void RefreshRow()
        {
            this.SuspendSorting();
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(this.RefreshRow));
                    return;
                }

                this.MainView.RefreshRow(this.MainView.FocusedRowHandle);
            }
            finally
            {
                this.ResumeSorting();
            }
        }

        /// <summary>
        /// True while the "Calculate categories" task is executing or cancelling; the Refresh All
        /// menu item then cancels the calculation instead of starting another.
        /// </summary>
        private bool IsNowCalculating { get; set; }

        private bool IsControlSuspended
        {
            get { return suspended > 0; }
        }

        private bool IsSortingSuspended
        {
            get { return suspendSorting > 0; }
        }

        /// <summary>
        /// Suppressed while the control is suspended, so reloads and page-editor writes made by the
        /// code do not notify subscribers.
        /// </summary>
        private void OnCurrentRawDataChanged()
        {
            if (this.IsControlSuspended)
                return;

            this.CurrentRawDataChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Listeners receive Modified first and then Changed.
        /// </summary>
        private void OnCurrentRawDataModified()
        {
            if (this.IsControlSuspended)
                return;

            this.CurrentRawDataModified?.Invoke(this, EventArgs.Empty);
            this.OnCurrentRawDataChanged();
        }

        /// <summary>
        /// Thin wrapper over DMController.RecalculateScores with its third argument fixed to false.
        /// </summary>
        private void RecalculateRawDataScores(RawDataCollection rawDatas, bool calculateMatchedText, bool skipCheckActualDefinition)
        {
            DMController.RecalculateScores(rawDatas, calculateMatchedText, false, skipCheckActualDefinition);
        }

        private void SuspendControl()
        {
            this.suspended++;
        }

        /// <summary>
        /// The counter never goes below zero, so an extra ResumeControl cannot leave the control
        /// permanently unsuspended for a later SuspendControl.
        /// </summary>
        private void ResumeControl()
        {
            this.suspended = suspended > 0 ? suspended - 1 : 0;
        }

        /// <summary>
        /// Reacts to two engine tasks, matched by exact name, and only when a page is loaded and
        /// the last query returned records; sorting is suspended for the whole handler.
        /// </summary>
        void IEngineNotified.EngineNotification(EngineNotification notification)
        {
            this.SuspendSorting();

            if (notification.TaskName == "Calculate categories" && this.CurrentDataPage != null && this.TotalRecords > 0)
            {
                switch (notification.TaskState)
                {
                    // While the category task runs or cancels, the Refresh button shows the close
                    // glyph and a click cancels instead of starting.
                    case TaskState.Executing:
                    case TaskState.Canceling:
                        this.IsNowCalculating = true;
                        this.MenuRefresh.Glyph = Properties.Resources.close;
                        break;
                    // Any ending state, whether cancelled, failed or done, restores the glyph,
                    // reloads the page with score recalculation and refreshes the statistics.
                    case TaskState.Canceled:
                    case TaskState.Error:
                    case TaskState.Executed:
                        this.IsNowCalculating = false;
                        this.MenuRefresh.Glyph = Properties.Resources.refresh1;
                        this.RefreshCurrentPage();
                        this.UpdateStatistic();
                        break;

                }

                
            }

            if (notification.TaskName == "Approve all selected records" && this.CurrentDataPage != null && this.TotalRecords > 0)
            {
                switch (notification.TaskState)
                {
                    // When bulk approval finishes, the page is reloaded and the selection kept so
                    // the new statuses appear on the rows the user was viewing.
                    case TaskState.Executed:
                        this.RefreshData(true,false);
                        break;
                }
            }

            this.ResumeSorting();
        }

        private void SuspendSorting()
        {
            this.suspendSorting++;
        }

        private void ResumeSorting()
        {
            this.suspendSorting = suspendSorting > 0 ? suspendSorting - 1 : 0;
        }

        /// <summary>
        /// The navigation buttons follow the page position. Writing the editor can raise
        /// NavMenuCurrPage_EditValueChanged, which parses the same number back; the setter ignores
        /// an unchanged value, so no reload follows.
        /// </summary>
        private void UpdateButtonsView()
        {
            this.NavMenuPrevPage.Enabled = !this.IsFirstPage;
            this.NavMenuFirstPage.Enabled = !this.IsFirstPage;
            this.NavMenuNextPage.Enabled = !this.IsLastPage;
            this.NavMenuLastPage.Enabled = !this.IsLastPage;
            this.NavMenuCurrPage.EditValue = CurrentPageNumber;
        }

        /// <summary>
        /// Worker loop: waits for the stop or new-row event, drains the queue record by record into
        /// the page's matching objects, refreshes the view once per drain, and sets
        /// threadStoppedEvent on exit.
        /// </summary>
        private void UpdateRowsThread()
        {
            bool token = false;

            while (!token)
            {
                // The 100 ms timeout wakes the loop regularly so the Disposing check below runs
                // even when no event is set.
                int sign = WaitHandle.WaitAny(this.events, 100);

                if (this.Disposing)
                    break;

                // Marks that the loop has run, which tells RawDataControl_Disposed that waiting on
                // threadStoppedEvent makes sense.
                Interlocked.Exchange(ref this.isUpdateRowsThreadLoopStarted, 1);

                switch (sign)
                {
                    case WaitHandle.WaitTimeout:
                        break;

                    case 0:
                        token = true;
                        break;

                    case 1:
                        // After Closing or disposal, a new-row signal ends the thread instead of
                        // touching the grid.
                        if (this.closing == 1)
                        {
                            token = true;
                            break;
                        }

                        // Each record is taken under the queue lock and merged under the data
                        // lock, so DMFacade_RowUpdated can keep queueing while a merge runs.
                        while (true)
                        {
                            RawData updatedRow;

                            lock (this.queueSyncObject)
                            {
                                if (this.rawDataQueue.Count == 0)
                                    break;

                                updatedRow = this.rawDataQueue.Dequeue();
                            }

                            lock (this.processRowSyncObject)
                            {
                                // The list is read inside the lock, so the merge always targets
                                // the list RefreshData has finished installing.
                                var dataSourceCollection = (List<RawData>)Grid.DataSource;

                                if (dataSourceCollection != null)
                                {
                                    //Get old object
                                    var oldData = dataSourceCollection.SingleOrDefault(r => r.ProductItemId == updatedRow.ProductItemId);

                                    // A record not found on the current page, for example after a
                                    // page change, is logged and dropped.
                                    if (oldData != null)
                                    {
                                        log.DebugFormat("Processed row with ID = '{0}', Key = '{1}'", oldData.ProductItemId, oldData.ItemName);

                                        // Fields are copied into the existing object instead of
                                        // replacing it, so the grid's row object and any
                                        // CurrentRawData reference stay the same.
                                        oldData.ApproveStatus = updatedRow.ApproveStatus;
                                        oldData.ApproveStatusName = updatedRow.ApproveStatusName;

                                        // don’t allow set the same value
                                        if (string.Compare(oldData.Data, updatedRow.Data, StringComparison.OrdinalIgnoreCase) != 0)
                                        {
                                            // OriginalRow is kept only on the first change of
                                            // Data, so it holds the text from before any updates;
                                            // a change of letter case alone is not applied at all.
                                            if (oldData.OriginalRow == null)
                                                oldData.OriginalRow = oldData.Data; //Save original row

                                            oldData.Data = updatedRow.Data;
                                        }


                                        oldData.DefinitionCount = updatedRow.DefinitionCount;
                                        oldData.Definitions = updatedRow.Definitions;

                                        oldData.BestDefinitionId = updatedRow.BestDefinitionId;
                                        oldData.BestDefinition = updatedRow.BestDefinition;

                                        oldData.BestScore = updatedRow.BestScore;

                                        oldData.SourceId = updatedRow.SourceId;
                                        oldData.SourceName = updatedRow.SourceName;

                                        oldData.PictureLink = updatedRow.PictureLink;

                                        oldData.NotMatchedText = updatedRow.NotMatchedText;
                                        // Highlighting follows the current setting, not the
                                        // incoming record.
                                        oldData.NeedShowColoredText = AnalyseSettings.Current.HighlightMatchedText;

                                        oldData.Hierarchy = updatedRow.Hierarchy;

                                        oldData.RawCategories = updatedRow.RawCategories;
                                        oldData.AllMatches = updatedRow.AllMatches;
                                        oldData.AppliedMatches = updatedRow.AppliedMatches;
                                        oldData.PreferredDefinition = updatedRow.PreferredDefinition;
                                        oldData.PreferredDefinitionId = updatedRow.PreferredDefinitionId;
                                        oldData.IsDefinitionMatch = updatedRow.IsDefinitionMatch;
                                        oldData.GalbeRelBestScore = updatedRow.GalbeRelBestScore;

                                        oldData.ProductType = updatedRow.ProductType;
                                        oldData.ProductTypeName = updatedRow.ProductTypeName;

                                        // Runs later on the UI thread and refreshes the buttons
                                        // only if the merged object is still the current record,
                                        // compared by reference.
                                        this.BeginInvoke(new MethodInvoker(() =>
                                        {
                                            if (oldData == this.CurrentRawData)
                                            {
                                                this.UpdateButtonsView();
                                            }
                                        }));

                                        // Stops draining as soon as the queue is empty after a
                                        // successful merge; a record not found waits 10 ms and the
                                        // loop tries the next one.
                                        if (this.rawDataQueue.Count == 0)
                                            break;
                                    }
                                    else
                                    {
                                        log.DebugFormat("Not found record with ProductItemId = {0}", updatedRow.ProductItemId);
                                    }
                                }
                            }

                            Thread.Sleep(10);
                        }

                        // One blocking Invoke redraws the view after the drain; sorting is
                        // suspended so the refresh cannot start a reload from
                        // MainView_StartSorting.
                        this.SuspendSorting();
                        try
                        {
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(() => this.MainView.RefreshData()));
                            }
                            else
                            {
                                this.MainView.RefreshData();
                            }
                        }
                        finally
                        {
                            this.ResumeSorting();
                        }

                        // The event is reset only if the queue is still empty under the same lock
                        // the handler uses to queue and set, so a record queued after the drain
                        // keeps the event set and is picked up on the next wait.
                        lock (this.queueSyncObject)
                        {
                            if (this.rawDataQueue.Count == 0)
                            {
                                this.newRowCalculatedEvent.Reset();
                            }
                        }

                        break;
                }
            }

            // Signals RawDataControl_Disposed, which waits up to ten seconds for this.
            this.threadStoppedEvent.Set();
        }

        /// <summary>
        /// Registers seven toolbar items with the master view under their Name; RefreshCommandState
        /// receives those same names back.
        /// </summary>
        public override void Initialize(IMasterView masterView)
        {
            masterView.RegisterUICommand(new UICommand(this.MenuRefresh.Name, this.MenuRefresh, this));
            masterView.RegisterUICommand(new UICommand(this.MenuRefreshScores.Name, this.MenuRefreshScores, this));
            masterView.RegisterUICommand(new UICommand(this.ApproveButton.Name, this.ApproveButton, this));
            masterView.RegisterUICommand(new UICommand(this.ApproveAllButton.Name, this.ApproveAllButton, this));
            masterView.RegisterUICommand(new UICommand(this.EditButton.Name, this.EditButton, this));
            masterView.RegisterUICommand(new UICommand(this.DisapproveButton.Name, this.DisapproveButton, this));
            masterView.RegisterUICommand(new UICommand(this.DisapproveAllSubMenu.Name, this.DisapproveAllSubMenu, this));
        }

        /// <summary>
        /// Hides the approval commands when approve mode is off. Single-record Approve and
        /// Disapprove are also hidden when exactly one row is not selected; every other command
        /// gets CommandFlag.None.
        /// </summary>
        public override void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            flag = CommandFlag.None;

            if (commandName == this.ApproveButton.Name)
            {
                if (!AnalyseSettings.Current.EnableApproveMode || this.CurrentRawData == null)
                {
                    flag = CommandFlag.Unvisible;
                }
            }
            else if (commandName == this.ApproveAllButton.Name)
            {
                if (!AnalyseSettings.Current.EnableApproveMode)
                {
                    flag = CommandFlag.Unvisible;
                }
            }
            else if (commandName == this.DisapproveButton.Name)
            {
                if (!AnalyseSettings.Current.EnableApproveMode || this.CurrentRawData == null)
                {
                    flag = CommandFlag.Unvisible;
                }
            }
            else if (commandName == this.DisapproveAllSubMenu.Name)
            {
                if (!AnalyseSettings.Current.EnableApproveMode)
                {
                    flag = CommandFlag.Unvisible;
                }
            }
        }

        /// <summary>
        /// Refreshes only the statistics, not the grid, and does nothing without an open project.
        /// </summary>
        public override void ReloadData()
        {
            if (Session.Current.CurrentProject == null)
                return;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.UpdateStatistic));
                return;
            }

            this.UpdateStatistic();
        }

        private bool isActivated;

        /// <summary>
        /// Prepares the grid for the current project: clears filters, restores the saved layout
        /// once, empties the grid, then reloads the page and statistics from a background task.
        /// </summary>
        public override void Activated()
        {
            if (Session.Current.CurrentProject == null)
                return;

            // Clearing the active filter means the reload below is not narrowed by filters left
            // from an earlier project.
            this.MainView.ActiveFilter.Clear();

            if (!this.isLayoutRestored)
            {
                // Uses the same registry key that Closing saves the layout to.
                this.MainView.RestoreLayoutFromRegistry("Software\\GardeLio\\Product Match");
                this.isLayoutRestored = true;
            }

            this.Grid.DataSource = null;

            // The task lets Activated return at once; RefreshData itself is marshalled back to the
            // UI thread through Invoke, and ReloadData marshals its own work.
            Task.Run(() =>
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => this.RefreshData()));
                }
                else
                {
                    this.RefreshData();
                }

                this.ReloadData();
            });


        }

        /// <summary>
        /// Flags closing so the update thread exits on its next row signal, then saves the full
        /// layout to the key Activated reads.
        /// </summary>
        public override void Closing()
        {
            Interlocked.Exchange(ref this.closing, 1);

            this.MainView.SaveLayoutToRegistry("Software\\GardeLio\\Product Match", OptionsLayoutBase.FullLayout);
        }

        /// <summary>
        /// Shared by all three toolbar bars. Any of them shows "Not calculated" while either the
        /// Harmonized or the Processed value is null; otherwise a value of 73 shows as "73%".
        /// </summary>
        private void ClassifiedProgressBar_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (this.ClassifiedProgressBarEditItem.EditValue == null)
            {
                e.DisplayText = "Not calculated";
                return;
            }

            if (this.ProcessedProgressBar.EditValue == null)
            {
                e.DisplayText = "Not calculated";
                return;
            }

            e.DisplayText = string.Format("{0}%", e.Value);
        }

        /// <summary>
        /// Focus changes update the navigation buttons and notify subscribers, unless the control
        /// is suspended.
        /// </summary>
        private void RawDataView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.UpdateButtonsView();
            this.OnCurrentRawDataChanged();
        }

        /// <summary>
        /// The display-text handlers are attached here, and column visibility is taken from the
        /// analysis settings when the control loads.
        /// </summary>
        private void RawDataControl_Load(object sender, EventArgs e)
        {
            this.ClassificateQualityProgressBarEditRepositoryItem.CustomDisplayText += this.ClassifiedProgressBar_CustomDisplayText;
            this.ProcessedProgressBarRepositoryItem.CustomDisplayText += this.ClassifiedProgressBar_CustomDisplayText;
            this.AttributesScoreQualityProgressBarEditRepositoryItem.CustomDisplayText += this.ClassifiedProgressBar_CustomDisplayText;
            this.UpdateVisibleColumnLayout();
        }

        private void NavMenuFirstPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.CurrentPageNumber = 1;

            this.OnCurrentRawDataChanged();
        }

        private void NavMenuPrevPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Going below page 1 is clamped to 1 by the setter.
            this.CurrentPageNumber--;

            this.OnCurrentRawDataChanged();
        }

        private void NavMenuNextPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Going past the last page is clamped by the setter to the larger of TotalPages and 1.
            this.CurrentPageNumber++;

            this.OnCurrentRawDataChanged();
        }

        /// <summary>
        /// Unlike the other three navigation handlers, this one raises no CurrentRawDataChanged.
        /// </summary>
        private void NavMenuLastPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.CurrentPageNumber = this.TotalPages;
        }

        /// <summary>
        /// Ignores changes made by the code under suspension. Text that is not a number raises a
        /// FormatException that is swallowed, so the page stays the same, but subscribers are still
        /// notified.
        /// </summary>
        private void NavMenuCurrPage_EditValueChanged(object sender, EventArgs e)
        {
            if (this.IsControlSuspended)
            {
                return;
            }

            this.SuspendSorting();

            try
            {
                this.CurrentPageNumber = int.Parse(NavMenuCurrPage.EditValue.ToString());
            }
            catch (FormatException)
            {
            }
            finally
            {
                this.ResumeSorting();
            }

            this.OnCurrentRawDataChanged();
        }

        private void MenuSearch_Click(object sender, EventArgs e)
        {
            Google.Search(this.MainView, false);
        }

        /// <summary>
        /// Wired to the Current Page entry of the Refresh Categories submenu, so it only raises
        /// RefreshCurrentPageClicked.
        /// </summary>
        private void MenuRefreshScores_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.OnRefreshCurrentPageClicked();
        }

        /// <summary>
        /// The same menu item starts a statistics calculation or cancels the one in progress,
        /// depending on the last engine notification.
        /// </summary>
        private void MenuRefreshAllScores_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!IsNowCalculating)
                DMController.CalculateStatistics();
            else
                DMController.CancelStatisticCalculation();
        }

        /// <summary>
        /// A user sort resets to page 1 and reloads with the new sort. The page is set under
        /// SuspendControl, so the setter's own reload returns early and the one RefreshData below
        /// does the work.
        /// </summary>
        private void MainView_StartSorting(object sender, EventArgs e)
        {
            if (this.IsSortingSuspended)
                return;

            // Raised before the reload so the view refresh inside RefreshData cannot re-enter this
            // handler.
            this.SuspendSorting();

            this.SuspendControl();
            try
            {
                CurrentPageNumber = 1;
            }
            finally
            {
                this.ResumeControl();
            }

            try
            {
                this.RefreshData(false,false,true);

                this.OnCurrentRawDataChanged();
            }
            finally
            {
                this.ResumeSorting();
            }
        }

        /// <summary>
        /// Only ColoredRepresentation and DefinitionColumn use custom sorting. Handled is always
        /// true and Result stays 0 except for descending order on Definitions, ItemName or
        /// ColoredRepresentation, so ascending rows count as equal and keep the server's order.
        /// </summary>
        private void MainView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.SortOrder == ColumnSortOrder.Descending)
            {
                var row1 = (RawData)e.RowObject1;
                var row2 = (RawData)e.RowObject2;

                // let`s specify a case-insensitive comparer taking into account the current culture 
                StringComparer comparer = StringComparer.Create(new CultureInfo("en-US"), true);

                // With a case-insensitive en-US comparer, "apple" and "Apple" compare equal; null
                // values are treated as empty strings.
                if (e.Column.FieldName == "Definitions" || e.Column.FieldName == "ItemName")
                {
                    // compare String values
                    string strX = (string)e.Value1 ?? "";
                    string strY = (string)e.Value2 ?? "";
                    e.Result = comparer.Compare(strX, strY);
                }
                else if (e.Column.FieldName == "ColoredRepresentation")
                {
                    // compare String values
                    string strX = row1.Data ?? "";
                    string strY = row2.Data ?? "";
                    e.Result = comparer.Compare(strX, strY);
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Only rows that have a picture get the settings image height, and only while pictures are
        /// shown; other rows keep the height the view computed.
        /// </summary>
        private void MainView_CalcRowHeight(object sender, RowHeightEventArgs e)
        {
            var row = (RawData)this.MainView.GetRow(e.RowHandle);

            if (row?.Picture != null)
            {
                if (AnalyseSettings.Current.ShowPicture)
                {
                    e.RowHeight = Properties.Settings.Default.RawDataMaxImageHeight;
                }
            }
        }

        /// <summary>
        /// Only edits to the Notes column are saved, by product id; a service is still created for
        /// edits in any other column.
        /// </summary>
        private void MainView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            using (var service = ServiceFactory.CreateDataSourceService(true))
            {
                if (e.Column == this.NotesColumn)
                {
                    var row = (RawData)this.MainView.GetRow(e.RowHandle);

                    service.UpdateProductNotes(row.ProductItemId, (string)e.Value);
                }
            }
        }

        /// <summary>
        /// Debounces filter typing: each change throws away the pending timer and starts a new 500
        /// ms one, so several keystrokes cause one reload after the last.
        /// </summary>
        private void MainView_ColumnFilterChanged(object sender, EventArgs e)
        {
            if (this.IsControlSuspended)
            {
                return;
            }

            // Tells RefreshData to return focus and the caret to the auto-filter row after the
            // reload.
            this.focusedRowHandle = GridControl.AutoFilterRowHandle;

            if (this.refreshDataTimer != null)
            {
                this.refreshDataTimer.Stop();
                this.refreshDataTimer.Dispose();
            }

            this.refreshDataTimer = new System.Windows.Forms.Timer { Interval = 500 };
            // The timer stops and disposes itself and clears the field before reloading, so it
            // fires once.
            this.refreshDataTimer.Tick += (s, args) =>
            {
                this.refreshDataTimer.Stop();
                this.refreshDataTimer.Dispose();
                this.refreshDataTimer = null;

                this.RefreshData(false, false);
            };
            this.refreshDataTimer.Start();
        }

        /// <summary>
        /// Every row is kept visible, because filtering is done on the server when RefreshData
        /// passes the filters into the list query.
        /// </summary>
        private void MainView_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            e.Visible = true;
            e.Handled = true;
        }

        /// <summary>
        /// Removes filter popup entries whose text starts with "&lt;!DOCTYPE", the HTML values of
        /// the Raw Data column. They are gathered first so the index loop does not skip items while
        /// removing them.
        /// </summary>
        private void MainView_ShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
        {
            if (e.Column == this.ColoredRepresentationColumn)
            {
                var list = new List<object>();

                for (var i = 0; i < e.ComboBox.Items.Count; i++)
                {
                    var item = (FilterItem)e.ComboBox.Items[i];
                    if (!String.IsNullOrEmpty(item.Text) && item.Text.StartsWith("<!DOCTYPE"))
                    {
                        list.Add(item);
                    }
                }

                foreach (var item in list)
                {
                    e.ComboBox.Items.Remove(item);
                }
            }
        }

        private void MainView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateButtonsView();
        }

        private void MainView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            this.selectedColumn = e.Column;
        }

        /// <summary>
        /// A double-click opens the editor only when the last clicked cell was in the Raw Data
        /// column.
        /// </summary>
        private void MainView_DoubleClick(object sender, EventArgs e)
        {
            if (this.selectedColumn == this.ColoredRepresentationColumn)
            {
                RawData rawData = (RawData)this.MainView.GetFocusedRow();

                this.EditRawData(rawData);
            }
        }

        /// <summary>
        /// Picture values are cached by the row's PictureLink text. On a miss the image is
        /// downloaded with a blocking request during the grid's data request; a failed request
        /// throws out of this handler and caches nothing.
        /// </summary>
        private void MainView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            var link = (e.Row as System.Data.DataRowView).Row["PictureLink"].ToString();

            if (this.iconsCache.ContainsKey(link))
            {
                e.Value = this.iconsCache[link];
                return;
            }

            var req = WebRequest.Create(link);

            using (var response = req.GetResponse())
            using (var receiveStream = response.GetResponseStream())
            {
                e.Value = System.Drawing.Image.FromStream(receiveStream);

                this.iconsCache.Add(link, (Bitmap)e.Value);
            }
        }

        /// <summary>
        /// Parsing an edit in this editor counts as modifying the current record.
        /// </summary>
        private void SourceTextEditor_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            this.OnCurrentRawDataModified();
        }

        /// <summary>
        /// A valid URL is shown as it is; anything else shows "Google Search", which OpenLink then
        /// performs.
        /// </summary>
        private void HyperlinkEditRepositoryItem_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = WebHelper.IsValidUrl(e.Value as string) ? e.Value as string : "Google Search";
        }

        /// <summary>
        /// An invalid link starts a search for the current record's item name and data; Handled
        /// stops the editor from opening the value itself.
        /// </summary>
        private void HyperlinkEditRepositoryItem_OpenLink(object sender, OpenLinkEventArgs e)
        {
            if (!WebHelper.IsValidUrl(e.EditValue as string))
            {
                Google.Search(string.Format("{0} {1}", this.CurrentRawData.ItemName, this.CurrentRawData.Data), false);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only absolute http or https links are opened with the system's default handler; other
        /// links are logged. Any exception, including one from a missing current record, is logged
        /// at debug level and swallowed.
        /// </summary>
        private void RepositoryItemPictureEdit_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Uri pictureUri;

                if (Uri.TryCreate(this.CurrentRawData.PictureLink, UriKind.Absolute, out pictureUri)
                    && (pictureUri.Scheme == Uri.UriSchemeHttp || pictureUri.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(pictureUri.AbsoluteUri);
                }
                else
                {
                    log.DebugFormat("Picture link is not a web address: '{0}'", this.CurrentRawData.PictureLink);
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex);
            }
        }

        /// <summary>
        /// Remembers the record being edited so Leave can check that focus has not moved to another
        /// record.
        /// </summary>
        private void ColoredRichTextEdit_Modified(object sender, EventArgs e)
        {
            if (this.CurrentRawData != null)
            {
                this.selectedRow = this.CurrentRawData;
            }
        }

        /// <summary>
        /// Converts the edited HTML to plain text with RichEditDocumentServer and saves it only if
        /// the same record is still current and its text differs from the stored Data.
        /// </summary>
        private void ColoredRichTextEdit_Leave(object sender, EventArgs e)
        {
            var richTextEditor = sender as RichTextEdit;

            if (this.selectedRow != null && richTextEditor != null && this.CurrentRawData != null)
            {
                using (var richServer = new RichEditDocumentServer())
                {
                    richServer.HtmlText = (string)richTextEditor.EditValue;
                    var text = richServer.Text;

                    if (this.selectedRow.ProductItemId == this.CurrentRawData.ProductItemId && text != this.selectedRow.Data)
                    {
                        this.ProposeNewValue(text);
                    }
                }
            }
        }

        /// <summary>
        /// May run on any thread; the record travels in e.UserState and must be a RawData. Queueing
        /// and Set happen under the lock used by the thread's reset, so no signal is lost.
        /// </summary>
        private void DMFacade_RowUpdated(object sender, ProgressChangedEventArgs e)
        {
            log.DebugFormat("Row to update: ID = '{0}', Key = '{1}'", ((RawData)e.UserState).ProductItemId, ((RawData)e.UserState).ItemName);

            lock (this.queueSyncObject)
            {
                this.rawDataQueue.Enqueue((RawData)e.UserState);
                this.newRowCalculatedEvent.Set();
            }
        }

        /// <summary>
        /// Shows the full category list as a tooltip for Categories cells of rows with more than
        /// one category.
        /// </summary>
        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != this.Grid)
                return;

            var view = this.Grid.GetViewAt(e.ControlMousePosition) as GridView;

            if (view == null)
                return;

            GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);

            if (hitInfo.InRow && hitInfo.Column == this.DefinitionColumn)
            {
                var row = (RawData)view.GetRow(hitInfo.RowHandle);

                if (row != null && row.DefinitionCount > 1)
                {
                    // The tooltip key joins the hit-test kind and row handle, for example
                    // "RowCell4" for row 4, so moving to another row shows a new tooltip.
                    string imgS = hitInfo.HitTest.ToString() + hitInfo.RowHandle;

                    var info = new ToolTipControlInfo(imgS, "Categories:") { SuperTip = new SuperToolTip() };
                    var args = new SuperToolTipSetupArgs();
                    args.Title.Text = "Categories:";
                    args.Contents.Text = row.Definitions;
                    info.SuperTip.Setup(args);

                    e.Info = info;
                }
            }
        }

        /// <summary>
        /// Shows Remove only when a preferred category exists, and Set only when a best category
        /// exists that differs from the preferred one. Without a current record the items keep
        /// their previous visibility before the access check.
        /// </summary>
        private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var rawData = this.CurrentRawData;

            if (rawData != null)
            {
                this.removePrefferedDefinitionToolStripMenuItem.Visible = rawData.PreferredDefinitionId != null;

                this.setPreferredDefinitionMenuItem.Visible = rawData.BestDefinitionId != null && rawData.PreferredDefinitionId != rawData.BestDefinitionId;
            }

            this.CheckMenuItemAccess(this.removePrefferedDefinitionToolStripMenuItem);
            this.CheckMenuItemAccess(this.setPreferredDefinitionMenuItem);
        }

        /// <summary>
        /// Removes the preferred category on the server, clears it on the record, marks it as
        /// matching, redraws the row and recalculates the page.
        /// </summary>
        private void removePrefferedDefinitionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var service = ServiceFactory.CreateDefinitionService(true))
            {
                var rawData = this.CurrentRawData;

                service.RemovePrefferedDefinition(rawData.ProductItemId);

                rawData.PreferredDefinitionId = null;
                rawData.PreferredDefinition = null;

                rawData.IsDefinitionMatch = true;
                this.RefreshRow();

                this.RecalculateRawDataScores(this.CurrentDataPage, AnalyseSettings.Current.HighlightMatchedText,false);
            }
        }

        /// <summary>
        /// Makes the best category the preferred one on the server and the record, taking its name
        /// from the service. The page is recalculated only when preferred categories are used in
        /// scoring.
        /// </summary>
        private void setPreferredDefinitionMenuItem_Click(object sender, EventArgs e)
        {
            using (var service = ServiceFactory.CreateDefinitionService(true))
            {
                var rawData = this.CurrentRawData;

                if (rawData.BestDefinitionId != rawData.PreferredDefinitionId)
                {
                    service.SetPrefferedDefinition(rawData.ProductItemId, rawData.BestDefinitionId);

                    rawData.PreferredDefinitionId = rawData.BestDefinitionId;
                    if (rawData.BestDefinitionId != null)
                    {
                        var definition = service.GetDefinition(rawData.BestDefinitionId.Value);
                        rawData.PreferredDefinition = definition.Name;
                        rawData.IsDefinitionMatch = true;
                    }

                    this.RefreshRow();

                    if (AnalyseSettings.Current.UsePrefferedDefinition)
                    {
                        this.RecalculateRawDataScores(this.CurrentDataPage, AnalyseSettings.Current.HighlightMatchedText,false);
                    }
                }
            }
        }

        /// <summary>
        /// Approves the current record through the categorizer with the controller's rules and
        /// settings, updates its status and user locally and reloads with the selection kept; a
        /// record without a best category is ignored.
        /// </summary>
        private void ApproveButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var categorizer = BrivoRia.Analysis.Categorization.BaseCategorizer.CreateCategorizer();

            var rawData = this.CurrentRawData;

            if (rawData == null || rawData.BestDefinitionId == null)
                return;

            categorizer.Approve(rawData, DMController.AnalyzeRules, DMController.regexpTreeForParent,
                DMController.Storage.Options.ConversionAccuracy, DMController.DefinitionsInfo);

            rawData.ApproveStatus = (int)ApproveStatus.Approved;
            rawData.ApproveStatusName = ApproveStatus.Approved.GetDescription();
            rawData.UserName = Session.Current.User.FullName;

            this.RefreshData(true,false);
        }

        /// <summary>
        /// Only an approved or auto-approved record that has a best category can be disapproved;
        /// the server update is sent as a one-id list before the local status changes.
        /// </summary>
        private void DisapproveButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var categorizer = BrivoRia.Analysis.Categorization.BaseCategorizer.CreateCategorizer();

            var rawData = this.CurrentRawData;

            if (rawData == null)
                return;

            if (rawData.BestDefinitionId == null)
                return;

            if (rawData.ApproveStatus != (int)ApproveStatus.Approved && rawData.ApproveStatus != (int)ApproveStatus.AutoApproved)
                return;

            using (var service = ServiceFactory.CreateDataSourceService(true))
            {
                var productIds = new List<Guid>();
                productIds.Add(rawData.ProductItemId);

                service.DisapproveProducts(productIds);
            }

            rawData.ApproveStatus = (int)ApproveStatus.Disapproved;
            rawData.ApproveStatusName = ApproveStatus.Disapproved.GetDescription();
            rawData.UserName = Session.Current.User.FullName;

            this.RefreshData(true,false);
        }

        /// <summary>
        /// After confirmation, lists every record matching the grid's current sort and filters,
        /// with no paging values set, and passes the whole list to DMController.ApproveAll.
        /// </summary>
        private void ApproveAllButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult res = XtraMessageBox.Show(this, "Are you really want to approve all records in the grid?", "Approve records", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (res == DialogResult.Yes)
            {
                var attr = new ListAttributes();

                using (var service = ServiceFactory.CreateDefinitionService(true))
                {
                    foreach (var sortField in this.MainView.SortedColumns.Cast<GridColumn>()
                    .Where(column => column != this.PictureColumn && column != this.HyperlinkColumn)
                    .Select(column => new SortField(column.FieldName, column.SortOrder)))
                    {
                        if (sortField.Name == "ColoredRepresentation")
                        {
                            sortField.Name = "Data";
                        }

                        attr.SortExpression.Fields.Add(sortField);
                    }

                    var badColumnFormatCondition =
                        new Dictionary<FieldType, List<string>>
                    {
                        {FieldType.Int32, new List<string> { this.DefinitionCountColumn.FieldName, this.ScoreColumn.FieldName }},
                        {FieldType.Boolean, new List<string> {this.IsDefinitionMatchColumn.FieldName}},
                        {FieldType.DateTime, new List<string> {this.CreateDateColumn.FieldName}},
                    };
                    DevExpressGridHelper.ApplyFilters(this.MainView, attr, new List<string> { this.ColoredRepresentationColumn.FieldName }, badColumnFormatCondition);

                    DMController.ApproveAll(service.List(attr).List);
                }
            }
        }

        /// <summary>
        /// After confirmation, lists the records matching the grid's sort and filters, keeps those
        /// with a best category that are approved or auto-approved, and disapproves them by id.
        /// </summary>
        private void DisapproveAllButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult res = XtraMessageBox.Show(this, "Are you really want to disapprove all records in the grid?", "Disapprove records", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

            if (res == DialogResult.Yes)
            {
                var attr = new ListAttributes();

                using (var service = ServiceFactory.CreateDefinitionService(true))
                {
                    foreach (var sortField in this.MainView.SortedColumns.Cast<GridColumn>()
                        .Where(column => column != this.PictureColumn && column != this.HyperlinkColumn)
                        .Select(column => new SortField(column.FieldName, column.SortOrder)))
                    {
                        if (sortField.Name == "ColoredRepresentation")
                        {
                            sortField.Name = "Data";
                        }

                        attr.SortExpression.Fields.Add(sortField);
                    }

                    var badColumnFormatCondition =
                        new Dictionary<FieldType, List<string>>
                    {
                        {FieldType.Int32, new List<string> { this.DefinitionCountColumn.FieldName, this.ScoreColumn.FieldName }},
                        {FieldType.Boolean, new List<string> {this.IsDefinitionMatchColumn.FieldName}},
                        {FieldType.DateTime, new List<string> {this.CreateDateColumn.FieldName}},
                    };
                    DevExpressGridHelper.ApplyFilters(this.MainView, attr, new List<string> { this.ColoredRepresentationColumn.FieldName }, badColumnFormatCondition);

                    var data = service.List(attr);

                    if (data != null && data.List != null)
                        DMController.DisapproveAll(data.List.Where(rd => rd.BestDefinitionId != null && (rd.ApproveStatus == (int)ApproveStatus.Approved || rd.ApproveStatus == (int)ApproveStatus.AutoApproved)).Select(rd => rd.ProductItemId).ToList());
                }
            }
        }

        /// <summary>
        /// Approves clones of the records on the current page; a page with no data source passes
        /// null.
        /// </summary>
        private void ApproveCurrentPageButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            DMController.ApproveAll(this.CurrentDataPage);
        }

        /// <summary>
        /// Applies the same filter as Disapprove All, but to clones of the current page only.
        /// </summary>
        private void DisapproveCurrentPageButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.CurrentDataPage != null)
                DMController.DisapproveAll(this.CurrentDataPage.Where(rd => rd.BestDefinitionId != null && (rd.ApproveStatus == (int)ApproveStatus.Approved || rd.ApproveStatus == (int)ApproveStatus.AutoApproved)).Select(rd => rd.ProductItemId).ToList());
        }

        /// <summary>
        /// Uses the focused row rather than CurrentRawData, so editing works while several rows are
        /// selected.
        /// </summary>
        private void EditButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var rawData = (RawData)this.MainView.GetFocusedRow();

            this.EditRawData(rawData);
        }

        /// <summary>
        /// Overrides the column's two-decimal format with a value rounded to one decimal, for
        /// example 87.46 is shown as "87.5 %".
        /// </summary>
        private void MainView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == this.GalbeRelScoreColumn.FieldName)
            {
                var rawData = this.MainView.GetRow(e.RowHandle) as RawData;

                if (rawData != null)
                {
                    var drawGlyphText = $"{Math.Round(rawData.GalbeRelBestScore, 1)} %";
                    e.DisplayText = drawGlyphText;
                }
            }
        }

        /// <summary>
        /// Saves new text for the current record. Its scores are recalculated only when
        /// highlighting is on and the update succeeded; the non-short-circuit &amp; evaluates both
        /// sides.
        /// </summary>
        private void ProposeNewValue(string data)
        {
            var result = false;

            using (var service = ServiceFactory.CreateDataSourceService(true))
            {
                result = service.UpdateProductItem(this.CurrentRawData.ProductItemId, data, null, null, 0, 0);
            }

            if (AnalyseSettings.Current.HighlightMatchedText & result)
            {
                var rawDatas = new RawDataCollection();
                rawDatas.Add(this.CurrentRawData);
                DMController.RecalculateScores(rawDatas, AnalyseSettings.Current.HighlightMatchedText, false,false);
            }
        }

        /// <summary>
        /// Opens the edit dialog with the record's text. Only after OK and a successful server
        /// update is the local Data changed and the current record recalculated.
        /// </summary>
        private void EditRawData(RawData rawData)
        {
            if (rawData == null)
                return;


            using (var dialog = new EditRawDataDialog())
            {
                dialog.RawData = rawData.Data;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    using (var service = ServiceFactory.CreateDataSourceService(true))
                    {
                        var data = dialog.RawData;
                        if (service.UpdateProductItem(rawData.ProductItemId, data, null, null, 0, 0))
                        {
                            rawData.Data = data;

                            var rawDatas = new RawDataCollection();
                            rawDatas.Add(this.CurrentRawData);
                            DMController.RecalculateScores(rawDatas, AnalyseSettings.Current.HighlightMatchedText, false,false);
                        }
                    }
                }
            }
        }

        private void OnGlobalOptionsChanged()
        {
            // Raised with null event arguments rather than EventArgs.Empty.
            this.GlobalOptionsChanged?.Invoke(this, null);
        }

        private void OnPreviewClicked()
        {
            this.PreviewClicked?.Invoke(this, EventArgs.Empty);
        }

        private void OnRefreshCurrentPageClicked()
        {
            this.RefreshCurrentPageClicked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows or hides the attribute score column and bar, and the picture column, according to
        /// the settings. Each column is placed right after the score column; with both on, the
        /// picture is placed second and takes that slot, moving the attribute column one to the
        /// right.
        /// </summary>
        private void UpdateVisibleColumnLayout()
        {
            if (AnalyseSettings.Current.ShowAttributeScore)
            {
                this.GalbeRelScoreColumn.Visible = true;
                this.GalbeRelScoreColumn.VisibleIndex = this.ScoreColumn.VisibleIndex + 1;

                this.AttributesScoreQualityProgressBarEditItem.Visibility = BarItemVisibility.Always;
            }
            else
            {
                this.GalbeRelScoreColumn.Visible = false;

                this.AttributesScoreQualityProgressBarEditItem.Visibility = BarItemVisibility.Never;
            }

            if (AnalyseSettings.Current.ShowPicture)
            {
                this.PictureColumn.Visible = true;
                this.PictureColumn.VisibleIndex = this.ScoreColumn.VisibleIndex + 1;
            }
            else
            {
                this.PictureColumn.Visible = false;
            }
        }

        /// <summary>
        /// Help page opened for this control.
        /// </summary>
        public string TopicId => "paragraph-view.html";

        /// <summary>
        /// Flags closing, sets the stop event and waits up to ten seconds for the update thread,
        /// but only if its loop ever ran; after the timeout disposal goes on without it.
        /// </summary>
        private void RawDataControl_Disposed(object sender, EventArgs e)
        {
            Interlocked.Exchange(ref this.closing, 1);

            if (this.isUpdateRowsThreadLoopStarted == 1)
            {
                this.stopEvent.Set();
                this.threadStoppedEvent.WaitOne(10000);
            }
        }

        /// <summary>
        /// Raises PreviewClicked only; any preview is left to subscribers.
        /// </summary>
        private void PreviewTreeButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.OnPreviewClicked();
        }
    }
}
