/*
 * Shows the rows that a duplicate-match run keeps, in a read-only grid, and lets the user preview,
 * export and build reports on them. Assigning Indexer enables Preview. Run then pulls the filtered
 * rows from the indexer, with progress passed back through onPercentCompleted, and binds them to
 * the grid. After Run, the export and report buttons follow Registration.Registered. When
 * multi-data-source matching is on, UpdateDataSourceIndexes builds a per-row list of data source
 * ids that gridView_CustomDrawCell uses to colour cells; otherwise each row's own DataSourceId is
 * used. Reports take their data from the grid view, not from the raw table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrivoRia.Core.Licensing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraReports.UI;
using cymetix.FuzzyDups;
using cymetix.XtraCopmonents;
using cymetix.XtraGridHelper;

namespace cymetix.Data.MatchControl
{
    public partial class FinalResultControl : XtraUserControl
    {
        private ResultIndexer indexer;
        private MatchObjectTable filteredInput;
        private System.ComponentModel.IContainer components;
        private Bar topBar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem exportBarButtonItem;
        private LabelControl noteLabelControl;
        public DevExpress.XtraBars.BarManager BarManager;
        private ProgressBarControl progressBarControl;
        private BarButtonItem openReportBarButtonItem;
        private BarButtonItem designReportBarButtonItem;
        private OpenFileDialog openFileDialog;
        private BarButtonItem runBarButtonItem;
        private GridControl gridControl;
        private GridViewFilteredExport gridView;
        private BarButtonItem exportToTabDelinitedFileBarButtonItem;
        private SaveFileDialog saveFileDialog;
        /// <summary>
        /// Indexed by data source row index, with one entry per FilteredInput record. It stays
        /// empty when FilteredInput has no "Source Id" column.
        /// </summary>
        private List<int> rowHandle2DataSourceIds = new List<int>();

        public FinalResultControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because topBar is created there.
            cymetix.BarManager.BarManagerHelper.AlterCommonProperties(topBar);
        }

        public ResultIndexer Indexer
        {
            get { return indexer; }
            set
            {
                indexer = value;
                runBarButtonItem.Enabled = Indexer != null;
                // When unregistered, the three output buttons are disabled and a note is added to
                // the first item of each tooltip. The Contains check on the export tooltip keeps
                // repeated assignments from adding the note twice.
                if (!Registration.Registered)
                {
                    string evaluationNote = " (disabled in evaluation version)";
                    exportBarButtonItem.Enabled = false;
                    openReportBarButtonItem.Enabled = false;
                    designReportBarButtonItem.Enabled = false;
                    if (!(exportBarButtonItem.SuperTip.Items[0] as ToolTipItem).Text.Contains(evaluationNote))
                    {
                        (exportBarButtonItem.SuperTip.Items[0] as ToolTipItem).Text += evaluationNote;
                        (openReportBarButtonItem.SuperTip.Items[0] as ToolTipItem).Text += evaluationNote;
                        (designReportBarButtonItem.SuperTip.Items[0] as ToolTipItem).Text += evaluationNote;
                    }
                }
            }
        }

        public MatchObjectTable FilteredInput
        {
            get { return filteredInput; }
            set { filteredInput = value; }
        }

        public GridViewFilteredExport GridView
        {
            get { return gridView; }
            set { }
        }

        public bool Run()
        {
            bool result = false;
            if (Indexer != null)
            {
                // Saves the cursor, shows the progress bar and clears the grid. DoEvents lets the
                // form repaint before the long filtering call.
                Cursor previousCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                progressBarControl.Visible = true;
                gridControl.DataSource = null;
                gridView.Columns.Clear();
                Application.DoEvents();

                // The callback is set before GetFilteredInputRows, so that call can report
                // progress to the bar.
                Indexer.OnFilterPercentCompleted = new ResultIndexer.PercentCompletedDelegate(onPercentCompleted);
                FilteredInput = Indexer.GetFilteredInputRows();
                // The per-row id list is rebuilt after FilteredInput is replaced, because its
                // indexes must match the new table.
                if (GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.UseMultiDataSourceMatchOnMatch)
                {
                    UpdateDataSourceIndexes();
                }

                MiscRoutines.AssignDataSource(gridControl, new VirtualListDynamic(FilteredInput));
                // Best fit samples at most 100 rows. Auto width is turned off so the fitted widths
                // are kept instead of stretched to the grid.
                gridView.BestFitMaxRowCount = 100;
                gridView.OptionsView.ColumnAutoWidth = false;
                gridView.BestFitColumns();
                MiscRoutines.DisplayRowsCountInFooter(gridView);
                MiscRoutines.MakeColumnsReadOnly(gridView);

                progressBarControl.Visible = false;
                // Export and the reports stay disabled in the evaluation version (see Indexer).
                exportBarButtonItem.Enabled = Registration.Registered;
                openReportBarButtonItem.Enabled = Registration.Registered;
                designReportBarButtonItem.Enabled = Registration.Registered;
                Application.DoEvents();
                Cursor.Current = previousCursor;
                result = true;
            }
            else
            {
                // Without an indexer nothing is bound, and Run returns false.
                XtraMessageBox.Show("You need to run Match duplicates first!");
                result = false;
            }
            return result;
        }

        public void UpdateDataSourceIndexes()
        {
            rowHandle2DataSourceIds.Clear();
            rowHandle2DataSourceIds.Capacity = FilteredInput.RecordCount;

            // Looks for the column by the exact name "Source Id". A result of -1 leaves the list
            // empty, so cell drawing falls back to each row's own DataSourceId.
            int sourceIdColumn = -1;
            for (int column = 0; column < FilteredInput.ColumnCount; column++)
            {
                if (FilteredInput.GetColumnName(column) == "Source Id")
                {
                    sourceIdColumn = column;
                    break;
                }
            }

            if (sourceIdColumn >= 0)
            {
                // Declared outside the loop, so a record with an empty or unknown id repeats the
                // previous record's id, or 0 if none came before. Example: ids "A", "", "B" with A
                // mapped to 2 and B to 5 give 2, 2, 5.
                int dataSourceId = 0;
                for (int record = 0; record < FilteredInput.RecordCount; record++)
                {
                    string sourceId = FilteredInput.GetData(record, sourceIdColumn) as string;
                    if (!string.IsNullOrEmpty(sourceId) && Indexer.dataSourceIds.ContainsKey(sourceId))
                    {
                        dataSourceId = Indexer.dataSourceIds[sourceId];
                    }
                    rowHandle2DataSourceIds.Add(dataSourceId);
                }
            }
        }

        private void onPercentCompleted(ResultIndexer resultIndexer, int percent)
        {
            // DoEvents lets the bar repaint while the filtering call is still running.
            progressBarControl.Position = percent;
            Application.DoEvents();
        }

        public void Export()
        {
            // FilteredInput is set only by Run, so export requires a completed run. The grid view,
            // not the table, is what gets exported.
            if (FilteredInput != null)
            {
                DataMatch.ExportForm.Export(GridView);
                return;
            }
            XtraMessageBox.Show("Output not defined!");
        }

        /// <summary>
        /// Resets the grid's layout, then removes every GridControl child and re-adds this one. The
        /// loop runs backwards so removals don't shift the indexes it has yet to visit.
        /// </summary>
        private void initGrid()
        {
            gridControl.Dock = DockStyle.Fill;
            gridControl.EmbeddedNavigator.Name = "";
            gridControl.Location = new Point(0, 42);
            gridControl.Size = new Size(493, 337);
            gridControl.TabIndex = 4;
            for (int index = Controls.Count - 1; index >= 0; index--)
            {
                Control control = Controls[index];
                if (control is GridControl)
                {
                    Controls.Remove(control);
                }
            }
            Controls.Add(gridControl);
        }

        /// <summary>
        /// Clears the grid and disables the output buttons. Preview keeps its state, so Run can
        /// fill the grid again.
        /// </summary>
        public void RefreshControl()
        {
            gridControl.DataSource = null;
            gridView.Columns.Clear();
            exportBarButtonItem.Enabled = false;
            openReportBarButtonItem.Enabled = false;
            designReportBarButtonItem.Enabled = false;
        }

        private void exportBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Export();
        }

        private void runBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Run();
        }

        private void openReportBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog starts in the executable's folder and lists only .repx files.
            openFileDialog.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                FinalExportXtraReport report = new FinalExportXtraReport();
                ReportPrintTool printTool = new ReportPrintTool(report);
                // DataSource is assigned after LoadLayout, so the report shows the grid's current
                // data rather than anything stored in the layout.
                report.LoadLayout(openFileDialog.FileName);
                report.DataSource = new VirtualListDynamic(GridView);
                hideOptions(printTool.PrintingSystem);
                XtraReportExtensions.ShowPreviewDialog(report);
            }
        }

        private void designReportBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The grid's data is handed over through a static property before the report is built.
            // A print tool is created only if the report has none.
            FinalExportXtraReport.DataSourceStatic = new VirtualListDynamic(GridView);
            FinalExportXtraReport report = new FinalExportXtraReport();
            if (report.ReportPrintTool == null)
            {
                report.ReportPrintTool = new ReportPrintTool(report);
            }
            hideOptions(report.ReportPrintTool.PrintingSystem);
            XtraReportExtensions.ShowDesignerDialog(report);
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            Run();
        }

        /// <summary>
        /// Colours each cell by the data source of its row. Nothing is drawn specially when the
        /// view has no focused row.
        /// </summary>
        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (gridView.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                // Row handles change with sorting and grouping, so they are mapped to the data
                // source index that both FilteredInput and the id list use.
                int dataSourceRowIndex = gridView.GetDataSourceRowIndex(e.RowHandle);
                MatchObjectRow row = FilteredInput.Rows[dataSourceRowIndex];
                // The per-row list is used only in multi-source mode and only when it covers the
                // row. For example, with an empty list any index is at least Count, so
                // row.DataSourceId is used.
                if (!GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.UseMultiDataSourceMatchOnMatch
                    || dataSourceRowIndex >= rowHandle2DataSourceIds.Count)
                {
                    MatchControl.ApplyDataSetColor(e, row.DataSourceId);
                    return;
                }
                MatchControl.ApplyDataSetColor(e, rowHandle2DataSourceIds[dataSourceRowIndex]);
            }
        }

        /// <summary>
        /// This item is hidden (Visibility Never). It writes FilteredInput to the chosen text file
        /// and shows the elapsed time.
        /// </summary>
        private void exportToTabDelinitedFileBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                Container2CoordsHelper.ExportToTabDelimitedFile(FilteredInput, saveFileDialog.FileName, false, null);
                MessageBox.Show("time: " + stopwatch.Elapsed.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns BarManager, so disposing it also releases the bar and its items.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the bar, the buttons, the grid and the dialogs. Export starts disabled, and
        /// Preview is wired to barButtonItem1_ItemClick. Each SuperTip holds one ToolTipItem at
        /// index 0, which the Indexer setter depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FinalResultControl));
            SuperToolTip exportSuperToolTip = new SuperToolTip();
            ToolTipItem exportToolTipItem = new ToolTipItem();
            SuperToolTip openReportSuperToolTip = new SuperToolTip();
            ToolTipItem openReportToolTipItem = new ToolTipItem();
            SuperToolTip designReportSuperToolTip = new SuperToolTip();
            ToolTipItem designReportToolTipItem = new ToolTipItem();
            this.BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topBar = new Bar();
            this.runBarButtonItem = new BarButtonItem();
            this.exportBarButtonItem = new BarButtonItem();
            this.openReportBarButtonItem = new BarButtonItem();
            this.designReportBarButtonItem = new BarButtonItem();
            this.exportToTabDelinitedFileBarButtonItem = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.noteLabelControl = new LabelControl();
            this.progressBarControl = new ProgressBarControl();
            this.openFileDialog = new OpenFileDialog();
            this.gridControl = new GridControl();
            this.gridView = new GridViewFilteredExport();
            this.saveFileDialog = new SaveFileDialog();
            ((ISupportInitialize)(this.BarManager)).BeginInit();
            ((ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            ((ISupportInitialize)(this.gridControl)).BeginInit();
            ((ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            //
            // BarManager
            //
            this.BarManager.Bars.AddRange(new Bar[] { this.topBar });
            this.BarManager.DockControls.Add(this.barDockControlTop);
            this.BarManager.DockControls.Add(this.barDockControlBottom);
            this.BarManager.DockControls.Add(this.barDockControlLeft);
            this.BarManager.DockControls.Add(this.barDockControlRight);
            this.BarManager.Form = this;
            this.BarManager.Items.AddRange(new BarItem[] {
                this.exportBarButtonItem,
                this.openReportBarButtonItem,
                this.designReportBarButtonItem,
                this.runBarButtonItem,
                this.exportToTabDelinitedFileBarButtonItem});
            this.BarManager.MaxItemId = 7;
            //
            // topBar
            //
            this.topBar.BarName = "Actions";
            this.topBar.DockCol = 0;
            this.topBar.DockRow = 0;
            this.topBar.DockStyle = BarDockStyle.Top;
            this.topBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.runBarButtonItem),
                new LinkPersistInfo(this.exportBarButtonItem),
                new LinkPersistInfo(this.openReportBarButtonItem),
                new LinkPersistInfo(this.designReportBarButtonItem),
                new LinkPersistInfo(this.exportToTabDelinitedFileBarButtonItem)});
            this.topBar.OptionsBar.AllowRename = true;
            this.topBar.OptionsBar.DisableCustomization = true;
            this.topBar.OptionsBar.DrawDragBorder = false;
            this.topBar.OptionsBar.UseWholeRow = true;
            this.topBar.Text = "Actions";
            //
            // runBarButtonItem
            //
            this.runBarButtonItem.Caption = "Preview";
            this.runBarButtonItem.Glyph = ((Image)(resources.GetObject("runBarButtonItem.Glyph")));
            this.runBarButtonItem.Id = 5;
            this.runBarButtonItem.Name = "runBarButtonItem";
            this.runBarButtonItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.runBarButtonItem.ItemClick += new ItemClickEventHandler(this.barButtonItem1_ItemClick);
            //
            // exportBarButtonItem
            //
            this.exportBarButtonItem.Caption = "Export";
            this.exportBarButtonItem.Enabled = false;
            this.exportBarButtonItem.Glyph = ((Image)(resources.GetObject("exportBarButtonItem.Glyph")));
            this.exportBarButtonItem.Id = 1;
            this.exportBarButtonItem.Name = "exportBarButtonItem";
            this.exportBarButtonItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            exportToolTipItem.Text = "Export data";
            exportSuperToolTip.Items.Add(exportToolTipItem);
            this.exportBarButtonItem.SuperTip = exportSuperToolTip;
            this.exportBarButtonItem.ItemClick += new ItemClickEventHandler(this.exportBarButtonItem_ItemClick);
            //
            // openReportBarButtonItem
            //
            this.openReportBarButtonItem.Caption = "Open report";
            this.openReportBarButtonItem.Glyph = ((Image)(resources.GetObject("openReportBarButtonItem.Glyph")));
            this.openReportBarButtonItem.Id = 3;
            this.openReportBarButtonItem.Name = "openReportBarButtonItem";
            this.openReportBarButtonItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            openReportToolTipItem.Text = "Open previously created custom report";
            openReportSuperToolTip.Items.Add(openReportToolTipItem);
            this.openReportBarButtonItem.SuperTip = openReportSuperToolTip;
            this.openReportBarButtonItem.ItemClick += new ItemClickEventHandler(this.openReportBarButtonItem_ItemClick);
            //
            // designReportBarButtonItem
            //
            this.designReportBarButtonItem.Caption = "Design report";
            this.designReportBarButtonItem.Glyph = ((Image)(resources.GetObject("designReportBarButtonItem.Glyph")));
            this.designReportBarButtonItem.Id = 4;
            this.designReportBarButtonItem.Name = "designReportBarButtonItem";
            this.designReportBarButtonItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            designReportToolTipItem.Text = "Create new or edit existing custom report";
            designReportSuperToolTip.Items.Add(designReportToolTipItem);
            this.designReportBarButtonItem.SuperTip = designReportSuperToolTip;
            this.designReportBarButtonItem.ItemClick += new ItemClickEventHandler(this.designReportBarButtonItem_ItemClick);
            //
            // exportToTabDelinitedFileBarButtonItem
            //
            this.exportToTabDelinitedFileBarButtonItem.Caption = "Export to tab delimited file (test)";
            this.exportToTabDelinitedFileBarButtonItem.Id = 6;
            this.exportToTabDelinitedFileBarButtonItem.Name = "exportToTabDelinitedFileBarButtonItem";
            this.exportToTabDelinitedFileBarButtonItem.Visibility = BarItemVisibility.Never;
            this.exportToTabDelinitedFileBarButtonItem.ItemClick += new ItemClickEventHandler(this.exportToTabDelinitedFileBarButtonItem_ItemClick);
            //
            // barDockControlTop
            //
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(913, 47);
            //
            // barDockControlBottom
            //
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 379);
            this.barDockControlBottom.Size = new Size(913, 0);
            //
            // barDockControlLeft
            //
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 47);
            this.barDockControlLeft.Size = new Size(0, 332);
            //
            // barDockControlRight
            //
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(913, 47);
            this.barDockControlRight.Size = new Size(0, 332);
            //
            // noteLabelControl
            //
            this.noteLabelControl.Appearance.BackColor = Color.Black;
            this.noteLabelControl.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.noteLabelControl.Appearance.ForeColor = Color.White;
            this.noteLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
            this.noteLabelControl.Dock = DockStyle.Top;
            this.noteLabelControl.Location = new Point(0, 24);
            this.noteLabelControl.Name = "noteLabelControl";
            this.noteLabelControl.Size = new Size(569, 20);
            this.noteLabelControl.TabIndex = 5;
            this.noteLabelControl.Text = "  Note: actual data will not be affected with this operation. All operations are performed on the copy of data.";
            //
            // progressBarControl
            //
            this.progressBarControl.Dock = DockStyle.Bottom;
            this.progressBarControl.Location = new Point(0, 361);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Size = new Size(913, 18);
            this.progressBarControl.TabIndex = 4;
            this.progressBarControl.Visible = false;
            //
            // openFileDialog
            //
            this.openFileDialog.DefaultExt = "*.repx";
            this.openFileDialog.Filter = "report files (*.repx)|*.repx";
            //
            // gridControl
            //
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.Location = new Point(0, 47);
            this.gridControl.MainView = this.gridView;
            this.gridControl.MenuManager = this.BarManager;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new Size(913, 314);
            this.gridControl.TabIndex = 9;
            this.gridControl.ViewCollection.AddRange(new BaseView[] { this.gridView });
            //
            // gridView
            //
            this.gridView.GridControl = this.gridControl;
            this.gridView.GridSelectionControl = null;
            this.gridView.Name = "gridView";
            this.gridView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
            //
            // saveFileDialog
            //
            this.saveFileDialog.DefaultExt = "txt";
            this.saveFileDialog.Filter = "Text files|*.txt";
            //
            // FinalResultControl
            //
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.progressBarControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FinalResultControl";
            this.Size = new Size(913, 379);
            ((ISupportInitialize)(this.BarManager)).EndInit();
            ((ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            ((ISupportInitialize)(this.gridControl)).EndInit();
            ((ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
