/*
 * Collects the settings for reading or writing a delimited text file and exposes them as read-only
 * properties the caller reads after the dialog closes. The constructor stacks labelled editors
 * with addRow and fills in defaults. The character properties reduce each edit to its first
 * character through firstChar, with a default when the edit is empty. The browse button opens a
 * save or open dialog depending on ForExport, so ForExport has to be set before the user browses,
 * and the OK handler keeps the form open until the file name passes the check for that mode.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataMatch.Connectors
{
    /// <summary>
    /// Asks for a delimited text file and how to read it: headers, delimiter, quotation, escape
    /// and comment characters, and the encoding. ForExport chooses a file to write instead of one
    /// to read.
    /// </summary>
    public class CsvConnectorXtraForm : OkCancelForm
    {
        private readonly ButtonEdit fileNameButtonEdit = new ButtonEdit();
        private readonly CheckEdit hasHeadersCheckEdit = new CheckEdit();
        private readonly TextEdit delimiterTextEdit = new TextEdit();
        private readonly TextEdit quotationTextEdit = new TextEdit();
        private readonly TextEdit escapeTextEdit = new TextEdit();
        private readonly TextEdit commentTextEdit = new TextEdit();
        private readonly ComboBoxEdit encodingComboBoxEdit = new ComboBoxEdit();

        public CsvConnectorXtraForm()
        {
            Text = "Delimited text file";
            ClientSize = new Size(ClientSize.Width, 260);
            // y is the top of the next row, and addRow moves it down 28 pixels each time: starting
            // at 12, the rows land at 12, 40 (check box), 68, 96, 124, 152 and 180.
            int y = 12;
            addRow("File:", fileNameButtonEdit, ref y, 360);
            fileNameButtonEdit.ButtonClick += fileNameButtonEdit_ButtonClick;
            hasHeadersCheckEdit.Text = "First row holds the column names";
            hasHeadersCheckEdit.Checked = true;
            // The check box has no caption label, so it sits in the editors' column at x = 120,
            // and y is moved on by hand with the same 28-pixel step.
            hasHeadersCheckEdit.Location = new Point(120, y);
            hasHeadersCheckEdit.Width = 300;
            Controls.Add(hasHeadersCheckEdit);
            y += 28;
            addRow("Delimiter:", delimiterTextEdit, ref y, 40);
            addRow("Quotation:", quotationTextEdit, ref y, 40);
            addRow("Escape:", escapeTextEdit, ref y, 40);
            addRow("Comment:", commentTextEdit, ref y, 40);
            addRow("Encoding:", encodingComboBoxEdit, ref y, 200);
            delimiterTextEdit.Text = ",";
            quotationTextEdit.Text = "\"";
            escapeTextEdit.Text = "\"";
            commentTextEdit.Text = "#";
            // Lists the display name of every encoding the runtime reports, then preselects the
            // system default's name; EncodingName later returns this text, not an Encoding object.
            foreach (EncodingInfo info in Encoding.GetEncodings())
            {
                encodingComboBoxEdit.Properties.Items.Add(info.GetEncoding().EncodingName);
            }
            encodingComboBoxEdit.Text = Encoding.Default.EncodingName;
            ok_SimpleButton.Click += ok_SimpleButton_Click;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the editors exist and hold their defaults
        /// before the file name is filled in.
        /// </summary>
        public CsvConnectorXtraForm(string fileName)
            : this()
        {
            fileNameButtonEdit.Text = fileName;
        }

        /// <summary>
        /// The caption goes at x = 12, three pixels lower so it lines up with the editor's text,
        /// and the editor goes at x = 120 with the given width; y comes back one row lower.
        /// </summary>
        private void addRow(string caption, Control editor, ref int y, int width)
        {
            LabelControl label = new LabelControl();
            label.Text = caption;
            label.Location = new Point(12, y + 3);
            editor.Location = new Point(120, y);
            editor.Width = width;
            Controls.Add(label);
            Controls.Add(editor);
            y += 28;
        }

        /// <summary>
        /// Decides between a save dialog and an open dialog when browsing, and whether OK requires
        /// the file to exist already.
        /// </summary>
        public bool ForExport { get; set; }

        public string FileName
        {
            get { return fileNameButtonEdit.Text; }
        }

        public bool HasHeaders
        {
            get { return hasHeadersCheckEdit.Checked; }
        }

        public char Delimiter
        {
            // A typed backslash-t (two characters) stands for a tab; otherwise the first character
            // counts, so ";;" gives ';' and an empty box gives ','.
            get { return firstChar(delimiterTextEdit.Text == "\\t" ? "\t" : delimiterTextEdit.Text, ','); }
        }

        public char Quotation
        {
            get { return firstChar(quotationTextEdit.Text, '"'); }
        }

        public char Escape
        {
            get { return firstChar(escapeTextEdit.Text, '"'); }
        }

        public char Comment
        {
            get { return firstChar(commentTextEdit.Text, '#'); }
        }

        public string EncodingName
        {
            get { return encodingComboBoxEdit.Text; }
        }

        private static char firstChar(string text, char fallback)
        {
            return string.IsNullOrEmpty(text) ? fallback : text[0];
        }

        private void fileNameButtonEdit_ButtonClick(object sender, EventArgs e)
        {
            // The cast gives both branches of the conditional the common FileDialog type; the
            // using block then disposes whichever dialog was made.
            FileDialog dialog = ForExport ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
            using (dialog)
            {
                dialog.Filter = "text files (*.csv;*.txt)|*.csv;*.txt|all files (*.*)|*.*";
                // The dialog starts on the current name; if the user cancels, the edit keeps its
                // text.
                dialog.FileName = FileName;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    fileNameButtonEdit.Text = dialog.FileName;
                }
            }
        }

        private void ok_SimpleButton_Click(object sender, EventArgs e)
        {
            // Starting from None keeps the modal form open unless the check below passes.
            DialogResult = DialogResult.None;
            // An empty name is always refused; an import also needs the file to exist, while an
            // export may name a file that doesn't exist yet.
            if (string.IsNullOrEmpty(FileName) || (!ForExport && !System.IO.File.Exists(FileName)))
            {
                XtraMessageBox.Show("Please choose a file.");
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
