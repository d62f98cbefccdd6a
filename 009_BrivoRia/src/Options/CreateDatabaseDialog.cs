/*
 * Asks for the name of a new database in one text box limited to 128 characters. The
 * ValidateUserInput override refuses a blank name, and DatabaseName returns the text trimmed.
 */
using System.Windows.Forms;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors;

namespace BrivoRia.Options
{
    /// <summary>
    /// The name of a new product database.
    /// </summary>
    public class CreateDatabaseDialog : BaseDialog
    {
        private readonly TextEdit DatabaseNameTextEdit;

        public CreateDatabaseDialog()
        {
            DatabaseNameTextEdit = new TextEdit { Location = new System.Drawing.Point(110, 12), Size = new System.Drawing.Size(210, 20) };
            DatabaseNameTextEdit.Properties.MaxLength = 128;
            Controls.Add(new LabelControl { Text = "Database name:", Location = new System.Drawing.Point(12, 15) });
            Controls.Add(DatabaseNameTextEdit);
            ClientSize = new System.Drawing.Size(332, 81);
            OkButton.Location = new System.Drawing.Point(164, 46);
            CancelButton.Location = new System.Drawing.Point(245, 46);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Create Database";
        }

        public string DatabaseName
        {
            get { return DatabaseNameTextEdit.Text.Trim(); }
        }

        protected override bool ValidateUserInput()
        {
            // The untrimmed text is checked with IsNullOrWhiteSpace, so a name made only of spaces
            // fails here instead of reaching DatabaseName as an empty string.
            if (string.IsNullOrWhiteSpace(DatabaseNameTextEdit.Text))
            {
                // The error text marks the editor itself, so the user sees why OK did not close
                // the dialog.
                DatabaseNameTextEdit.ErrorText = "Database name should be specified";
                return false;
            }
            return true;
        }
    }
}
