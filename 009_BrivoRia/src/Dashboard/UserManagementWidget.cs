/*
 * Dashboard widget hosting a docked UserManagerOptionsControl. Activation and an explicit reload
 * both call the child's Activate. A project change is not overridden, so the base behaviour
 * applies.
 */
using BrivoRia.Core.Entities.Security;
using BrivoRia.Users;
using ProductMatch.Common.UI.Contracts;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Core;

namespace BrivoRia.Dashboard
{
    public class UserManagementWidget : BaseWidget
    {
        public UserManagementWidget()
        {
            InitializeComponent();
        }

        #region Implementation of ICustomTabPage

        protected override void ActivateWidget()
        {
            UserManagerControl.Activate();
        }

        /// <summary>
        /// A reload reuses Activate, so it does the same work as activating the widget.
        /// </summary>
        protected override void ReloadData()
        {
            UserManagerControl.Activate();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private BrivoRia.Users.UserManagerOptionsControl UserManagerControl;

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
            this.UserManagerControl = new BrivoRia.Users.UserManagerOptionsControl();
            this.SuspendLayout();
            this.UserManagerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UserManagerControl.Location = new System.Drawing.Point(0, 0);
            this.UserManagerControl.Name = "UserManagerControl";
            this.UserManagerControl.Size = new System.Drawing.Size(490, 322);
            this.UserManagerControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UserManagerControl);
            this.Name = "UserManagementWidget";
            this.Size = new System.Drawing.Size(490, 322);
            this.ResumeLayout(false);
        }
    }
}
