/*
 * Dashboard widget hosting a docked PatternControl from the regular-expressions area. Activation,
 * a project change and an explicit reload all refill the control's categories the same way, so
 * whenever the widget is shown or the project changes, the category list is rebuilt.
 */
using BrivoRia.Core.Entities.Security;
using ProductMatch.Common.UI.Contracts;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Core;
using BrivoRia.RegularExpressions;

namespace BrivoRia.Dashboard
{
    public class PatternWidget : BaseWidget
    {

        public PatternWidget()
        {
            InitializeComponent();
        }

        #region Implementation of ICustomTabPage

        protected override void ActivateWidget()
        {
            PatternControl.FillCategories();
        }

        /// <summary>
        /// The project argument is ignored; FillCategories rebuilds the categories for whatever
        /// project is current.
        /// </summary>
        protected override void CurrentProjectChanged(BrivoRia.Core.Entities.Security.Project project)
        {
            PatternControl.FillCategories();
        }

        protected override void ReloadData()
        {
            PatternControl.FillCategories();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private BrivoRia.RegularExpressions.PatternControl PatternControl;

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
            this.PatternControl = new BrivoRia.RegularExpressions.PatternControl();
            this.SuspendLayout();
            this.PatternControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PatternControl.Location = new System.Drawing.Point(0, 0);
            this.PatternControl.Name = "PatternControl";
            this.PatternControl.Size = new System.Drawing.Size(805, 503);
            this.PatternControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PatternControl);
            this.Name = "PatternWidget";
            this.Size = new System.Drawing.Size(805, 503);
            this.ResumeLayout(false);
        }
    }
}
