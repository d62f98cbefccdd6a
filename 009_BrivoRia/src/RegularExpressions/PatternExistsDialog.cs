/*
 * Reports a name clash in a label and, when askNewName is set, offers a text box for the
 * replacement name. OK passes only when the trimmed name is not blank and the regexp service finds
 * no pattern of that name in the project given at construction. After that, NewName returns the
 * trimmed text.
 */
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors;

namespace BrivoRia.RegularExpressions
{
    /// <summary>
    /// Tells that a pattern of the name already exists in the project and asks for another name;
    /// the new name must be free in that project too.
    /// </summary>
    public class PatternExistsDialog : BaseDialog
    {
        private readonly Core.Entities.Security.Project project;
        private readonly TextEdit NewNameTextEdit;

        public PatternExistsDialog(string patternName, Core.Entities.Security.Project project, bool askNewName)
        {
            this.project = project;
            // Starts with the old name. It is hidden, together with its label, when no new name is
            // asked for.
            NewNameTextEdit = new TextEdit { Location = new System.Drawing.Point(100, 40), Size = new System.Drawing.Size(220, 20), Text = patternName, Visible = askNewName };
            Controls.Add(new LabelControl
            {
                Text = string.Format("The pattern '{0}' already exists in the project '{1}'.", patternName, project.Name),
                Location = new System.Drawing.Point(12, 12),
                AutoSize = true
            });
            Controls.Add(new LabelControl { Text = "New name:", Location = new System.Drawing.Point(12, 43), Visible = askNewName });
            Controls.Add(NewNameTextEdit);
            ClientSize = new System.Drawing.Size(332, 111);
            OkButton.Location = new System.Drawing.Point(164, 76);
            CancelButton.Location = new System.Drawing.Point(245, 76);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Pattern Exists";
        }

        public string NewName
        {
            get { return NewNameTextEdit.Text.Trim(); }
        }

        protected override bool ValidateUserInput()
        {
            // Whitespace-only input is refused here, before any lookup.
            if (string.IsNullOrWhiteSpace(NewNameTextEdit.Text))
            {
                NewNameTextEdit.ErrorText = "Pattern name should be specified";
                return false;
            }
            using (var service = ServiceFactory.CreateRegexpService(true))
            {
                // The lookup uses the trimmed NewName and this dialog's project only, so a name
                // used only in another project is accepted.
                if (service.GetRegexpByName(NewName, project.Id) != null)
                {
                    NewNameTextEdit.ErrorText = "A pattern with this name already exists";
                    return false;
                }
            }
            return true;
        }
    }
}
