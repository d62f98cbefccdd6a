/*
 * Edits one vocabulary word: its text, its category and the variations to store with it. A
 * WordVariationsManager, built from Word, WordId and WordsFromVocabulary, holds the current,
 * generated and custom variations. BindData copies the manager's settings into the check boxes and
 * memos, and UpdateWordsState rebuilds the "to be added" list from the manager. Option handlers
 * change manager settings and refresh that list, while ItemCheck writes each tick back into the
 * manager. Leaving the word box with new text looks the word up, builds a fresh manager and
 * rebinds; ValidateInput flags empty or duplicate words, and SaveChanges writes the word, category
 * and checked variations through the vocabulary service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Vocabulary.WordVariations;
using DevExpress.XtraEditors.DXErrorProvider;

namespace BrivoRia.Vocabulary
{
    public partial class EditVocabularyWordControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// NoneCategry is added to the combo list and is set when the typed word is unknown;
        /// NoCategory is what the Category setter stores for empty input, and SaveChanges turns it
        /// into null.
        /// </summary>
        private const string NoneCategry = "<None>";
        private const string AllCategories = "<All>";
        private const string NoCategory = "<Without Category>";

        #region Framework

        private bool _isNewWord;
        private bool _useCustomVariants = true;
        private bool _showDebugInformation;
        private List<string> _wordsFromVocabulary = new List<string>();
        /// <summary>
        /// Stays null until Load runs, so UpdateWordsState and RefreshState need the control to
        /// have loaded first.
        /// </summary>
        private WordVariationsManager _variationsManager;
        /// <summary>
        /// Holds the first value ever given to Word and is never replaced, so WordTextEdit_Leave
        /// can tell the word being edited apart from other stored words.
        /// </summary>
        private string _originalWord; 
        /// <summary>
        /// The text the current manager was built for; WordTextEdit_Leave does nothing while the
        /// box still holds it. It stays null after Load for a new word, so the first Leave always
        /// rebuilds.
        /// </summary>
        private string _variationsWord;
        public event EventHandler IsNewWordPropertyChanged;

        public EditVocabularyWordControl()
        {
            InitializeComponent();
        }

        private void EditVocabularyWordControl_Load(object sender, EventArgs e)
        {
            // Word, WordId and WordsFromVocabulary must be set before the control loads, because
            // the manager reads them only here.
            _variationsManager = new WordVariationsManager(Word, WordId, WordsFromVocabulary);  // Gets word variations (from DB or generated words)
            if (!IsNewWord) _variationsWord = Word;
            // Both generation sources start off, so BindData shows those two check boxes
            // unchecked.
            _variationsManager.GenerateVariationsMsSql = false;
            _variationsManager.GenerateVariationsDotNet = false; 
            BindData(true);                 // Bind data (fill controls with data)
        }

        /// <summary>
        /// Without debug info the height is cut to just above the debug groups: their Top of 348
        /// minus 2 gives 346. With debug info the height is left as is. The height is returned so
        /// the host can size around it.
        /// </summary>
        public int FitControlAppearance(bool showDebugInfo = false)
        {
            if (!showDebugInfo)
            {
                Height = VariationsSqlGroupControl.Top - 2;   // Resize control
            }
            return Height;
        }

        public bool IsNewWord
        {
            get { return _isNewWord; }
            set
            {
                _isNewWord = value;
                OnInNewWordPropertyChanged();
            }
        }

        /// <summary>
        /// The getter returns the trimmed combo value, or null. The setter turns null, empty and
        /// "&lt;Without Category&gt;" into "&lt;Without Category&gt;"; for a new word "&lt;All&gt;"
        /// is also turned into it, while an existing word keeps "&lt;All&gt;" as given.
        /// </summary>
        public string Category
        {
            get { return CategoryComboEdit.EditValue == null ? null : CategoryComboEdit.EditValue.ToString().Trim(); }
            set
            {
                if (IsNewWord)
                {
                    if (string.IsNullOrEmpty(value) || value == AllCategories || value == NoCategory)
                    {
                        CategoryComboEdit.EditValue = NoCategory;
                        return;
                    }
                }
                if (!IsNewWord)
                {
                    if (string.IsNullOrEmpty(value) || value == NoCategory)
                    {
                        CategoryComboEdit.EditValue = NoCategory;
                        return;
                    }
                }
                CategoryComboEdit.EditValue = value;
            }
        }

        public string OriginalWord { get { return _originalWord; } }

        /// <summary>
        /// Only the first assignment is copied into _originalWord, so later programmatic sets keep
        /// the first value as the original.
        /// </summary>
        public string Word
        {
            get { return (string)WordTextEdit.EditValue; }
            set
            {
                WordTextEdit.EditValue = value;
                if (_originalWord == null)
                {
                    _originalWord = value;  
                }
            }
        }

        public Guid WordId { get; set; }

        /// <summary>
        /// Only ticked entries of the "to be added" list are returned, cast to string, in list
        /// order.
        /// </summary>
        public List<string> Variations
        {
            get { return (from object v in VariationsCheckedListBox.Items.GetCheckedValues() select (string)v).ToList(); }
        }

        public Guid PropertyId { get; set; }
        public Guid DefinitionId { get; set; }

        public bool ShowDebugInformation
        {
            get { return _showDebugInformation; }
            set { _showDebugInformation = value; }
        }

        /// <summary>
        /// Read when a manager is built (on Load and on each word change) and shown in the custom
        /// memo on each BindData.
        /// </summary>
        public List<string> WordsFromVocabulary
        {
            get { return _wordsFromVocabulary; }
            set { _wordsFromVocabulary = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the main list from AllWordVariations, keeping each item's own Checked flag. The
        /// two debug lists are refilled only when ShowDebugInformation is true, with every entry
        /// ticked.
        /// </summary>
        public void UpdateWordsState()
        {
            VariationsCheckedListBox.Items.Clear();
            foreach (WordVariationItem wordVariation in _variationsManager.AllWordVariations)
                VariationsCheckedListBox.Items.Add(wordVariation.Variation, wordVariation.Checked);

            if (_showDebugInformation)
            { 
                VariationsCheckedListBoxSql.Items.Clear();
                foreach (var wordVariation in _variationsManager.GeneratedVariationsMsSql)
                    VariationsCheckedListBoxSql.Items.Add(wordVariation, true);

                VariationsCheckedListBoxGenerate.Items.Clear();
                foreach (var wordVariation in _variationsManager.GeneratedVariationsDotNet)
                    VariationsCheckedListBoxGenerate.Items.Add(wordVariation, true);
            }
        }

        public void RefreshState()
        {
            BindData(false);
        }

        /// <summary>
        /// On the first run the categories are loaded once and "&lt;None&gt;" is put at index 0
        /// unless the service already returned it.
        /// </summary>
        private void BindData(bool isFirsRun)
        {
            if (isFirsRun)  // Executed once
            {
                using (IVocabularyService service = ServiceFactory.CreateVocabularyService(true))
                {
                    var categoryesStrings = service.GetCategories().Select(v => v.Category).ToList();
                    if (categoryesStrings.All(c => c != NoneCategry))
                    {
                        categoryesStrings.Insert(0, NoneCategry);
                    }
                    CategoryComboEdit.Properties.Items.AddRange(categoryesStrings);
                }
            } 
            // On later runs the three option handlers are removed before their Checked values are
            // set, so the assignments don't regenerate variations. On the first run they are not
            // attached yet, so the adds below leave each handler attached once.
            if (!isFirsRun)
            {
                GenerateAbbrevationsCheckEdit.CheckedChanged -= GenerateAbbrevationsCheckEdit_CheckedChanged;
                GeneratePluralsCheckEdit.CheckedChanged -= GeneratePluralsCheckEdit_CheckedChanged;
                RemoveVowelsCheckEdit.CheckedChanged -= RemoveVowelsCheckEdit_CheckedChanged; 
            }
            GenerateAbbrevationsCheckEdit.Checked = _variationsManager.GenerateAbbrevations;
            GeneratePluralsCheckEdit.Checked = _variationsManager.GeneratePlurals;
            RemoveVowelsCheckEdit.Checked = _variationsManager.RemoveVowels;
            GenerateAbbrevationsCheckEdit.CheckedChanged += GenerateAbbrevationsCheckEdit_CheckedChanged;
            GeneratePluralsCheckEdit.CheckedChanged += GeneratePluralsCheckEdit_CheckedChanged;
            RemoveVowelsCheckEdit.CheckedChanged += RemoveVowelsCheckEdit_CheckedChanged;

            // These two are wired in the designer, so assigning them can run their handlers, which
            // write the same value back and refresh the list.
            VariationsMsSqlCheckEdit.Checked = _variationsManager.GenerateVariationsMsSql;
            VariationsGeneratedCheckEdit.Checked = _variationsManager.GenerateVariationsDotNet;

            UpdateCheckBoxesState();

            // Variations and custom words are shown one per line, joined with CRLF.
            CurrentVariationsMemo.Text = string.Join("\r\n", _variationsManager.CurrentWordVariations);
            VariationsCustomMemo.Text = string.Join("\r\n", _wordsFromVocabulary);
            
            UpdateWordsState();
        }

        /// <summary>
        /// A new word is saved only if it is non-empty and not already stored; it is then read back
        /// to get its Id and switched to existing, which raises IsNewWordPropertyChanged. If the
        /// read-back gives null, the control stays in new-word mode. An existing word is updated by
        /// WordId.
        /// </summary>
        public void SaveChanges()
        {
            using (IVocabularyService service = ServiceFactory.CreateVocabularyService(true))
            {
                if (IsNewWord)
                {
                    if (!(string.IsNullOrEmpty(Word) || service.IsWordExists(Word)))
                    {
                        service.UpdateWordVariations(null, null, null, Word, null,
                            Category == NoCategory ? null : Category, Variations);

                        var vocavularyWord = service.GetWord(Word);
                        if (vocavularyWord != null)
                        {
                            WordId = vocavularyWord.Id;
                            IsNewWord = false;
                        }
                    }
                }
                else
                {
                    service.UpdateWordVariations(null, null, WordId, Word, null, Category == NoCategory ? null : Category, Variations);
                }
            }
        }

        /// <summary>
        /// The duplicate check runs only when neither DefinitionId nor PropertyId is set. For a new
        /// word any stored match counts as a duplicate; for an existing word, only a match with a
        /// different Id does.
        /// </summary>
        public bool ValidateInput()
        {
            using (IVocabularyService service = ServiceFactory.CreateVocabularyService(true))
            {
                var wordExistsInVocabulary = false;
                if (DefinitionId == Guid.Empty && PropertyId == Guid.Empty)
                {
                    if (IsNewWord)
                    {
                        wordExistsInVocabulary = service.IsWordExists(Word);
                    }
                    else
                    {
                        var storedWord = service.GetWord(Word);
                        if (storedWord != null && storedWord.Id != WordId)
                        {
                            wordExistsInVocabulary = true;
                        }
                    }
                }

                var isWordEmpty = string.IsNullOrWhiteSpace(Word);
                // An empty word gets a critical error. Otherwise the second call replaces it with
                // a duplicate warning or clears it, so only one message is shown. The result is
                // true only when both checks pass.
                ErrorProvider.SetError(WordTextEdit, isWordEmpty ? "Empty words are not allowed." : null, ErrorType.Critical);
                if (!isWordEmpty)
                {
                    ErrorProvider.SetError(WordTextEdit, wordExistsInVocabulary
                        ? string.Format("Word [{0}] already exists.", Word)
                        : null, ErrorType.Warning);
                }
                return !isWordEmpty && !wordExistsInVocabulary;
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// The abbreviation, plural and vowel options are enabled only while programmatic
        /// generation is ticked.
        /// </summary>
        private void UpdateCheckBoxesState()
        {
            bool isGenerated = VariationsGeneratedCheckEdit.Checked;
            GenerateAbbrevationsCheckEdit.Enabled = isGenerated;
            GeneratePluralsCheckEdit.Enabled = isGenerated;
            RemoveVowelsCheckEdit.Enabled = isGenerated;
        }

        private void OnInNewWordPropertyChanged()
        {
            if (IsNewWordPropertyChanged != null)
            {
                IsNewWordPropertyChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Event handling methods

        private void CustomVariantsAddButton_Click(object sender, EventArgs e)
        {
            _useCustomVariants = true;
            // The raw memo text goes to the manager, and the list is rebuilt from the result.
            _variationsManager.AddCustomWords(VariationsCustomMemo.Text);    
            UpdateWordsState();
        }

        private void CustomVariantsRemoveButton_Click(object sender, EventArgs e)
        {
            _useCustomVariants = false;
            _variationsManager.RemoveCustomWords();
            UpdateWordsState();
        }

        private void GenerateAbbrevationsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            _variationsManager.GenerateAbbrevations = GenerateAbbrevationsCheckEdit.Checked;
            // Each option change regenerates the variations before the list is rebuilt; the other
            // two options follow the same order.
            _variationsManager.RegenerateWordVariations();
            UpdateWordsState();
        }

        private void GeneratePluralsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            _variationsManager.GeneratePlurals = GeneratePluralsCheckEdit.Checked;
            _variationsManager.RegenerateWordVariations();
            UpdateWordsState();
        }

        private void RemoveVowelsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            _variationsManager.RemoveVowels = RemoveVowelsCheckEdit.Checked;
            _variationsManager.RegenerateWordVariations();
            UpdateWordsState();
        }

        private void VariationsMsSqlCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the option handlers, this only flips the source flag and rebuilds the list,
            // with no regeneration call.
            _variationsManager.GenerateVariationsMsSql = VariationsMsSqlCheckEdit.Checked;
            UpdateWordsState();
        }

        private void VariationsGeneratedCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            _variationsManager.GenerateVariationsDotNet = VariationsGeneratedCheckEdit.Checked;
            UpdateCheckBoxesState();
            UpdateWordsState();
        }

        private void VariationsCheckedListBox_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Finds the manager's item by the entry's string value and stores the new tick in it,
            // so a later UpdateWordsState keeps the user's choice. Entries that are not strings,
            // or keys the manager doesn't know, are ignored.
            var key = VariationsCheckedListBox.Items[e.Index].Value as string;
            if (key != null)
            {
                var variation = _variationsManager[key];
                if (variation != null)
                {
                    variation.Checked = e.State == System.Windows.Forms.CheckState.Checked;
                }
            }
        }

        private void WordTextEdit_Leave(object sender, EventArgs e)
        {
            var newWord = WordTextEdit.Text;
            if (newWord == _variationsWord) return;
            using (IVocabularyService service = ServiceFactory.CreateVocabularyService(true))
            {
                if (service.IsWordExists(newWord))
                {
                    // Example: while editing stored "car", typing stored "cars" loads its Id and
                    // category; typing "car" again keeps the current ones. An unknown word clears
                    // the Id, sets "<None>" and switches to new-word mode.
                    if (newWord != _originalWord || _isNewWord)
                    {
                        var vocabularyWord = service.GetWord(newWord);
                        WordId = vocabularyWord.Id;
                        // Category is set while IsNewWord still has its old value, so the setter's
                        // "<All>" mapping follows the previous mode.
                        Category = vocabularyWord.Category;
                        IsNewWord = false;
                    }
                }
                else
                {
                    WordId = Guid.Empty;
                    Category = NoneCategry;
                    IsNewWord = true;
                }

                // A fresh manager replaces the old one, with both generation sources off again,
                // and the controls are rebound without reloading the categories.
                _variationsManager = new WordVariationsManager(newWord, WordId, WordsFromVocabulary);
                _variationsWord = newWord;
                _variationsManager.GenerateVariationsMsSql = false;
                _variationsManager.GenerateVariationsDotNet = false;
                BindData(false);
            }
        }

        #endregion
    }
}
