/*
 * Dashboard widget that wraps a ProjectTabControl and forwards calls to it. Activation initializes
 * the tab control, and ReloadData reloads it. Layout saving and restoring are passed straight
 * through, as are the public methods that jump to particular pages. Changing the project triggers
 * nothing here, so the tab control only refreshes on activation or an explicit reload.
 */
using System;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using ProductMatch.Common.UI.Contracts;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Project;

namespace BrivoRia.Dashboard
{
    public class ProjectWizardWidget : BaseWidget
    {
        public ProjectWizardWidget()
        {
            InitializeComponent();
        }


        #region Overrides

        protected override void ActivateWidget()
        {
            // Initialize is called here rather than ReloadData, so activating the widget sets the
            // tab control up again.
            ProjectTabControl.Initialize();
        }

        /// <summary>
        /// Left empty on purpose: a project change does not reload the tab control from this
        /// widget.
        /// </summary>
        protected override void CurrentProjectChanged(BrivoRia.Core.Entities.Security.Project project)
        {
        }

        protected override void ReloadData()
        {
            ProjectTabControl.ReloadData();
        }

        /// <summary>
        /// Layout persistence is delegated entirely to the tab control, so whatever it saves is
        /// what RestoreLayout later brings back.
        /// </summary>
        public override void SaveLayout()
        {
            ProjectTabControl.SaveLayout();
        }

        public override void RestoreLayout()
        {
            ProjectTabControl.RestoreLayout();
        }

        #endregion

        /// <summary>
        /// These navigation methods only forward to the tab control, which does the page switching.
        /// </summary>
        public void OpenStandardizationPage()
        {
            ProjectTabControl.OpenStandardizationPage();
        }

        public void OpenMatchDefinitionPage()
        {
            ProjectTabControl.OpenMatchDefinitionPage();
        }

        public void OpenMatchDefinitionResultPage()
        {
            ProjectTabControl.OpenMatchDefinitionResultPage();
        }

        public void GoToFirstPage()
        {
            ProjectTabControl.GoToFirstPage();
        }

        private void ProjectControl_Load(object sender, EventArgs e)
        {
        }

        private void ProjectWizardWidget_Resize(object sender, EventArgs e)
        {
        }

        private System.ComponentModel.IContainer components = null;
        private BrivoRia.Project.ProjectTabControl ProjectTabControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ProjectTabControl = new BrivoRia.Project.ProjectTabControl();
            this.SuspendLayout();
            this.ProjectTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectTabControl.Location = new System.Drawing.Point(0, 0);
            this.ProjectTabControl.Name = "ProjectTabControl";
            this.ProjectTabControl.Size = new System.Drawing.Size(883, 591);
            this.ProjectTabControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ProjectTabControl);
            this.Name = "ProjectWizardWidget";
            this.Size = new System.Drawing.Size(883, 591);
            this.Resize += new System.EventHandler(this.ProjectWizardWidget_Resize);
            this.ResumeLayout(false);
        }
    }
}
