/*
 * Shows a dialog where the user picks either a regex pattern or a vocabulary word for a sample
 * input. On load it fills the patterns grid by running the sample against regexp trees and ranking
 * each pattern as a full, partial or no match. It fills the words grid from associator suggestions
 * and word variations. The OK button's state follows the focused row of either grid. New patterns
 * or words made through the designer dialogs are added to the list and focused. The choice is
 * exposed through IsRegexp, SelectedRegexpId and SelectedWord.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrivoRia.Analysis;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Trees;
using DevExpress.XtraEditors;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Vocabulary;

namespace BrivoRia.Dialogs
{
    using Core.Entities.Security;
    using BrivoRia.Core.Entities;
    using BrivoRia.Storage.Entities;
    using BrivoRia.Utils;
    using global::ProductMatch.Common.UI.Help;

    public class InputFilterSelectorDialog : BaseDialog, IControlHelp
    {
        /// <summary>
        /// Used only to record exceptions raised while matching a regexp tree in
        /// CreateRegexDataSource.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(InputFilterSelectorDialog));

        public InputFilterSelectorDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The value is stored in the label wrapped in single quotes, and the getter trims them
        /// off. Setting "12 kg" shows '12 kg' and reads back "12 kg". Trim strips every leading and
        /// trailing quote, so a value that itself starts or ends with a quote does not round-trip.
        /// </summary>
        public string SampleInput
        {
            get { return SampleInputLabel.Text.Trim('\''); }
            set { SampleInputLabel.Text = string.Format("'{0}'", value); }
        }

        public List<string> Variations { get; set; }
        public string FullSampleInput { get; set; }

        /// <summary>
        /// Gives Guid.Empty when the patterns grid has no focused row.
        /// </summary>
        public Guid SelectedRegexpId
        {
            get
            {
                var row = RegexView.GetFocusedRow() as RegexDataSourceItem;
                return row != null ? row.Regexp.Id : Guid.Empty;
            }
        }

        /// <summary>
        /// Reads the Name cell of the focused row in the words grid, which is the anonymous Name
        /// property added by AddToSource. Gives null when no row is focused.
        /// </summary>
        public string SelectedWord
        {
            get
            {
                return VocabularyWordView.GetRowCellValue(VocabularyWordView.FocusedRowHandle, ColumnName) as string;
            }
        }

        public bool IsRegexp
        {
            get { return TabControl.SelectedTabPage == RegExTabPage; }
            set
            {
                TabControl.SelectedTabPage = value ? RegExTabPage : VocabularyWordTabPage;
            }
        }

        /// <summary>
        /// Enables OK if either grid has a selection, whichever tab is active.
        /// </summary>
        private void SetViewState()
        {
            OkButton.Enabled = !(SelectedRegexpId == Guid.Empty && string.IsNullOrEmpty(SelectedWord));
        }

        /// <summary>
        /// Both grids are filled before the OK state is computed, because the state reads their
        /// focused rows. CheckInputData runs last and overrides SetViewState with its tab-dependent
        /// rule.
        /// </summary>
        private void InputFilterSelector_Load(object sender, EventArgs e)
        {
            SetPatternSource();
            SetVocabularyWordSource();
            SetViewState();
            CheckInputData();
        }


        /// <summary>
        /// Fills the words grid in three passes. The first adds vocabulary words whose text equals
        /// a standard the associator recommends for the sample. The second adds the distinct texts
        /// of recommended standards left unmatched. The third associates the sample with all word
        /// variations, maps each to its vocabulary word by id, and adds the distinct words.
        /// AddToSource does not check for duplicates across passes.
        /// </summary>
        private void SetVocabularyWordSource()
        {
            var associator = new Associator();
            List<Core.Entities.Standard> recommendedToFrom = associator.Associate(SampleInput, DMController.Storage.Standarts);
            using (var vocabularyService = ServiceFactory.CreateVocabularyService(true)) // vocabulary
            {
                foreach (var word in vocabularyService.GetAllWords(new BrivoRia.Core.Utils.Attributes.ListAttributes(), "<All>", false, true).List)
                {
                    if (!string.IsNullOrEmpty(SampleInput) && recommendedToFrom.Count >= 0)
                    {
                        var recommended = recommendedToFrom.Where(s => s.Text == word.Word).ToList();
                        if (recommended.Count > 0)
                        {
                            AddToSource(word.Word);
                        }
                        // Matched standards are removed so the following loop adds only standards
                        // with no vocabulary word of the same text.
                        recommended.ForEach(s => recommendedToFrom.Remove(s));
                    }
                }
                // what left good candidates alto
                foreach (var word in recommendedToFrom.Select(s => s.Text).Distinct())
                {
                    AddToSource(word);
                }

                var allvariations = vocabularyService.GetAllWordVariations();
                // Each associated variation is resolved through GetById, so this issues one lookup
                // per variation before the distinct word texts are taken.
                foreach (var word in associator.Associate(SampleInput, allvariations).Select(item => vocabularyService.GetById(item.VocabularyWordId)).ToList<VocabularyWord>().Select(s => s.Word).Distinct())
                {                    
                    AddToSource(word);
                }


            }
            VocabularyWordView.RefreshData();
        }

        /// <summary>
        /// Appends one anonymous { Name } row to the grid's list and reassigns it so the grid
        /// rebinds. If the current DataSource is not a List&lt;object&gt;, a fresh list replaces
        /// it.
        /// </summary>
        private void AddToSource(string word)
        {
            var source = VocabularyWordGrid.DataSource as List<object>;
            if (source == null) source = new List<object>();
            source.Add(new { Name = word });
            VocabularyWordGrid.DataSource = source;
            VocabularyWordGrid.Refresh();
        }



        /// <summary>
        /// Rebuilds the pattern list from scratch, resetting the per-id lookup used by AddItem.
        /// Ordering is by MatchSimilarity ascending (full, partial, none), then longer matches
        /// first, then by name. When there are no trees, the grid and lookup are left as they were.
        /// </summary>
        private void SetPatternSource()
        {
            using (var service = ServiceFactory.CreateRegexpService(true))
            {
                var regexpTrees = service.GetRegexpTrees();
                if (regexpTrees.Count > 0)
                {
                    var dataSource = new List<RegexDataSourceItem>();
                    matches = new Dictionary<Guid, RegexDataSourceItem>();
                    CreateRegexDataSource(regexpTrees.Values.Select(t => t.Root), dataSource);
                    RegexGrid.DataSource = dataSource.OrderBy(e => e.MatchSimilarity).ThenByDescending(e => e.MatchLength).ThenBy(e => e.Regexp.Name).ToList();
                }
            }
        }
        /// <summary>
        /// The declaration order is the ranking: a lower value is a better match. Both AddItem's
        /// upgrade rule and the grid sort rely on it.
        /// </summary>
        private enum MatchSimilarity { FullMatch, PartialMatch, None }
        private class RegexDataSourceItem
        {
            public RegexTreeItem Regexp { get; set; }
            public int MatchLength { get; set; }
            public MatchSimilarity MatchSimilarity { get; set; }
        }
        /// <summary>
        /// Walks the trees depth-first, skipping null items and the "Basic" category. A node's
        /// children are searched only when the node itself did not match. An exception from one
        /// node is logged and that node's subtree is skipped, while its siblings go on.
        /// </summary>
        private void CreateRegexDataSource(IEnumerable<RegexTreeItem> parents, IList dataSource)
        {
            foreach (var parent in parents.Where(parent => parent != null && !parent.CategoryName.Equals("Basic")))
            {
                try
                {
                    // The sample is tried as is and padded with one space on each side, so
                    // patterns needing surrounding spaces can still match.
                    if (!DoMatch(new[] { SampleInput, string.Format(" {0} ", SampleInput) }, parent, dataSource))
                        CreateRegexDataSource(parent.Childs, dataSource);
                }
                catch (Exception exception)
                {
                    log.Error(exception);
                }
            }
        }

        /// <summary>
        /// Tries each text in turn and stops at the first match, returning true. A matching item
        /// with UseForMatch is Full if the match spans the whole text, otherwise None with its
        /// match length. For "12 kg", a match on "12" gives None with length 2. Each failed text
        /// records the item as None with length 0, whatever UseForMatch is, and a later success
        /// upgrades it.
        /// </summary>
        private bool DoMatch(IEnumerable<string> texts, RegexTreeItem item, IList dataSource)
        {
            foreach (var text in texts)
            {
                var match = Regex.Match(text, item.Regexp, RegexOptions.IgnoreCase); 
                if (match.Success)
                {
                    if (item.UseForMatch)
                        AddItem(item, match.Length, match.Length == text.Length ? MatchSimilarity.FullMatch : MatchSimilarity.None, dataSource);
                    // Runs only for a match covering the whole text, marking every ancestor as
                    // Partial with that length.
                    for (var ancestor = item.Parent; ancestor != null && match.Length == text.Length; ancestor = ancestor.Parent)
                        AddItem(ancestor, match.Length, MatchSimilarity.PartialMatch, dataSource);
                    return true;
                }
                AddItem(item, 0, MatchSimilarity.None, dataSource);
            }
            return false;
        }
        /// <summary>
        /// Keyed by regexp id so each pattern appears once in the data source. Created anew by
        /// SetPatternSource before each walk.
        /// </summary>
        private Dictionary<Guid, RegexDataSourceItem> matches;
        /// <summary>
        /// The first sighting of an id adds a row. A later sighting replaces its similarity and
        /// length only when strictly better. A row recorded as None with length 0 that is later
        /// seen as Partial with length 5 becomes Partial with length 5. An equal rank keeps the
        /// first length.
        /// </summary>
        private void AddItem(RegexTreeItem item, int matchLength, MatchSimilarity type,
                             IList dataSource)
        {
            if (!matches.ContainsKey(item.Id))
            {
                var dataItem = new RegexDataSourceItem { Regexp = item, MatchLength = matchLength, MatchSimilarity = type };
                dataSource.Add(dataItem);
                matches.Add(item.Id, dataItem);
            }

            var exist = matches[item.Id];
            if (exist.MatchSimilarity > type)
            {
                exist.MatchSimilarity = type;
                exist.MatchLength = matchLength;
            }

        }

        /// <summary>
        /// On OK the whole pattern list is rebuilt and the designer's regexp is focused by name.
        /// Cancel changes nothing.
        /// </summary>
        private void ShowTriggerDesigner()
        {
            using (var designer = new BrivoRia.RegularExpressions.PatternDesinger(false) { SampleText = SampleInput })
            {
                if (designer.ShowDialog(this) != DialogResult.OK)
                    return;
                SetPatternSource();
                SetFocusByName(designer.Regexp.Name);
            }
        }

        /// <summary>
        /// Wired only to the words grid's focus change.
        /// </summary>
        private void TriggersListView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SetViewState();
        }

        private void NewTrigger_Click(object sender, EventArgs e)
        {
            CreateNewPattern();
        }

        /// <summary>
        /// Creates a pattern or a word depending on the active tab, then recomputes OK since focus
        /// may have moved.
        /// </summary>
        private void CreateNewPattern()
        {
            if (IsRegexp)
            {
                ShowTriggerDesigner();
            }
            else
            {
                ShowVocabularyWordDisigner();
            }
            SetViewState();
        }

        /// <summary>
        /// On OK the edited word replaces the sample text, is appended to the grid, analysis rules
        /// are reset, and the new row is focused.
        /// </summary>
        private void ShowVocabularyWordDisigner()
        {
            using (var designer = new EditVocabularyWordDialogVariants()
            {
                Word = SampleInput,
                IsNewWord = true
            })
            {
                if (designer.ShowDialog() != DialogResult.OK)
                    return;
                var word = designer.Word;
                SampleInput = word;
                AddToSource(word);
                DMController.ResetAnalyzeRules();
                VocabularyWordView.RefreshData();
                SetFocusByName(word);
            }
        }

        /// <summary>
        /// Searches the active tab's name column from row 0 and focuses the first row with that
        /// value.
        /// </summary>
        private void SetFocusByName(string name)
        {
            if (IsRegexp)
                RegexView.FocusedRowHandle = RegexView.LocateByValue(0, RegexNameColumn, name);
            else
                VocabularyWordView.FocusedRowHandle = VocabularyWordView.LocateByValue(0, ColumnName, name);
        }

        /// <summary>
        /// Unlike SetViewState, this depends on the tab. On the patterns tab OK is always enabled.
        /// On the words tab it is disabled while no non-blank word is focused.
        /// </summary>
        private void CheckInputData()
        {
            if (!IsRegexp && string.IsNullOrWhiteSpace(SelectedWord))
            {
                OkButton.Enabled = false;
            }
            else
            {
                OkButton.Enabled = true;
            }
        }



        /// <summary>
        /// Closes with OK only when the cursor, translated to grid coordinates, is over a data row,
        /// so double-clicking headers or empty space does nothing.
        /// </summary>
        private void TriggersListView_DoubleClick(object sender, EventArgs e)
        {
            if (RegexView.CalcHitInfo(RegexGrid.PointToClient(Cursor.Position)).InRow)
                Close(DialogResult.OK);
        }

        private void VocabularyWordView_DoubleClick(object sender, EventArgs e)
        {
            if (VocabularyWordView.CalcHitInfo(VocabularyWordGrid.PointToClient(Cursor.Position)).InRow)
                Close(DialogResult.OK);
        }

        /// <summary>
        /// The designer menu entry takes the same path as clicking Create New.
        /// </summary>
        private void BarButtonItem1ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CreateNewPattern();
        }

        /// <summary>
        /// Builds a new regexp with an empty expression in the "User Input" category, owned by the
        /// current project and user, and edits it in manual mode against the sample. On OK an empty
        /// id is filled with a new one, then replaced by the id the service's Add returns. After
        /// that the list is rebuilt and the new pattern focused.
        /// </summary>
        private void CreateManuallyMenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (var createRegEx = new BrivoRia.RegularExpressions.RegexpCreateDialog())
            {
                var item = new Regexp
                    {
                        Expression = "",
                        CategoryName = "User Input",
                        ShowInUi = true,
                        UseForMatch = true,
                        ProjectId = Session.Current.CurrentProject.Id,
                        CreatedBy = Session.Current.User.Id
                    };
                createRegEx.TextToMatch = SampleInput;
                createRegEx.ManualUserExpression = true;
                createRegEx.Regexp = item;
                if (createRegEx.ShowDialog() != DialogResult.OK)
                    return;
                if (item.Id == Guid.Empty)
                    item.Id = Guid.NewGuid();
                using (var servie = ServiceFactory.CreateRegexpService(true))
                {
                    item.Id = servie.Add(item);
                }
                SetPatternSource();
                SetFocusByName(item.Name);
            }
        }

        /// <summary>
        /// The create-mode drop-down (designer or manual) is offered only on the patterns tab. The
        /// words tab uses the button's plain click.
        /// </summary>
        private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            CreateNewDropDown.ShowArrowButton = IsRegexp;
            CreateNewDropDown.ActAsDropDown = IsRegexp;
            CheckInputData();
        }

        /// <summary>
        /// Colours each pattern row green, yellow or pink for full, partial or no match, and shows
        /// "Full", "Partial" or "No" in the Match column. The focused row keeps the grid's own
        /// highlight. Any undefined enum value throws.
        /// </summary>
        private void RegexView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            var item = (RegexDataSourceItem)RegexView.GetRow(e.RowHandle);
            var cell = (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo)e.Cell;

            string matchType;
            System.Drawing.Color color;
            switch (item.MatchSimilarity)
            {
                case MatchSimilarity.None:
                    color = System.Drawing.Color.LightPink;
                    matchType = "No";
                    break;
                case MatchSimilarity.PartialMatch:
                    color = System.Drawing.Color.LightYellow;
                    matchType = "Partial";
                    break;
                case MatchSimilarity.FullMatch:
                    color = System.Drawing.Color.LightGreen;
                    matchType = "Full";
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            if (e.Column == RegexMatchSimilarity)
            {
                e.DisplayText = matchType;
            }

            if (e.RowHandle != RegexView.FocusedRowHandle) // otherwise background will be gray
                cell.Appearance.BackColor = color;

        }


        /// <summary>
        /// Help topic shown for this dialog.
        /// </summary>
        public string TopicId
        {
            get { return "pattern-vocabulary.html"; }
        }
        private void RegexGrid_Click(object sender, EventArgs e)
        {

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl SampleInputLabel;
        private DevExpress.XtraGrid.GridControl VocabularyWordGrid;
        private DevExpress.XtraGrid.Columns.GridColumn NameColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView VocabularyWordView;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage RegExTabPage;
        private DevExpress.XtraTab.XtraTabPage VocabularyWordTabPage;
        private DevExpress.XtraGrid.GridControl RegexGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView RegexView;
        private DevExpress.XtraEditors.DropDownButton CreateNewDropDown;
        private DevExpress.XtraBars.PopupMenu FilterCreateModeMenu;
        private DevExpress.XtraBars.BarButtonItem CreateWithRegexDesignerMenu;
        private DevExpress.XtraBars.BarButtonItem CreateManuallyMenu;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.Columns.GridColumn RegexNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RegexExampleColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RegexMatchSimilarity;

        /// <summary>
        /// The components container owns the popup menu and bar manager created with it in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires every event handler above. Pattern columns bind to
        /// nested paths such as Regexp.Name, which SetFocusByName searches through RegexNameColumn.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.SampleInputLabel = new DevExpress.XtraEditors.LabelControl();
            this.VocabularyWordGrid = new DevExpress.XtraGrid.GridControl();
            this.VocabularyWordView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.NameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.RegExTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.RegexGrid = new DevExpress.XtraGrid.GridControl();
            this.RegexView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.RegexNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RegexExampleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RegexMatchSimilarity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VocabularyWordTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.CreateNewDropDown = new DevExpress.XtraEditors.DropDownButton();
            this.FilterCreateModeMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.CreateWithRegexDesignerMenu = new DevExpress.XtraBars.BarButtonItem();
            this.CreateManuallyMenu = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VocabularyWordGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VocabularyWordView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.RegExTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RegexGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegexView)).BeginInit();
            this.VocabularyWordTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FilterCreateModeMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(328, 469);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(402, 469);
            // 
            // SampleInputLabel
            // 
            this.SampleInputLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SampleInputLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.SampleInputLabel.Appearance.ForeColor = System.Drawing.Color.Green;
            this.SampleInputLabel.Appearance.Options.UseFont = true;
            this.SampleInputLabel.Appearance.Options.UseForeColor = true;
            this.SampleInputLabel.Appearance.Options.UseTextOptions = true;
            this.SampleInputLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SampleInputLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.SampleInputLabel.Location = new System.Drawing.Point(12, 12);
            this.SampleInputLabel.Name = "SampleInputLabel";
            this.SampleInputLabel.Size = new System.Drawing.Size(458, 28);
            this.SampleInputLabel.TabIndex = 2;
            // 
            // VocabularyWordGrid
            // 
            this.VocabularyWordGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VocabularyWordGrid.Location = new System.Drawing.Point(0, 0);
            this.VocabularyWordGrid.MainView = this.VocabularyWordView;
            this.VocabularyWordGrid.Name = "VocabularyWordGrid";
            this.VocabularyWordGrid.Size = new System.Drawing.Size(451, 345);
            this.VocabularyWordGrid.TabIndex = 18;
            this.VocabularyWordGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.VocabularyWordView});
            // 
            // VocabularyWordView
            // 
            this.VocabularyWordView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColumnName,
            this.gridColumn2});
            this.VocabularyWordView.GridControl = this.VocabularyWordGrid;
            this.VocabularyWordView.Name = "VocabularyWordView";
            this.VocabularyWordView.OptionsDetail.EnableMasterViewMode = false;
            this.VocabularyWordView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.VocabularyWordView.OptionsView.ShowGroupPanel = false;
            this.VocabularyWordView.OptionsView.ShowIndicator = false;
            this.VocabularyWordView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.TriggersListView_FocusedRowChanged);
            this.VocabularyWordView.DoubleClick += new System.EventHandler(this.VocabularyWordView_DoubleClick);
            // 
            // ColumnName
            // 
            this.ColumnName.Caption = "Name";
            this.ColumnName.FieldName = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.OptionsColumn.AllowFocus = false;
            this.ColumnName.OptionsColumn.ShowInCustomizationForm = false;
            this.ColumnName.Visible = true;
            this.ColumnName.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "MatchExample";
            this.gridColumn2.FieldName = "MatchExample";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowFocus = false;
            this.gridColumn2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // NameColumn
            // 
            this.NameColumn.Caption = "Name";
            this.NameColumn.FieldName = "Name";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.OptionsColumn.AllowFocus = false;
            this.NameColumn.Visible = true;
            this.NameColumn.VisibleIndex = 0;
            // 
            // TabControl
            // 
            this.TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControl.Location = new System.Drawing.Point(12, 46);
            this.TabControl.MultiLine = DevExpress.Utils.DefaultBoolean.True;
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.RegExTabPage;
            this.TabControl.Size = new System.Drawing.Size(458, 374);
            this.TabControl.TabIndex = 20;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.RegExTabPage,
            this.VocabularyWordTabPage});
            this.TabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabControl_SelectedPageChanged);
            // 
            // RegExTabPage
            // 
            this.RegExTabPage.Controls.Add(this.RegexGrid);
            this.RegExTabPage.Name = "RegExTabPage";
            this.RegExTabPage.Size = new System.Drawing.Size(451, 345);
            this.RegExTabPage.Text = "Patterns";
            // 
            // RegexGrid
            // 
            this.RegexGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this.RegexGrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.RegexGrid.Location = new System.Drawing.Point(0, 0);
            this.RegexGrid.MainView = this.RegexView;
            this.RegexGrid.Name = "RegexGrid";
            this.RegexGrid.Size = new System.Drawing.Size(451, 345);
            this.RegexGrid.TabIndex = 19;
            this.RegexGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.RegexView});
            this.RegexGrid.Click += new System.EventHandler(this.RegexGrid_Click);
            // 
            // RegexView
            // 
            this.RegexView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.RegexNameColumn,
            this.RegexExampleColumn,
            this.RegexMatchSimilarity});
            this.RegexView.GridControl = this.RegexGrid;
            this.RegexView.Name = "RegexView";
            this.RegexView.OptionsDetail.EnableMasterViewMode = false;
            this.RegexView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.RegexView.OptionsView.ShowGroupPanel = false;
            this.RegexView.OptionsView.ShowIndicator = false;
            this.RegexView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.RegexView_CustomDrawCell);
            this.RegexView.DoubleClick += new System.EventHandler(this.TriggersListView_DoubleClick);
            // 
            // RegexNameColumn
            // 
            this.RegexNameColumn.Caption = "Name";
            this.RegexNameColumn.FieldName = "Regexp.Name";
            this.RegexNameColumn.Name = "RegexNameColumn";
            this.RegexNameColumn.OptionsColumn.AllowFocus = false;
            this.RegexNameColumn.Visible = true;
            this.RegexNameColumn.VisibleIndex = 0;
            // 
            // RegexExampleColumn
            // 
            this.RegexExampleColumn.Caption = "MatchExample";
            this.RegexExampleColumn.FieldName = "Regexp.MatchExample";
            this.RegexExampleColumn.Name = "RegexExampleColumn";
            this.RegexExampleColumn.OptionsColumn.AllowFocus = false;
            this.RegexExampleColumn.Visible = true;
            this.RegexExampleColumn.VisibleIndex = 1;
            // 
            // RegexMatchSimilarity
            // 
            this.RegexMatchSimilarity.Caption = "Match";
            this.RegexMatchSimilarity.FieldName = "MatchSimilarity";
            this.RegexMatchSimilarity.Name = "RegexMatchSimilarity";
            this.RegexMatchSimilarity.OptionsColumn.AllowFocus = false;
            this.RegexMatchSimilarity.Visible = true;
            this.RegexMatchSimilarity.VisibleIndex = 2;
            // 
            // VocabularyWordTabPage
            // 
            this.VocabularyWordTabPage.Controls.Add(this.VocabularyWordGrid);
            this.VocabularyWordTabPage.Name = "VocabularyWordTabPage";
            this.VocabularyWordTabPage.Size = new System.Drawing.Size(451, 345);
            this.VocabularyWordTabPage.Text = "Vocabulary Words";
            // 
            // CreateNewDropDown
            // 
            this.CreateNewDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CreateNewDropDown.DropDownControl = this.FilterCreateModeMenu;
            this.CreateNewDropDown.Location = new System.Drawing.Point(12, 426);
            this.CreateNewDropDown.Name = "CreateNewDropDown";
            this.CreateNewDropDown.Size = new System.Drawing.Size(458, 37);
            this.CreateNewDropDown.TabIndex = 21;
            this.CreateNewDropDown.Text = "Create New";
            this.CreateNewDropDown.Click += new System.EventHandler(this.NewTrigger_Click);
            // 
            // FilterCreateModeMenu
            // 
            this.FilterCreateModeMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.CreateWithRegexDesignerMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.CreateManuallyMenu)});
            this.FilterCreateModeMenu.Manager = this.barManager1;
            this.FilterCreateModeMenu.Name = "FilterCreateModeMenu";
            // 
            // CreateWithRegexDesignerMenu
            // 
            this.CreateWithRegexDesignerMenu.Caption = "Create with 'Regexp Designer'";
            this.CreateWithRegexDesignerMenu.Glyph = global::BrivoRia.Properties.Resources.configure;
            this.CreateWithRegexDesignerMenu.Id = 0;
            this.CreateWithRegexDesignerMenu.Name = "CreateWithRegexDesignerMenu";
            this.CreateWithRegexDesignerMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem1ItemClick);
            // 
            // CreateManuallyMenu
            // 
            this.CreateManuallyMenu.Caption = "Create manually";
            this.CreateManuallyMenu.Glyph = global::BrivoRia.Properties.Resources.file_edit;
            this.CreateManuallyMenu.Id = 1;
            this.CreateManuallyMenu.Name = "CreateManuallyMenu";
            this.CreateManuallyMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CreateManuallyMenu_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.CreateWithRegexDesignerMenu,
            this.CreateManuallyMenu});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(482, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 504);
            this.barDockControlBottom.Size = new System.Drawing.Size(482, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 504);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(482, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 504);
            // 
            // InputFilterSelectorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 504);
            this.Controls.Add(this.CreateNewDropDown);
            this.Controls.Add(this.TabControl);
            this.Controls.Add(this.SampleInputLabel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "InputFilterSelectorDialog";
            this.Text = "Input Filter Selector";
            this.Load += new System.EventHandler(this.InputFilterSelector_Load);
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.SampleInputLabel, 0);
            this.Controls.SetChildIndex(this.TabControl, 0);
            this.Controls.SetChildIndex(this.CreateNewDropDown, 0);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VocabularyWordGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VocabularyWordView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.RegExTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RegexGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegexView)).EndInit();
            this.VocabularyWordTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FilterCreateModeMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

    }


}
