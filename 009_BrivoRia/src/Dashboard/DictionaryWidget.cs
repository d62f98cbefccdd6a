/*
 * Dashboard widget hosting a docked DictionaryControl. Activation, an explicit reload and a
 * project change all trigger the same full refresh of the child, so none of the three paths keeps
 * state that the others would need.
 */
using BrivoRia.Core.Entities.Security;
using ProductMatch.Common.UI.Contracts;
using BrivoRia.Core;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrivoRia.Dashboard
{
    public class DictionaryWidget : BaseWidget
    {
        public DictionaryWidget()
        {
            InitializeComponent();
        }

        #region Implementation of ICustomTabPage

        protected override void ActivateWidget()
        {
            dictionaryControl.RefreshAll();
        }

        protected override void ReloadData()
        {
            dictionaryControl.RefreshAll();
        }

        /// <summary>
        /// The new project is not passed to the child; RefreshAll is expected to pick up whatever
        /// project is current.
        /// </summary>
        protected override void CurrentProjectChanged(BrivoRia.Core.Entities.Security.Project project)
        {
            dictionaryControl.RefreshAll();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private BrivoRia.Dictionaries.DictionaryControl dictionaryControl;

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
            this.dictionaryControl = new BrivoRia.Dictionaries.DictionaryControl();
            this.SuspendLayout();
            this.dictionaryControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dictionaryControl.Location = new System.Drawing.Point(0, 0);
            this.dictionaryControl.Name = "dictionaryControl";
            this.dictionaryControl.Size = new System.Drawing.Size(590, 400);
            this.dictionaryControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dictionaryControl);
            this.Name = "DictionaryWidget";
            this.Size = new System.Drawing.Size(590, 400);
            this.ResumeLayout(false);
        }
    }
}
