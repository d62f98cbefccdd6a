/*
 * Hosts the vocabulary screen: a category list on the left and a paged, filterable list of words
 * on the right, with a ribbon for editing, paging, import and export. Focusing a category resets
 * paging and reloads words through the PagingGrid base, which calls back into the FillGrid
 * override. That override queries the vocabulary service with the grid's sort and filter state and
 * the chosen category. Edits made through the dialogs, removals and replacement saves reset the
 * analyzer rules, reload both lists and raise DataChanged for listeners. In select mode, a
 * check-mark helper tracks chosen word ids across page reloads in SelectedVocabularyWordsId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Controls;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Core.Utils;
using BrivoRia.Core.Utils.Attributes.Sorting;
using BrivoRia.Dialogs;
using BrivoRia.Properties;
using BrivoRia.Storage.Entities;
using BrivoRia.Utils;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.Vocabulary
{
    public partial class VocabularyControl : PagingGrid, IView, IControlHelp
    {
        #region Constants

        /// <summary>
        /// Sentinel rows of the category list, compared by text with CurrentCategory to pick the
        /// query mode and export scope.
        /// </summary>
        private const string AllCategories = "<All>";
        private const string NoCategory = "<Without Category>";

        #endregion

        #region Fields

        /// <summary>
        /// Nesting depth of LockDataChange calls; while above zero, replacement saves triggered by
        /// grid events are skipped.
        /// </summary>
        private int lockCount = 0;

        #endregion

        #region Constructors

        public VocabularyControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Focused row of the words grid, or null when nothing is focused or the row is of another
        /// type.
        /// </summary>
        public VocabularyWordListItem CurrentWord
        {
            get { return WordsGridView.GetFocusedRow() as VocabularyWordListItem; }
        }
        /// <summary>
        /// Created lazily by FillWordsList, and only when SelectMode is set; until then all
        /// check-mark bookkeeping is skipped.
        /// </summary>
        private Utils.GridCheckMarksSelection selectionHelper;
        private bool selectMode;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private List<Guid> selectedVocabularyWordsId = null;

        /// <summary>
        /// Select mode turns off import and export and allows multi-selection in the words grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SelectMode
        {
            get { return selectMode; }
            set
            {
                selectMode = value;
                this.MenuImport.Enabled = !SelectMode;
                this.MenuExport.Enabled = !SelectMode;
                WordsGridView.OptionsSelection.MultiSelect = SelectMode;
            }
        }
        /// <summary>
        /// Assigning a new id list immediately re-marks matching rows on the current page.
        /// SaveSelected and MenuRemove then change this same list in place.
        /// </summary>
        public List<Guid> SelectedVocabularyWordsId
        {
            get { return selectedVocabularyWordsId; }
            set
            {
                selectedVocabularyWordsId = value;
                MarkSelectedWords();
            }

        }
        /// <summary>
        /// Text of the focused category row; null when the category grid has no focused row.
        /// </summary>
        private string CurrentCategory
        {
            get { return CategoryGridView.GetFocusedRowCellValue("Category") as string; }
        }

        private bool IsChangeLocked
        {
            get { return lockCount > 0; }
        }

        #endregion

        #region Events

        public event EventHandler DataChanged;
        public event EventHandler DataChangeBegin;

        #endregion

        #region Methods
        /// <summary>
        /// Clears both grids when no project is open; otherwise reloads categories and then words.
        /// Both cases run on the UI thread through ProcessAction.
        /// </summary>
        public void FillCategories()
        {
            if (Session.Current.CurrentProject == null)
            {
                ProcessAction(() =>
                {
                    CategoryGrid.DataSource = null;
                    WordsGrid.DataSource = null;
                });
                return;
            }

            ProcessAction(() =>
            {
                FillCategoriesList();
                FillWordsList();
            });


        }

        /// <summary>
        /// Resolves a mouse position in the words grid to the row under it, returning null over
        /// headers, empty space or non-cell areas.
        /// </summary>
        private VocabularyWordItem GetWordByPoint(Point point)
        {
            GridHitInfo hitInfo = WordsGridView.CalcHitInfo(point);
            if (hitInfo.InRowCell)
            {
                return WordsGridView.GetRow(hitInfo.RowHandle) as VocabularyWordItem;
            }
            return null;
        }

        /// <summary>
        /// Shows the hint at the controller's current position, using the delays set on
        /// ToolTipController.
        /// </summary>
        private void ShowSuperTip(string title, string message)
        {
            ToolTipControllerShowEventArgs args = ToolTipController.CreateShowArgs();
            args.ToolTip = message;
            args.Title = title;
            args.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            ToolTipController.ShowHint(args);
        }
        /// <summary>
        /// Only adds check marks for rows whose Id is in the list; it never clears marks. The
        /// helper's handler is detached during the loop so that SelectRow calls do not run
        /// SaveSelected while marks are only partly restored.
        /// </summary>
        private void MarkSelectedWords()
        {
            if (SelectMode && selectionHelper != null)
            {
                selectionHelper.SelectionChanged -= selectionHelper_SelectionChanged;

                for (int i = 0; i < WordsGridView.RowCount; i++)
                {
                    if (selectedVocabularyWordsId.Contains((WordsGridView.GetRow(i) as VocabularyWordListItem).Id))
                        selectionHelper.SelectRow(i, true);
                }
                selectionHelper.SelectionChanged += selectionHelper_SelectionChanged;
            }

        }

        /// <summary>
        /// Hands the words view to the base FillGrid overload, declaring DefinitionCount as an
        /// Int32 field so it can be typed for sorting and filtering. The check-mark helper is built
        /// only on the first load in select mode, and the loaded page is then marked from the saved
        /// ids.
        /// </summary>
        private void FillWordsList()
        {

            FillGrid(WordsGridView,
                     new Dictionary<FieldType, List<string>>
                         {
                             {
                                 FieldType.Int32, new List<string> {DefinitionCountColumn.FieldName}
                                 }
                         });
            if (selectionHelper == null && SelectMode)
            {
                selectionHelper = new BrivoRia.Utils.GridCheckMarksSelection(WordsGridView);
                selectionHelper.CheckMarkColumn.VisibleIndex = 0;
                selectionHelper.SelectionChanged += selectionHelper_SelectionChanged;
                MarkSelectedWords();
            }
        }

        /// <summary>
        /// The service is created, used and disposed within this call; only the returned list stays
        /// bound to the grid.
        /// </summary>
        private void FillCategoriesList()
        {
            using (IVocabularyService service = ServiceFactory.CreateVocabularyService(true))
            {
                var list = service.GetCategories();

                CategoryGrid.DataSource = list;
            }
            CategoryGrid.RefreshDataSource();
        }

        /// <summary>
        /// The category is read before the dialog runs because FillCategories rebinds the category
        /// grid and can move its focus. SelectWord then restores the same category and focuses the
        /// edited word under its possibly new text.
        /// </summary>
        private void EditVocabularyWord()
        {
            if (CurrentWord == null)
            {
                return;
            }
            using (EditVocabularyWordDialogVariants dialog = new EditVocabularyWordDialogVariants(CurrentWord.Word, CurrentWord.Id, CurrentWord.Category))
            {
                string selectedCategory = CurrentCategory;

                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                DMController.ResetAnalyzeRules();
                FillCategories();
                SelectWord(selectedCategory, dialog.Word);
                this.OnDataChanged();
            }
        }

        /// <summary>
        /// Raised before a replacement is written, so listeners can prepare before the DataChanged
        /// that follows.
        /// </summary>
        private void DoOnDataChangeBegin()
        {
            if (DataChangeBegin != null)
            {
                DataChangeBegin(this, EventArgs.Empty);
            }
        }

        private void OnDataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Defaults the new word's category to the focused one; after OK, the category chosen in
        /// the dialog and the new word are focused.
        /// </summary>
        private void AddVocabularyWord()
        {
            using (EditVocabularyWordDialogVariants dialog = new EditVocabularyWordDialogVariants())
            {
                dialog.IsNewWord = true;
                dialog.Category = CurrentCategory;

                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                DMController.ResetAnalyzeRules();
                FillCategories();
                SelectWord(dialog.Category, dialog.Word);
            }
        }

        /// <summary>
        /// LocateByValue searches from row 0 of each view, so the category focus must be set first:
        /// the focus change reloads the words grid, and the word is then looked up in the new list.
        /// </summary>
        private void SelectWord(string category, string word)
        {
            CategoryGridView.FocusedRowHandle = CategoryGridView.LocateByValue(0, CategoryColumn, category);
            WordsGridView.FocusedRowHandle = WordsGridView.LocateByValue(0, WordColumn, word);
        }

        private void LockDataChange()
        {
            lockCount++;
        }

        /// <summary>
        /// The floor at zero keeps extra unlocks from leaving the count negative. For example, two
        /// locks followed by three unlocks end at 0, not -1.
        /// </summary>
        private void UnlockDataChange()
        {
            lockCount--;
            if (lockCount < 0)
            {
                lockCount = 0;
            }
        }
        /// <summary>
        /// Reconciles the id list with the check marks on the current page only, adding newly
        /// checked ids and dropping unchecked ones. Ids from other pages are left as they are, so a
        /// selection spans pages.
        /// </summary>
        private void SaveSelected()
        {
            if (SelectMode && selectionHelper != null)
            {
                for (int i = 0; i < WordsGridView.RowCount; i++)
                {
                    VocabularyWordListItem item = (VocabularyWordListItem)WordsGridView.GetRow(i);
                    if (item != null)
                    {
                        if (selectedVocabularyWordsId.Contains(item.Id) && !selectionHelper.IsRowSelected(i))
                            SelectedVocabularyWordsId.Remove(item.Id);
                        if (selectionHelper.IsRowSelected(i) && !selectedVocabularyWordsId.Contains((item.Id)))
                            SelectedVocabularyWordsId.Add(item.Id);
                    }
                }
            }
        }

        /// <summary>
        /// SaveSelected runs before the data source is replaced, since the check marks of the
        /// outgoing page are lost once the rows change. The grid's sorted columns are appended to
        /// the sort expression, and the typed field list tells the filter helper which columns are
        /// strings and which are Int32.
        /// </summary>
        public override void FillGrid(ListAttributes listAttributes)
        {
            SaveSelected();

            if (string.IsNullOrEmpty(CurrentCategory))
            {
                WordsGrid.DataSource = null;
                return;
            }

            using (IVocabularyService service = ServiceFactory.CreateVocabularyService(true))
            {
                foreach (SortField sortField in WordsGridView.SortedColumns.Cast<GridColumn>().Select(column => new SortField(column.FieldName, column.SortOrder)))
                {
                    listAttributes.SortExpression.Fields.Add(sortField);
                }

                var fieldList = new Dictionary<FieldType, List<string>>
                                    {
                                        {FieldType.String, new List<string> {WordColumn.FieldName, DefinitionsColumn.FieldName}},
                                        {FieldType.Int32, new List<string> {DefinitionCountColumn.FieldName}}
                                    };

                DevExpressGridHelper.ApplyFilters(WordsGridView, listAttributes, null, fieldList);

                // "<All>" counts as all categories only when it is also the first row of the
                // category grid; a focused "<Without Category>" asks for words with no category.
                bool isCatWoCat = CurrentCategory == NoCategory;
                bool isCatAll = CurrentCategory == AllCategories && CategoryGridView.FocusedRowHandle == 0;

                var list = service.GetAllWords(listAttributes, CurrentCategory, isCatWoCat, isCatAll);

                WordsGrid.DataSource = list.List;

                // The total count of matching words, not the size of this page, sets the page
                // count shown in the ribbon.
                this.SetTotalPages(list.TotalCount);
            }
            WordsGrid.RefreshDataSource();
            UpdateButtonsView();
            // Restores the check marks for the ids saved from earlier pages that also appear on
            // this page.
            this.MarkSelectedWords();
        }

        public override void SetViewCurrentPage(int value)
        {
            NavMenuCurrPage.EditValue = value;
        }

        public override void SetViewTotalPages(int value)
        {
            NavMenuPageCount.EditValue = value;
            UpdateButtonsView();
        }

        /// <summary>
        /// Also writes the base class's current page back into the page box, so it stays in step
        /// after paging or a reload.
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
        /// Invoke blocks until the action has run on the UI thread, so the grids are bound before
        /// the caller continues.
        /// </summary>
        private void ProcessAction(Action action)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }
        }

        #endregion

        #region Events Handling

        /// <summary>
        /// A new category always starts at page 1, so a page number from the previous category is
        /// not carried over.
        /// </summary>
        private void CategoryGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetFirstPage();
            FillWordsList();
        }

        /// <summary>
        /// Opens a vocabulary service on every mouse move over a word cell to fetch that word's
        /// variations. Each variation that matches the AttributeText of an Excluding rule gets a
        /// suffix. For example, variations "bolt" and "bolts" with an excluding rule on "bolts"
        /// list "bolt" and "bolts - Excluded".
        /// </summary>
        private void WordsGrid_MouseMove(object sender, MouseEventArgs e)
        {
            VocabularyWordItem selectedWord = GetWordByPoint(e.Location);
            if (selectedWord == null)
            {
                this.ToolTipController.HideHint();
                return;
            }

            using (IVocabularyService service = ServiceFactory.CreateVocabularyService(true))
            {
                List<string> variations = service.GetWordVariations(selectedWord.Id);
                StringBuilder sb = new StringBuilder();
                foreach (var variation in variations)
                {
                    bool excluded = DMController.Storage.Rules.FindAll(r => r.Type == RuleType.Excluding && r.AttributeText == variation).FirstOrDefault() != null;
                    sb.AppendLine(string.Format("{0}{1}", variation, excluded ? " - Excluded" : null));
                }
                ShowSuperTip("Variations:", sb.ToString());
            }
        }

        private void WordsGrid_MouseLeave(object sender, EventArgs e)
        {
            ToolTipController.HideHint();
        }


        private void MenuNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddVocabularyWord();
        }

        private void MenuEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditVocabularyWord();
        }

        /// <summary>
        /// Asks for confirmation before deleting the focused word. It also drops the word's id from
        /// the select-mode list, resets the analyzer rules, reloads both grids and raises
        /// DataChanged.
        /// </summary>
        private void MenuRemove_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentWord == null)
            {
                return;
            }

            if (XtraMessageBox.Show(this,
                                    string.Format("Word [{0}] will be removed. Do you want to proceed?", CurrentWord.Word),
                                    "Confirmation",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            using (IVocabularyService service = ServiceFactory.CreateVocabularyService(true))
            {
                service.RemoveVWord(CurrentWord.Id);
            }

            if (SelectedVocabularyWordsId != null)
            {
                SelectedVocabularyWordsId.Remove(CurrentWord.Id);
            }

            DMController.ResetAnalyzeRules();
            FillCategories();
            this.OnDataChanged();
        }

        /// <summary>
        /// Requires a focused word even though the export scope is a category. "&lt;All&gt;" is
        /// passed to the service as-is, "&lt;Without Category&gt;" is mapped to null, and any other
        /// name is passed through. For example, choosing "Fasteners" exports that category only.
        /// </summary>
        private void MenuExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentWord == null)
            {
                return;
            }
            using (ExportVocabularyDialog dialog = new ExportVocabularyDialog())
            {
                dialog.Category = CurrentCategory;

                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                bool success;
                using (IVocabularyService service = ServiceFactory.CreateVocabularyService(true))
                {
                    success = dialog.Category == AllCategories ? service.ExportVocabulary(dialog.PathToExport, AllCategories) : service.ExportVocabulary(dialog.PathToExport, dialog.Category == NoCategory ? null : dialog.Category);
                }
                if (success)
                {
                    XtraMessageBox.Show(this, "Expord finished successfully.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    XtraMessageBox.Show(this, "Some error was occurred during export.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The focused category and word are captured before the import so they can be focused
        /// again after FillCategories rebinds both grids. The reload runs even when the dialog is
        /// cancelled.
        /// </summary>
        private void MenuImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            string currCategory = CurrentCategory;
            VocabularyWordListItem currWord = CurrentWord;

            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.AddExtension = true;
                dialog.DefaultExt = ".dmpv";
                dialog.CheckFileExists = true;
                dialog.Filter = "BrivoRia Pro Vocabulary Files (*.dmpv)|*.dmpv";

                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                if (DMController.ImportVocabulary(dialog.FileName))
                {
                    XtraMessageBox.Show(this, "Import finished successfully.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    XtraMessageBox.Show(this, "Some error was occurred during import.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            FillCategories();
            if (currWord != null)
                SelectWord(currCategory, currWord.Word);
        }

        private void WordsGridView_DoubleClick(object sender, EventArgs e)
        {
            EditVocabularyWord();
        }

        /// <summary>
        /// Saves a replacement as soon as the edit is committed, but only when a change was started
        /// in the cell, which CellValueChanging signals by enabling Apply. Under an active lock
        /// (for example while ApplyButton_ItemClick commits the editor), the save is skipped so it
        /// is not written twice.
        /// </summary>
        private void WordsGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == ReplacementColumn)
            {
                if (IsChangeLocked)
                {
                    return;
                }

                if (ApplyButton.Enabled)
                {
                    LockDataChange();
                    try
                    {
                        DoOnDataChangeBegin();

                        using (IVocabularyService service = ServiceFactory.CreateVocabularyService(true))
                        {
                            VocabularyWordListItem item = CurrentWord;
                            service.UpdateReplacement(item.Id, item.Replacement, item.Word, CurrentCategory);
                            // Disabling Apply here means a later ApplyButton click has nothing
                            // pending to save for this edit.
                            ApplyButton.Enabled = false;

                            this.OnDataChanged();
                        }
                    }
                    finally
                    {
                        UnlockDataChange();
                    }
                }
            }
        }
        /// <summary>
        /// Any keystroke in the Replacement column marks an unsaved change by enabling Apply.
        /// </summary>
        private void WordsGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == ReplacementColumn)
            {
                ApplyButton.Enabled = true;
            }
        }
        /// <summary>
        /// Takes the lock before moving focus off the column, so that committing the pending edit
        /// cannot run the save in CellValueChanged as well. The replacement is then written once
        /// here.
        /// </summary>
        private void ApplyButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (IsChangeLocked)
            {
                return;
            }
            using (IVocabularyService service = ServiceFactory.CreateVocabularyService(true))
            {
                LockDataChange();
                WordsGridView.FocusedColumn = null; // kick off last change

                try
                {
                    DoOnDataChangeBegin();
                    if (CurrentWord != null)
                    {
                        VocabularyWordListItem item = CurrentWord;
                        service.UpdateReplacement(item.Id, item.Replacement, item.Word, CurrentCategory);
                        this.OnDataChanged();
                    }
                }
                finally
                {
                    UnlockDataChange();
                }
            }
            ApplyButton.Enabled = false;
        }

        /// <summary>
        /// Blanks the category count when it is zero, so words without categories show an empty
        /// cell; for example "0" displays nothing and "3" displays 3.
        /// </summary>
        private void WordsGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.CellValue != null && e.Column == DefinitionCountColumn)
            {
                if (e.CellValue == null || string.Compare(e.CellValue.ToString(), "0") == 0)
                { e.DisplayText = null; }
            }
        }

        private void NavMenuFirstPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetFirstPage();
            FillWordsList();
        }

        private void NavMenuPrevPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetPrevPage();
            FillWordsList();
        }

        /// <summary>
        /// Takes the typed page number as text; the base ChangeCurrPage interprets it before the
        /// words are reloaded.
        /// </summary>
        private void NavMenuCurrPage_EditValueChanged(object sender, EventArgs e)
        {
            ChangeCurrPage(NavMenuCurrPage.EditValue.ToString());
            FillWordsList();
        }

        private void NavMenuNextPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetNextPage();
            FillWordsList();
        }

        private void NavMenuLastPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetLastPage();
            FillWordsList();
        }

        /// <summary>
        /// Passes the Int32 column list so the base class can handle sorting on DefinitionCount,
        /// matching the custom sort mode set on the word column.
        /// </summary>
        private void WordsGridView_StartSorting(object sender, EventArgs e)
        {
            StartingSort(WordsGridView,
                         new Dictionary<FieldType, List<string>>
                         {
                             {
                                 FieldType.Int32, new List<string> { DefinitionCountColumn.FieldName }
                                 }
                         });
        }

        #endregion

        private void WordsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateButtonsView();
        }

        private void WordsGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            UpdateButtonsView();
        }

        /// <summary>
        /// Filter changes go through the base class with the same Int32 column typing that FillGrid
        /// uses for filtering.
        /// </summary>
        private void WordsGridView_ColumnFilterChanged(object sender, EventArgs e)
        {
            ColumnFilterChanged(WordsGridView, 
                new Dictionary<FieldType, List<string>>
                         {
                             {FieldType.Int32, new List<string> {this.DefinitionCountColumn.FieldName}}
                         });
        }

        private void RebuildDictionaryButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            DMController.RebuildVocabularyWordDictionary();
        }

        /// <summary>
        /// Each check or uncheck through the helper is written to the id list at once, so changes
        /// survive a later page change.
        /// </summary>
        void selectionHelper_SelectionChanged(object sender, EventArgs e)
        {
            SaveSelected();
        }

        #region IView Implementation

        /// <summary>
        /// Registers seven ribbon items with the master view, whose enabled state is then queried
        /// through RefreshCommandState.
        /// </summary>
        public void Initialize(IMasterView masterView)
        {
            masterView.RegisterUICommand(new UICommand(MenuNew.Name, MenuNew, this));
            masterView.RegisterUICommand(new UICommand(MenuEdit.Name, MenuEdit, this));
            masterView.RegisterUICommand(new UICommand(MenuRemove.Name, MenuRemove, this));
            masterView.RegisterUICommand(new UICommand(MenuImport.Name, MenuImport, this));
            masterView.RegisterUICommand(new UICommand(MenuExport.Name, MenuExport, this));
            masterView.RegisterUICommand(new UICommand(ApplyButton.Name, ApplyButton, this));
            masterView.RegisterUICommand(new UICommand(RebuildDictionaryButton.Name, RebuildDictionaryButton, this));
        }

        /// <summary>
        /// Flags stay None unless a rule disables a command: Remove, Edit and Export need a focused
        /// word, New and Apply need an open project, and Rebuild needs EasyCategorization. Import
        /// matches none of these checks, so it is always returned as None here.
        /// </summary>
        public override void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            flag = CommandFlag.None;

            if (commandName == MenuRemove.Name ||
                commandName == MenuEdit.Name ||
                commandName == MenuExport.Name
                )
            {
                if (CurrentWord == null)
                {
                    flag = CommandFlag.Disabled;
                    return;
                }
            }
            else if (commandName == MenuNew.Name ||
                     commandName == ApplyButton.Name)
            {
                if (Session.Current.CurrentProject == null)
                {
                    flag = CommandFlag.Disabled;
                    return;
                }
            }
            else if (commandName == RebuildDictionaryButton.Name)
            {
                if (!AnalyseSettings.Current.EasyCategorization)
                {
                    flag = CommandFlag.Disabled;
                    return;
                }
            }

        }

        public void ReloadData() { }

        public void Activated() { }

        public void Closing() { }

        #endregion
        #region IControlHelp Members

        /// <summary>
        /// Help page name for this view.
        /// </summary>
        public string TopicId
        {
            get { return "vocabulary-dashboard.html"; }
        }

        #endregion

    }
}
