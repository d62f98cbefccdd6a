/*
 * Collects a new project's name and description and checks the name as the user types. Each edit
 * of the name restarts a 500 ms timer, and when it fires, ValidateChildren checks that the trimmed
 * name is not blank and not held by an existing, non-deleted project. It then sets the editor's
 * error text and raises ProjectNameChanged with the result, so a host can react to whether the
 * name is usable. On load, the description is filled with a default text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;

namespace BrivoRia.Import.Migration
{
    public partial class NewProjectControl : UserControl
    {
        #region Defaults

        private const string DefaultDiscription = "Imported from Product Match 2.7.x";

        #endregion

        #region Constructors and Destructors

        public NewProjectControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        public string ProjectName
        {
            // Trimmed here, and validation queries the same trimmed value, so "  Alpha " and
            // "Alpha" count as one name.
            get { return ProjectNameTextBox.Text.Trim(); }
        }

        public string Description
        {
            get { return ProjectDescriptionTextBox.Text.Trim(); }
        }

        #endregion

        #region Public Methods and Operators

        public override bool ValidateChildren()
        {
            bool result = true;
            // Cleared first so that a name which now passes loses any error text left from an
            // earlier check.
            ProjectNameTextBox.ErrorText = null;
            // Blank or whitespace-only names fail here without a service call.
            if (string.IsNullOrWhiteSpace(ProjectNameTextBox.Text))
            {
                ProjectNameTextBox.ErrorText = "Project name should be specified";
                result = false;
            }
            else
            {
                using (IProjectService projectService = ServiceFactory.CreateProjectService(true))
                {
                    // A project found by this name blocks it only while that project is not
                    // deleted, so the name of a deleted project can be reused.
                    Core.Entities.Security.Project projectInfo = projectService.GetProjectByName(ProjectNameTextBox.Text.Trim());
                    if (projectInfo != null && !projectInfo.IsDeleted)
                    {
                        ProjectNameTextBox.ErrorText = "Project with same name already exists. Please enter other name";
                        result = false;
                    }
                }
            }

            // Raised after every check, pass or fail, so listeners always get the latest outcome.
            DoProjectNameChanged(result);
            return result;
        }

        #endregion

        #region Event Handling

        private void NewProjectControl_Load(object sender, EventArgs e)
        {
            ProjectDescriptionTextBox.Text = DefaultDiscription;
        }

        #endregion

        private void ProjectTimer_Tick(object sender, EventArgs e)
        {
            // Disabled before validating so each pause in typing yields exactly one check.
            ProjectTimer.Enabled = false;
            ValidateChildren();
        }

        private void ProjectNameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            // Turning the timer off and on restarts its 500 ms countdown. For example, keystrokes
            // 200 ms apart give a single check 500 ms after the last one.
            ProjectTimer.Enabled = false;
            ProjectTimer.Enabled = true;
        }

        public event EventHandler<ProjectChangedEventArgs> ProjectNameChanged;

        private void DoProjectNameChanged(bool isValid)
        {
            if (ProjectNameChanged != null)
            {
                ProjectNameChanged(this, new ProjectChangedEventArgs(isValid));
            }
        }
    }

    public class ProjectChangedEventArgs : EventArgs
    {
        public bool IsValid { get; set; }

        public ProjectChangedEventArgs(bool isValid)
        {
            IsValid = isValid;
        }
    }
}
