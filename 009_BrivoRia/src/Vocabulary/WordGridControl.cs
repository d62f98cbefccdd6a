/*
 * Shows the vocabulary words attached to one definition property in a grid and lets the user add,
 * edit, remove and disable them. Additions and removals go through DMController, whose word-added
 * and word-removed events reload the grid from the vocabulary service. Initialize must run first,
 * since it sets the ids every call uses and takes the snapshot of disabled states. Disabled
 * toggles stay local until UpdateIsDisabledState compares them with that snapshot and reports the
 * differences to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Common;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Utils;
using BrivoRia.Entity;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Storage.Entities;

namespace BrivoRia.Vocabulary
{
    public partial class WordGridControl : UserControl
    {
        /// <summary>
        /// Set by Initialize; every DMController call and service lookup here is keyed on this pair
        /// of ids.
        /// </summary>
        public Guid PropertyId { get; set; }
        public Guid DefinitionId { get; set; }

        /// <summary>
        /// Set by a press inside the grid and cleared after each release, so a release only acts
        /// when a press preceded it.
        /// </summary>
        private bool isKeyDown;

        /// <summary>
        /// Rows currently bound to the grid; RefreshWords replaces the list on each reload.
        /// </summary>
        private List<VocabularyWordListItem> vocWord = new List<VocabularyWordListItem>();

        /// <summary>
        /// Only ever set to true here, after any word change.
        /// </summary>
        public bool IsModified { get; set; }

        private bool isSpecial;
        /// <summary>
        /// The setter also disables both add buttons and the grid, so a special property can't gain
        /// words or take clicks in the grid.
        /// </summary>
        public bool IsSpecial
        {
            get
            {
                return isSpecial;
            }
            set
            {
                isSpecial = value;
                AddButton.Enabled = !isSpecial;
                AddExistingWord.Enabled = !isSpecial;
                WordGrid.Enabled = !isSpecial;
            }
        }

        /// <summary>
        /// Raised through DoOnChanged after each add, removal or edit of a word.
        /// </summary>
        public EventHandler OnWordChanged;

        /// <summary>
        /// Snapshot of disabled states to compare against; filled by Initialize and extended by
        /// RefreshWords with words seen for the first time.
        /// </summary>
        private List<VocabularyWordListItem> vocWordBeforeEditing = new List<VocabularyWordListItem>();
        private List<VocabularyWordListItem> vocWordAfterEditing = new List<VocabularyWordListItem>();
        private List<VocabularyWordListItem> vocWordThatHaveToBeChanged = new List<VocabularyWordListItem>();

        public WordGridControl()
        {
            InitializeComponent();

            // Work is marshalled to the UI thread with Invoke; when the event is raised on the UI
            // thread itself, InvokeRequired is false and the body does not run.
            DMController.OnNewWordAdded += (sender, args) =>
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() =>
                            {
                                IsModified = true;
                                DoOnChanged();
                                RefreshWords();
                            }));
                    }
                };

            DMController.OnWordRemoved += (sender, args) =>
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        RefreshWords();
                        IsModified = true;
                        DoOnChanged();
                    }));
                }
            };
        }

        
        private void WordGrid_MouseDown(object sender, MouseEventArgs e)
        {
            var info = WordView.CalcHitInfo(e.Location);
            if (info != null)
            {
                isKeyDown = true;
            }
        }

        private void WordGrid_MouseUp(object sender, MouseEventArgs e)
        {
            var info = WordView.CalcHitInfo(e.Location);
            // Acts only on a release over a data cell that follows a press in the grid; the
            // clicked column picks the action.
            if (info != null && info.InRowCell && isKeyDown)
            {
                var word = (VocabularyWordListItem)WordView.GetRow(info.RowHandle);

                // Removal needs write rights and a Yes answer; the grid itself reloads when
                // DMController raises OnWordRemoved.
                if (info.Column == RemoveWordColumn && DMController.UserHasRightsToWrite)
                {
                    if (XtraMessageBox.Show(this, "Do you really want to remove this vocabulary word from current attribute?", "Vocabulary Words", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        DMController.RemoveWord(PropertyId, DefinitionId, word.Id);
                    }
                }
                else if (info.Column == WordColumn)
                {
                    EditWord(BasicConverter<VocabularyWordItem>.Convert(word));
                }
                else if (info.Column == IsDisabledColumn)
                {
                    // The toggle changes only the in-memory row; RefreshWords keeps it across
                    // reloads and UpdateIsDisabledState later reports it.
                    word.IsDisabled = !word.IsDisabled;
                    WordView.RefreshData();
                }
            }

            // Reset on every release, even one over a header or empty area, so the next click
            // needs a fresh press.
            isKeyDown = false;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            using (var addWordDialog = new EditVocabularyWordDialogVariants())
            {
                addWordDialog.IsNewWord = true;

                if (addWordDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // A created word is attached like an existing one, with an empty removal list.
                DMController.AddExistingWord(PropertyId, DefinitionId, new List<Guid> { addWordDialog.WordId }, new List<Guid>());
            }
        }

        private void AddExistingWord_Click(object sender, EventArgs e)
        {
            using (var selectWordDialog = new SelectVocabularyDialog())
            {
                // The dialog opens with the current words preselected, so the user's final
                // selection is a full new set.
                selectWordDialog.SelectedVocabularyWordsId = vocWord.Select(vw => vw.Id).ToList();
                if (selectWordDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // Diffs the new selection against the current words, for example current {A, B}
                // and selection {B, C} give added {C} and removed {A}.
                var addedWords = new List<Guid>();
                addedWords.AddRange(selectWordDialog.SelectedVocabularyWordsId.Where(w => !vocWord.Select(vw => vw.Id).Contains(w)));

                var removedWords = new List<Guid>();
                removedWords.AddRange(vocWord.Select(vw => vw.Id).Except(selectWordDialog.SelectedVocabularyWordsId));

                DMController.AddExistingWord(PropertyId, DefinitionId, addedWords, removedWords);
            }
        }

        private void AddWordList_Click(object sender, EventArgs e)
        {
            using (var addWordDialog = new AddWordListDialog())
            {
                // The dialog starts from options built from the current generation options and may
                // change them; its final options go to AddNewWords.
                addWordDialog.VariationGenerationOptions = new WordVariationGenerationOptions(WordVariationGenerationOptions.Current);
                if (addWordDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                var wordList = addWordDialog.Words;
                var wordVariationGenerationOptions = addWordDialog.VariationGenerationOptions;

                DMController.AddNewWords(PropertyId, DefinitionId, wordList, wordVariationGenerationOptions);
            }
        }

        private void RemoveAllWordsButton_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show(this, "Do you really want to remove all vocabulary words from current attribute?", "Vocabulary Words", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Passes null as the word id, which this control uses for the remove-all action.
                DMController.RemoveWord(PropertyId, DefinitionId, null);
            }
        }

        private void WordGridControl_Load(object sender, EventArgs e)
        {
            // Repeats the rights check at load, because the IsSpecial setter alone ignores write
            // rights.
            AddButton.Enabled = DMController.UserHasRightsToWrite && (!IsSpecial);
        }

        public void Initialize(Guid definitionId, Guid propertyId)
        {
            DefinitionId = definitionId;
            PropertyId = propertyId;
            // The snapshot is taken after the reload, so it holds the disabled states as loaded
            // from the service.
            RefreshWords();

            CopyOneWordsListToAnother(vocWord, vocWordBeforeEditing);
        }

        private void RefreshWords()
        {
            using (IDefinitionService definitionService = ServiceFactory.CreateDefinitionService(true))
            {
                var definition = definitionService.GetById(DefinitionId);
                var property = definitionService.GetPropertyById(PropertyId);

                using (IVocabularyService service = ServiceFactory.CreateVocabularyService(true))
                {
                    // Keeps the old rows so disabled flags toggled in the grid survive the reload.
                    var previousWords = vocWord;
                    vocWord = service.GetVocabularyWords(definition.Id, property.Id).Select(BasicConverter<VocabularyWordListItem>.Convert).ToList();

                    // Disabled states toggled in the grid are carried over to the reloaded items.
                    foreach (VocabularyWordListItem vw in vocWord)
                    {
                        var previous = previousWords.FirstOrDefault(w => w.Id == vw.Id);
                        if (previous != null)
                        {
                            vw.IsDisabled = previous.IsDisabled;
                        }
                    }

                    // Words appearing for the first time get a separate copy in the snapshot, so
                    // later toggles on the grid row don't change it.
                    foreach (VocabularyWordListItem vw in vocWord)
                    {
                        if (!vocWordBeforeEditing.Select(w => w.Id).Contains(vw.Id))
                        {
                            vocWordBeforeEditing.Add(new VocabularyWordListItem()
                            {
                                Id = vw.Id,
                                Word = vw.Word,
                                Category = vw.Category,
                                Replacement = vw.Replacement,
                                IsDisabled = vw.IsDisabled
                            });
                        }
                    }

                    // A special property also gets a synthetic row built from the property's own
                    // id and name, added after the snapshot step so that step never sees it.
                    if (isSpecial)
                    {
                        var noneProperty = new VocabularyWordListItem()
                        {
                            Id = property.Id,
                            Category = "<None>",
                            IsDisabled = false,
                            Replacement = string.Empty,
                            Word = property.Name
                        };

                        vocWord.Add(noneProperty);
                    }
                    WordGrid.DataSource = vocWord;
                }
            }
        }

        /// <summary>
        /// Specified word could be edited, in particular, word category could be changed
        /// </summary>
        /// <param name="word"></param>
        private void EditWord(VocabularyWordItem word)
        {
            using (var dialog = new EditVocabularyWordDialogVariants(word))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The edited word is attached again through AddExistingWord, then analysis rules
                // are reset and the grid reloaded.
                DMController.AddExistingWord(PropertyId, DefinitionId, new List<Guid> {dialog.WordId}, new List<Guid>());

                DMController.ResetAnalyzeRules();

                IsModified = true;
                DoOnChanged();
                RefreshWords();
            }
        }

        /// <summary>
        /// Fills the caller's dictionaries with words whose disabled flag differs from the
        /// snapshot, for example a word loaded as enabled and now disabled goes into
        /// rulesToDisable. Words not in the snapshot are skipped, and an existing key in either
        /// dictionary is overwritten.
        /// </summary>
        public void UpdateIsDisabledState(Dictionary<Guid,InputTypes> rulesToEnable, Dictionary<Guid,InputTypes> rulesToDisable)
        {
            vocWordThatHaveToBeChanged.Clear();

            CopyOneWordsListToAnother(vocWord, vocWordAfterEditing);

            foreach (VocabularyWordListItem wordBefore in vocWordBeforeEditing)
            {
                VocabularyWordListItem wordAfter = vocWordAfterEditing.Where(w => w.Id == wordBefore.Id).FirstOrDefault();

                if (wordAfter != null && wordAfter.IsDisabled != wordBefore.IsDisabled)
                {
                    vocWordThatHaveToBeChanged.Add(wordAfter);
                    // A matched word is taken out of the working copy once it has been recorded as
                    // changed.
                    vocWordAfterEditing.Remove(wordAfter);
                }
            }

            foreach (VocabularyWordListItem word in vocWordThatHaveToBeChanged)
            {
                if (word.IsDisabled)
                {
                    rulesToDisable[word.Id] = InputTypes.VocabularyWord;
                }
                else
                {
                    rulesToEnable[word.Id] = InputTypes.VocabularyWord;
                }
            }
        }

        private void DoOnChanged()
        {
            if (OnWordChanged != null)
            {
                OnWordChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clears the destination, then adds a new item for each source word with its fields
        /// copied, so the two lists share no objects.
        /// </summary>
        private void CopyOneWordsListToAnother(List<VocabularyWordListItem> source, List<VocabularyWordListItem> destination)
        {
            destination.Clear();

            foreach (VocabularyWordListItem word in source)
            {
                destination.Add(new VocabularyWordListItem
                    {
                        Id = word.Id,
                        Word = word.Word,
                        Category = word.Category,
                        IsDisabled = word.IsDisabled,
                        Replacement = word.Replacement
                    });
            }
        }
    }
}
