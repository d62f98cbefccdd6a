/*
 * Lets the user edit several exception word lists through one memo box, with the combo box picking
 * the dictionary. As the user switches dictionaries, the memo text of each one shown is kept in
 * editedWords, so unsaved edits survive switching back and forth. Callers fill AllDictException
 * before the form loads. ValidateUserInput turns each kept text back into a word list on its
 * dictionary, and dictionaries never shown are left untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors;

namespace BrivoRia.Dictionaries
{
    /// <summary>
    /// Edits the words of the exception dictionaries (stop words), one per line; OK writes them
    /// back to the dictionaries.
    /// </summary>
    public class ExceptionDictionaryDialog : BaseDialog
    {
        private readonly ComboBoxEdit DictionaryComboBoxEdit;
        private readonly MemoEdit WordsMemoEdit;
        /// <summary>
        /// Memo text per dictionary, keyed by the dictionary object. An entry exists only for
        /// dictionaries that were shown and then left, or that were shown when ValidateUserInput
        /// ran.
        /// </summary>
        private readonly Dictionary<DictionaryException, string> editedWords = new Dictionary<DictionaryException, string>();
        private DictionaryException current;

        public ExceptionDictionaryDialog()
        {
            AllDictException = new List<DictionaryException>();
            DictionaryComboBoxEdit = new ComboBoxEdit { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(360, 20) };
            DictionaryComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            WordsMemoEdit = new MemoEdit { Location = new System.Drawing.Point(12, 40), Size = new System.Drawing.Size(360, 260) };
            Controls.Add(DictionaryComboBoxEdit);
            Controls.Add(WordsMemoEdit);
            DictionaryComboBoxEdit.SelectedIndexChanged += DictionaryComboBoxEdit_SelectedIndexChanged;
            ClientSize = new System.Drawing.Size(384, 347);
            OkButton.Location = new System.Drawing.Point(216, 312);
            CancelButton.Location = new System.Drawing.Point(297, 312);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Exception Dictionaries";
            Load += ExceptionDictionaryDialog_Load;
        }

        public List<DictionaryException> AllDictException { get; private set; }

        protected override bool ValidateUserInput()
        {
            KeepCurrent();
            foreach (var pair in editedWords)
            {
                // Splits on both Windows and Unix line breaks, trims each word, drops blanks and
                // removes exact, case-sensitive duplicates: "cat\r\n dog \n\ncat" becomes cat and
                // dog.
                pair.Key.ExceptionWords = pair.Value.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(word => word.Trim()).Where(word => word.Length > 0).Distinct().ToList();
            }
            return true;
        }

        private void ExceptionDictionaryDialog_Load(object sender, EventArgs e)
        {
            foreach (var dictionary in AllDictException)
            {
                DictionaryComboBoxEdit.Properties.Items.Add(new DictionaryItem(dictionary));
            }
            if (AllDictException.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which fills the memo; with no
                // dictionaries the memo stays empty and current stays null.
                DictionaryComboBoxEdit.SelectedIndex = 0;
            }
        }

        private void DictionaryComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves the text of the dictionary being left before current is switched, since the
            // memo is about to be overwritten.
            KeepCurrent();
            var item = DictionaryComboBoxEdit.SelectedItem as DictionaryItem;
            current = item == null ? null : item.Dictionary;
            string words;
            // Text already edited wins over the stored words, and a dictionary with null
            // ExceptionWords shows as empty.
            WordsMemoEdit.Text = current == null
                ? string.Empty
                : editedWords.TryGetValue(current, out words) ? words : string.Join(Environment.NewLine, current.ExceptionWords ?? new List<string>());
        }

        private void KeepCurrent()
        {
            if (current != null)
            {
                editedWords[current] = WordsMemoEdit.Text;
            }
        }

        private class DictionaryItem
        {
            public DictionaryItem(DictionaryException dictionary)
            {
                Dictionary = dictionary;
            }

            public DictionaryException Dictionary { get; private set; }

            public override string ToString()
            {
                // Supplies the combo box text; a null or empty caption is shown as "Exceptions".
                return string.IsNullOrEmpty(Dictionary.DictionaryCaption) ? "Exceptions" : Dictionary.DictionaryCaption;
            }
        }
    }
}
