/*
 * Dashboard widget that wraps a ProjectControl for listing and picking projects. Activation
 * initializes the child and refreshes its project list, switching to the UI thread when called
 * from another thread. ReloadData refreshes the list through Invoke, unless project changes are
 * locked. When the child raises OnProjectRun, the widget re-raises it through the public
 * ProjectSelected delegate. It also supplies a help topic id.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Controls;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using ProductMatch.Common.UI.Help;
using BrivoRia.Project;

namespace BrivoRia.Dashboard
{
    public class ProjectWidget : BaseWidget, IControlHelp
    {
        public ProjectWidget()
        {
            InitializeComponent();
        }


        #region Overrides

        protected override void ActivateWidget()
        {
            // Activation may arrive off the UI thread; Invoke runs the same two steps
            // synchronously on the control's thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    // Initialize runs before the list refresh, on both branches.
                    ProjectControl.Initialize();
                    RefreshProjects();
                }));

                
            }
            else
            {
                ProjectControl.Initialize();
                RefreshProjects();
            }


            
        }

        protected override void ReloadData()
        {
            // The refresh is skipped while changeProjectLockCount is above zero.
            if (!IsProjectChangeLocked)
            {
                // Always marshals through Invoke, which needs the widget's window handle to exist.
                this.Invoke(new MethodInvoker(() => RefreshProjects()));
            }
        }

        #endregion

        public BrivoRia.Core.Entities.Security.Project SelectedProject
        {
            get
            {
                // Read straight from the child control; the widget stores no selection of its own.
                return ProjectControl.SelectedProject;
            }
        }

        int changeProjectLockCount;

        private bool IsProjectChangeLocked
        {
            get { return changeProjectLockCount > 0; }
        }

        private void ProjectWidget_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The defaults pass a null project id and keepSelection = true to the child, as
        /// ActivateWidget and ReloadData do.
        /// </summary>
        private void RefreshProjects(Guid? projectId = null, bool keepSelection = true)
        {
            ProjectControl.RefreshProjects(projectId, keepSelection);
        }

        /// <summary>
        /// A public delegate field rather than an event, so outside code can assign or clear it
        /// directly.
        /// </summary>
        public EventHandler<EventArgs> ProjectSelected;

        private void DoOnProjectSelected()
        {
            // With no handler assigned, a project run is dropped silently.
            if (ProjectSelected != null)
                ProjectSelected(this, EventArgs.Empty);
        }

        /// <summary>
        /// Wired in InitializeComponent; turns the child's OnProjectRun into ProjectSelected, with
        /// the widget as sender.
        /// </summary>
        private void ProjectControl_OnProjectRun(object sender, EventArgs e)
        {
            DoOnProjectSelected();
        }

        #region IControlHelp Members


        public string TopicId
        {
            // Help page name returned for IControlHelp.
            get { return "projects-dashboard.html"; }
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private BrivoRia.Project.ProjectControl ProjectControl;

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
            this.ProjectControl = new BrivoRia.Project.ProjectControl();
            this.SuspendLayout();
            this.ProjectControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectControl.Location = new System.Drawing.Point(0, 0);
            this.ProjectControl.Name = "ProjectControl";
            this.ProjectControl.SelectedProject = null;
            this.ProjectControl.Size = new System.Drawing.Size(907, 634);
            this.ProjectControl.TabIndex = 0;
            this.ProjectControl.OnProjectRun += new System.EventHandler(this.ProjectControl_OnProjectRun);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ProjectControl);
            this.Name = "ProjectWidget";
            this.Size = new System.Drawing.Size(907, 634);
            this.Load += new System.EventHandler(this.ProjectWidget_Load);
            this.ResumeLayout(false);
        }
    }
}
