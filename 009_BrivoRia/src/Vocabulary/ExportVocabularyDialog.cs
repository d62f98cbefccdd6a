/*
 * Asks for the file into which a category's vocabulary is exported. Category only labels the
 * dialog, and PathToExport returns the path editor's text, whether typed or picked through its
 * button. The button opens a save-file dialog filtered to .dmpv files. The check only requires a
 * non-blank path; whether the folder or file exists is not tested here.
 */
using System.Windows.Forms;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors;

namespace BrivoRia.Vocabulary
{
    /// <summary>
    /// Where to export the vocabulary of a category to.
    /// </summary>
    public class ExportVocabularyDialog : BaseDialog
    {
        private readonly ButtonEdit PathButtonEdit;
        private readonly LabelControl CategoryLabel;
        /// <summary>
        /// The category is kept here and shown in the label; nothing else in the dialog uses it.
        /// </summary>
        private string category;

        public ExportVocabularyDialog()
        {
            CategoryLabel = new LabelControl { Location = new System.Drawing.Point(12, 12), AutoSize = true };
            PathButtonEdit = new ButtonEdit { Location = new System.Drawing.Point(12, 36), Size = new System.Drawing.Size(360, 20) };
            PathButtonEdit.ButtonClick += PathButtonEdit_ButtonClick;
            Controls.Add(CategoryLabel);
            Controls.Add(PathButtonEdit);
            ClientSize = new System.Drawing.Size(384, 105);
            OkButton.Location = new System.Drawing.Point(216, 70);
            CancelButton.Location = new System.Drawing.Point(297, 70);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Export Vocabulary";
        }

        public string Category
        {
            get { return category; }
            set
            {
                category = value;
                // Concatenating a null category gives just "Category: ".
                CategoryLabel.Text = "Category: " + value;
            }
        }

        public string PathToExport
        {
            // The raw editor text is returned, without trimming.
            get { return PathButtonEdit.Text; }
        }

        protected override bool ValidateUserInput()
        {
            if (string.IsNullOrWhiteSpace(PathButtonEdit.Text))
            {
                PathButtonEdit.ErrorText = "File should be specified";
                return false;
            }
            return true;
        }

        private void PathButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // AddExtension appends .dmpv when the chosen name has no extension; the using block
            // disposes the dialog afterwards.
            using (var dialog = new SaveFileDialog { AddExtension = true, DefaultExt = ".dmpv", Filter = "BrivoRia Pro Vocabulary Files (*.dmpv)|*.dmpv" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only OK replaces the path; Cancel keeps whatever was typed before.
                    PathButtonEdit.Text = dialog.FileName;
                }
            }
        }
    }
}
