/*
 * Dashboard widget hosting a docked ProjectStatisticControl and supplying a help topic id through
 * IControlHelp. Activating the widget and changing the current project both route to ReloadData,
 * which asks the child control to reload its statistics, so the figures shown are refreshed on
 * each activation and each project change.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Controls;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.Dashboard
{
    public class StatisticWidget : BaseWidget, IControlHelp
    {
        public StatisticWidget()
        {
            InitializeComponent();
        }
        #region Overrides

        protected override void ActivateWidget()
        {
            ReloadData();
        }

        /// <summary>
        /// The project argument is not forwarded; the child reloads its statistics for whatever
        /// project is current.
        /// </summary>
        protected override void CurrentProjectChanged(BrivoRia.Core.Entities.Security.Project project)
        {
            ReloadData();
        }

        protected override void ReloadData()
        {
            ProjectStatisticControl.ReloadData();
        }
        #endregion

        #region Implementation of IControlHelp

        public string TopicId
        {
            // Help page name used for this widget.
            get { return "statistics-dashboard.html"; }
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private BrivoRia.Statistic.ProjectStatisticControl ProjectStatisticControl;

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
            this.ProjectStatisticControl = new BrivoRia.Statistic.ProjectStatisticControl();
            this.SuspendLayout();
            this.ProjectStatisticControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectStatisticControl.Location = new System.Drawing.Point(0, 0);
            this.ProjectStatisticControl.Name = "ProjectStatisticControl";
            this.ProjectStatisticControl.Size = new System.Drawing.Size(341, 233);
            this.ProjectStatisticControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ProjectStatisticControl);
            this.Name = "StatisticWidget";
            this.Size = new System.Drawing.Size(341, 233);
            this.ResumeLayout(false);
        }
    }
}
