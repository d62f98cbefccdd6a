/*
 * Dashboard widget hosting a docked MatchingPeriodSatisticControl, held in a field named
 * MatchingStatisticControl. Activation and a project change both route to ReloadData, which
 * reloads the period statistics and then refreshes the sources list, in the same order as the
 * non-period matching widget.
 */
using BrivoRia.Core.Entities.Security;
using ProductMatch.Common.UI.Contracts;
using BrivoRia.Core;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrivoRia.Dashboard
{
    public class PeriodMatchingStatisticWidget : BaseWidget
    {
        public PeriodMatchingStatisticWidget()
        {
            InitializeComponent();
        }

        #region Overrides

        protected override void ActivateWidget()
        {
            ReloadData();
        }

        #endregion

        protected override void ReloadData()
        {
            // Statistics are reloaded first, and the sources list is refreshed afterwards on every
            // call.
            MatchingStatisticControl.ReloadData();
            MatchingStatisticControl.RefreshSourcesList();
        }

        #region Implementation of ICustomTabPage

        /// <summary>
        /// The project argument is unused; the child reads the current project state itself.
        /// </summary>
        protected override void CurrentProjectChanged(BrivoRia.Core.Entities.Security.Project project)
        {
            ReloadData();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private BrivoRia.Statistic.MatchingPeriodSatisticControl MatchingStatisticControl;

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
            this.MatchingStatisticControl = new BrivoRia.Statistic.MatchingPeriodSatisticControl();
            this.SuspendLayout();
            this.MatchingStatisticControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MatchingStatisticControl.Location = new System.Drawing.Point(0, 0);
            this.MatchingStatisticControl.Name = "MatchingStatisticControl";
            this.MatchingStatisticControl.Size = new System.Drawing.Size(386, 157);
            this.MatchingStatisticControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MatchingStatisticControl);
            this.Name = "PeriodMatchingStatisticWidget";
            this.Size = new System.Drawing.Size(386, 157);
            this.ResumeLayout(false);
        }
    }
}
