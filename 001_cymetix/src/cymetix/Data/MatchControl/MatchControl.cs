/*
 * Shows and edits the results of a match run in a WinForms user control with tabs for source data,
 * matched data (master-detail, single grid and row-to-row views), merge priorities, overwrite
 * rules and category-specific matching. Setting Project wires in the project's shared single-grid
 * view. IndexMatch then builds a ResultIndexer and runs read, index and match, reporting progress
 * through percentCompleted and a one-second timer. The caller hands that indexer to
 * RunAfterMatchingCompleted, which builds a ResultsOverwritter, binds every grid and raises
 * OnStatsDone and OnMatchDone. Grid edits, merges and overwrites write into the indexer's tables
 * or the project's helper objects, then refresh the views that show them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using cymetix.BarManager;
using cymetix.Data.MatchDefinition;
using cymetix.FuzzyDistances;
using cymetix.FuzzyDups;
using cymetix.GridModified;
using cymetix.XtraCopmonents;
using cymetix.XtraGridHelper;
using BrivoRia.BusinessLayer.GalbeRelMatching;
using BrivoRia.Core;
using BrivoRia.Core.Licensing;
using BrivoRia.Engine;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using GardeLio.DataMatch;
using ProductMatch.Common.UI.Contracts;
using GardeLio.DataMatch.Properties;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.UIHelpers;
using ProductMatch.Common.UI.Help;
using cymetix.Data.MatchControl;

namespace cymetix.Data.MatchControl
{
    /// <summary>
    ///  This is a second tab page called Match
    /// </summary>
    public class MatchControl : BaseUserControl, IEngineNotified, IControlHelp
    {
        /// <summary>
        /// Static, so every MatchControl shares one palette. It is indexed by data source id for
        /// cell backgrounds, the overwrite-rules dataset columns and the legend.
        /// </summary>
        private static DatasetsColors datasetsColors = new DatasetsColors();
        /// <summary>
        /// Pass number shown as "Pass: n". percentCompleted increments it whenever a reported
        /// percent drops below the previous one, and showTime uses it to weight the time estimate.
        /// </summary>
        private int passCounter = 0;
        /// <summary>
        /// Last percent reported by the indexer. IndexMatch resets it to 100 so that the first
        /// report of a run counts as pass 1.
        /// </summary>
        private int lastPercent;
        private int lastMIPercent;

        /// <summary>
        /// Message shown by the toolbar handlers when no match has run and Indexer is still null.
        /// </summary>
        private string indexNotInitialized
        {
            get
            {
                return "Please press the Match button on the Match definition tab";
            }
        }

        private string removeRecordFromDuplicateGroup
        {
            get
            {
                return "Remove record from duplicate group";
            }
        }

        /// <summary>
        /// When null, bindListAndGridIfNeeded rebinds the source grid. IndexMatch clears it before
        /// each run, so a new match always rebinds the input table.
        /// </summary>
        private VirtualListDynamic sourceVirtualList;
        /// <summary>
        /// Stored by IndexMatch. RunAfterMatchingCompleted gives it the finished indexer, but only
        /// when the run produced at least one group.
        /// </summary>
        private FinalExportControl updateMergeControl;
        /// <summary>
        /// Rebuilt from the current indexer by each bindRowToRowMatch call. It stays null until
        /// then, which rowToRowGridView_CustomDrawCell checks before colouring.
        /// </summary>
        private RowToRowMatchReport rowToRowMatchReport;
        /// <summary>
        /// The GridControl behind the project's shared single-grid view, taken in initSingleGrid.
        /// It is null until a non-null Project is assigned, which UnbindAllGrids checks.
        /// </summary>
        private GridControl singleGridControl = null;
        /// <summary>
        /// Session id last seen when the merge priorities grid changed visibility.
        /// </summary>
        private Guid? previousSessionId = null;
        private bool startDragAndDrop = false;
        private DataMatch.Project project;
        private ResultIndexer indexer;
        /// <summary>
        /// Rows of the group focused in the summary grid. bindDetails replaces it, and the
        /// matched-grid handlers read and edit it.
        /// </summary>
        private DataRowsHelper groupDataRows;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed every 1000 ms on a pool thread, so showTime
        /// marshals to the UI thread. It runs only while IndexMatch is working.
        /// </summary>
        private System.Timers.Timer elapsedTimer = new System.Timers.Timer(1000);
        /// <summary>
        /// Start of the current match run. showTime subtracts it from the current time to get
        /// elapsed time and the estimate.
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// Raised by RunAfterMatchingCompleted with a MatchStats built from the project and the
        /// indexer, for runs that were not cancelled.
        /// </summary>
        public StatsDoneDelegate OnStatsDone = null;
        private MatchDoneDelegate onMatchDone;
        public OverwriteDoneDelegate OnOverwriteDone = null;
        /// <summary>
        /// Placeholder until initSingleGrid replaces it with the project's SingleGrid view.
        /// Handlers compare against this reference to tell which grid raised an event.
        /// </summary>
        private GridViewFilteredExport singleGridView = new GridViewFilteredExport();
        /// <summary>
        /// Cell colours for data or transfer columns whose change-log entry points at the row
        /// itself. The constructor also fills the "original" legend swatch with them.
        /// </summary>
        private readonly Color originalBackColor = Color.FromArgb(7, 151, 255);
        private readonly Color originalForeColor = Color.FromArgb(255, 240, 237);
        /// <summary>
        /// Cell colours for values that differ from the row's DataRowVersion.Original. The
        /// constructor also fills the "changed" legend swatch with them.
        /// </summary>
        private readonly Color overwrittenBackColor = Color.FromArgb(255, 77, 12);
        private readonly Color overwrittenForeColor = Color.FromArgb(209, 223, 255);
        /// <summary>
        /// Indexers the category filter can switch between through SelectIndexerForOutput. This
        /// class only reads the list.
        /// </summary>
        private List<ResultIndexer> resultIndexers = new List<ResultIndexer>();

        /// <summary>
        /// Owns the bar manager and tooltip controller; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl mainXtraTabControl;
        private DevExpress.XtraTab.XtraTabPage sourceXtraTabPage;
        private DevExpress.XtraTab.XtraTabPage matchedXtraTabPage;
        private DevExpress.XtraEditors.PanelControl panelControlProgress;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraEditors.LabelControl passCountlabelControl;
        private DevExpress.XtraEditors.LabelControl recordsLabelControl;
        private DevExpress.XtraGrid.GridControl sourceGridControl;
        private GridViewFilteredExport sourceGridView;
        private DevExpress.XtraGrid.GridControl matchedGridControl;
        private GridViewFilteredExport matchedGridView;
        /// <summary>
        /// Public so the host can reach the bars; BarAndDockingController sets its Controller.
        /// </summary>
        public DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraGrid.GridControl summaryGridControl;
        private GridViewFilteredExport summaryGridView;
        private DevExpress.XtraTab.XtraTabControl viewsXtraTabControl;
        private DevExpress.XtraTab.XtraTabPage masterDetailXtraTabPage;
        private DevExpress.XtraTab.XtraTabPage singleGridXtraTabPage;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraTab.XtraTabPage rowToRowXtraTabPage;
        private DevExpress.XtraGrid.GridControl rowToRowGridControl;
        private GridViewFilteredExport rowToRowGridView;
        private DevExpress.XtraEditors.LabelControl timeLabelControl;
        private DevExpress.XtraBars.BarButtonItem exportBarButtonItem;
        private DevExpress.XtraEditors.CheckButton cancelCheckButton;
        private DevExpress.XtraBars.BarButtonItem undoBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem margeBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem selectAllExceptMasterBarButtonItem;
        private DevExpress.XtraEditors.LabelControl infoLabelControl;
        private DevExpress.XtraBars.BarButtonItem overwriteBarButtonItem;
        private DevExpress.Utils.ToolTipController toolTipController;
        /// <summary>
        /// LowerBar carries the toolbar buttons. TopBar stays empty and is hidden in the
        /// constructor.
        /// </summary>
        public DevExpress.XtraBars.Bar LowerBar;
        public DevExpress.XtraBars.Bar TopBar;
        private DevExpress.XtraBars.BarButtonItem mergeMasterOnlyBarButtonItem;
        private DevExpress.XtraTab.XtraTabPage mergePrioritiesXtraTabPage;
        private DevExpress.XtraGrid.GridControl mergePrioritiesGridControl;
        private GridViewFilteredExport mergePrioritiesGridView;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton moveDownSimpleButton;
        private DevExpress.XtraEditors.SimpleButton moveUpSimpleButton;
        private DevExpress.XtraEditors.PanelControl topPanelControl;
        private DevExpress.XtraEditors.CheckEdit useMasterDataSetCheckEdit;
        private DevExpress.XtraEditors.LabelControl estimatedLabelControl;
        private DevExpress.XtraEditors.PanelControl miscPanelControl;
        private DevExpress.XtraEditors.CheckEdit addFieldNamesToCommentsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit createCommmentsCheckEdit;
        private DevExpress.XtraBars.BarButtonItem analyzeBarButtonItem;
        private DevExpress.XtraEditors.PanelControl mergePanelControl;
        private DevExpress.XtraEditors.CheckButton cancelPrioritiesCheckButton;
        private DevExpress.XtraEditors.LabelControl prioritiesTimeLabelControl;
        private DevExpress.XtraEditors.ProgressBarControl prioritiesProgressBarControl;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LabelControl matchDefinitionLegendLabelControl;
        private DevExpress.XtraBars.BarButtonItem overwriteMasterBarButtonItem;
        private GridSelectionControl singleGridSelectionControl;
        private DevExpress.XtraTab.XtraTabPage overwriteRulesXtraTabPage;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraGrid.GridControl resultsOverwritterGridControl;
        private GridViewFilteredExport resultsOverwritterGridView;
        private DevExpress.XtraEditors.SimpleButton overwriteSimpleButton;
        private DevExpress.XtraEditors.PanelControl overwriteRecordsPanelControl;
        private DevExpress.XtraEditors.CheckButton CheckButton;
        private DevExpress.XtraEditors.LabelControl resultsOverwriterTimeLabelControl;
        private DevExpress.XtraEditors.ProgressBarControl resultsOverwritterProgressBarControl;
        private DevExpress.XtraEditors.CheckEdit advancedOverwriteOptionsCheckEdit;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl moveUpDownPanelControl;
        private DevExpress.XtraEditors.SimpleButton moveRowDownSimpleButton;
        private DevExpress.XtraEditors.SimpleButton moveRowUpSimpleButton;
        private DevExpress.XtraEditors.SimpleButton determineMasterRecordSimpleButton;
        private DevExpress.XtraEditors.LabelControl dataSetsLegendLabelControl;
        private GridSelectionControl resultsOverwritterGridSelectionControl;
        private System.Windows.Forms.Panel originalColorPanel;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Panel overwrittenColorPanel;
        private DevExpress.XtraEditors.PanelControl overwrittenLegendPanelControl;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// Switches the displayed indexer among ResultIndexers by position. The constructor hides
        /// it together with its label.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit CategoryFilterComboBox;
        private DevExpress.XtraTab.XtraTabPage galbeRelMatchedTabPage;
        private DevExpress.XtraEditors.PanelControl panelControlProgressBar;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.PanelControl panelControlResultsGrid;
        private DevExpress.XtraGrid.GridControl galbeRelMatchedDataGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView galbeRelMatchedDataView;
        /// <summary>
        /// Shows the state text passed to miPercentCompleted by the category matcher.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl MIMatchingStateLabel;

        /// <summary>
        /// Builds the designer controls first, because every later line uses fields that
        /// InitializeComponent creates. It then adjusts the export button for the licence state,
        /// colours the overwrite legend and hides the parts of the UI not used on this tab.
        /// </summary>
        public MatchControl()
        {
            this.InitializeComponent();

            //Disabe export button if Evaluation version
            if (!Registration.Registered) 
            {
                // Relies on the export button's SuperTip having at least one item, which
                // InitializeComponent adds before this runs.
                this.exportBarButtonItem.Enabled = false;
                (this.exportBarButtonItem.SuperTip.Items[0] as ToolTipItem).Text += " (disabled in evaluation version)";
            }

            // The overwrite legend stays hidden until an overwrite or master-record determination
            // runs; undo hides it again.
            this.overwrittenLegendPanelControl.Visible = false;
            this.originalColorPanel.BackColor = this.originalBackColor;
            this.overwrittenColorPanel.BackColor = this.overwrittenBackColor;

            BarManagerHelper.AlterCommonProperties(this.TopBar);
            BarManagerHelper.AlterCommonProperties(this.LowerBar);

            // The timer only starts in IndexMatch and is stopped in its finally block and at the
            // end of RunAfterMatchingCompleted.
            this.elapsedTimer.Enabled = false;
            this.elapsedTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.elapsedTimer_Elapsed);

            //Hide the tool bar. We don't want the user to get confused by the double tool bar on the match tab.
            this.barDockControlTop.Visible = false;
            // The buttons live on LowerBar, so hiding TopBar and its dock leaves a single tool bar
            // visible.
            this.TopBar.Visible = false;
            // The info label and the category filter with its label stay hidden unless other code
            // shows them.
            this.infoLabelControl.Visible = false;
            this.CategoryFilterComboBox.Visible = false;
            this.labelControl3.Visible = false;
        }

        //This function is currently not implemented.
        public void EngineNotification(EngineNotification notification)
        {

        }

        /// <summary>
        /// The project properties.
        /// </summary>
        public DataMatch.Project Project
        {
            // Returns the project last assigned, which may be null before the host sets it.
            get { return this.project; }
            // A non-null value rewires the single grid from the project's grids, copies project
            // settings into the check boxes and subscribes to master-source removal. Assigning
            // null only clears the field and leaves the previous wiring in place.
            set
            {
                this.project = value;
                if (this.project != null)
                {
                    this.initSingleGrid();
                    this.syncControls();
                    this.setMasterSourceRemoveEventHandler();
                }
            }
        }

        /// <summary>
        /// Subscribes only while the project has no handler for OnMasterDataSourceRemoved, so
        /// repeated Project assignments do not stack copies. The handler empties the
        /// category-specific grid and its columns.
        /// </summary>
        private void setMasterSourceRemoveEventHandler()
        {
            if (this.project != null && this.project.OnMasterDataSourceRemoved == null)
            {
                this.project.OnMasterDataSourceRemoved += () => 
                {
                    this.galbeRelMatchedDataGrid.DataSource = null;
                    this.galbeRelMatchedDataView.Columns.Clear();
                };
            }
        }

        /// <summary>
        /// Copies three project settings into their check boxes. Setting Checked raises the
        /// CheckedChanged handlers, which write the same values back into the project, so the two
        /// stay in step.
        /// </summary>
        private void syncControls()
        {
            if (this.Project != null)
            {
                this.useMasterDataSetCheckEdit.Checked = this.project.MasterRecordAssignment.RestrictToMasterDataSource;
                this.createCommmentsCheckEdit.Checked = this.project.AddCommentsWhenMerge;
                this.addFieldNamesToCommentsCheckEdit.Checked = this.project.AddFieldNamesToCommentWhenMerge;
            }
        }

        /// <summary>
        /// The indexer to run the pass stats, and match
        /// </summary>
        public ResultIndexer Indexer
        {
            get { return indexer; }
            // Assigned by IndexMatch with each new run and by SelectIndexerForOutput. Most
            // handlers check it against null before use.
            set { indexer = value; }
        }

        /// <summary>
        /// Group rows currently bound to the matched grid in the master-detail view.
        /// </summary>
        public cymetix.XtraGridHelper.DataRowsHelper GroupDataRows
        {
            get { return this.groupDataRows; }
            set { this.groupDataRows = value; }
        }

        public BarAndDockingController BarAndDockingController
        {
            // Write-only; passes the host's bar and docking controller straight to barManager.
            set { this.barManager.Controller = value; }
        }

        public DateTime StartTime
        {
            // Set at the start of IndexMatch; showTime measures elapsed time from it.
            get { return this.startTime; }
            set { this.startTime = value; }
        }

        public List<ResultIndexer> ResultIndexers
        {
            // Returns the live list, so callers can add indexers that the category filter then
            // selects by position.
            get { return this.resultIndexers; }
        }

        /// <summary>
        /// Asks for confirmation, removes the row through the indexer and then refreshes every view
        /// that shows group membership: the single grid, the summary, the details and the
        /// row-to-row report.
        /// </summary>
        private void removeRowFromDuplicates(DataRow dataRowToRemove)
        {
            if (DevExpress.XtraEditors.XtraMessageBox.Show("This will remove this record from the duplicate/match group, click ok to continue.", "Warning", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                this.Indexer.RemoveRowFromDuplicates(dataRowToRemove);

                this.singleGridView.RefreshData();

                // The focus handle is saved before RefreshData. Re-focusing the same handle raises
                // no FocusedRowChanged event, so the handler is called directly to rebind the
                // details of the group now at that position.
                int lastFocusedRowHandle = this.summaryGridView.FocusedRowHandle;
                this.summaryGridView.RefreshData();
                this.summaryGridView_FocusedRowChanged(this.summaryGridView, new FocusedRowChangedEventArgs(lastFocusedRowHandle, lastFocusedRowHandle));

                //Update row to score report
                this.bindRowToRowMatch();
            }
        }

        /// <summary>
        /// Moves the project's shared single-grid view and its GridControl onto the Single Grid tab
        /// page. It also hooks the tooltip, edit and cell-colouring handlers onto that view.
        /// </summary>
        private void initSingleGrid()
        {
            // The view comes from the project, so grid settings and saved filters belong to the
            // project rather than to this control.
            this.singleGridView = this.Project.ProjectGrids[GridNames.SingleGrid];
            this.singleGridSelectionControl.GridView = this.singleGridView;
            this.singleGridView.MouseMove += new MouseEventHandler(this.matchedGridView_MouseMove);
            this.singleGridControl = this.singleGridView.GridControl;
            this.singleGridXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.singleGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.singleGridView)).BeginInit();
            // Clears the page, including the selection control added by the designer, so both the
            // grid and the selection control are added back here.
            this.singleGridXtraTabPage.Controls.Clear();
            this.singleGridXtraTabPage.Controls.Add(this.singleGridControl);
            this.singleGridXtraTabPage.Controls.Add(this.singleGridSelectionControl);
            // 
            // singleGridControl
            // 
            this.singleGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // Dock Fill below overrides the fixed location and size once layout resumes.
            this.singleGridControl.EmbeddedNavigator.Name = "";
            this.singleGridControl.Location = new System.Drawing.Point(0, 0);
            this.singleGridControl.Size = new System.Drawing.Size(855, 498);
            this.singleGridControl.TabIndex = 0;
            this.singleGridView.GridControl = this.singleGridControl;
            //
            //
            // singleGridView
            //
            this.singleGridView.OptionsView.ColumnAutoWidth = false;
            // Same role as matchedGridView's handlers: edits to reserved columns go into the
            // result table, and cells are coloured by commonGridCellColorizing.
            this.singleGridView.CellValueChanging += new CellValueChangedEventHandler(singleGridView_CellValueChanging);
            this.singleGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.singleGridView_CustomDrawCell);
            this.singleGridXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.singleGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.singleGridView)).EndInit();
        }
        /// <summary>
        /// Goes thru the columns in the control and formats them for the results grid.
        /// </summary>
        private void adjustGridColumns(GridControl gridControl)
        {
            // Formats a result grid: tall, wrapped headers with no group panel, and all columns
            // read-only except three check-box positions. In multi-data-source mode it hides the
            // ids and moves Data Source to the front. Each score column gets a progress bar and
            // its definition's header colour. Views[0] must be an XtraGridModified.
            XtraGridModified xtraGridView = gridControl.Views[0] as XtraGridModified;
            xtraGridView.ColumnPanelRowHeight = 50; // The height of the row for the columns.
            xtraGridView.Appearance.HeaderPanel.TextOptions.WordWrap = WordWrap.Wrap; // Wrap the text of the columns.
            
            xtraGridView.OptionsView.ShowGroupPanel = false; //Don't show the group header panel, it's not usefull.

            // With no columns yet bound, the column formatting is skipped; the check-box
            // conversion and header handlers still run.
            if (xtraGridView.Columns.Count > 0)
            {
                XtraGridHelper.MiscRoutines.MakeColumnsReadOnly(xtraGridView); //Make all the columns read only.
                xtraGridView.Columns[0].Visible = false; //Hide this column, it's always False. During import the coorects all get imported as false.

                //Modify grid for MultiDataSource match run
                if (GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.UseMultiDataSourceMatchOnMatch)
                {
                    // In multi-data-source mode the "Data Source" column takes visible position 0
                    // while column 2 and "Source Id" are hidden.
                    xtraGridView.Columns[2].Visible = false;
                    for(int i = 0; i < xtraGridView.Columns.Count; i++)
                    {
                        if (xtraGridView.Columns[i].FieldName == "Source Id")
                        {
                            xtraGridView.Columns[i].Visible = false;
                        }
                        if (xtraGridView.Columns[i].FieldName == "Data Source")
                        {
                            xtraGridView.Columns[i].VisibleIndex = 0;
                        }
                    }
                }

                // Positions 6 to 8 stay editable after MakeColumnsReadOnly above. The
                // CellValueChanging handlers write back only edits made to the NotDuplicate,
                // Master and Selected reserved columns.
                XtraGridHelper.MiscRoutines.MakeColumnEditable(xtraGridView, 6); // Makes this column's checkboxes editable
                XtraGridHelper.MiscRoutines.MakeColumnEditable(xtraGridView, 7); // Makes this column's checkboxes editable
                XtraGridHelper.MiscRoutines.MakeColumnEditable(xtraGridView, 8); // Makes this column's checkboxes editable
            }
            XtraGridHelper.MiscRoutines.ConvertBooleanColumnsToCheckBoxes(xtraGridView); //convert checkboxes
            // Removing before adding keeps a single subscription. adjustGridColumns runs several
            // times on the same view (bindDetails, bindSingleGrid, RunAfterMatchingCompleted, the
            // rebuild methods), and each added copy would draw the header again.
            xtraGridView.CustomDrawColumnHeader -= new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler
                (XtraGridHelper.MiscRoutines.GridView_CustomDrawColumnHeader);
            xtraGridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler
                (XtraGridHelper.MiscRoutines.GridView_CustomDrawColumnHeader); //Increase the column headers to fit text that wraps.

            xtraGridView.CustomDrawColumnHeader -= new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gridView_DrawColumnHeaderOnDataColumns);
            xtraGridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gridView_DrawColumnHeaderOnDataColumns);

            //Disable column dragging off the grid.
            DataGridColumnsHelper.DisableColumnsDropOut(xtraGridView);

            //Add the progress bar colors.
            for (int i = 0; i < this.Indexer.ScoreColumnInfos.Count; i++)
            {
                ScoreColumnInfo scoreColumnInfo = this.Indexer.ScoreColumnInfos[i];
                int resultTableIndex = scoreColumnInfo.ResultTableIndex;

                //Increase the size of the label os every column from the level of definition that the score is for above the progress bar.
                if (xtraGridView.Columns.Count > 0)
                {
                    GridColumn gridColumn = xtraGridView.Columns[resultTableIndex];
                    // Header colours come from the match definition that produced this score, so
                    // each score column matches the legend squares drawn in
                    // miscPanelControl_Paint.
                    MultipleMatchDefinitions.GridHeaderColors gridHeaderColors = MultipleMatchDefinitions.GetDefinitionColor(scoreColumnInfo.MatchDefinitionIndex);
                    gridColumn.AppearanceHeader.BackColor = gridHeaderColors.BackColor;
                    gridColumn.AppearanceHeader.BackColor2 = gridHeaderColors.BackColor2;
                    gridColumn.AppearanceHeader.ForeColor = gridHeaderColors.ForeColor;

                    // Total and per-definition total scores get bold headers so they stand out
                    // from the per-field scores.
                    if (scoreColumnInfo.ScoreType == ScoreColumnInfo.ScoreTypes.Total || scoreColumnInfo.ScoreType == ScoreColumnInfo.ScoreTypes.MatchDefinitionTotal)
                    {
                        gridColumn.AppearanceHeader.Font = new Font(gridColumn.AppearanceHeader.Font, FontStyle.Bold);
                    }

					// Default progress-bar editor. It may be replaced just below, and the
					// display-text handler and Tag go on whichever editor is assigned last.
					RepositoryItemProgressBar repositoryItemProgressBar = XtraGridHelper.MiscRoutines.SetColumnAsProgressbar(xtraGridView, resultTableIndex);

                    //This is to highlight soundex type columns.
                    if (i > 0 && scoreColumnInfo.InputColumn != null)
                    {
                        if (scoreColumnInfo.Algo == Field.AlgoTypes.SoundEx)
                        {
                            repositoryItemProgressBar = XtraGridHelper.MiscRoutines.SetColumnAsProgressbar(xtraGridView, resultTableIndex, "iMaginary", Color.White, Color.Black, false, true);
                        }
                        else if (scoreColumnInfo.Algo == Field.AlgoTypes.Numeric)
                        {
                            repositoryItemProgressBar = XtraGridHelper.MiscRoutines.SetColumnAsProgressbar(xtraGridView, resultTableIndex, "Money Twins", Color.White, Color.Black, false, true);
                        }
                    }

                    repositoryItemProgressBar.CustomDisplayText += new CustomDisplayTextEventHandler(repositoryItemProgressBar_CustomDisplayText);
                    // Tag keeps the result table index with the editor instance.
                    repositoryItemProgressBar.Tag = resultTableIndex;
                }
            }
        }

        /// <summary>
        /// Hides the text of a score bar when the boxed value is the int 0. Values of any other
        /// type, or non-zero ints, keep their default text.
        /// </summary>
        private void repositoryItemProgressBar_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value is int && (int)e.Value == 0)
            {
                e.DisplayText = "";
            }
        }

        /// <summary>
        /// Places a 12×12 gradient square for one match definition in a column header, stepping 13
        /// pixels per definition index and wrapping to a second row 35 pixels lower. Example with
        /// header width 60: index 2 gives square 27, which is no more than 48, so it is drawn at
        /// x+27, y+5. Index 5 gives 66, which is over 48, so it is drawn at x+18, y+35.
        /// </summary>
        private void drawDefinitionImageInColumnHeader(ColumnHeaderCustomDrawEventArgs e, int matchDefinitionIndex)
        {
            //Determine the color start position based on matchdefinitions. 13 pixel each.
            int square = 1 + 13 * matchDefinitionIndex;
            int y;
            if (square > e.Bounds.Width - 12) // 12 width of square
            {
                y = e.Bounds.Y + 35;
                square = square - (e.Bounds.Width - 12);
            }
            else
            {
                y = e.Bounds.Y + 5;
            }

            Rectangle rectangle = new Rectangle(e.Bounds.X + square, y, 12, 12);
			MultipleMatchDefinitions.GridHeaderColors gridHeaderColors = MultipleMatchDefinitions.GetDefinitionColor(matchDefinitionIndex);
            // The brush spans the full 12-pixel square. After Inflate(-1,-1) only the inner 10×10
            // area is filled, leaving a one-pixel margin.
            System.Drawing.Brush brush = e.Cache.GetGradientBrush(rectangle, gridHeaderColors.BackColor, gridHeaderColors.BackColor2, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            rectangle.Inflate(-1, -1);
            e.Graphics.FillRectangle(brush, rectangle);
        }

        /// <summary>
        /// Custom header painting for columns that map to an input data column. It draws a plain
        /// WhiteSmoke header with a 3D border and one coloured square per match definition selected
        /// on that field, then the caption and glyphs. Other columns, and any column during a drag,
        /// fall through to default drawing.
        /// </summary>
        private void gridView_DrawColumnHeaderOnDataColumns(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // While a column is being dragged, default drawing is used so the dragged header is
            // painted normally.
            if (e.Column == null || DataGridColumnsHelper.IsDragAndDropStarted)
            {
                return;
            }

            //This is wrapped in a check to see if this is a input column.
			DataColumnInfo dataColumnInfo = this.Indexer.DataColumnInfos.GetDataColumnInfoFromResultTableIndex(e.Column.AbsoluteIndex);
            if (dataColumnInfo != null)
            {
                Rectangle rectangle = e.Bounds;
                ControlPaint.DrawBorder3D(e.Graphics, e.Bounds);
                System.Drawing.Brush brush = e.Cache.GetGradientBrush(rectangle, Color.WhiteSmoke, Color.WhiteSmoke, e.Column.AppearanceHeader.GradientMode);
                rectangle.Inflate(-1, -1);
                e.Graphics.FillRectangle(brush, rectangle);

                //Draw the color square of what definitions were run on that column.
                List<int> matchDefinitionIndexes = dataColumnInfo.InputColumn.GetSelectedMatchDefinitionIndexes();
                for (int i = 0; i < matchDefinitionIndexes.Count; i++)
                {
                    this.drawDefinitionImageInColumnHeader(e, matchDefinitionIndexes[i]);
                }

                //Draw the Header Caption Text.
                e.Appearance.DrawString(e.Cache, e.Info.Caption, e.Info.CaptionRect);
                // Inner elements carry the sort and filter glyphs; they must be drawn manually
                // because Handled suppresses the default painter.
                foreach (DrawElementInfo drawElementInfo in e.Info.InnerElements)
                {
                    ObjectPainter.DrawObject(e.Cache, drawElementInfo.ElementPainter, drawElementInfo.ElementInfo);
                }
                // Stops the grid from painting the default header over the custom one.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Determine the exact matches and the fuzzy matches
        /// </summary>
        public ResultIndexer IndexMatch(
            FinalExportControl updateMergeControl, 
            float fuzzyLevel, 
            float fastCandidateLevel,
            bool excludeRecordsWhereAnyFieldHasMatchScoreZero,
            bool findDuplicatesWithinDifferentTablesOnly,
            List<string> selectedCategoriesNames)
        {
            // Both here and just before ReadData, the source list is cleared so the next
            // RunAfterMatchingCompleted rebinds the source grid from the new input table.
            if (this.Indexer != null)
            {
                this.sourceVirtualList = null;
            }

            // With no project, nothing runs and the current Indexer, possibly null, is returned
            // unchanged.
            if (this.Project != null)
            {
                this.updateMergeControl = updateMergeControl;
                // The pass label is restored in finally, so a finished or failed run leaves the
                // label as it was before the run.
                string savedPassLabel = this.passCountlabelControl.Text;
                try
                {
                    this.StartTime = DateTime.Now;
                    
                    // Detaches every result grid from the previous run's tables before the new
                    // indexer replaces them.
                    this.UnbindAllGrids();
                    //Process shows the elapsed time
                    this.elapsedTimer.Enabled = true;
                    // Clears any earlier cancel request; percentCompleted reads this button during
                    // the run.
                    this.cancelCheckButton.Checked = false;

                    //Update user interface
                    this.mainXtraTabControl.SelectedTabPage = this.sourceXtraTabPage;
                    this.cancelCheckButton.Focus();
                    this.progressBarControl.Visible = true;

                    // Retrieve Master Data Source from DataBase to be sure that we always have correct merge priority
                    this.Project.GetMasterDataSource();

                    // The project reader is executed before the ResultIndexer is built from the
                    // project's index mode, total record count and master record assignment.
                    this.Project.ExecuteReader(string.Empty, true);
                    this.Indexer = new ResultIndexer(this.project, this.project.IndexMode, this.project.TotalRecordCount, fuzzyLevel, fastCandidateLevel, this.project.MasterRecordAssignment, selectedCategoriesNames);
                    this.Indexer.ExcludeRecordsWhereAnyFieldHasMatchScoreZero = excludeRecordsWhereAnyFieldHasMatchScoreZero;
                    this.Indexer.FindDuplicatesWithinDifferentTablesOnly = findDuplicatesWithinDifferentTablesOnly;
                    //Point to a delegate that will show records read as they go thru pass 1.
                    this.Indexer.OnSqlReadBlockCompleted += new ResultIndexer.SqlReadBlockCompletedDelegate(sqlReadBlockCompleted);
                    //Point to a delegate that will show total records after they are read in.
                    this.Indexer.OnSqlReadCompleted += new ResultIndexer.SqlReadCompletedDelegate(readCompleted);

                    //Progress Bar, to show percent comlete
                    this.Indexer.OnIndexPercentCompleted += new ResultIndexer.PercentCompletedDelegate(percentCompleted);
                    // Index and match progress share one handler. A percent lower than the
                    // previous one marks the start of the next pass, which feeds the pass label
                    // and the estimate in showTime.
                    this.Indexer.OnMatchPercentCompleted += new ResultIndexer.PercentCompletedDelegate(percentCompleted);

                    // Corrects the "unable to open large table" error. This happens when you run multiple matches afte each other.
                    this.sourceVirtualList = null;

                    // The order is fixed: ReadData fills the input, DoIndex builds the index and
                    // DoMatch scores candidates. The pass counter is reset between reading and
                    // indexing so only index and match passes are counted.
                    this.Indexer.ReadData();
                    this.passCounter = 0;
                    this.lastPercent = 100; //Start with the last percent comlete as 100% as we need to determine the first pass every time we match.

                    // All three steps run synchronously on the calling thread. The UI stays
                    // responsive only through the DoEvents calls in the progress handlers.
                    this.progressBarControl.Visible = true;
                    this.Indexer.DoIndex();
                    this.Indexer.DoMatch();
                }
                catch (Exception ex)
                {
                    string mes = ex.Message;
                    DevExpress.XtraEditors.XtraMessageBox.Show(mes, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Runs on success, failure and cancellation alike: it hides the bar, restores
                    // the label and stops the timer.
                    this.progressBarControl.Visible = false;
                    this.passCountlabelControl.Text = savedPassLabel;
                    this.elapsedTimer.Enabled = false;
                }
            }
            // The caller passes this indexer to RunAfterMatchingCompleted to bind the result
            // grids.
            return this.Indexer;
        }

        /// <summary>
        /// Runs category-specific matching synchronously and shows its table grouped by the first
        /// column. Column 4 gets a 0–100 percent bar, and the category's required attributes get
        /// green, bold headers. A null matcher does nothing.
        /// </summary>
        public void GalbeRelMatch(BrivoRia.BusinessLayer.GalbeRelMatching.GalbeRelMatcher miMatcher)
        {
            if (miMatcher != null)
            {
                // The progress handler is attached for this run only and removed at the end.
                miMatcher.MIMatchingPercentCompleted += new GalbeRelMatcher.MIPercentCompletedDelegate(miPercentCompleted);
                this.panelControlProgressBar.Visible = true;
                this.mainXtraTabControl.SelectedTabPage = this.galbeRelMatchedTabPage;
                // Clearing columns and data source first lets the grid build columns for the new
                // result table's layout.
                this.galbeRelMatchedDataView.Columns.Clear();
                this.galbeRelMatchedDataGrid.DataSource = null;
                miMatcher.MIMatch();
                this.panelControlProgressBar.Visible = false;
                this.galbeRelMatchedDataGrid.DataSource = miMatcher.ResultTable;
                // Grouping and the progress-bar editor use column positions 0 and 4, so they
                // depend on the layout of the matcher's ResultTable.
                this.galbeRelMatchedDataView.Columns[0].GroupIndex = 0;

                RepositoryItemProgressBar repositoryItemProgressBar = new RepositoryItemProgressBar();
                repositoryItemProgressBar.PercentView = true;
                repositoryItemProgressBar.ShowTitle = true;
                repositoryItemProgressBar.Minimum = 0;
                repositoryItemProgressBar.Maximum = 100;
                repositoryItemProgressBar.Step = 1;
                repositoryItemProgressBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                repositoryItemProgressBar.LookAndFeel.UseDefaultLookAndFeel = false;
                repositoryItemProgressBar.StartColor = Color.Gold;
                repositoryItemProgressBar.EndColor = Color.ForestGreen;
                repositoryItemProgressBar.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;

                // The view outlives each run, so the count summary is added only the first time to
                // avoid duplicate group summaries.
                if(this.galbeRelMatchedDataView.GroupSummary.Count == 0)
                {
                    GridGroupSummaryItem groupSummaryItem = new GridGroupSummaryItem();
                    groupSummaryItem.FieldName = "Source Item";
                    groupSummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                    this.galbeRelMatchedDataView.GroupSummary.Add(groupSummaryItem);
                }

                this.galbeRelMatchedDataView.Columns[4].ColumnEdit = repositoryItemProgressBar;

                List<string> requiredAttributes = miMatcher.GetRequiredAttributeNamesForCategory(miMatcher.CategoryForMatching);
                foreach (string requiredAttributeName in requiredAttributes)
                {
                    // Attributes without a column of the same name in the result table are
                    // skipped.
                    if (this.galbeRelMatchedDataView.Columns[requiredAttributeName] != null)
                    {
                        this.galbeRelMatchedDataView.Columns[requiredAttributeName].AppearanceHeader.ForeColor = Color.Green;
                        this.galbeRelMatchedDataView.Columns[requiredAttributeName].AppearanceHeader.FontStyleDelta = FontStyle.Bold;
                    }
                }

                this.galbeRelMatchedDataView.RefreshData();

                //Unsubscribe
                if (miMatcher.MIMatchingPercentCompleted != null)
                {
                    miMatcher.MIMatchingPercentCompleted -= new GalbeRelMatcher.MIPercentCompletedDelegate(miPercentCompleted);
                }
            }
        }

        /// <summary>
        /// Checks the scoring setup of the chosen category. At least one attribute must be
        /// required, no required attribute may have a score near zero, and all scores must add up
        /// to 100 within 0.001. A category missing from MatchingCategories passes unchecked.
        /// Example: required 60 plus optional 40 is valid, while required 50, required 0 and
        /// optional 50 fails the score rule.
        /// </summary>
        public bool ValidateMatchingParameters(GalbeRelMatcher miMatcher)
        {
            bool valid = true;

            // With no category chosen, the method reports and returns false before any other
            // check.
            if (miMatcher.CategoryForMatching == null)
            {
                System.Windows.Forms.MessageBox.Show("Please select some category for mathcing!", "Input Data Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (miMatcher != null && miMatcher.MatchingCategories.ContainsKey(miMatcher.CategoryForMatching))
            {
                System.Text.StringBuilder sb = new StringBuilder();
                //check attributes
                MatchingAttributes attrs = miMatcher.MatchingCategories[miMatcher.CategoryForMatching];
                bool scoresOK = true;
                bool totalOK = true;
                int requiredModeCount = 0;
                double attributeSum = 0.0d;
                foreach (MatchingAttribute attr in attrs.Attributes)
                {
                    attributeSum += attr.Score;
                    if (attr.IsRequired)
                    {
                        requiredModeCount++;
                        // A score below 0.001 in absolute value counts as missing, so 0 or 0.0005
                        // fails.
                        if (Math.Abs(attr.Score) < 0.001)
                        {
                            scoresOK = false;
                        }
                    }
                }

                bool atLeastOneAttributeIsRequired = requiredModeCount > 0;
                // A total of 99.9995 passes; 99.99 fails.
                totalOK = Math.Abs(attributeSum - 100.0d) < 0.001;
                valid = atLeastOneAttributeIsRequired && scoresOK && totalOK;
                // Numbers the failed checks in the message, so with two failures they read "1)"
                // and "2)".
                int errNum = 0;
                if (!valid)
                {
                    sb.Append("Please check Input Data correctness:");
                }
                if (!atLeastOneAttributeIsRequired)
                {
                    errNum++;
                    sb.AppendFormat("{0} {1}) Please select at least one required attribute!", System.Environment.NewLine, errNum);
                }
                if (!scoresOK)
                {
                    errNum++;
                    sb.AppendFormat("{0} {1}) Please specify the score for all the required attributes!", System.Environment.NewLine, errNum);
                }
                if (!totalOK)
                {
                    errNum++;
                    sb.AppendFormat("{0} {1}) Total score should be equal to 100%!", System.Environment.NewLine, errNum);
                }

                if (!valid)
                {
                    System.Windows.Forms.MessageBox.Show(sb.ToString(), "Input Data Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return valid;
        }

        /// <summary>
        /// Detaches the handler before unchecking so that showAdvancedMasterRecordControls is not
        /// run by the reset, then reattaches it.
        /// </summary>
        public void ResetControls()
        {
            this.advancedOverwriteOptionsCheckEdit.CheckedChanged -= new EventHandler(this.advancedOverwriteOptionsCheckEdit_CheckedChanged);
            this.advancedOverwriteOptionsCheckEdit.Checked = false;
            this.advancedOverwriteOptionsCheckEdit.CheckedChanged += new EventHandler(this.advancedOverwriteOptionsCheckEdit_CheckedChanged);
        }

        delegate void PercentChangedCallback(TimeSpan elapsed, double percent);
        /// <summary>
        /// Updates the master-priority time label and bar. A call from a worker thread is re-issued
        /// on the UI thread through Invoke. Convert.ToInt32 rounds half to even, so 49.5 becomes 50
        /// and 50.5 becomes 50.
        /// </summary>
        private void onPrioritiesPercentChanged(TimeSpan elapsed, double percent)
        {
            if (this.InvokeRequired)
            {
                PercentChangedCallback d = new PercentChangedCallback(onPrioritiesPercentChanged);
                this.Invoke(d, new object[] { elapsed, percent });
            }
            else
            {
                this.prioritiesTimeLabelControl.Text = "Time: " + this.formatedTime(elapsed);
                this.prioritiesProgressBarControl.Position = Convert.ToInt32(percent);
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Same marshalling as the priorities handler, for the overwrite progress controls.
        /// RunAfterMatchingCompleted subscribes it to each new ResultsOverwritter.
        /// </summary>
        private void onResultsOverwritterPercentChanged(TimeSpan elapsed, double percent)
        {
            if (this.InvokeRequired)
            {
                PercentChangedCallback d = new PercentChangedCallback(onResultsOverwritterPercentChanged);
                this.Invoke(d, new object[] { elapsed, percent });
            }
            else
            {
                this.resultsOverwriterTimeLabelControl.Text = "Time: " + this.formatedTime(elapsed);
                this.resultsOverwritterProgressBarControl.Position = Convert.ToInt32(percent);
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Binds the project's ResultsOverwritter, keeping any saved column settings. It sets
        /// widths and tooltips, adds the combo editors and locks the Name column. The lookups by
        /// caption require the overwriter to expose these exact column names.
        /// </summary>
        private void bindResultsOverwritter()
        {
            XtraGridHelper.MiscRoutines.AssignDataSourceAndPreserveColumnsSettings(this.resultsOverwritterGridControl, new VirtualListDynamic(this.Project.ResultsOverwritter));
            this.resultsOverwritterGridSelectionControl.GridView = this.resultsOverwritterGridView;
            this.resultsOverwritterGridView.ColumnPanelRowHeight = 50;
            this.resultsOverwritterGridView.Appearance.HeaderPanel.TextOptions.WordWrap = WordWrap.Wrap;

            for (int i = 0; i < this.resultsOverwritterGridView.Columns.Count; i++)
            {
                int tag;
                // The out tag carries the data source index of a dataset column; the custom draw
                // handler uses it for colours.
                if (this.project.ResultsOverwritter.GetColumType(i, out tag) == ResultsOverwritter.ColumnTypes.Dataset)
                {
                    this.resultsOverwritterGridView.Columns[i].Width = 90;
                }
            }

            this.resultsOverwritterGridView.Columns["Name"].Width = 150;
            this.resultsOverwritterGridView.Columns["Inherit the Rule"].Width = 100;
            this.resultsOverwritterGridView.Columns["Operation"].Width = 80;
            this.resultsOverwritterGridView.Columns["Master Record Assignment"].Width = 80;
            this.resultsOverwritterGridView.Columns["Overwrite Only Empty Values"].Width = 100;
            
            this.resultsOverwritterGridView.Columns["Name"].ToolTip = "Field's name";
            this.resultsOverwritterGridView.Columns["Inherit the Rule"].ToolTip = "Use the data from the record already defined by the rules for the other field";
            this.resultsOverwritterGridView.Columns["Operation"].ToolTip = "The rule to determine the most relevant data";
            this.resultsOverwritterGridView.Columns["Activated"].ToolTip = "At least one data source should be checked in order to apply the rules for the field";
            this.resultsOverwritterGridView.Columns["Master Record Assignment"].ToolTip = "When checked, the whole record satisfying this rule will be marked as a master record";
            this.resultsOverwritterGridView.Columns["Overwrite Only Empty Values"].ToolTip = "When checked all non-empty values will be preserved. Only the empty ones will be overwritten.";
            
            this.populateCombos();

            if (this.resultsOverwritterGridView.Columns.Count > 0)
            {
                // The Name column is read-only only when columns exist; GetColumnIndex receives -1
                // as its second argument.
                int columnIndex = this.project.ResultsOverwritter.GetColumnIndex(ResultsOverwritter.ColumnTypes.Name, -1); 
                XtraGridHelper.MiscRoutines.MakeSingleColumnReadOnly(this.resultsOverwritterGridView, columnIndex);
            }
            // Every rebind starts with the advanced master-record controls hidden.
            this.showAdvancedMasterRecordControls(false);
        }

        /// <summary>
        /// Refreshes the master-record assignment from the project before binding it. The first
        /// column, "Data Source", stays read-only while the priority flags remain editable.
        /// </summary>
        private void bindMergingPriorities()
        {
            this.Project.MasterRecordAssignment.Refresh();
            XtraGridHelper.MiscRoutines.AssignDataSourceAndPreserveColumnsSettings(this.mergePrioritiesGridControl, new VirtualListDynamic(this.Project.MasterRecordAssignment));
            XtraGridHelper.MiscRoutines.FitColumnsOfView(this.mergePrioritiesGridControl, null);
            XtraGridHelper.MiscRoutines.MakeSingleColumnReadOnly(this.mergePrioritiesGridView, 0); // Make "Data Source" read only, leave other fields not readonly
        }

        /// <summary>
        /// Detaches data and clears columns on every result grid, so the next bind creates columns
        /// for the new tables. The single grid is skipped until initSingleGrid has set it up. The
        /// category-specific grid is not touched here.
        /// </summary>
        public void UnbindAllGrids()
        {
            this.matchedGridControl.DataSource = null;
            this.matchedGridView.Columns.Clear();

            this.mergePrioritiesGridControl.DataSource = null;
            this.mergePrioritiesGridView.Columns.Clear();

            this.summaryGridControl.DataSource = null;
            this.sourceGridControl.DataSource = null;

            this.sourceGridView.Columns.Clear();
            this.summaryGridView.Columns.Clear();

            if (this.singleGridControl != null)
            {
                this.singleGridControl.DataSource = null;
                this.singleGridView.Columns.Clear();
            }

            this.rowToRowGridControl.DataSource = null;
            this.rowToRowGridView.Columns.Clear();

            this.resultsOverwritterGridControl.DataSource = null;
            this.resultsOverwritterGridView.Columns.Clear();
        }
        
        /// <summary>
        /// Binds the per-group summary table, sorted by the Counted column in descending order,
        /// with a row count in the footer.
        /// </summary>
        private void bindSummary()
        {
            XtraGridHelper.MiscRoutines.AssignDataSourceAndPreserveColumnsSettings(this.summaryGridControl, new VirtualListDynamic(this.Indexer.SummaryTable));
            XtraGridHelper.MiscRoutines.FitColumnsOfView(this.summaryGridControl, null);
            XtraGridHelper.MiscRoutines.MakeColumnsReadOnly(this.summaryGridView);
            XtraGridHelper.MiscRoutines.DisplayRowsCountInFooter(summaryGridView);

            //Sort by the counted column by default.
            this.summaryGridView.Columns[SummaryReservedColumns.Counted.ToString()].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            //Add Column tool tips.
            this.summaryGridView.Columns[SummaryReservedColumns.Group.ToString()].ToolTip = "Group: The match group number assigned to like records";
            this.summaryGridView.Columns[SummaryReservedColumns.Counted.ToString()].ToolTip = "Number of matches in the group";
			//Fit the column widths when the form is resized.
			summaryGridControl.SizeChanged += new EventHandler(XtraGridHelper.MiscRoutines.FitColumnsOfView);
        }

        /// <summary>
        /// Rebinds the matched grid to the group under the summary grid's focused row. It reads the
        /// group number from that summary row and fetches the group's results from the indexer.
        /// Nothing happens when the focus handle is int.MinValue, the grid's invalid row handle.
        /// </summary>
        private void bindDetails()
        {
            if (this.summaryGridView.FocusedRowHandle != int.MinValue)
            {
                int dataSourceRowIndex = this.summaryGridView.GetDataSourceRowIndex(this.summaryGridView.FocusedRowHandle);
                // The summary's Group column must hold boxed ints for this cast.
                int group = (int)this.Indexer.SummaryTable.Rows[dataSourceRowIndex][ReservedColumns.Group.ToString()];
                this.GroupDataRows = new DataRowsHelper(this.Indexer.GetResultsForGroup(group));
                // GroupDataRows is a fresh helper over just this group's rows. Edits in the
                // matched grid go through it by data source index.
                XtraGridHelper.MiscRoutines.AssignDataSourceAndPreserveColumnsSettings(this.matchedGridControl, new VirtualListDynamic(this.GroupDataRows));
                XtraGridHelper.MiscRoutines.FitColumnsOfView(this.matchedGridControl, null);

                //Hide the MatchDefinitionId column.
                int matchDefinitionsCount = this.Indexer.MatchDefinitionsCount;
                // Column 1 of the result layout is hidden in the detail grid, as in the single
                // grid.
                this.matchedGridView.Columns[1].Visible = false;
				// Removing before adding keeps one resize handler, since bindDetails runs on every
				// focus change in the summary grid.
				matchedGridControl.SizeChanged -= new EventHandler(XtraGridHelper.MiscRoutines.FitColumnsOfView);
				matchedGridControl.SizeChanged += new EventHandler(XtraGridHelper.MiscRoutines.FitColumnsOfView);
                this.adjustGridColumns(this.matchedGridControl);
                this.matchedGridView.FocusedRowHandle = 0;
                this.matchedGridView.TopRowIndex = 0;
            }
        }

        /// <summary>
        /// Binds the whole result table to the single grid, grouped on its first column with every
        /// group expanded. It then applies the standard result formatting and loads the project's
        /// saved filter for this grid.
        /// </summary>
        private void bindSingleGrid()
        {
            Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            XtraGridHelper.MiscRoutines.AssignDataSourceAndPreserveColumnsSettings(this.singleGridControl, new VirtualListDynamic(this.Indexer.ResultTable));
            XtraGridHelper.MiscRoutines.FitColumnsOfView(this.singleGridControl, null);
            this.singleGridView.Columns[0].GroupIndex = 0; //Group on incorrects by default
            //Hide the MatchDefinitionId column.
            int matchDefinitionsCount = this.Indexer.MatchDefinitionsCount;
            this.singleGridView.Columns[1].Visible = false;
			singleGridControl.SizeChanged += new EventHandler(XtraGridHelper.MiscRoutines.FitColumnsOfView);
			this.singleGridView.ExpandAllGroups();
            this.adjustGridColumns(this.singleGridControl);
            XtraGridHelper.MiscRoutines.DisplayRowsCountInFooter(this.singleGridView);

            Cursor.Current = savedCursor;

            //Load saved grid filter for active grid control
            this.project.LoadProjectGridFilter(GridNames.SingleGrid.ToString());
        }

        /// <summary>
        /// Builds a new row-to-row report from the current indexer on each call. All its columns
        /// are read-only except the two master and two selected flag columns.
        /// </summary>
        private void bindRowToRowMatch()
        {
            this.rowToRowMatchReport = new RowToRowMatchReport(this.Indexer);

            XtraGridHelper.MiscRoutines.AssignDataSourceAndPreserveColumnsSettings(this.rowToRowGridControl, new VirtualListDynamic(this.rowToRowMatchReport));
            XtraGridHelper.MiscRoutines.FitColumnsOfView(this.rowToRowGridControl, null);
            XtraGridHelper.MiscRoutines.DisplayRowsCountInFooter(this.rowToRowGridView);
            XtraGridHelper.MiscRoutines.ConvertBooleanColumnsToCheckBoxes(this.rowToRowGridView);

            XtraGridHelper.MiscRoutines.MakeColumnsReadOnly(this.rowToRowGridView);

            XtraGridHelper.MiscRoutines.MakeColumnEditable(this.rowToRowGridView, this.rowToRowMatchReport.MasterAColIndex);
            XtraGridHelper.MiscRoutines.MakeColumnEditable(this.rowToRowGridView, this.rowToRowMatchReport.SelectedAColIndex);
            XtraGridHelper.MiscRoutines.MakeColumnEditable(this.rowToRowGridView, this.rowToRowMatchReport.MasterBColIndex);
            XtraGridHelper.MiscRoutines.MakeColumnEditable(this.rowToRowGridView, this.rowToRowMatchReport.SelectedBColIndex);

            // Column 3 of the report holds the score and is shown as a progress bar.
            int columnIndex = 3; // Score Column
			XtraGridHelper.MiscRoutines.SetColumnAsProgressbar(this.rowToRowGridView, columnIndex);
			this.rowToRowGridControl.SizeChanged += new EventHandler(XtraGridHelper.MiscRoutines.FitColumnsOfView);
        }

        /// <summary>
        /// Binds the input table to the source grid only while sourceVirtualList is null. With more
        /// than one column, the last two become check boxes.
        /// </summary>
        private void bindListAndGridIfNeeded(ResultIndexer resultIndexer)
        {
            if (sourceVirtualList == null)
            {
                XtraGridHelper.MiscRoutines.AssignDataSource(this.sourceGridControl, new VirtualListDynamic(resultIndexer.InputTable));
                XtraGridHelper.MiscRoutines.FitColumnsOfView(this.sourceGridControl, null);

                //Make the last two columns check boxes. Fuzzy Merger, and Merger columns
                if (this.sourceGridView.Columns.Count > 1)
                {
                    XtraGridHelper.MiscRoutines.ConvertSingleColumnToCheckBox(this.sourceGridView, this.sourceGridView.Columns.Count - 1);
                    XtraGridHelper.MiscRoutines.ConvertSingleColumnToCheckBox(this.sourceGridView, this.sourceGridView.Columns.Count - 2);
                }
            }
        }

        /// <summary>
        /// Formats as hh:mm:ss from the Hours, Minutes and Seconds parts, so whole days are
        /// dropped: 1 day 2 h 3 min 4 s shows as 02:03:04.
        /// </summary>
        private string formatedTime(TimeSpan timeSpan)
        {
            return timeSpan.Hours.ToString("D2") + ":" + timeSpan.Minutes.ToString("D2") + ":" + timeSpan.Seconds.ToString("D2");
        }

        delegate void ElapsedTimerCallback();
        /// <summary>
        /// Updates the elapsed and estimated labels. A call from the timer's pool thread is
        /// re-issued on the UI thread.
        /// </summary>
        private void showTime()
        {
            if (this.InvokeRequired)
            {
                ElapsedTimerCallback d = new ElapsedTimerCallback(showTime);
                this.Invoke(d, new object[] { });
            }
            else
            {
                TimeSpan elapsedTime = DateTime.Now.Subtract(this.startTime);
                this.timeLabelControl.Text = "Time: " + this.formatedTime(elapsedTime);
                this.timeLabelControl.Refresh();

                // Weights of passes 1 to 3 out of 100. Finished passes count in full and the
                // current pass counts by lastPercent. Example: pass 3 at 50% gives 3 + 3 + 47 = 53
                // completed, so with 53 s elapsed the estimate is 53 × 47 / 53 = 47 s.
                int[] milestones = new int[] { 3, 3, 94 };

                double passCompletedWeight = 0;
                for (int i = 1; i <= 3; i++)
                {
                    // Passes beyond 3 leave all weights counted in full, giving 100 completed and
                    // a zero estimate.
                    if (i < this.passCounter)
                    {
                        passCompletedWeight += milestones[i - 1];
                    }
                    else if (i == this.passCounter)
                    {
                        passCompletedWeight += milestones[i - 1] * this.lastPercent / 100f;
                        break;
                    }
                }
                double passRemainedWeigth = 100.0 - passCompletedWeight;
                // Before any pass has started the completed weight is 0, and the estimate shows
                // 00:00:00 instead of dividing by zero.
                System.TimeSpan estimatedTime = passCompletedWeight != 0 ? new System.TimeSpan(Convert.ToInt64(elapsedTime.Ticks * passRemainedWeigth / passCompletedWeight)) : new System.TimeSpan(0);

                this.estimatedLabelControl.Text = "Estimated time: " + this.formatedTime(estimatedTime);
                this.estimatedLabelControl.Refresh();
            }
        }

        /// <summary>
        /// Repainting the panel runs miscPanelControl_Paint, which draws the definition and dataset
        /// legends from the current indexer.
        /// </summary>
        private void showLegend()
        {
            this.miscPanelControl.Refresh();
        }

        /// <summary>
        /// Shows or hides the overwrite grid's MasterRecordAssignment column, the row reorder
        /// buttons and the determine-master button together. The overwrite grid must already be
        /// bound, because the column index is used directly.
        /// </summary>
        private void showAdvancedMasterRecordControls(bool toShow)
        {
            if (this.Project != null)
            {
                int columnIndex = this.Project.ResultsOverwritter.GetColumnIndex(ResultsOverwritter.ColumnTypes.MasterRecordAssignment, -1);
                this.resultsOverwritterGridView.Columns[columnIndex].Visible = toShow;

                this.moveUpDownPanelControl.Visible = toShow;
                this.determineMasterRecordSimpleButton.Visible = toShow;
            }
        }

        /// <summary>
        /// Finishes a run. It replaces the project's ResultsOverwritter with one for this indexer.
        /// A cancelled run is then only reset; otherwise stats are raised and every result grid is
        /// bound, with the group-dependent views only when the summary has rows. OnMatchDone fires
        /// in both cases, and the single grid is bound once more afterwards.
        /// </summary>
        public void RunAfterMatchingCompleted(ResultIndexer resultIndexer)
        {
            // Even a cancelled run gets a new overwriter, so the rules grid is never left pointing
            // at an older indexer's results.
            this.project.ResultsOverwritter = new ResultsOverwritter(resultIndexer);
            // Pumps pending messages so the UI can repaint before the binding work below.
            Application.DoEvents();

            if (resultIndexer.State == ResultIndexer.States.Canceled)
            {
                this.elapsedTimer.Enabled = false;
                // Calling percentCompleted with 0 resets the bar. Because the state is Canceled,
                // the cancel branch there does not run again.
                this.percentCompleted(resultIndexer, 0);
            }
            else
            {
                // Each new overwriter gets its own progress subscription; the previous overwriter
                // was replaced above.
                this.project.ResultsOverwritter.OnPercentChangedDelegate += new ResultsOverwritter.PercentChangedDelegate(this.onResultsOverwritterPercentChanged);

                //Raise Event to show Stats
                if (this.OnStatsDone != null)
                {
                    MatchStats matchStats = new MatchStats(this.Project, resultIndexer);
                    OnStatsDone(matchStats);
                }

                //Update the user interface
                this.mainXtraTabControl.SelectedTabPage = this.matchedXtraTabPage;
                this.bindListAndGridIfNeeded(resultIndexer);
                this.bindMergingPriorities();
                this.bindResultsOverwritter();
                this.bindSummary();

                //Only fill pages if there are records
                if (resultIndexer.SummaryTable.RecordCount > 0)
                {
                    this.bindDetails();
                    this.bindSingleGrid();
                    this.bindRowToRowMatch();
                
                    //Update the merge control with Indexer results
                    this.updateMergeControl.Indexer = resultIndexer;

                    //Show Summary and Master Details
                    this.adjustGridColumns(this.matchedGridControl);
                    //Draw the colors on the Definition Legend graphics.
                    this.showLegend();
                }

                //Hide the progress bar.
                this.progressBarControl.Visible = false;
                this.elapsedTimer.Enabled = false;
            }

            // Raised after binding, for both cancelled and finished runs, so subscribers see the
            // grids already filled.
            if (this.OnMatchDone != null)
            {
                this.OnMatchDone(resultIndexer);
            }

            // Display Matched Records On Single View
            if (resultIndexer.SummaryTable.RecordCount > 0)
            {
                this.bindSingleGrid();
            }
        }

        /// <summary>
        /// Receives the running count after each block read.
        /// </summary>
        private void sqlReadBlockCompleted(ResultIndexer resultIndexer, int recordsCompleted)
        {
            this.showRecordsNumber(recordsCompleted);
        }

        /// <summary>
        /// Receives the final count once reading ends.
        /// </summary>
        private void readCompleted(ResultIndexer resultIndexer, int totalRecords)
        {
            this.showRecordsNumber(totalRecords);
        }

        /// <summary>
        /// Progress handler for both indexing and matching. A drop in percent starts a new pass.
        /// Example: after the reset to 100, reports 10, 60, 100 and then 5 give passes 1, 1, 1 and
        /// 2. DoEvents lets the Cancel button change state while the indexer works.
        /// </summary>
        private void percentCompleted(ResultIndexer resultIndexer, int percent)
        {
            if (percent < this.lastPercent)
            {
                this.passCounter++;
            }
            this.lastPercent = percent;
            this.passCountlabelControl.Text = "Pass: " + this.passCounter.ToString();
            this.passCountlabelControl.Refresh();
            //Update Progress Bar
            this.progressBarControl.Properties.BeginInit();
            this.progressBarControl.Position = percent;
            this.progressBarControl.Refresh();
            this.progressBarControl.Properties.EndInit();
            System.Windows.Forms.Application.DoEvents();
            // The state check keeps the cancel request and its message from repeating once the
            // indexer reports itself as cancelled.
            if (this.cancelCheckButton.Checked && resultIndexer.State != ResultIndexer.States.Canceled)
            {
                resultIndexer.ToCancel = true;
                DevExpress.XtraEditors.XtraMessageBox.Show("User canceled!");
            }
        }

        /// <summary>
        /// Progress handler for category matching; shows the matcher's state text and percent in
        /// the category tab's panel.
        /// </summary>
        private void miPercentCompleted(int percent, string state)
        {
            MIMatchingStateLabel.Text = state;

            //Update Progress Bar
            this.progressBarControl1.Properties.BeginInit();
            this.progressBarControl1.Position = percent;
            this.progressBarControl1.Refresh();
            this.progressBarControl1.Properties.EndInit();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Refresh and DoEvents repaint the label right away during the synchronous read.
        /// </summary>
        private void showRecordsNumber(int recordsNo)
        {
            this.recordsLabelControl.Text = "Records cleaned: " + recordsNo.ToString();
            this.recordsLabelControl.Refresh();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Called to do save the export grid.
        /// </summary>
        public void Export()
        {
            // Saves the full result table through the helper's format. The suggested name is
            // "Matched " plus the master data source's table name; with no master source the name
            // part is empty. Nothing happens before a match has set Indexer.
            if (this.Indexer != null)
            {
                this.Validate(); //we need this to force the grid to release the current cell, so off screen changes also get exported.

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = XtraGridHelper.Container2CoordsHelper.DialogFilter;
                saveFileDialog.RestoreDirectory = false;
                saveFileDialog.InitialDirectory = global::gardelio.App.Paths.Export;
                DMDataSource dmDataSource = this.Project.GetMasterDataSource();
                string tableName = "";
                if (dmDataSource != null)
                {
                    tableName = dmDataSource.InputGardeLioReader.GetConfiguration().TableName;
                }
                saveFileDialog.FileName = "Matched " + tableName + XtraGridHelper.Container2CoordsHelper.Extension;
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.CheckFileExists = false;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    XtraGridHelper.Container2CoordsHelper.Save(this.Indexer.ResultTable, tableName, saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Refreshes the three views backed by result rows. The summary, source and priorities
        /// grids are refreshed by their own handlers.
        /// </summary>
        public void RefreshGrids()
        {                    
            this.matchedGridView.RefreshData();
            this.singleGridView.RefreshData();
            this.rowToRowGridView.RefreshData();
        }

        /// <summary>
        /// Returns true when the row's Selected reserved column is false. It is passed as the
        /// export criteria for the result table; the cast requires that column to hold booleans.
        /// </summary>
        public bool onExportResultTableCriteria(int rowIndex)
        {
            return (bool)this.Indexer.ResultTable.Rows[rowIndex][(int)ReservedColumns.Selected] == false;
        }

        /// <summary>
        /// Rebuilds the detail grid first and then the single grid, both from the indexer's current
        /// tables.
        /// </summary>
        private void recreateColumnsAndRebind(ItemClickEventArgs e)
        {
            this.recreateColumnsAndRebindDetails(e);
            this.recreateColumnsAndRebindSingleGrid(e);
        }

        /// <summary>
        /// Saves the user's column settings, rebuilds the columns from the current data and
        /// restores the settings. If the summary grid has no focused row, bindDetails binds nothing
        /// and the matched view is left without columns.
        /// </summary>
        private void recreateColumnsAndRebindDetails(ItemClickEventArgs e)
        {
            List<XtraGridHelper.MiscRoutines.GridColumnInfo> gridColumnInfos = XtraGridHelper.MiscRoutines.GetColumnInfos(this.matchedGridView);

            this.matchedGridView.Columns.Clear();
            this.bindDetails();
            this.adjustGridColumns(this.matchedGridControl);
            XtraGridHelper.MiscRoutines.SetColumnInfos(this.matchedGridView, gridColumnInfos);
            XtraGridHelper.MiscRoutines.FitColumnsOfView(this.matchedGridControl, e);
        }

        private void recreateColumnsAndRebindSingleGrid(ItemClickEventArgs e)
        {
            List<XtraGridHelper.MiscRoutines.GridColumnInfo> gridColumnInfos = XtraGridHelper.MiscRoutines.GetColumnInfos(this.singleGridView);

            this.singleGridView.Columns.Clear();
            this.bindSingleGrid();
            this.adjustGridColumns(this.singleGridControl);
            XtraGridHelper.MiscRoutines.SetColumnInfos(this.singleGridView, gridColumnInfos);
            XtraGridHelper.MiscRoutines.FitColumnsOfView(this.singleGridControl, e);
        }

        /// <summary>
        /// Used to display the single grid.
        /// </summary>
        public void ShowSingleGrid()
        {
            this.mainXtraTabControl.SelectedTabPage = this.matchedXtraTabPage;
            this.viewsXtraTabControl.SelectedTabPage = this.singleGridXtraTabPage;
        }

        /// <summary>
        /// Attaches new combo editors to the Operation and "Inherit the Rule" columns. The
        /// operation list has five fixed choices. The inherit list holds every field name from the
        /// overwriter in its row order, so it reflects the fields present at bind time.
        /// </summary>
        private void populateCombos()
        {
            RepositoryItemComboBox comboBoxOperation = new RepositoryItemComboBox();
            this.resultsOverwritterGridControl.RepositoryItems.Add(comboBoxOperation);
            this.resultsOverwritterGridView.Columns["Operation"].ColumnEdit = comboBoxOperation; //assign combobox to rows for operations
            comboBoxOperation.Items.Add("Longest");
            comboBoxOperation.Items.Add("Shortest");
            comboBoxOperation.Items.Add("Ascending");
            comboBoxOperation.Items.Add("Descending");
            comboBoxOperation.Items.Add("From Master");

            RepositoryItemComboBox comboBoxLinkToField = new RepositoryItemComboBox();
            this.resultsOverwritterGridControl.RepositoryItems.Add(comboBoxLinkToField);
            this.resultsOverwritterGridView.Columns["Inherit the Rule"].ColumnEdit = comboBoxLinkToField;
            for (int i = 0; i < this.Project.ResultsOverwritter.RecordCount; i++)
            {
                comboBoxLinkToField.Items.Add(this.Project.ResultsOverwritter[i].FieldName);
            }
        }

        /// <summary>
        /// Lets the host enable or disable the Summary Reports button.
        /// </summary>
        public void SetSummaryReportButtonEnabledState(bool enabled)
        {
            this.analyzeBarButtonItem.Enabled = enabled;
        }

        #region grids_events

        /// <summary>
        /// Writes changes to the NotDuplicate, Master and Selected flags into GroupDataRows while
        /// the value is still changing, so the flags take effect without waiting for the editor to
        /// close. Other columns are left to the grid.
        /// </summary>
        private void matchedGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.AbsoluteIndex == (int)ReservedColumns.NotDuplicate ||
                e.Column.AbsoluteIndex == (int)ReservedColumns.Master ||
                e.Column.AbsoluteIndex == (int)ReservedColumns.Selected)
            {
                int SourceDR_Index = matchedGridView.GetDataSourceRowIndex(e.RowHandle);
                this.GroupDataRows.SetData(e.Value, SourceDR_Index, e.Column.ColumnHandle);
                MiscRoutines.RefreshDataExceptFocusedRow(matchedGridView);
            }
        }

        /// <summary>
        /// No group has been bound before the first focus change in the summary grid, so colouring
        /// waits for GroupDataRows.
        /// </summary>
        private void matchedGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (this.GroupDataRows != null)
            {
                this.commonGridCellColorizing(this.matchedGridView, e);
            }
        }

        /// <summary>
        /// Shared by the matched and single grids. Over a SoundEx score cell it shows the Soundex
        /// code of that cell's value. Over a data or transfer cell whose value differs from
        /// DataRowVersion.Original, it shows the original value instead, and that message wins when
        /// both apply. Otherwise the hint is hidden.
        /// </summary>
        private void matchedGridView_MouseMove(object sender, MouseEventArgs e)
        {
            XtraGridModified grid = sender as XtraGridModified;
            // The sender is the view raising MouseMove, so it must be an XtraGridModified.
            GridHitInfo hitInfo = grid.CalcHitInfo(e.X, e.Y);
            bool onColumn = false;
            string message = "";
            Point p = new Point(0, 0);
            if (hitInfo.Column != null)
            {
                p = hitInfo.HitPoint;
                int columnIndex = hitInfo.Column.AbsoluteIndex;
                if (hitInfo.RowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                {
                    int rowIndex = grid.GetDataSourceRowIndex(hitInfo.RowHandle);
                    if (rowIndex != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                    {
                        if (this.Indexer.IsResultColumnSoundeEx(columnIndex))
                        {
                            string soundExCandidate = grid.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column).ToString();
                            message = "SoundEx: " + Soundex.GenerateSoundEx(soundExCandidate, false);
                            onColumn = true;
                        }

                        // The row is taken from the source behind the hovered view: group rows for
                        // the matched grid, result table rows for the single grid.
                        DataRow row = null;
                        if (grid == this.matchedGridView)
                        {
                            row = this.GroupDataRows[rowIndex];
                        }
                        else if (grid == this.singleGridView)
                        {
                            row = this.Indexer.ResultTable.Rows[rowIndex];
                        }

                        if (this.Indexer.IsResultColDataOrTransfer(columnIndex))
                        {
                            if (Comparison.CompareObjects(row[columnIndex], row[columnIndex, DataRowVersion.Original]) != 0)
                            {
                                // Whitespace-only, empty and DBNull originals all display as
                                // "NULL".
                                string originalValue = row[columnIndex, DataRowVersion.Original].ToString().Trim();
                                if (String.IsNullOrEmpty(originalValue)) // handle empty strings and DBNULL
                                {
                                    originalValue = "NULL";
                                }

                                message = "Original value: " + originalValue;
                                onColumn = true;
                            }
                        }
                    }
                }
            }

            if (onColumn)
            {
                this.toolTipController.ShowHint(message, ToolTipLocation.RightBottom);
            }
            else
            {
                this.toolTipController.HideHint();
            }
        }

        /// <summary>
        /// Writes the three reserved flags straight into the result table by data source index,
        /// then refreshes the single grid to show the change.
        /// </summary>
        private void singleGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.AbsoluteIndex == (int)ReservedColumns.NotDuplicate ||
                e.Column.AbsoluteIndex == (int)ReservedColumns.Master ||
                e.Column.AbsoluteIndex == (int)ReservedColumns.Selected)
            {
                int sourceIndex = this.singleGridView.GetDataSourceRowIndex(e.RowHandle);
                this.Indexer.ResultTable.SetData(e.Value, sourceIndex, e.Column.ColumnHandle);
                this.singleGridView.RefreshData();
            }
        }

        private void singleGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            this.commonGridCellColorizing(this.singleGridView, e);
        }

        /// <summary>
        /// Colours result cells in three steps. If the change-log entry for the row's group and
        /// column is this row, data and transfer cells get the original colours. Otherwise a value
        /// changed from its original gets the overwritten colours, and anything else gets its data
        /// set colour. Rows flagged Selected are struck through, and empty score cells say "No
        /// match above level" or hide their bar.
        /// </summary>
        private void commonGridCellColorizing(GridView gridView, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.RowHandle != int.MinValue)
            {
                int rowIndex = gridView.GetDataSourceRowIndex(e.RowHandle);
                if (rowIndex != int.MinValue)
                {
                    DataRow row = null;
                    if (gridView == this.singleGridView)
                    {
                        row = this.Indexer.ResultTable.Rows[rowIndex];
                    }
                    else
                    {
                        row = this.GroupDataRows[rowIndex];
                    }
                    int index = this.Indexer.ResultTable.Rows.IndexOf(row);
                    int incorrect = (int)row[(int)ReservedColumns.Group];
                    // The SourceId reserved column is used as the data source index for the colour
                    // in single-source mode.
                    int matchDefinitionTableIndex = (int)row[(int)ReservedColumns.SourceId];
                    int groupingId = (int)row[(int)ReservedColumns.Group];
                    DataRow originalRow;
                    // With no log entry, originalRow stays null and cannot equal the row, so the
                    // cell goes through the changed-or-data-set branch.
                    this.Indexer.ResultsChangeLog.TryGetValue(groupingId, e.Column.AbsoluteIndex, out originalRow);
                    if (originalRow == row)
                    {
                        //No override happened, adjust back colors
                        if (this.Indexer.IsResultColDataOrTransfer(e.Column.AbsoluteIndex))
                        {
                            e.Appearance.BackColor = this.originalBackColor;
                            e.Appearance.ForeColor = this.originalForeColor;
                            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                        }
                    }
                    else
                    {
                        //Current column is mentioned in change log
                        if (Comparison.CompareObjects(row[e.Column.AbsoluteIndex], row[e.Column.AbsoluteIndex, DataRowVersion.Original]) != 0 && row.Table.Columns[e.Column.AbsoluteIndex].ColumnName != " Comment ")
                        {
                            e.Appearance.BackColor = this.overwrittenBackColor;
                            e.Appearance.ForeColor = this.overwrittenForeColor;
                            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                        }
                        else
                        {
                            // Use matchDefinitionTableIndex(datasource id) to set color of the cell
                            // Use Source Id to set color in Multi-DataSource mode
                            if (!GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.UseMultiDataSourceMatchOnMatch)
                            {
                                ApplyDataSetColor(e, matchDefinitionTableIndex);
                            }
                            else
                            {
                                // In multi-source mode the colour comes from the "Source Id" text
                                // mapped through the indexer's dataSourceIds. A missing column, a
                                // non-string value or an unknown id leaves dsId at -1 and the cell
                                // uncoloured.
                                int sourceIdRowInd = this.Indexer.ResultTable.Columns.IndexOf("Source Id");
                                string sourceId = sourceIdRowInd < 0 ? string.Empty : row[sourceIdRowInd] as string;

                                int dsId = -1;
                                if (!string.IsNullOrEmpty(sourceId) && this.Indexer.dataSourceIds.ContainsKey(sourceId))
                                {
                                    dsId = this.Indexer.dataSourceIds[sourceId];
                                }

                                if (dsId >= 0)
                                {
                                    ApplyDataSetColor(e, dsId);
                                }
                            }
                        }
                    }

                    if ((bool)row[(int)ReservedColumns.Selected]) //IsMarkedForDeletion
                    {
                        //Crossing out the cell text means this row is going to be removed by the merge event
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Strikeout);
                    }

                    // Only non-data columns count as "no match". Empty data cells are drawn
                    // normally.
                    if (e.CellValue == System.DBNull.Value && !this.Indexer.IsResultColDataOrTransfer(e.Column.AbsoluteIndex))
                    {
                        // A column with an editor has a progress bar. Setting Handled skips
                        // drawing it, leaving the cell empty instead of a 0% bar.
                        if (e.Column.ColumnEdit == null)
                        {
                            //Colorize the not an exact or fuzzy match.
                            e.DisplayText = "No match above level";
                            e.Appearance.BackColor = Color.LightGray;
                        }
                        else
                        {
                            //Hide the progress bar.
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Static so code outside this control can apply the same data set colours; the index
        /// selects the entry from the shared palette.
        /// </summary>
        public static void ApplyDataSetColor(RowCellCustomDrawEventArgs e, int datasourceId)
        {
            datasetsColors[datasourceId].ApplyToAppearanceObject(e.Appearance);
        }

        /// <summary>
        /// Rebinds the details when the summary focus lands on a handle below the summary row
        /// count.
        /// </summary>
        private void summaryGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            //Empty Summary Table is fetal for this routine
            if (e.FocusedRowHandle != int.MinValue && this.Indexer.SummaryTable.Rows.Count > 0 && e.FocusedRowHandle < this.Indexer.SummaryTable.Rows.Count)
            {
                this.bindDetails();
            }
        }

        /// <summary>
        /// Colours report columns by block. Columns from MasterBColIndex onward are yellow and
        /// those from MasterAColIndex up to B are light blue. Example with A=5 and B=9: column 10
        /// is yellow, 6 is light blue and 3 is left as drawn.
        /// </summary>
        private void rowToRowGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (this.rowToRowMatchReport != null && e.RowHandle != System.Int32.MinValue)
            {
                if (e.Column.AbsoluteIndex >= this.rowToRowMatchReport.MasterBColIndex)
                {
                    e.Appearance.BackColor = Color.Yellow;
                    e.Appearance.ForeColor = Color.DarkBlue;
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
                else if (e.Column.AbsoluteIndex >= this.rowToRowMatchReport.MasterAColIndex)
                {
                    e.Appearance.BackColor = Color.LightBlue;
                    e.Appearance.ForeColor = Color.DarkBlue;
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Every change goes to the report by data source index and column handle. Only the four
        /// flag columns made editable in bindRowToRowMatch accept edits.
        /// </summary>
        private void rowToRowGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            int DR_Index = rowToRowGridView.GetDataSourceRowIndex(e.RowHandle);
            this.rowToRowMatchReport.SetData(e.Value, DR_Index, e.Column.ColumnHandle);
            this.rowToRowGridView.RefreshData();
        }

        #endregion

        #region merge_priorities_events

        /// <summary>
        /// Stores a changed priority flag and recomputes the master records for all groups with the
        /// current indexer. It shows the progress panel and a wait cursor meanwhile. The value must
        /// be a bool; the one non-bool column, Data Source, is read-only.
        /// </summary>
        private void mergePrioritiesGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            System.Windows.Forms.Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            this.mergePanelControl.Visible = true;

            int DR_Index = mergePrioritiesGridView.GetDataSourceRowIndex(e.RowHandle);
            this.Project.MasterRecordAssignment.SetData((bool)e.Value, DR_Index, e.Column.ColumnHandle);
            this.Project.MasterRecordAssignment.DetermineMasterRecords(this.Indexer, false);
            RefreshGrids();
            this.mergePrioritiesGridView.RefreshData();

            this.mergePanelControl.Visible = false;

            Cursor.Current = savedCursor;
        }

        private void mergePrioritiesGridControl_VisibleChanged(object sender, EventArgs e)
        {
            // Remembers the session id whenever it differs from the last one seen.
            if (this.previousSessionId != BrivoRia.Core.Entities.Security.Session.Current.SessionId)
            {
                previousSessionId = BrivoRia.Core.Entities.Security.Session.Current.SessionId;
            }
            
            // Re-syncs the check boxes from the project each time the priorities grid changes
            // visibility.
            this.syncControls();
            this.mergePrioritiesGridView.RefreshData();
        }

        #endregion

        #region field_linker_events

        /// <summary>
        /// Only rule, inherit, dataset, activated and master-assignment columns write into the
        /// overwriter; edits to other columns are not passed through.
        /// </summary>
        private void resultsOverwritterGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            int tag;
            ResultsOverwritter.ColumnTypes columnType = this.project.ResultsOverwritter.GetColumType(e.Column.AbsoluteIndex, out tag);
            if (columnType == ResultsOverwritter.ColumnTypes.RuleToApply || columnType == ResultsOverwritter.ColumnTypes.LinkToField || columnType == ResultsOverwritter.ColumnTypes.Dataset || columnType == ResultsOverwritter.ColumnTypes.Activated || columnType == ResultsOverwritter.ColumnTypes.MasterRecordAssignment)
            {
                int DR_Index = resultsOverwritterGridView.GetDataSourceRowIndex(e.RowHandle);

                this.Project.ResultsOverwritter.SetData(e.Value, DR_Index, e.Column.ColumnHandle);
                this.resultsOverwritterGridView.RefreshData();
            }
        }

        /// <summary>
        /// Refreshes the view after each committed edit, so rules that depend on other rows are
        /// redrawn.
        /// </summary>
        private void resultsOverwritterGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            (sender as XtraGridModified).RefreshData();
        }

        /// <summary>
        /// Dataset columns, whose tag is at least 0, take that data set's colour. With advanced
        /// options on, the top master field row turns light blue. The Data Source and Source Id
        /// rows are drawn dark grey in every column, matching the rows ShowingEditor refuses to
        /// edit.
        /// </summary>
        private void resultsOverwritterGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.RowHandle != System.Int32.MinValue)
            {
                int tag;
                this.project.ResultsOverwritter.GetColumType(e.Column.AbsoluteIndex, out tag);
                //DataSource index cells should be colorized
                if (tag >= 0)
                {
                    //colorize the left part of the column
                    datasetsColors[tag].ApplyToAppearanceObject(e.Appearance);
                    //colorize the cell with another color if it's a top field for defining master record
                    if (this.advancedOverwriteOptionsCheckEdit.Checked)
                    {
                        OverwriteFieldRules topMasterField = this.Project.ResultsOverwritter.GetTheTopMostMasterField();
                        if (topMasterField != null)
                        {
                            // The row handle is passed through GetRemappedIndex before it indexes
                            // the overwriter.
                            int remappedIndex = this.project.ResultsOverwritter.GetRemappedIndex(e.RowHandle);
                            if (this.Project.ResultsOverwritter[remappedIndex] == topMasterField)
                            {
                                e.Appearance.BackColor = Color.LightBlue;
                                e.Appearance.ForeColor = Color.White;
                            }
                            if (this.Project.ResultsOverwritter[remappedIndex].FieldName == "Data Source" || this.Project.ResultsOverwritter[remappedIndex].FieldName == "Source Id")
                            {
                                e.Appearance.BackColor = Color.DarkGray;
                                e.Appearance.ForeColor = Color.White;
                                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                            }
                        }
                    }
                }
                int remappedRowIndex = this.project.ResultsOverwritter.GetRemappedIndex(e.RowHandle);
                if (this.Project.ResultsOverwritter[remappedRowIndex].FieldName == "Data Source" || this.Project.ResultsOverwritter[remappedRowIndex].FieldName == "Source Id")
                {
                    e.Appearance.BackColor = Color.DarkGray;
                    e.Appearance.ForeColor = Color.White;
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
            }
        }
        /// <summary>
        /// Cancels editing on the Data Source and Source Id rows, so those fields keep their rules.
        /// </summary>
        private void resultsOverwritterGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView != null)
            {
                int newRowHandle = gridView.FocusedRowHandle;
                int newFocusedRowHandle = this.project.ResultsOverwritter.GetRemappedIndex(newRowHandle);
                // Disable editing of the data source fields
                if (this.Project.ResultsOverwritter[newFocusedRowHandle].FieldName == "Data Source" || this.Project.ResultsOverwritter[newFocusedRowHandle].FieldName == "Source Id")
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion
        #region elapsed_timer_events
        /// <summary>
        /// Runs on a pool thread every second while a match is running; showTime handles the switch
        /// to the UI thread.
        /// </summary>
        private void elapsedTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.showTime();
        }
        #endregion

        #region barmanager_events
        /// <summary>
        /// Exports whichever view is showing: the source grid exports the input table, the matched
        /// or single grid exports the result table filtered by onExportResultTableCriteria, and the
        /// row-to-row grid exports its report. Nothing happens before a match.
        /// </summary>
        private void exportInputBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.Indexer != null)
            {
                if (this.sourceGridControl.Visible)
                {
                    DataMatch.ExportForm.Export(this.Indexer.InputTable); // we don't show export criteria for input grid
                }
                else if (this.matchedGridControl.Visible || this.singleGridControl.Visible)
                {
                    DataMatch.ExportForm.Export(this.Indexer.ResultTable, new DataMatch.ExportForm.OnExportCriteriaDelegate(this.onExportResultTableCriteria));
                }
                else if (this.rowToRowGridControl.Visible)
                {
                    DataMatch.ExportForm.Export(this.rowToRowMatchReport);
                }
            }
        }

        /// <summary>
        /// Reverts the result table changes through the indexer and redraws the result views.
        /// </summary>
        private void undoMergeBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.Indexer != null)
            {
                this.Indexer.UndoResultTableChanges();
                this.RefreshGrids();
                //Clear the overwriten field legend when everything's undone.
                this.overwrittenLegendPanelControl.Visible = false;
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this.indexNotInitialized);
            }
        }
        
        private void mergeBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Merge(e, false);
        }

        /// <summary>
        /// Merges groups through the indexer, rebuilds the result grid columns because merging can
        /// change the layout, and records the button state in the project. Master-only merge passes
        /// true as the first argument and overwrite passes true as the fourth; plain merge passes
        /// false for both.
        /// </summary>
        public void Merge(ItemClickEventArgs e, bool useSameRulesAsOverwrite)
        {
            if (this.Indexer != null)
            {
                this.Indexer.Merge(false, this.Project.AddCommentsWhenMerge, this.Project.AddFieldNamesToCommentWhenMerge, false, useSameRulesAsOverwrite);
                this.recreateColumnsAndRebind(e);
                this.RefreshGrids();
                this.Project.MergeResults = this.margeBarButtonItem.Down;
                if (this.margeBarButtonItem.Down)
                {//Only one of these check buttons can be checked at a time, so the order in wich these lines are run is important, the other will be redundent.
                    this.mergeMasterOnlyBarButtonItem.Down = false;
                    this.Project.MergeMasterRecordOnly = false;
                }
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this.indexNotInitialized);
            }
        }

        /// <summary>
        /// Same flow as Merge with the first Merge argument set to true. The project's
        /// MergeMasterRecordOnly follows the button's Down state.
        /// </summary>
        private void mergeMasterOnlyBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.Indexer != null)
            {
                this.Indexer.Merge(true, this.Project.AddCommentsWhenMerge, this.Project.AddFieldNamesToCommentWhenMerge, false, false);
                this.recreateColumnsAndRebind(e);
                this.RefreshGrids();
                this.Project.MergeMasterRecordOnly = this.mergeMasterOnlyBarButtonItem.Down;
                if (this.mergeMasterOnlyBarButtonItem.Down)
                {//Only one of these check buttons can be checked at a time, so the order in wich these lines are run is important, the other will be redundent.
                    this.margeBarButtonItem.Down = false; //Only one of these check buttons can be checked at a time.
                    this.Project.MergeResults = false;
                }
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this.indexNotInitialized);
            }
        }

        /// <summary>
        /// Sets the Selected flag through the indexer and stores the button's Down state in the
        /// project.
        /// </summary>
        private void selectAllExceptMasterBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.Indexer != null)
            {
                this.Indexer.SelectAllExceptMaster();
                this.RefreshGrids();
                this.Project.SelectAllExceptMaster = this.selectAllExceptMasterBarButtonItem.Down;
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this.indexNotInitialized);
            }
        }

        /// <summary>
        /// Same flow as Merge with the fourth Merge argument set to true. The button state is saved
        /// as OverwriteAllNonMasterDataWithMasterData.
        /// </summary>
        private void overwriteBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.Indexer != null)
            {
                this.Indexer.Merge(false, this.Project.AddCommentsWhenMerge, this.Project.AddFieldNamesToCommentWhenMerge, true, false);
                this.recreateColumnsAndRebind(e);
                this.RefreshGrids();
                this.Project.OverwriteAllNonMasterDataWithMasterData = this.overwriteBarButtonItem.Down;
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this.indexNotInitialized);
            }
        }

        /// <summary>
        /// Overwrites result grid by first selected row. Actually, it's another algorithm for overwriting except Overwrite All Non-Master Fields With Master Fields algorithm
        /// </summary>
        private void overwriteMasterBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The field comes from the single grid's focused column; without one, the user is told
            // instead.
            if (this.singleGridView.FocusedColumn != null)
            {
                string fieldToOverwriteName = this.singleGridView.FocusedColumn.FieldName;
                this.Indexer.OverwriteMasterFromFirstSelectedRow(fieldToOverwriteName);
                this.RefreshGrids();
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Column is not focused!");
            }
        }

        #endregion

        /// <summary>
        /// Moves the focused priority up in MasterRecordAssignment and moves the focus with it, so
        /// repeated clicks keep moving the same entry.
        /// </summary>
        private void moveUpSimpleButton_Click(object sender, EventArgs e)
        {
            if (this.mergePrioritiesGridView.FocusedRowHandle != int.MinValue)
            {
                int masterRecordsTableIndex = this.mergePrioritiesGridView.GetDataSourceRowIndex(this.mergePrioritiesGridView.FocusedRowHandle);
                this.Project.MasterRecordAssignment.MoveUp(masterRecordsTableIndex);
                this.mergePrioritiesGridView.FocusedRowHandle--;
                this.mergePrioritiesGridView.RefreshData();
            }
        }

        /// <summary>
        /// Mirror of moveUpSimpleButton_Click, moving the entry and the focus down.
        /// </summary>
        private void moveDownSimpleButton_Click(object sender, EventArgs e)
        {
            if (this.mergePrioritiesGridView.FocusedRowHandle != int.MinValue)
            {
                int masterRecordsTableIndex = this.mergePrioritiesGridView.GetDataSourceRowIndex(this.mergePrioritiesGridView.FocusedRowHandle);
                this.Project.MasterRecordAssignment.MoveDown(masterRecordsTableIndex);
                this.mergePrioritiesGridView.FocusedRowHandle++;
                this.mergePrioritiesGridView.RefreshData();
            }
        }

        /// <summary>
        /// Takes the overwrite grid's data source index and passes it to
        /// MasterRecordAssignment.MoveDown, then moves the grid focus down.
        /// </summary>
        private void moveRowDownSimpleButton_Click(object sender, EventArgs e)
        {
            if (this.resultsOverwritterGridView.FocusedRowHandle != int.MinValue)
            {
                int masterRecordsTableIndex = this.resultsOverwritterGridView.GetDataSourceRowIndex(this.resultsOverwritterGridView.FocusedRowHandle);
                this.Project.MasterRecordAssignment.MoveDown(masterRecordsTableIndex);
                this.resultsOverwritterGridView.FocusedRowHandle++;
                this.resultsOverwritterGridView.RefreshData();
            }
        }

        /// <summary>
        /// Mirror of the row-down handler: it passes the index to MasterRecordAssignment.MoveUp and
        /// moves the focus up.
        /// </summary>
        private void moveRowUpSimpleButton_Click(object sender, EventArgs e)
        {
            if (this.resultsOverwritterGridView.FocusedRowHandle != int.MinValue)
            {
                int masterRecordsTableIndex = this.resultsOverwritterGridView.GetDataSourceRowIndex(this.resultsOverwritterGridView.FocusedRowHandle);
                this.Project.MasterRecordAssignment.MoveUp(masterRecordsTableIndex);
                this.resultsOverwritterGridView.FocusedRowHandle--;
                this.resultsOverwritterGridView.RefreshData();
            }
        }

        /// <summary>
        /// Also runs when syncControls sets Checked, writing back the value just read from the
        /// project.
        /// </summary>
        private void useMasterDataSetCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Project != null)
            {
                this.project.MasterRecordAssignment.RestrictToMasterDataSource = this.useMasterDataSetCheckEdit.Checked;
            }
        }

        /// <summary>
        /// Opens Summary Reports once a match exists and the project has data sources. The form is
        /// shown non-modally so it can paint while reports build, then hidden, because ShowDialog
        /// throws on a form that is already visible, and finally shown modally.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            if ((this.Indexer != null) && (this.Project != null) && (this.Project.DataSourceCount > 0))
            {
                ReportsXtraForm reportsForm = new ReportsXtraForm();
                reportsForm.Show();
                Application.DoEvents();
                reportsForm.CreateReports(this.Indexer, this.Project);
                reportsForm.Visible = false;
                reportsForm.ShowDialog();
            }
            else
            {
                MessageBox.Show("Please, match data on Match Definition Tab before running Summary Reports", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Any change of the check state, including unchecking, asks the master-record assignment
        /// to cancel.
        /// </summary>
        private void cancelPrioritiesCheckButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Project != null && this.Project.MasterRecordAssignment != null)
            {
                this.Project.MasterRecordAssignment.ToCancel = true;
            }
        }

        /// <summary>
        /// Runs the overwrite rules over the result table with the progress panel shown. It then
        /// switches to the matched tab, rebuilds the grid columns with no click arguments and
        /// raises OnOverwriteDone.
        /// </summary>
        private void overwriteSimpleButton_Click(object sender, EventArgs e)
        {
            if (this.Project != null)
            {
                //Display the legend for the overwritten columns.
                this.overwrittenLegendPanelControl.Visible = true;
                this.overwriteRecordsPanelControl.Visible = true;
                this.Project.ResultsOverwritter.OverwriteData();
                this.overwriteRecordsPanelControl.Visible = false;

                //Update the user interface
                this.mainXtraTabControl.SelectedTabPage = this.matchedXtraTabPage;
                this.recreateColumnsAndRebind(null);
                this.RefreshGrids();

                if (this.OnOverwriteDone != null)
                {
                    this.OnOverwriteDone();
                }
            }
        }

        /// <summary>
        /// Determines master records from the overwrite rules only when the top field is checked
        /// for it. Otherwise the warning returned by that check is shown.
        /// </summary>
        private void determineMasterRecordSimpleButton_Click(object sender, EventArgs e)
        {
            if (this.Project != null)
            {
                string warning;
                if (this.Project.ResultsOverwritter.IsTopFieldCheckedForMasterDetermination(out warning))
                {
                    //Display the legend for the overwritten columns.
                    this.overwrittenLegendPanelControl.Visible = true;
                    this.overwriteRecordsPanelControl.Visible = true;
                    this.Project.MasterRecordAssignment.DetermineMasterRecords(this.Indexer, true);
                    this.overwriteRecordsPanelControl.Visible = false;

                    this.mainXtraTabControl.SelectedTabPage = this.matchedXtraTabPage;
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(warning);
                }
            }
        }

        /// <summary>
        /// Refreshes the view whenever its page becomes visible, so edits made in another view are
        /// shown.
        /// </summary>
        private void singleGridXtraTabPage_VisibleChanged(object sender, EventArgs e)
        {
            if ((sender as DevExpress.XtraTab.XtraTabPage).PageVisible)
            {
                this.singleGridView.RefreshData();
            }
        }

        private void masterDetailXtraTabPage_VisibleChanged(object sender, EventArgs e)
        {
            if ((sender as DevExpress.XtraTab.XtraTabPage).PageVisible)
            {
                this.matchedGridView.RefreshData();
            }
        }

        private void rowToRowXtraTabPage_VisibleChanged(object sender, EventArgs e)
        {
            if ((sender as DevExpress.XtraTab.XtraTabPage).PageVisible)
            {
                this.rowToRowGridView.RefreshData();
            }
        }

        /// <summary>
        /// Field names in comments only apply when comments are created, so that check box is
        /// enabled only while this one is checked.
        /// </summary>
        private void createCommmentsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Project != null)
            {
                this.Project.AddCommentsWhenMerge = this.createCommmentsCheckEdit.Checked;
                this.addFieldNamesToCommentsCheckEdit.Enabled = this.Project.AddCommentsWhenMerge;
            }
        }

        private void addFieldNamesToCommentsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.Project.AddFieldNamesToCommentWhenMerge = this.addFieldNamesToCommentsCheckEdit.Checked;
        }

        /// <summary>
        /// Shows or hides the advanced master-record column and buttons to match the check box.
        /// </summary>
        private void advancedOverwriteOptionsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.showAdvancedMasterRecordControls(this.advancedOverwriteOptionsCheckEdit.Checked);
        }

        /// <summary>
        /// Draws the legends on the panel. Numbered definition squares go to the right of the
        /// definitions label, one per match definition. A black strip 26 pixels per data source
        /// plus 1 wide goes beside the datasets label, with one numbered swatch per data source; 3
        /// sources give a 79-pixel strip.
        /// </summary>
        private void miscPanelControl_Paint(object sender, PaintEventArgs e)
        {
            if (indexer != null)
            {
                Rectangle spanedLabelBounds = this.matchDefinitionLegendLabelControl.Bounds;
                int initX = this.matchDefinitionLegendLabelControl.Left + this.matchDefinitionLegendLabelControl.Width;
                int initY = this.matchDefinitionLegendLabelControl.Top;

                for (int i = 0; i < Indexer.MatchDefinitionsCount; i++)
                {
                    MultipleMatchDefinitions.GridHeaderColors gridHeaderColors = MultipleMatchDefinitions.GetDefinitionColor(i);
                    this.drawDefinitionImageInLegend(initX, initY, e.Graphics, i, gridHeaderColors.BackColor, squareSize: 12, margin: 1);
                }

                spanedLabelBounds = dataSetsLegendLabelControl.Bounds;
                initX = dataSetsLegendLabelControl.Left + dataSetsLegendLabelControl.Width;
                initY = dataSetsLegendLabelControl.Top;

                Rectangle framRect = new Rectangle(initX, initY, this.project.DataSourceCount * 13 * 2 + 1, 14);
                SolidBrush frameBrush = new SolidBrush(Color.Black);
                e.Graphics.FillRectangle(frameBrush, framRect);
                for (int i = 0; i < this.project.DataSourceCount; i++)
                {
                    this.drawDefinitionImageInLegend(initX, initY, e.Graphics, i, datasetsColors[i].BackColor, 12, 1);
                }
            }
        }

        /// <summary>
        /// Draws one legend entry of two squares' width: a 1-based "n:" label in the entry's
        /// colour, then a swatch of that colour one pixel lower. With size 12 and margin 1, entries
        /// start at 1, 27 and 53 pixels for indexes 0, 1 and 2.
        /// </summary>
        private void drawDefinitionImageInLegend(int initX, int initY, Graphics graphics, int index, Color color, int squareSize, int margin)
        {
            //Determine the color start position based on matchdefinitions. 13 pixel intervals
            int x = margin + (margin + squareSize) * index * 2;
            int y = initY;

            Rectangle rectangle = new Rectangle(initX + x, y, squareSize * 2, squareSize);
            y++;

            Rectangle rectangleForSolidColor = new Rectangle(initX + x + squareSize + margin, y, squareSize, squareSize);
            rectangleForSolidColor.Inflate(-1, -1);
            SolidBrush solidBrush = new SolidBrush(color);
            graphics.DrawString((index + 1).ToString() + ":", new Font(this.matchDefinitionLegendLabelControl.Font, FontStyle.Bold), solidBrush, rectangle);
            graphics.FillRectangle(solidBrush, rectangleForSolidColor);
        }

        private void afterMatchRefreshTimer_Tick(object sender, EventArgs e)
        {
            Application.DoEvents();
        }

        /// <summary>
        /// This event is raised when a match is complete.
        /// </summary>
        public MatchDoneDelegate OnMatchDone { get { return this.onMatchDone; } set { this.onMatchDone = value; } }

        /// <summary>
        /// Coherence help topic id
        /// </summary>
        public string TopicId
        {
            // Help topic shown for this control through IControlHelp.
            get { return "results-tab.html"; }
        }

        /// <summary>
        /// Switches to the indexer at the same position as the chosen category, skipping
        /// out-of-range or null entries.
        /// </summary>
        private void CategoryFilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            int selectedCategoryIndex = this.CategoryFilterComboBox.SelectedIndex;
            if (selectedCategoryIndex >= 0 && 
                selectedCategoryIndex < this.ResultIndexers.Count && 
                this.ResultIndexers[selectedCategoryIndex] != null)
            {
                this.SelectIndexerForOutput(selectedCategoryIndex);
            }
        }

        /// <summary>
        /// Replaces the displayed indexer and rebinds everything through RunAfterMatchingCompleted,
        /// which also builds a new overwriter and raises the done events. An out-of-range number
        /// does nothing.
        /// </summary>
        public void SelectIndexerForOutput(int indexerNumber)
        {
            if (indexerNumber >= 0 && indexerNumber < this.ResultIndexers.Count)
            {
                this.UnbindAllGrids();
                this.Indexer = this.ResultIndexers[indexerNumber];
                this.RunAfterMatchingCompleted(this.ResultIndexers[indexerNumber]);
            }
        }

        private void galbeRelMatchedDataView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
        }

        /// <summary>
        /// Extends "Source Item" group captions with how many of the category's attributes have a
        /// value in the group's first child row. Text attributes count when not null or whitespace;
        /// other attributes count when the cell holds a boxed double.
        /// </summary>
        private void galbeRelMatchedDataView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            // Without a project, matcher, category, grid view or group info, the default group row
            // drawing is kept.
            if (this.Project == null || this.Project.MIMatcher == null || this.Project.MIMatcher.CategoryForMatching == null || view == null || info == null)
            {
                e.Handled = false;
                return;
            }

            if (info.Column.FieldName == "Source Item")
            {
                int attributesCount = 0;
                this.Project.MIMatcher.MatchingCategories[this.Project.MIMatcher.CategoryForMatching].Attributes.ForEach(a =>
                {
                    if (a.Type == MatchingFieldType.Text)
                    {
                        if (!string.IsNullOrWhiteSpace(view.GetRowCellValue(view.GetChildRowHandle(e.RowHandle, 0), a.Name) as string))
                        {
                            attributesCount++;
                        }
                    }
                    else
                    {
                        // The cast to double? yields null for any value that is not a boxed
                        // double, so an int or decimal cell is not counted.
                        if ((view.GetRowCellValue(view.GetChildRowHandle(e.RowHandle, 0), a.Name) as double?) != null)
                        {
                            attributesCount++;
                        }
                    }
                });

                info.GroupText = string.Format("{0}: {1} {2} (Attributes in Source Row={3})"
                    , info.Column.FieldName
                    , info.GroupValueText
                    , view.GetGroupSummaryText(e.RowHandle)
                    , attributesCount);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the bar manager and tooltip controller,
        /// before the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout and event wiring for every tab, grid, bar and panel. Several items start
        /// hidden here: the merge, overwrite and overwrite-master buttons have Visibility Never,
        /// and the Merge Priorities page has PageVisible false. Handlers for the source and
        /// category grids are wired here, while the single grid's handlers are wired in
        /// initSingleGrid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchControl));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.TopBar = new DevExpress.XtraBars.Bar();
            this.LowerBar = new DevExpress.XtraBars.Bar();
            this.exportBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.margeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.overwriteBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.selectAllExceptMasterBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.undoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.analyzeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.overwriteMasterBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.mergeMasterOnlyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mainXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.sourceXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.sourceGridControl = new DevExpress.XtraGrid.GridControl();
            this.sourceGridView = new GridViewFilteredExport();
            this.panelControlProgress = new DevExpress.XtraEditors.PanelControl();
            this.estimatedLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.cancelCheckButton = new DevExpress.XtraEditors.CheckButton();
            this.timeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.passCountlabelControl = new DevExpress.XtraEditors.LabelControl();
            this.recordsLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.matchedXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.viewsXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.masterDetailXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.matchedGridControl = new DevExpress.XtraGrid.GridControl();
            this.matchedGridView = new GridViewFilteredExport();
            this.summaryGridControl = new DevExpress.XtraGrid.GridControl();
            this.summaryGridView = new GridViewFilteredExport();
            this.singleGridXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.singleGridSelectionControl = new GridSelectionControl();
            this.rowToRowXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.rowToRowGridControl = new DevExpress.XtraGrid.GridControl();
            this.rowToRowGridView = new GridViewFilteredExport();
            this.mergePrioritiesXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.mergePrioritiesGridControl = new DevExpress.XtraGrid.GridControl();
            this.mergePrioritiesGridView = new GridViewFilteredExport();
            this.mergePanelControl = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.cancelPrioritiesCheckButton = new DevExpress.XtraEditors.CheckButton();
            this.prioritiesTimeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.prioritiesProgressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.topPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.useMasterDataSetCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.moveDownSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.moveUpSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.overwriteRulesXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.resultsOverwritterGridControl = new DevExpress.XtraGrid.GridControl();
            this.resultsOverwritterGridView = new GridViewFilteredExport();
            this.resultsOverwritterGridSelectionControl = new GridSelectionControl();
            this.moveUpDownPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.moveRowDownSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.moveRowUpSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.overwriteRecordsPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.CheckButton = new DevExpress.XtraEditors.CheckButton();
            this.resultsOverwriterTimeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.resultsOverwritterProgressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.determineMasterRecordSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.advancedOverwriteOptionsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.overwriteSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.galbeRelMatchedTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.panelControlProgressBar = new DevExpress.XtraEditors.PanelControl();
            this.MIMatchingStateLabel = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.panelControlResultsGrid = new DevExpress.XtraEditors.PanelControl();
            this.galbeRelMatchedDataGrid = new DevExpress.XtraGrid.GridControl();
            this.galbeRelMatchedDataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.infoLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.miscPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.overwrittenLegendPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.originalColorPanel = new System.Windows.Forms.Panel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.overwrittenColorPanel = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.dataSetsLegendLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.matchDefinitionLegendLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.addFieldNamesToCommentsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.createCommmentsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.CategoryFilterComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).BeginInit();
            this.mainXtraTabControl.SuspendLayout();
            this.sourceXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sourceGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlProgress)).BeginInit();
            this.panelControlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            this.matchedXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewsXtraTabControl)).BeginInit();
            this.viewsXtraTabControl.SuspendLayout();
            this.masterDetailXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.matchedGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.matchedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryGridView)).BeginInit();
            this.singleGridXtraTabPage.SuspendLayout();
            this.rowToRowXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rowToRowGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowToRowGridView)).BeginInit();
            this.mergePrioritiesXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mergePrioritiesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mergePrioritiesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mergePanelControl)).BeginInit();
            this.mergePanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prioritiesProgressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanelControl)).BeginInit();
            this.topPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.useMasterDataSetCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.overwriteRulesXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsOverwritterGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsOverwritterGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moveUpDownPanelControl)).BeginInit();
            this.moveUpDownPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overwriteRecordsPanelControl)).BeginInit();
            this.overwriteRecordsPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsOverwritterProgressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedOverwriteOptionsCheckEdit.Properties)).BeginInit();
            this.galbeRelMatchedTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlProgressBar)).BeginInit();
            this.panelControlProgressBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlResultsGrid)).BeginInit();
            this.panelControlResultsGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galbeRelMatchedDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.galbeRelMatchedDataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.miscPanelControl)).BeginInit();
            this.miscPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overwrittenLegendPanelControl)).BeginInit();
            this.overwrittenLegendPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addFieldNamesToCommentsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createCommmentsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryFilterComboBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.TopBar,
            this.LowerBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.exportBarButtonItem,
            this.undoBarButtonItem,
            this.margeBarButtonItem,
            this.selectAllExceptMasterBarButtonItem,
            this.overwriteBarButtonItem,
            this.mergeMasterOnlyBarButtonItem,
            this.analyzeBarButtonItem,
            this.overwriteMasterBarButtonItem});
            this.barManager.MaxItemId = 19;
            // 
            // TopBar
            // 
            this.TopBar.BarName = "Actions";
            this.TopBar.DockCol = 0;
            this.TopBar.DockRow = 0;
            this.TopBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.TopBar.OptionsBar.AllowRename = true;
            this.TopBar.Text = "Actions";
            // 
            // LowerBar
            // 
            this.LowerBar.BarName = "lower";
            this.LowerBar.DockCol = 0;
            this.LowerBar.DockRow = 1;
            this.LowerBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.LowerBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.exportBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.margeBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.overwriteBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectAllExceptMasterBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.undoBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.analyzeBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.overwriteMasterBarButtonItem)});
            this.LowerBar.OptionsBar.AllowRename = true;
            this.LowerBar.OptionsBar.DisableCustomization = true;
            this.LowerBar.OptionsBar.DrawDragBorder = false;
            this.LowerBar.OptionsBar.MultiLine = true;
            this.LowerBar.OptionsBar.UseWholeRow = true;
            this.LowerBar.Text = "Lower";
            // 
            // exportBarButtonItem
            // 
            this.exportBarButtonItem.Caption = "Export";
            this.exportBarButtonItem.Glyph = global::GardeLio.DataMatch.Properties.Resources.export;
            this.exportBarButtonItem.Id = 1;
            this.exportBarButtonItem.Name = "exportBarButtonItem";
            this.exportBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipItem1.Text = "Export matched data";
            superToolTip1.Items.Add(toolTipItem1);
            this.exportBarButtonItem.SuperTip = superToolTip1;
            this.exportBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportInputBarButtonItem_ItemClick);
            // 
            // margeBarButtonItem
            // 
            this.margeBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.margeBarButtonItem.Caption = "Merge results";
            this.margeBarButtonItem.Glyph = global::GardeLio.DataMatch.Properties.Resources.merge_cells_ok_32;
            this.margeBarButtonItem.Id = 7;
            this.margeBarButtonItem.Name = "margeBarButtonItem";
            this.margeBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipItem2.Text = "Merge results. Complete blank fields where matches have those fields.";
            superToolTip2.Items.Add(toolTipItem2);
            this.margeBarButtonItem.SuperTip = superToolTip2;
            this.margeBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.margeBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mergeBarButtonItem_ItemClick);
            // 
            // overwriteBarButtonItem
            // 
            this.overwriteBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.overwriteBarButtonItem.Caption = "Overwrite all non master data with master data";
            this.overwriteBarButtonItem.Glyph = global::GardeLio.DataMatch.Properties.Resources.edit;
            this.overwriteBarButtonItem.Id = 10;
            this.overwriteBarButtonItem.Name = "overwriteBarButtonItem";
            this.overwriteBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipItem3.Text = "Overwrite all non master data with master data";
            superToolTip3.Items.Add(toolTipItem3);
            this.overwriteBarButtonItem.SuperTip = superToolTip3;
            this.overwriteBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.overwriteBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.overwriteBarButtonItem_ItemClick);
            // 
            // selectAllExceptMasterBarButtonItem
            // 
            this.selectAllExceptMasterBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.selectAllExceptMasterBarButtonItem.Caption = "Select all except master";
            this.selectAllExceptMasterBarButtonItem.Glyph = global::GardeLio.DataMatch.Properties.Resources.apply;
            this.selectAllExceptMasterBarButtonItem.Id = 9;
            this.selectAllExceptMasterBarButtonItem.Name = "selectAllExceptMasterBarButtonItem";
            this.selectAllExceptMasterBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipItem4.Text = "Select all records except for the master.";
            superToolTip4.Items.Add(toolTipItem4);
            this.selectAllExceptMasterBarButtonItem.SuperTip = superToolTip4;
            this.selectAllExceptMasterBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectAllExceptMasterBarButtonItem_ItemClick);
            // 
            // undoBarButtonItem
            // 
            this.undoBarButtonItem.Caption = "Undo";
            this.undoBarButtonItem.Glyph = global::GardeLio.DataMatch.Properties.Resources.undo_32x32;
            this.undoBarButtonItem.Id = 6;
            this.undoBarButtonItem.Name = "undoBarButtonItem";
            this.undoBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipItem5.Text = "Undo previous actions";
            superToolTip5.Items.Add(toolTipItem5);
            this.undoBarButtonItem.SuperTip = superToolTip5;
            this.undoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.undoMergeBarButtonItem_ItemClick);
            // 
            // analyzeBarButtonItem
            // 
            this.analyzeBarButtonItem.Caption = "Summary Reports";
            this.analyzeBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("analyzeBarButtonItem.Glyph")));
            this.analyzeBarButtonItem.Id = 15;
            this.analyzeBarButtonItem.Name = "analyzeBarButtonItem";
            this.analyzeBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.analyzeBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // overwriteMasterBarButtonItem
            // 
            this.overwriteMasterBarButtonItem.Caption = "Overwrite master data from first selected row (focused column only)";
            this.overwriteMasterBarButtonItem.Glyph = global::GardeLio.DataMatch.Properties.Resources.document_edit_32;
            this.overwriteMasterBarButtonItem.Id = 18;
            this.overwriteMasterBarButtonItem.Name = "overwriteMasterBarButtonItem";
            this.overwriteMasterBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.overwriteMasterBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.overwriteMasterBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.overwriteMasterBarButtonItem_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1231, 123);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 665);
            this.barDockControlBottom.Size = new System.Drawing.Size(1231, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 123);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 542);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1231, 123);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 542);
            // 
            // mergeMasterOnlyBarButtonItem
            // 
            this.mergeMasterOnlyBarButtonItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.mergeMasterOnlyBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.mergeMasterOnlyBarButtonItem.Caption = "Merge master records only";
            this.mergeMasterOnlyBarButtonItem.Id = 11;
            this.mergeMasterOnlyBarButtonItem.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.mergeMasterOnlyBarButtonItem.ItemAppearance.Normal.Options.UseFont = true;
            this.mergeMasterOnlyBarButtonItem.Name = "mergeMasterOnlyBarButtonItem";
            this.mergeMasterOnlyBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mergeMasterOnlyBarButtonItem_ItemClick);
            // 
            // mainXtraTabControl
            // 
            this.mainXtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainXtraTabControl.Location = new System.Drawing.Point(0, 157);
            this.mainXtraTabControl.Name = "mainXtraTabControl";
            this.mainXtraTabControl.SelectedTabPage = this.sourceXtraTabPage;
            this.mainXtraTabControl.Size = new System.Drawing.Size(1231, 508);
            this.mainXtraTabControl.TabIndex = 4;
            this.mainXtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.sourceXtraTabPage,
            this.matchedXtraTabPage,
            this.mergePrioritiesXtraTabPage,
            this.overwriteRulesXtraTabPage,
            this.galbeRelMatchedTabPage});
            // 
            // sourceXtraTabPage
            // 
            this.sourceXtraTabPage.Controls.Add(this.sourceGridControl);
            this.sourceXtraTabPage.Controls.Add(this.panelControlProgress);
            this.sourceXtraTabPage.Name = "sourceXtraTabPage";
            this.sourceXtraTabPage.Size = new System.Drawing.Size(1225, 480);
            this.sourceXtraTabPage.Text = "Source Data";
            this.sourceXtraTabPage.Tooltip = "This tab displays the data used to conduct the matching";
            // 
            // sourceGridControl
            // 
            this.sourceGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.sourceGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceGridControl.Location = new System.Drawing.Point(0, 0);
            this.sourceGridControl.MainView = this.sourceGridView;
            this.sourceGridControl.Name = "sourceGridControl";
            this.sourceGridControl.Size = new System.Drawing.Size(1225, 456);
            this.sourceGridControl.TabIndex = 3;
            this.sourceGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.sourceGridView});
            // 
            // sourceGridView
            // 
            this.sourceGridView.GridControl = this.sourceGridControl;
            this.sourceGridView.GridSelectionControl = null;
            this.sourceGridView.Name = "sourceGridView";
            this.sourceGridView.OptionsView.ColumnAutoWidth = false;
            // 
            // panelControlProgress
            // 
            this.panelControlProgress.Controls.Add(this.estimatedLabelControl);
            this.panelControlProgress.Controls.Add(this.cancelCheckButton);
            this.panelControlProgress.Controls.Add(this.timeLabelControl);
            this.panelControlProgress.Controls.Add(this.passCountlabelControl);
            this.panelControlProgress.Controls.Add(this.recordsLabelControl);
            this.panelControlProgress.Controls.Add(this.progressBarControl);
            this.panelControlProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlProgress.Location = new System.Drawing.Point(0, 456);
            this.panelControlProgress.Name = "panelControlProgress";
            this.panelControlProgress.Size = new System.Drawing.Size(1225, 24);
            this.panelControlProgress.TabIndex = 2;
            // 
            // estimatedLabelControl
            // 
            this.estimatedLabelControl.Location = new System.Drawing.Point(229, 7);
            this.estimatedLabelControl.Name = "estimatedLabelControl";
            this.estimatedLabelControl.Size = new System.Drawing.Size(51, 13);
            this.estimatedLabelControl.TabIndex = 7;
            this.estimatedLabelControl.Text = "Estimated:";
            // 
            // cancelCheckButton
            // 
            this.cancelCheckButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelCheckButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelCheckButton.Image")));
            this.cancelCheckButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cancelCheckButton.Location = new System.Drawing.Point(1055, 2);
            this.cancelCheckButton.Name = "cancelCheckButton";
            this.cancelCheckButton.Size = new System.Drawing.Size(75, 23);
            this.cancelCheckButton.TabIndex = 6;
            this.cancelCheckButton.Text = "Cancel";
            // 
            // timeLabelControl
            // 
            this.timeLabelControl.Location = new System.Drawing.Point(142, 7);
            this.timeLabelControl.Name = "timeLabelControl";
            this.timeLabelControl.Size = new System.Drawing.Size(26, 13);
            this.timeLabelControl.TabIndex = 4;
            this.timeLabelControl.Text = "Time:";
            // 
            // passCountlabelControl
            // 
            this.passCountlabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.passCountlabelControl.Location = new System.Drawing.Point(1079, 5);
            this.passCountlabelControl.Name = "passCountlabelControl";
            this.passCountlabelControl.Size = new System.Drawing.Size(26, 13);
            this.passCountlabelControl.TabIndex = 3;
            this.passCountlabelControl.Text = "Pass:";
            // 
            // recordsLabelControl
            // 
            this.recordsLabelControl.Location = new System.Drawing.Point(5, 7);
            this.recordsLabelControl.Name = "recordsLabelControl";
            this.recordsLabelControl.Size = new System.Drawing.Size(43, 13);
            this.recordsLabelControl.TabIndex = 3;
            this.recordsLabelControl.Text = "Records:";
            // 
            // progressBarControl
            // 
            this.progressBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl.Location = new System.Drawing.Point(365, 4);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.ShowTitle = true;
            this.progressBarControl.Properties.Step = 1;
            this.progressBarControl.Size = new System.Drawing.Size(684, 18);
            this.progressBarControl.TabIndex = 2;
            this.progressBarControl.Visible = false;
            // 
            // matchedXtraTabPage
            // 
            this.matchedXtraTabPage.Controls.Add(this.viewsXtraTabControl);
            this.matchedXtraTabPage.Name = "matchedXtraTabPage";
            this.matchedXtraTabPage.Size = new System.Drawing.Size(1225, 480);
            this.matchedXtraTabPage.Text = "Matched Data";
            this.matchedXtraTabPage.Tooltip = "This tab shows the matched data, note the various report views on the left side tabs.";
            // 
            // viewsXtraTabControl
            // 
            this.viewsXtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewsXtraTabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.viewsXtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.viewsXtraTabControl.Name = "viewsXtraTabControl";
            this.viewsXtraTabControl.SelectedTabPage = this.masterDetailXtraTabPage;
            this.viewsXtraTabControl.Size = new System.Drawing.Size(1225, 480);
            this.viewsXtraTabControl.TabIndex = 7;
            this.viewsXtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.masterDetailXtraTabPage,
            this.singleGridXtraTabPage,
            this.rowToRowXtraTabPage});
            // 
            // masterDetailXtraTabPage
            // 
            this.masterDetailXtraTabPage.Controls.Add(this.splitterControl1);
            this.masterDetailXtraTabPage.Controls.Add(this.matchedGridControl);
            this.masterDetailXtraTabPage.Controls.Add(this.summaryGridControl);
            this.masterDetailXtraTabPage.Name = "masterDetailXtraTabPage";
            this.masterDetailXtraTabPage.Size = new System.Drawing.Size(1196, 474);
            this.masterDetailXtraTabPage.Text = "Master-Detail";
            this.masterDetailXtraTabPage.VisibleChanged += new System.EventHandler(this.masterDetailXtraTabPage_VisibleChanged);
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterControl1.Location = new System.Drawing.Point(0, 180);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(1196, 5);
            this.splitterControl1.TabIndex = 7;
            this.splitterControl1.TabStop = false;
            // 
            // matchedGridControl
            // 
            this.matchedGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.matchedGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.matchedGridControl.Location = new System.Drawing.Point(0, 180);
            this.matchedGridControl.MainView = this.matchedGridView;
            this.matchedGridControl.Name = "matchedGridControl";
            this.matchedGridControl.Size = new System.Drawing.Size(1196, 294);
            this.matchedGridControl.TabIndex = 2;
            this.matchedGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.matchedGridView});
            // 
            // matchedGridView
            // 
            this.matchedGridView.GridControl = this.matchedGridControl;
            this.matchedGridView.GridSelectionControl = null;
            this.matchedGridView.Name = "matchedGridView";
            this.matchedGridView.OptionsView.ColumnAutoWidth = false;
            this.matchedGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.matchedGridView_CustomDrawCell);
            this.matchedGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.matchedGridView_CellValueChanging);
            this.matchedGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.matchedGridView_MouseMove);
            // 
            // summaryGridControl
            // 
            this.summaryGridControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.summaryGridControl.Location = new System.Drawing.Point(0, 0);
            this.summaryGridControl.MainView = this.summaryGridView;
            this.summaryGridControl.Name = "summaryGridControl";
            this.summaryGridControl.Size = new System.Drawing.Size(1196, 180);
            this.summaryGridControl.TabIndex = 5;
            this.summaryGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.summaryGridView});
            // 
            // summaryGridView
            // 
            this.summaryGridView.GridControl = this.summaryGridControl;
            this.summaryGridView.GridSelectionControl = null;
            this.summaryGridView.Name = "summaryGridView";
            this.summaryGridView.OptionsView.ColumnAutoWidth = false;
            this.summaryGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.summaryGridView_FocusedRowChanged);
            // 
            // singleGridXtraTabPage
            // 
            this.singleGridXtraTabPage.Controls.Add(this.singleGridSelectionControl);
            this.singleGridXtraTabPage.Name = "singleGridXtraTabPage";
            this.singleGridXtraTabPage.Size = new System.Drawing.Size(1196, 474);
            this.singleGridXtraTabPage.Text = "Single Grid";
            this.singleGridXtraTabPage.VisibleChanged += new System.EventHandler(this.singleGridXtraTabPage_VisibleChanged);
            // 
            // singleGridSelectionControl
            // 
            this.singleGridSelectionControl.ColumnsMapper = ((System.Collections.Generic.List<int>)(resources.GetObject("singleGridSelectionControl.ColumnsMapper")));
            this.singleGridSelectionControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.singleGridSelectionControl.GridView = null;
            this.singleGridSelectionControl.Location = new System.Drawing.Point(0, 445);
            this.singleGridSelectionControl.Name = "singleGridSelectionControl";
            this.singleGridSelectionControl.Size = new System.Drawing.Size(1196, 29);
            this.singleGridSelectionControl.TabIndex = 0;
            // 
            // rowToRowXtraTabPage
            // 
            this.rowToRowXtraTabPage.Controls.Add(this.rowToRowGridControl);
            this.rowToRowXtraTabPage.Name = "rowToRowXtraTabPage";
            this.rowToRowXtraTabPage.Size = new System.Drawing.Size(1196, 474);
            this.rowToRowXtraTabPage.Text = "Row to Row Match Report";
            this.rowToRowXtraTabPage.VisibleChanged += new System.EventHandler(this.rowToRowXtraTabPage_VisibleChanged);
            // 
            // rowToRowGridControl
            // 
            this.rowToRowGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rowToRowGridControl.Location = new System.Drawing.Point(0, 0);
            this.rowToRowGridControl.MainView = this.rowToRowGridView;
            this.rowToRowGridControl.Name = "rowToRowGridControl";
            this.rowToRowGridControl.Size = new System.Drawing.Size(1196, 474);
            this.rowToRowGridControl.TabIndex = 0;
            this.rowToRowGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.rowToRowGridView});
            // 
            // rowToRowGridView
            // 
            this.rowToRowGridView.GridControl = this.rowToRowGridControl;
            this.rowToRowGridView.GridSelectionControl = null;
            this.rowToRowGridView.Name = "rowToRowGridView";
            this.rowToRowGridView.OptionsView.ColumnAutoWidth = false;
            this.rowToRowGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.rowToRowGridView_CustomDrawCell);
            this.rowToRowGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.rowToRowGridView_CellValueChanging);
            // 
            // mergePrioritiesXtraTabPage
            // 
            this.mergePrioritiesXtraTabPage.Controls.Add(this.mergePrioritiesGridControl);
            this.mergePrioritiesXtraTabPage.Controls.Add(this.mergePanelControl);
            this.mergePrioritiesXtraTabPage.Controls.Add(this.topPanelControl);
            this.mergePrioritiesXtraTabPage.Controls.Add(this.panelControl2);
            this.mergePrioritiesXtraTabPage.Name = "mergePrioritiesXtraTabPage";
            this.mergePrioritiesXtraTabPage.PageVisible = false;
            this.mergePrioritiesXtraTabPage.Size = new System.Drawing.Size(1225, 480);
            this.mergePrioritiesXtraTabPage.Text = "Merge Priorities";
            // 
            // mergePrioritiesGridControl
            // 
            this.mergePrioritiesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mergePrioritiesGridControl.Location = new System.Drawing.Point(0, 22);
            this.mergePrioritiesGridControl.MainView = this.mergePrioritiesGridView;
            this.mergePrioritiesGridControl.Name = "mergePrioritiesGridControl";
            this.mergePrioritiesGridControl.Size = new System.Drawing.Size(1188, 409);
            this.mergePrioritiesGridControl.TabIndex = 4;
            this.mergePrioritiesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mergePrioritiesGridView});
            this.mergePrioritiesGridControl.VisibleChanged += new System.EventHandler(this.mergePrioritiesGridControl_VisibleChanged);
            // 
            // mergePrioritiesGridView
            // 
            this.mergePrioritiesGridView.GridControl = this.mergePrioritiesGridControl;
            this.mergePrioritiesGridView.GridSelectionControl = null;
            this.mergePrioritiesGridView.Name = "mergePrioritiesGridView";
            this.mergePrioritiesGridView.OptionsView.ColumnAutoWidth = false;
            this.mergePrioritiesGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mergePrioritiesGridView_CellValueChanging);
            // 
            // mergePanelControl
            // 
            this.mergePanelControl.Controls.Add(this.label1);
            this.mergePanelControl.Controls.Add(this.cancelPrioritiesCheckButton);
            this.mergePanelControl.Controls.Add(this.prioritiesTimeLabelControl);
            this.mergePanelControl.Controls.Add(this.prioritiesProgressBarControl);
            this.mergePanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mergePanelControl.Location = new System.Drawing.Point(0, 431);
            this.mergePanelControl.Name = "mergePanelControl";
            this.mergePanelControl.Size = new System.Drawing.Size(1188, 49);
            this.mergePanelControl.TabIndex = 7;
            this.mergePanelControl.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(218, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Determining master records for every group";
            // 
            // cancelPrioritiesCheckButton
            // 
            this.cancelPrioritiesCheckButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelPrioritiesCheckButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelPrioritiesCheckButton.Image")));
            this.cancelPrioritiesCheckButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cancelPrioritiesCheckButton.Location = new System.Drawing.Point(1103, 27);
            this.cancelPrioritiesCheckButton.Name = "cancelPrioritiesCheckButton";
            this.cancelPrioritiesCheckButton.Size = new System.Drawing.Size(75, 23);
            this.cancelPrioritiesCheckButton.TabIndex = 6;
            this.cancelPrioritiesCheckButton.Text = "Cancel";
            this.cancelPrioritiesCheckButton.CheckedChanged += new System.EventHandler(this.cancelPrioritiesCheckButton_CheckedChanged);
            // 
            // prioritiesTimeLabelControl
            // 
            this.prioritiesTimeLabelControl.Location = new System.Drawing.Point(5, 32);
            this.prioritiesTimeLabelControl.Name = "prioritiesTimeLabelControl";
            this.prioritiesTimeLabelControl.Size = new System.Drawing.Size(26, 13);
            this.prioritiesTimeLabelControl.TabIndex = 4;
            this.prioritiesTimeLabelControl.Text = "Time:";
            // 
            // prioritiesProgressBarControl
            // 
            this.prioritiesProgressBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prioritiesProgressBarControl.Location = new System.Drawing.Point(127, 29);
            this.prioritiesProgressBarControl.Name = "prioritiesProgressBarControl";
            this.prioritiesProgressBarControl.Properties.ShowTitle = true;
            this.prioritiesProgressBarControl.Properties.Step = 1;
            this.prioritiesProgressBarControl.Size = new System.Drawing.Size(970, 18);
            this.prioritiesProgressBarControl.TabIndex = 2;
            // 
            // topPanelControl
            // 
            this.topPanelControl.Controls.Add(this.useMasterDataSetCheckEdit);
            this.topPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanelControl.Location = new System.Drawing.Point(0, 0);
            this.topPanelControl.Name = "topPanelControl";
            this.topPanelControl.Size = new System.Drawing.Size(1188, 22);
            this.topPanelControl.TabIndex = 6;
            // 
            // useMasterDataSetCheckEdit
            // 
            this.useMasterDataSetCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.useMasterDataSetCheckEdit.Location = new System.Drawing.Point(2, 2);
            this.useMasterDataSetCheckEdit.Name = "useMasterDataSetCheckEdit";
            this.useMasterDataSetCheckEdit.Properties.Caption = "Master record can be choosen only from the project's master data source";
            this.useMasterDataSetCheckEdit.Size = new System.Drawing.Size(1184, 19);
            this.useMasterDataSetCheckEdit.TabIndex = 0;
            this.useMasterDataSetCheckEdit.CheckedChanged += new System.EventHandler(this.useMasterDataSetCheckEdit_CheckedChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.moveDownSimpleButton);
            this.panelControl2.Controls.Add(this.moveUpSimpleButton);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl2.Location = new System.Drawing.Point(1188, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(37, 480);
            this.panelControl2.TabIndex = 5;
            // 
            // moveDownSimpleButton
            // 
            this.moveDownSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("moveDownSimpleButton.Image")));
            this.moveDownSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.moveDownSimpleButton.Location = new System.Drawing.Point(5, 37);
            this.moveDownSimpleButton.Name = "moveDownSimpleButton";
            this.moveDownSimpleButton.Size = new System.Drawing.Size(26, 26);
            this.moveDownSimpleButton.TabIndex = 2;
            this.moveDownSimpleButton.ToolTip = "Move Down";
            this.moveDownSimpleButton.Click += new System.EventHandler(this.moveDownSimpleButton_Click);
            // 
            // moveUpSimpleButton
            // 
            this.moveUpSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("moveUpSimpleButton.Image")));
            this.moveUpSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.moveUpSimpleButton.Location = new System.Drawing.Point(5, 5);
            this.moveUpSimpleButton.Name = "moveUpSimpleButton";
            this.moveUpSimpleButton.Size = new System.Drawing.Size(26, 26);
            this.moveUpSimpleButton.TabIndex = 1;
            this.moveUpSimpleButton.ToolTip = "Move Up";
            this.moveUpSimpleButton.Click += new System.EventHandler(this.moveUpSimpleButton_Click);
            // 
            // overwriteRulesXtraTabPage
            // 
            this.overwriteRulesXtraTabPage.Controls.Add(this.panelControl4);
            this.overwriteRulesXtraTabPage.Controls.Add(this.overwriteRecordsPanelControl);
            this.overwriteRulesXtraTabPage.Controls.Add(this.panelControl3);
            this.overwriteRulesXtraTabPage.Name = "overwriteRulesXtraTabPage";
            this.overwriteRulesXtraTabPage.Size = new System.Drawing.Size(1225, 480);
            this.overwriteRulesXtraTabPage.Text = "Overwrite Rules";
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.resultsOverwritterGridControl);
            this.panelControl4.Controls.Add(this.resultsOverwritterGridSelectionControl);
            this.panelControl4.Controls.Add(this.moveUpDownPanelControl);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 43);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(1225, 405);
            this.panelControl4.TabIndex = 12;
            // 
            // resultsOverwritterGridControl
            // 
            this.resultsOverwritterGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsOverwritterGridControl.Location = new System.Drawing.Point(2, 2);
            this.resultsOverwritterGridControl.MainView = this.resultsOverwritterGridView;
            this.resultsOverwritterGridControl.Name = "resultsOverwritterGridControl";
            this.resultsOverwritterGridControl.Size = new System.Drawing.Size(1184, 371);
            this.resultsOverwritterGridControl.TabIndex = 10;
            this.resultsOverwritterGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.resultsOverwritterGridView});
            // 
            // resultsOverwritterGridView
            // 
            this.resultsOverwritterGridView.GridControl = this.resultsOverwritterGridControl;
            this.resultsOverwritterGridView.GridSelectionControl = null;
            this.resultsOverwritterGridView.Name = "resultsOverwritterGridView";
            this.resultsOverwritterGridView.OptionsCustomization.AllowSort = false;
            this.resultsOverwritterGridView.OptionsView.ColumnAutoWidth = false;
            this.resultsOverwritterGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.resultsOverwritterGridView_CustomDrawCell);
            this.resultsOverwritterGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.resultsOverwritterGridView_CellValueChanged);
            this.resultsOverwritterGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.resultsOverwritterGridView_CellValueChanging);
            this.resultsOverwritterGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.resultsOverwritterGridView_ShowingEditor);
            // 
            // resultsOverwritterGridSelectionControl
            // 
            this.resultsOverwritterGridSelectionControl.ColumnsMapper = ((System.Collections.Generic.List<int>)(resources.GetObject("resultsOverwritterGridSelectionControl.ColumnsMapper")));
            this.resultsOverwritterGridSelectionControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.resultsOverwritterGridSelectionControl.GridView = null;
            this.resultsOverwritterGridSelectionControl.Location = new System.Drawing.Point(2, 373);
            this.resultsOverwritterGridSelectionControl.Name = "resultsOverwritterGridSelectionControl";
            this.resultsOverwritterGridSelectionControl.Size = new System.Drawing.Size(1184, 30);
            this.resultsOverwritterGridSelectionControl.TabIndex = 12;
            // 
            // moveUpDownPanelControl
            // 
            this.moveUpDownPanelControl.Controls.Add(this.moveRowDownSimpleButton);
            this.moveUpDownPanelControl.Controls.Add(this.moveRowUpSimpleButton);
            this.moveUpDownPanelControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.moveUpDownPanelControl.Location = new System.Drawing.Point(1186, 2);
            this.moveUpDownPanelControl.Name = "moveUpDownPanelControl";
            this.moveUpDownPanelControl.Size = new System.Drawing.Size(37, 401);
            this.moveUpDownPanelControl.TabIndex = 11;
            // 
            // moveRowDownSimpleButton
            // 
            this.moveRowDownSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("moveRowDownSimpleButton.Image")));
            this.moveRowDownSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.moveRowDownSimpleButton.Location = new System.Drawing.Point(5, 196);
            this.moveRowDownSimpleButton.Name = "moveRowDownSimpleButton";
            this.moveRowDownSimpleButton.Size = new System.Drawing.Size(26, 26);
            this.moveRowDownSimpleButton.TabIndex = 2;
            this.moveRowDownSimpleButton.ToolTip = "Move Down";
            this.moveRowDownSimpleButton.Click += new System.EventHandler(this.moveRowDownSimpleButton_Click);
            // 
            // moveRowUpSimpleButton
            // 
            this.moveRowUpSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("moveRowUpSimpleButton.Image")));
            this.moveRowUpSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.moveRowUpSimpleButton.Location = new System.Drawing.Point(5, 164);
            this.moveRowUpSimpleButton.Name = "moveRowUpSimpleButton";
            this.moveRowUpSimpleButton.Size = new System.Drawing.Size(26, 26);
            this.moveRowUpSimpleButton.TabIndex = 1;
            this.moveRowUpSimpleButton.ToolTip = "Move Up";
            this.moveRowUpSimpleButton.Click += new System.EventHandler(this.moveRowUpSimpleButton_Click);
            // 
            // overwriteRecordsPanelControl
            // 
            this.overwriteRecordsPanelControl.Controls.Add(this.CheckButton);
            this.overwriteRecordsPanelControl.Controls.Add(this.resultsOverwriterTimeLabelControl);
            this.overwriteRecordsPanelControl.Controls.Add(this.resultsOverwritterProgressBarControl);
            this.overwriteRecordsPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.overwriteRecordsPanelControl.Location = new System.Drawing.Point(0, 448);
            this.overwriteRecordsPanelControl.Name = "overwriteRecordsPanelControl";
            this.overwriteRecordsPanelControl.Size = new System.Drawing.Size(1225, 32);
            this.overwriteRecordsPanelControl.TabIndex = 11;
            this.overwriteRecordsPanelControl.Visible = false;
            // 
            // CheckButton
            // 
            this.CheckButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckButton.Image = ((System.Drawing.Image)(resources.GetObject("CheckButton.Image")));
            this.CheckButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.CheckButton.Location = new System.Drawing.Point(801, 4);
            this.CheckButton.Name = "CheckButton";
            this.CheckButton.Size = new System.Drawing.Size(414, 23);
            this.CheckButton.TabIndex = 6;
            this.CheckButton.Text = "Cancel";
            // 
            // resultsOverwriterTimeLabelControl
            // 
            this.resultsOverwriterTimeLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resultsOverwriterTimeLabelControl.Location = new System.Drawing.Point(5, 9);
            this.resultsOverwriterTimeLabelControl.Name = "resultsOverwriterTimeLabelControl";
            this.resultsOverwriterTimeLabelControl.Size = new System.Drawing.Size(26, 13);
            this.resultsOverwriterTimeLabelControl.TabIndex = 4;
            this.resultsOverwriterTimeLabelControl.Text = "Time:";
            // 
            // resultsOverwritterProgressBarControl
            // 
            this.resultsOverwritterProgressBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resultsOverwritterProgressBarControl.Location = new System.Drawing.Point(127, 6);
            this.resultsOverwritterProgressBarControl.Name = "resultsOverwritterProgressBarControl";
            this.resultsOverwritterProgressBarControl.Properties.ShowTitle = true;
            this.resultsOverwritterProgressBarControl.Properties.Step = 1;
            this.resultsOverwritterProgressBarControl.Size = new System.Drawing.Size(1007, 18);
            this.resultsOverwritterProgressBarControl.TabIndex = 2;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.determineMasterRecordSimpleButton);
            this.panelControl3.Controls.Add(this.advancedOverwriteOptionsCheckEdit);
            this.panelControl3.Controls.Add(this.overwriteSimpleButton);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(1225, 43);
            this.panelControl3.TabIndex = 9;
            // 
            // determineMasterRecordSimpleButton
            // 
            this.determineMasterRecordSimpleButton.Appearance.Options.UseTextOptions = true;
            this.determineMasterRecordSimpleButton.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.determineMasterRecordSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.determineMasterRecordSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("determineMasterRecordSimpleButton.Image")));
            this.determineMasterRecordSimpleButton.Location = new System.Drawing.Point(321, 3);
            this.determineMasterRecordSimpleButton.Name = "determineMasterRecordSimpleButton";
            this.determineMasterRecordSimpleButton.Size = new System.Drawing.Size(177, 39);
            this.determineMasterRecordSimpleButton.TabIndex = 3;
            this.determineMasterRecordSimpleButton.Text = "Determine master record";
            this.determineMasterRecordSimpleButton.Click += new System.EventHandler(this.determineMasterRecordSimpleButton_Click);
            // 
            // advancedOverwriteOptionsCheckEdit
            // 
            this.advancedOverwriteOptionsCheckEdit.Location = new System.Drawing.Point(176, 13);
            this.advancedOverwriteOptionsCheckEdit.Name = "advancedOverwriteOptionsCheckEdit";
            this.advancedOverwriteOptionsCheckEdit.Properties.Caption = "Show advanced options";
            this.advancedOverwriteOptionsCheckEdit.Size = new System.Drawing.Size(156, 19);
            this.advancedOverwriteOptionsCheckEdit.TabIndex = 2;
            this.advancedOverwriteOptionsCheckEdit.CheckedChanged += new System.EventHandler(this.advancedOverwriteOptionsCheckEdit_CheckedChanged);
            // 
            // overwriteSimpleButton
            // 
            this.overwriteSimpleButton.Appearance.Options.UseTextOptions = true;
            this.overwriteSimpleButton.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.overwriteSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.overwriteSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("overwriteSimpleButton.Image")));
            this.overwriteSimpleButton.Location = new System.Drawing.Point(7, 3);
            this.overwriteSimpleButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.overwriteSimpleButton.Name = "overwriteSimpleButton";
            this.overwriteSimpleButton.Size = new System.Drawing.Size(163, 39);
            this.overwriteSimpleButton.TabIndex = 0;
            this.overwriteSimpleButton.Text = "Overwrite result data";
            this.overwriteSimpleButton.Click += new System.EventHandler(this.overwriteSimpleButton_Click);
            // 
            // galbeRelMatchedTabPage
            // 
            this.galbeRelMatchedTabPage.Controls.Add(this.panelControlProgressBar);
            this.galbeRelMatchedTabPage.Controls.Add(this.panelControlResultsGrid);
            this.galbeRelMatchedTabPage.Name = "galbeRelMatchedTabPage";
            this.galbeRelMatchedTabPage.Size = new System.Drawing.Size(1225, 480);
            this.galbeRelMatchedTabPage.Text = "Category Specific Match Data";
            // 
            // panelControlProgressBar
            // 
            this.panelControlProgressBar.Controls.Add(this.MIMatchingStateLabel);
            this.panelControlProgressBar.Controls.Add(this.progressBarControl1);
            this.panelControlProgressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlProgressBar.Location = new System.Drawing.Point(0, 446);
            this.panelControlProgressBar.Name = "panelControlProgressBar";
            this.panelControlProgressBar.Size = new System.Drawing.Size(1225, 34);
            this.panelControlProgressBar.TabIndex = 2;
            this.panelControlProgressBar.Visible = false;
            // 
            // MIMatchingStateLabel
            // 
            this.MIMatchingStateLabel.Location = new System.Drawing.Point(10, 10);
            this.MIMatchingStateLabel.Name = "MIMatchingStateLabel";
            this.MIMatchingStateLabel.Size = new System.Drawing.Size(83, 13);
            this.MIMatchingStateLabel.TabIndex = 1;
            this.MIMatchingStateLabel.Text = "Matching Process";
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(335, 5);
            this.progressBarControl1.MenuManager = this.barManager;
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(882, 23);
            this.progressBarControl1.TabIndex = 0;
            // 
            // panelControlResultsGrid
            // 
            this.panelControlResultsGrid.Controls.Add(this.galbeRelMatchedDataGrid);
            this.panelControlResultsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlResultsGrid.Location = new System.Drawing.Point(0, 0);
            this.panelControlResultsGrid.Name = "panelControlResultsGrid";
            this.panelControlResultsGrid.Size = new System.Drawing.Size(1225, 480);
            this.panelControlResultsGrid.TabIndex = 1;
            // 
            // galbeRelMatchedDataGrid
            // 
            this.galbeRelMatchedDataGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.galbeRelMatchedDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.galbeRelMatchedDataGrid.Location = new System.Drawing.Point(2, 2);
            this.galbeRelMatchedDataGrid.MainView = this.galbeRelMatchedDataView;
            this.galbeRelMatchedDataGrid.MenuManager = this.barManager;
            this.galbeRelMatchedDataGrid.Name = "galbeRelMatchedDataGrid";
            this.galbeRelMatchedDataGrid.Size = new System.Drawing.Size(1221, 476);
            this.galbeRelMatchedDataGrid.TabIndex = 1;
            this.galbeRelMatchedDataGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.galbeRelMatchedDataView});
            // 
            // galbeRelMatchedDataView
            // 
            this.galbeRelMatchedDataView.GridControl = this.galbeRelMatchedDataGrid;
            this.galbeRelMatchedDataView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.galbeRelMatchedDataView.Name = "galbeRelMatchedDataView";
            this.galbeRelMatchedDataView.OptionsBehavior.Editable = false;
            this.galbeRelMatchedDataView.OptionsBehavior.ReadOnly = true;
            this.galbeRelMatchedDataView.OptionsSelection.MultiSelect = true;
            this.galbeRelMatchedDataView.OptionsView.ColumnAutoWidth = false;
            this.galbeRelMatchedDataView.OptionsView.ShowGroupPanel = false;
            this.galbeRelMatchedDataView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.galbeRelMatchedDataView_CustomDrawCell);
            this.galbeRelMatchedDataView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.galbeRelMatchedDataView_CustomDrawGroupRow);
            // 
            // infoLabelControl
            // 
            this.infoLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoLabelControl.Appearance.ForeColor = System.Drawing.Color.Black;
            this.infoLabelControl.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("infoLabelControl.Appearance.Image")));
            this.infoLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.infoLabelControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.infoLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.infoLabelControl.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.infoLabelControl.Location = new System.Drawing.Point(67, 3);
            this.infoLabelControl.Name = "infoLabelControl";
            this.infoLabelControl.Size = new System.Drawing.Size(1096, 21);
            this.infoLabelControl.TabIndex = 4;
            this.infoLabelControl.Text = "This tab shows you how your data is matched, note the different view tabs on the left side";
            // 
            // miscPanelControl
            // 
            this.miscPanelControl.Controls.Add(this.labelControl3);
            this.miscPanelControl.Controls.Add(this.overwrittenLegendPanelControl);
            this.miscPanelControl.Controls.Add(this.dataSetsLegendLabelControl);
            this.miscPanelControl.Controls.Add(this.matchDefinitionLegendLabelControl);
            this.miscPanelControl.Controls.Add(this.addFieldNamesToCommentsCheckEdit);
            this.miscPanelControl.Controls.Add(this.createCommmentsCheckEdit);
            this.miscPanelControl.Controls.Add(this.CategoryFilterComboBox);
            this.miscPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.miscPanelControl.Location = new System.Drawing.Point(0, 123);
            this.miscPanelControl.Name = "miscPanelControl";
            this.miscPanelControl.Size = new System.Drawing.Size(1231, 34);
            this.miscPanelControl.TabIndex = 5;
            this.miscPanelControl.Paint += new System.Windows.Forms.PaintEventHandler(this.miscPanelControl_Paint);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(639, 9);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(72, 13);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "Category Filter";
            // 
            // overwrittenLegendPanelControl
            // 
            this.overwrittenLegendPanelControl.Controls.Add(this.originalColorPanel);
            this.overwrittenLegendPanelControl.Controls.Add(this.labelControl2);
            this.overwrittenLegendPanelControl.Controls.Add(this.overwrittenColorPanel);
            this.overwrittenLegendPanelControl.Controls.Add(this.labelControl1);
            this.overwrittenLegendPanelControl.Location = new System.Drawing.Point(199, 17);
            this.overwrittenLegendPanelControl.Name = "overwrittenLegendPanelControl";
            this.overwrittenLegendPanelControl.Size = new System.Drawing.Size(193, 17);
            this.overwrittenLegendPanelControl.TabIndex = 7;
            // 
            // originalColorPanel
            // 
            this.originalColorPanel.Location = new System.Drawing.Point(16, 2);
            this.originalColorPanel.Name = "originalColorPanel";
            this.originalColorPanel.Size = new System.Drawing.Size(12, 12);
            this.originalColorPanel.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl2.Location = new System.Drawing.Point(110, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(41, 13);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "changed";
            // 
            // overwrittenColorPanel
            // 
            this.overwrittenColorPanel.Location = new System.Drawing.Point(92, 2);
            this.overwrittenColorPanel.Name = "overwrittenColorPanel";
            this.overwrittenColorPanel.Size = new System.Drawing.Size(12, 12);
            this.overwrittenColorPanel.TabIndex = 5;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.Location = new System.Drawing.Point(34, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(34, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "original";
            // 
            // dataSetsLegendLabelControl
            // 
            this.dataSetsLegendLabelControl.Appearance.BackColor = System.Drawing.Color.Black;
            this.dataSetsLegendLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.dataSetsLegendLabelControl.Appearance.ForeColor = System.Drawing.Color.White;
            this.dataSetsLegendLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.dataSetsLegendLabelControl.Location = new System.Drawing.Point(474, 19);
            this.dataSetsLegendLabelControl.Name = "dataSetsLegendLabelControl";
            this.dataSetsLegendLabelControl.Size = new System.Drawing.Size(101, 14);
            this.dataSetsLegendLabelControl.TabIndex = 2;
            this.dataSetsLegendLabelControl.Text = "  Datasets colors";
            // 
            // matchDefinitionLegendLabelControl
            // 
            this.matchDefinitionLegendLabelControl.Appearance.ForeColor = System.Drawing.Color.Black;
            this.matchDefinitionLegendLabelControl.Location = new System.Drawing.Point(480, 2);
            this.matchDefinitionLegendLabelControl.Name = "matchDefinitionLegendLabelControl";
            this.matchDefinitionLegendLabelControl.Size = new System.Drawing.Size(107, 13);
            this.matchDefinitionLegendLabelControl.TabIndex = 1;
            this.matchDefinitionLegendLabelControl.Text = "Match definition colors";
            // 
            // addFieldNamesToCommentsCheckEdit
            // 
            this.addFieldNamesToCommentsCheckEdit.Enabled = false;
            this.addFieldNamesToCommentsCheckEdit.Location = new System.Drawing.Point(2, 16);
            this.addFieldNamesToCommentsCheckEdit.Name = "addFieldNamesToCommentsCheckEdit";
            this.addFieldNamesToCommentsCheckEdit.Properties.Caption = "Add field names to comment";
            this.addFieldNamesToCommentsCheckEdit.Size = new System.Drawing.Size(191, 19);
            this.addFieldNamesToCommentsCheckEdit.TabIndex = 0;
            this.addFieldNamesToCommentsCheckEdit.CheckedChanged += new System.EventHandler(this.addFieldNamesToCommentsCheckEdit_CheckedChanged);
            // 
            // createCommmentsCheckEdit
            // 
            this.createCommmentsCheckEdit.Location = new System.Drawing.Point(2, -1);
            this.createCommmentsCheckEdit.Name = "createCommmentsCheckEdit";
            this.createCommmentsCheckEdit.Properties.Caption = "Check to create a comments field that keeps all merged and overwritten data";
            this.createCommmentsCheckEdit.Size = new System.Drawing.Size(472, 19);
            this.createCommmentsCheckEdit.TabIndex = 0;
            this.createCommmentsCheckEdit.CheckedChanged += new System.EventHandler(this.createCommmentsCheckEdit_CheckedChanged);
            // 
            // CategoryFilterComboBox
            // 
            this.CategoryFilterComboBox.Location = new System.Drawing.Point(717, 5);
            this.CategoryFilterComboBox.MenuManager = this.barManager;
            this.CategoryFilterComboBox.Name = "CategoryFilterComboBox";
            this.CategoryFilterComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CategoryFilterComboBox.Properties.ImmediatePopup = true;
            this.CategoryFilterComboBox.Size = new System.Drawing.Size(489, 20);
            this.CategoryFilterComboBox.TabIndex = 8;
            this.CategoryFilterComboBox.SelectedIndexChanged += new System.EventHandler(this.CategoryFilterComboBox_SelectedIndexChanged);
            // 
            // MatchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainXtraTabControl);
            this.Controls.Add(this.infoLabelControl);
            this.Controls.Add(this.miscPanelControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MatchControl";
            this.Size = new System.Drawing.Size(1231, 665);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).EndInit();
            this.mainXtraTabControl.ResumeLayout(false);
            this.sourceXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sourceGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlProgress)).EndInit();
            this.panelControlProgress.ResumeLayout(false);
            this.panelControlProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            this.matchedXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewsXtraTabControl)).EndInit();
            this.viewsXtraTabControl.ResumeLayout(false);
            this.masterDetailXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.matchedGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.matchedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryGridView)).EndInit();
            this.singleGridXtraTabPage.ResumeLayout(false);
            this.rowToRowXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rowToRowGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowToRowGridView)).EndInit();
            this.mergePrioritiesXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mergePrioritiesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mergePrioritiesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mergePanelControl)).EndInit();
            this.mergePanelControl.ResumeLayout(false);
            this.mergePanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prioritiesProgressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanelControl)).EndInit();
            this.topPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.useMasterDataSetCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.overwriteRulesXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultsOverwritterGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsOverwritterGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moveUpDownPanelControl)).EndInit();
            this.moveUpDownPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.overwriteRecordsPanelControl)).EndInit();
            this.overwriteRecordsPanelControl.ResumeLayout(false);
            this.overwriteRecordsPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsOverwritterProgressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advancedOverwriteOptionsCheckEdit.Properties)).EndInit();
            this.galbeRelMatchedTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlProgressBar)).EndInit();
            this.panelControlProgressBar.ResumeLayout(false);
            this.panelControlProgressBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlResultsGrid)).EndInit();
            this.panelControlResultsGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.galbeRelMatchedDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.galbeRelMatchedDataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.miscPanelControl)).EndInit();
            this.miscPanelControl.ResumeLayout(false);
            this.miscPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overwrittenLegendPanelControl)).EndInit();
            this.overwrittenLegendPanelControl.ResumeLayout(false);
            this.overwrittenLegendPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addFieldNamesToCommentsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createCommmentsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryFilterComboBox.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Signature for OnMatchDone, raised at the end of RunAfterMatchingCompleted with the
        /// indexer just shown.
        /// </summary>
        public delegate void MatchDoneDelegate(ResultIndexer resultIndexer);
        /// <summary>
        /// Signature for OnOverwriteDone, raised after the overwrite rules have been applied and
        /// the grids rebuilt.
        /// </summary>
        public delegate void OverwriteDoneDelegate();
        /// <summary>
        /// Signature for OnStatsDone, raised with the stats of a run that was not cancelled.
        /// </summary>
        public delegate void StatsDoneDelegate(MatchStats matchStats);
    }
}
