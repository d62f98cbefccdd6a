/*
 * Edits a project's name and description in place. Setting CurrentProject fills the two editors,
 * and each later edit copies both trimmed texts back into that project. Validate only checks that
 * a name is present.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Project
{
    /// <summary>
    /// The name and description of a project. Edits go straight to CurrentProject, which is a new
    /// project until one is set.
    /// </summary>
    public class ProjectEditControl : BaseUserControl
    {
        private Core.Entities.Security.Project currentProject = new Core.Entities.Security.Project { Name = string.Empty, Description = string.Empty };
        /// <summary>
        /// True while CurrentProject fills the editors. Without it, setting the name first would
        /// copy the new name and the old description text into the new project.
        /// </summary>
        private bool filling;

        private LabelControl NameLabel;
        private TextEdit NameTextEdit;
        private LabelControl DescriptionLabel;
        private MemoEdit DescriptionMemoEdit;

        public ProjectEditControl()
        {
            InitializeComponent();
        }

        public Core.Entities.Security.Project CurrentProject
        {
            get { return currentProject; }
            set
            {
                currentProject = value;
                filling = true;
                try
                {
                    // A null project shows empty editors, and later edits are then ignored.
                    NameTextEdit.Text = value == null ? string.Empty : value.Name;
                    DescriptionMemoEdit.Text = value == null ? string.Empty : value.Description;
                }
                finally
                {
                    filling = false;
                }
            }
        }

        /// <summary>
        /// A project needs a name; the name editor shows the error otherwise.
        /// </summary>
        public new bool Validate()
        {
            // A name made only of whitespace counts as missing.
            if (string.IsNullOrWhiteSpace(NameTextEdit.Text))
            {
                NameTextEdit.ErrorText = "Project name should be specified";
                return false;
            }
            NameTextEdit.ErrorText = string.Empty;
            return true;
        }

        private void Editor_EditValueChanged(object sender, EventArgs e)
        {
            if (filling || currentProject == null)
            {
                return;
            }
            // Both fields are copied on either change and trimmed, so stored values lose leading
            // and trailing spaces.
            currentProject.Name = NameTextEdit.Text.Trim();
            currentProject.Description = DescriptionMemoEdit.Text.Trim();
        }

        /// <summary>
        /// The name is limited to 100 characters, and both editors share the one change handler.
        /// </summary>
        private void InitializeComponent()
        {
            NameLabel = new LabelControl();
            NameTextEdit = new TextEdit();
            DescriptionLabel = new LabelControl();
            DescriptionMemoEdit = new MemoEdit();
            SuspendLayout();
            NameLabel.Location = new System.Drawing.Point(3, 8);
            NameLabel.Text = "Name:";
            NameTextEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            NameTextEdit.Location = new System.Drawing.Point(80, 5);
            NameTextEdit.Name = "NameTextEdit";
            NameTextEdit.Properties.MaxLength = 100;
            NameTextEdit.Size = new System.Drawing.Size(285, 20);
            NameTextEdit.TabIndex = 0;
            NameTextEdit.EditValueChanged += Editor_EditValueChanged;
            DescriptionLabel.Location = new System.Drawing.Point(3, 34);
            DescriptionLabel.Text = "Description:";
            DescriptionMemoEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DescriptionMemoEdit.Location = new System.Drawing.Point(80, 31);
            DescriptionMemoEdit.Name = "DescriptionMemoEdit";
            DescriptionMemoEdit.Size = new System.Drawing.Size(285, 140);
            DescriptionMemoEdit.TabIndex = 1;
            DescriptionMemoEdit.EditValueChanged += Editor_EditValueChanged;
            Controls.Add(NameLabel);
            Controls.Add(NameTextEdit);
            Controls.Add(DescriptionLabel);
            Controls.Add(DescriptionMemoEdit);
            Name = "ProjectEditControl";
            Size = new System.Drawing.Size(370, 180);
            ResumeLayout(false);
        }
    }
}
