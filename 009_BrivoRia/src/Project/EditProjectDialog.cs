/*
 * Edits an existing project. The caller assigns Project, which loads it into the embedded
 * ProjectEditControl, and reads the same property back afterwards. OK validates the control first,
 * and a failed validation turns the result into No.
 */
using System;
using System.Windows.Forms;
using BrivoRia.Utils;
using BrivoRia.Dialogs;
using BrivoRia.BusinessLayer;
using BrivoRia.Core.Entities;
using BrivoRia.Core;
using BrivoRia.Core.Entities.Security;

namespace BrivoRia.Project
{
    public partial class EditProjectDialog : BaseDialog
    {
        public EditProjectDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both accessors delegate to ProjectEditControl.CurrentProject, so the dialog itself
        /// stores nothing.
        /// </summary>
        public BrivoRia.Core.Entities.Security.Project Project
        {
            set { this.ProjectControl.CurrentProject = value; }
            get { return this.ProjectControl.CurrentProject; }
        }

        #region Event handlers
        private void OkButton_Click(object sender, EventArgs e)
        {
            // A failed validation sets the result to No.
            if (!ProjectControl.Validate())
                this.DialogResult = DialogResult.No;
        }
        #endregion        
    }
}
