/*
 * Dashboard widget with no child controls. Its ReloadData override does nothing, and it keeps the
 * base class behaviour for every other hook.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;

namespace BrivoRia.Dashboard
{
    public class UserInfoWidget : BaseWidget
    {
        public UserInfoWidget()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Intentionally empty, since this widget has no data to load.
        /// </summary>
        protected override void ReloadData()
        {
        }

        private System.ComponentModel.IContainer components = null;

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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserInfoWidget";
            this.Size = new System.Drawing.Size(283, 240);
            this.ResumeLayout(false);
        }
    }
}
