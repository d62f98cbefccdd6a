/*
 * Collects a new project through an embedded ProjectEditControl and hands the edited project back
 * to the caller through the Project property. Pressing OK validates the control first, and a
 * failed validation turns the result into No.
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
    public partial class AddNewProjectDialog : BaseDialog
    {
        public AddNewProjectDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read-only, and the dialog keeps no copy of its own: it returns whatever the control
        /// currently holds.
        /// </summary>
        public Core.Entities.Security.Project Project
        {
            get { return this.ProjectControl.CurrentProject; }
        }

        #region Event handlers
        private void OkButton_Click(object sender, EventArgs e)
        {
            // A failed validation sets the result to No.
            if (!ProjectControl.Validate())
                this.DialogResult = DialogResult.No;
        }

        private void AddNewProjectDialog_Load(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
