/*
 * Dashboard widget whose whole area is a docked DefinitionScoringStatisticControl. Activating the
 * widget and changing the current project both go through ReloadData, which only tells the child
 * control to reload.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;

namespace BrivoRia.Dashboard
{
    public class DefinitionScoringStatisticWidget : BaseWidget
    {

        public DefinitionScoringStatisticWidget()
        {
            InitializeComponent();
        }


        protected override void ActivateWidget()
        {
            ReloadData();
        }

        protected override void ReloadData()
        {
            DefinitionScoringStatisticControl.ReloadData();
        }

        #region Implementation of ICustomTabPage

        /// <summary>
        /// The project argument is not passed on; the child control reloads on its own.
        /// </summary>
        protected override void CurrentProjectChanged(BrivoRia.Core.Entities.Security.Project project)
        {
            ReloadData();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private BrivoRia.Statistic.DefinitionScoringStatisticControl DefinitionScoringStatisticControl;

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
            this.DefinitionScoringStatisticControl = new BrivoRia.Statistic.DefinitionScoringStatisticControl();
            this.SuspendLayout();
            this.DefinitionScoringStatisticControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DefinitionScoringStatisticControl.Location = new System.Drawing.Point(0, 0);
            this.DefinitionScoringStatisticControl.Name = "DefinitionScoringStatisticControl";
            this.DefinitionScoringStatisticControl.Size = new System.Drawing.Size(400, 301);
            this.DefinitionScoringStatisticControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DefinitionScoringStatisticControl);
            this.Name = "DefinitionScoringStatisticWidget";
            this.Size = new System.Drawing.Size(400, 301);
            this.ResumeLayout(false);
        }
    }
}
