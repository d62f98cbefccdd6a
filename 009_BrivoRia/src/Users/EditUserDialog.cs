/*
 * Hosts an EditUserControl with the login made read-only and hands the dialog's input check to it.
 * The control is filled on Load, not in the constructor. Because it edits the given UserInfo
 * directly, User returns that same object with the changes made.
 */
using System.Windows.Forms;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Dialogs;

namespace BrivoRia.Users
{
    /// <summary>
    /// Edits the details of an existing user; its login stays as it is.
    /// </summary>
    public class EditUserDialog : BaseDialog
    {
        private readonly EditUserControl UserControl;

        public EditUserDialog(UserInfo user)
        {
            UserControl = new EditUserControl { Dock = DockStyle.Top, IsNewUser = false, User = user };
            Controls.Add(UserControl);
            // Index 0 puts the control first in the z-order, which decides how its top docking
            // combines with the dialog's other controls.
            Controls.SetChildIndex(UserControl, 0);
            ClientSize = new System.Drawing.Size(429, 235);
            OkButton.Location = new System.Drawing.Point(280, 200);
            CancelButton.Location = new System.Drawing.Point(354, 200);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Edit User";
            Load += (sender, e) => UserControl.Initialize();
        }

        public UserInfo User
        {
            get { return UserControl.User; }
        }

        protected override bool ValidateUserInput()
        {
            return UserControl.ValidateUserInput();
        }
    }
}
