/*
 * Dashboard widget hosting a docked ApprovePeriodStatisticControl. Activating the widget and
 * changing the project both go through ReloadData, which calls the child's Reload. The widget
 * keeps no data of its own between reloads.
 */
using BrivoRia.Core;
using BrivoRia.Core.Entities.Security;
using ProductMatch.Common.UI.Contracts;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrivoRia.Dashboard
{
    public class PeriodApproveWidget : BaseWidget
    {
        public PeriodApproveWidget()
        {
            InitializeComponent();
        }

        #region Implementation of ICustomTabPage

        protected override void ActivateWidget()
        {
            ReloadData();
        }

        /// <summary>
        /// The project argument is not passed to the child control.
        /// </summary>
        protected override void CurrentProjectChanged(BrivoRia.Core.Entities.Security.Project project)
        {
            ReloadData();
        }

        protected override void ReloadData()
        {
            // The child exposes Reload rather than the ReloadData used by the other statistic
            // controls.
            ApproveStatisticControl.Reload();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private BrivoRia.Statistic.ApprovePeriodStatisticControl ApproveStatisticControl;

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
            this.ApproveStatisticControl = new BrivoRia.Statistic.ApprovePeriodStatisticControl();
            this.SuspendLayout();
            this.ApproveStatisticControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ApproveStatisticControl.Location = new System.Drawing.Point(0, 0);
            this.ApproveStatisticControl.Name = "ApproveStatisticControl";
            this.ApproveStatisticControl.Size = new System.Drawing.Size(543, 349);
            this.ApproveStatisticControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ApproveStatisticControl);
            this.Name = "PeriodApproveWidget";
            this.Size = new System.Drawing.Size(543, 349);
            this.ResumeLayout(false);
        }
    }

}
