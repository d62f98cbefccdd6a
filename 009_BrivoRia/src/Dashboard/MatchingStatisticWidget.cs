/*
 * Dashboard widget hosting a docked MatchingStatisticControl. Activation and a project change both
 * go through ReloadData, which reloads the statistics and then rebuilds the list of sources.
 */
using System.Windows.Forms;
using BrivoRia.Core;
using BrivoRia.Core.Entities.Security;

namespace BrivoRia.Dashboard
{
    public class MatchingStatisticWidget : BaseWidget
    {
        public MatchingStatisticWidget()
        {
            InitializeComponent();
        }

        protected override void ActivateWidget()
        {
            ReloadData();
        }

        protected override void ReloadData()
        {
            // The statistics are reloaded before the sources list is refreshed, and both calls run
            // on every reload.
            MatchingStatisticControl.ReloadData();
            MatchingStatisticControl.RefreshSourcesList();
        }

        /// <summary>
        /// The project argument is unused; both refresh calls read the current state themselves.
        /// </summary>
        protected override void CurrentProjectChanged(BrivoRia.Core.Entities.Security.Project project)
        {
            ReloadData();
        }

        private System.ComponentModel.IContainer components = null;
        private BrivoRia.Statistic.MatchingStatisticControl MatchingStatisticControl;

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
            this.MatchingStatisticControl = new BrivoRia.Statistic.MatchingStatisticControl();
            this.SuspendLayout();
            this.MatchingStatisticControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MatchingStatisticControl.Location = new System.Drawing.Point(0, 0);
            this.MatchingStatisticControl.Name = "MatchingStatisticControl";
            this.MatchingStatisticControl.Size = new System.Drawing.Size(494, 193);
            this.MatchingStatisticControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MatchingStatisticControl);
            this.Name = "MatchingStatisticWidget";
            this.Size = new System.Drawing.Size(494, 193);
            this.ResumeLayout(false);
        }
    }
}
