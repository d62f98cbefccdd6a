/*
 * Collects a word list from a memo, one word per line, along with variation-generation options
 * from an embedded control. Words re-parses the memo on every read, so the validation and the
 * caller see the same cleaned list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.Controls;
using BrivoRia.Dialogs;
using BrivoRia.Entity;
using DevExpress.XtraEditors;

namespace BrivoRia.Vocabulary
{
    /// <summary>
    /// Words to add to an attribute, one per line, and the variations to generate for them.
    /// </summary>
    public class AddWordListDialog : BaseDialog
    {
        private readonly MemoEdit WordsMemoEdit;
        private readonly WordVariationGenerationOptionsControl OptionsControl;

        public AddWordListDialog()
        {
            WordsMemoEdit = new MemoEdit { Location = new System.Drawing.Point(12, 28), Size = new System.Drawing.Size(360, 180), TabIndex = 0 };
            OptionsControl = new WordVariationGenerationOptionsControl { Location = new System.Drawing.Point(12, 214), Size = new System.Drawing.Size(360, 110), TabIndex = 1 };
            Controls.Add(new LabelControl { Text = "Words (one per line):", Location = new System.Drawing.Point(12, 9) });
            Controls.Add(WordsMemoEdit);
            Controls.Add(OptionsControl);
            ClientSize = new System.Drawing.Size(384, 369);
            OkButton.Location = new System.Drawing.Point(216, 334);
            CancelButton.Location = new System.Drawing.Point(297, 334);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add Words";
        }

        public List<string> Words
        {
            get
            {
                // "\r\n" is tried before "\n" so Windows line breaks split cleanly. For example, "
                // cat \n\ncat\ndog" gives cat and dog: lines are trimmed, blanks are dropped and
                // duplicates removed. The comparison is case-sensitive, so "Cat" and "cat" both
                // stay.
                return WordsMemoEdit.Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(word => word.Trim())
                    .Where(word => word.Length > 0)
                    .Distinct()
                    .ToList();
            }
            // A null list empties the memo.
            set { WordsMemoEdit.Text = value == null ? string.Empty : string.Join(Environment.NewLine, value); }
        }

        public WordVariationGenerationOptions VariationGenerationOptions
        {
            // The options live in the embedded control; this only passes them through.
            get { return OptionsControl.VariationsGenerationOptions; }
            set { OptionsControl.VariationsGenerationOptions = value; }
        }

        protected override bool ValidateUserInput()
        {
            // Lines with only spaces count as no word, so such a memo fails too.
            if (Words.Count == 0)
            {
                WordsMemoEdit.ErrorText = "At least one word should be specified";
                return false;
            }
            return true;
        }
    }
}
