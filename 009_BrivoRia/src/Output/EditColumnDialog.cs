/*
 * Asks for an output column name in one text box and serves both adding and renaming, with
 * IsNewColumn switching the caption. A blank name is refused, and ColumnName returns the text
 * trimmed.
 */
using System.Windows.Forms;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors;

namespace BrivoRia.Output
{
    /// <summary>
    /// The name of a new output column, or the new name of an existing one.
    /// </summary>
    public class EditColumnDialog : BaseDialog
    {
        private readonly TextEdit ColumnNameTextEdit;
        /// <summary>
        /// Starts as true to match the "Add Column" caption set in the constructor.
        /// </summary>
        private bool isNewColumn = true;

        public EditColumnDialog()
        {
            ColumnNameTextEdit = new TextEdit { Location = new System.Drawing.Point(100, 12), Size = new System.Drawing.Size(220, 20) };
            Controls.Add(new LabelControl { Text = "Column name:", Location = new System.Drawing.Point(12, 15) });
            Controls.Add(ColumnNameTextEdit);
            ClientSize = new System.Drawing.Size(332, 81);
            OkButton.Location = new System.Drawing.Point(164, 46);
            CancelButton.Location = new System.Drawing.Point(245, 46);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add Column";
        }

        public string ColumnName
        {
            get { return ColumnNameTextEdit.Text.Trim(); }
            // Sets the text exactly as given; trimming happens only when the name is read.
            set { ColumnNameTextEdit.Text = value; }
        }

        public bool IsNewColumn
        {
            get { return isNewColumn; }
            set
            {
                isNewColumn = value;
                // Only the caption changes here; the text box is not cleared or filled.
                Text = value ? "Add Column" : "Rename Column";
            }
        }

        protected override bool ValidateUserInput()
        {
            // The untrimmed text is checked, so a name of only spaces fails here instead of giving
            // an empty ColumnName.
            if (string.IsNullOrWhiteSpace(ColumnNameTextEdit.Text))
            {
                ColumnNameTextEdit.ErrorText = "Column name should be specified";
                return false;
            }
            return true;
        }
    }
}
