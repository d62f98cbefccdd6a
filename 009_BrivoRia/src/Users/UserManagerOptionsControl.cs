/*
 * Shows users in a read-only grid, with add, delete and project buttons that are enabled only for
 * administrators. Activate reloads the grid from a security service that is created for each call
 * and disposed at once. Adding or deleting a user calls Activate again so the grid follows the
 * service's state. The focused row, read as a UserInfo, is the target of delete and projects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Users
{
    /// <summary>
    /// The users of the product database: an administrator adds and deletes users and gives them
    /// projects.
    /// </summary>
    public class UserManagerOptionsControl : BaseUserControl
    {
        private GridControl UsersGrid;
        private GridView UsersView;
        private PanelControl ButtonsPanel;
        private SimpleButton AddUserButton;
        private SimpleButton DeleteUserButton;
        private SimpleButton UserProjectsButton;

        public UserManagerOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reloads the user list; with no session user nothing is shown, and a user who is no
        /// administrator sees only himself.
        /// </summary>
        public void Activate()
        {
            // This marshals to the UI thread, so Activate may be called from a worker thread while
            // the grid and buttons are only touched on their own thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(Activate));
                return;
            }
            bool isAdministrator = DMController.UserHasAdministratorRights;
            AddUserButton.Enabled = isAdministrator;
            DeleteUserButton.Enabled = isAdministrator;
            UserProjectsButton.Enabled = isAdministrator;
            // The buttons are set before this check, so they follow the rights even when the grid
            // stays empty.
            if (Session.Current.User == null)
            {
                UsersGrid.DataSource = null;
                return;
            }
            using (var service = ServiceFactory.CreateSecurityService())
            {
                // A non-administrator gets a one-element list built from his own record.
                UsersGrid.DataSource = isAdministrator
                    ? service.GetAllUsers()
                    : new List<UserInfo> { service.GetUser(Session.Current.User.Id) };
            }
        }

        private UserInfo FocusedUser
        {
            // Null when no row is focused or the row is not a UserInfo.
            get { return UsersView.GetFocusedRow() as UserInfo; }
        }

        private void AddUserButton_Click(object sender, EventArgs e)
        {
            using (var form = new AddNewUserDialog())
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                using (var service = ServiceFactory.CreateSecurityService())
                {
                    // A taken login is reported and nothing is added; the dialog has already
                    // closed at this point.
                    if (service.GetUserByLogin(form.User.Login) != null)
                    {
                        XtraMessageBox.Show(this, string.Format("The user {0} already exists.", form.User.Login), "Add New User", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The service receives the MD5 hash of the typed password from CryptoUtils,
                    // not the password text.
                    service.AddUser(form.User, CryptoUtils.GetMd5Hash(form.Password));
                }
            }
            // The grid is reloaded only after a successful add; cancel and duplicate return before
            // this.
            Activate();
        }

        private void DeleteUserButton_Click(object sender, EventArgs e)
        {
            var user = FocusedUser;
            // The session user cannot delete himself; when there is no session user, only the null
            // check applies.
            if (user == null || (Session.Current.User != null && user.Id == Session.Current.User.Id))
            {
                return;
            }
            if (XtraMessageBox.Show(this, string.Format("Delete the user {0}?", user.Login), "Delete User", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            using (var service = ServiceFactory.CreateSecurityService())
            {
                service.DeleteUser(user.Id);
            }
            Activate();
        }

        private void UserProjectsButton_Click(object sender, EventArgs e)
        {
            var user = FocusedUser;
            if (user == null)
            {
                return;
            }
            using (var dialog = new UserProjectsDialog())
            {
                // Both values are set before ShowDialog so the dialog knows whose projects to
                // show.
                dialog.Login = user.Login;
                dialog.UserId = user.Id;
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// The column name comes from the field, for example "FullName" gives "FullNameColumn". The
        /// index sets the left-to-right order.
        /// </summary>
        private static GridColumn Column(string caption, string fieldName, int index)
        {
            return new GridColumn { Caption = caption, FieldName = fieldName, Name = fieldName + "Column", Visible = true, VisibleIndex = index };
        }

        private void InitializeComponent()
        {
            UsersGrid = new GridControl();
            UsersView = new GridView();
            ButtonsPanel = new PanelControl();
            AddUserButton = new SimpleButton();
            DeleteUserButton = new SimpleButton();
            UserProjectsButton = new SimpleButton();
            SuspendLayout();
            UsersView.Columns.AddRange(new[]
            {
                Column("Login", "Login", 0),
                Column("Name", "FullName", 1),
                Column("Role", "Role", 2),
                Column("Description", "Description", 3)
            });
            UsersView.GridControl = UsersGrid;
            UsersView.OptionsBehavior.Editable = false;
            UsersGrid.MainView = UsersView;
            UsersGrid.ViewCollection.Add(UsersView);
            UsersGrid.Dock = DockStyle.Fill;
            UsersGrid.Name = "UsersGrid";
            AddUserButton.Text = "Add...";
            AddUserButton.Location = new System.Drawing.Point(4, 4);
            AddUserButton.Click += AddUserButton_Click;
            DeleteUserButton.Text = "Delete";
            DeleteUserButton.Location = new System.Drawing.Point(84, 4);
            DeleteUserButton.Click += DeleteUserButton_Click;
            UserProjectsButton.Text = "Projects...";
            UserProjectsButton.Location = new System.Drawing.Point(164, 4);
            UserProjectsButton.Click += UserProjectsButton_Click;
            ButtonsPanel.Controls.Add(AddUserButton);
            ButtonsPanel.Controls.Add(DeleteUserButton);
            ButtonsPanel.Controls.Add(UserProjectsButton);
            ButtonsPanel.Dock = DockStyle.Top;
            ButtonsPanel.Height = 32;
            Controls.Add(UsersGrid);
            Controls.Add(ButtonsPanel);
            Name = "UserManagerOptionsControl";
            Size = new System.Drawing.Size(490, 322);
            ResumeLayout(false);
        }
    }
}
