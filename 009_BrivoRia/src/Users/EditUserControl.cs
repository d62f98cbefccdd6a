/*
 * Builds a form of seven labelled editors, one per row, and keeps them in step with a UserInfo.
 * Initialize copies the user's fields into the editors, and any later edit copies all of them
 * back, trimmed, before raising UserDataChanged. The filling flag keeps Initialize's own writes
 * from echoing back into the user. Set User before calling Initialize, because Initialize returns
 * at once when User is null and also recomputes whether the role box is enabled.
 */
using System;
using System.Windows.Forms;
using BrivoRia.Core.Entities.Security;
using DevExpress.XtraEditors;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Users
{
    /// <summary>
    /// The editable fields of a user: login, names, description, role and phones. Initialize
    /// shows User in the editors; every change is written back to User at once.
    /// </summary>
    public class EditUserControl : BaseUserControl
    {
        /// <summary>
        /// The edited object itself: editor changes are written straight into it, so the caller
        /// sees them through User without a save step.
        /// </summary>
        private UserInfo user;
        private bool isNewUser;
        private bool createOnlyAdmin;
        /// <summary>
        /// True only while Initialize loads the editors, so Editor_EditValueChanged returns early
        /// and does not copy half-loaded editors into user, such as a new login next to the old
        /// names.
        /// </summary>
        private bool filling;

        private TextEdit LoginTextEdit;
        private TextEdit FirstNameTextEdit;
        private TextEdit LastNameTextEdit;
        private TextEdit DescriptionTextEdit;
        private ComboBoxEdit RoleComboBoxEdit;
        private TextEdit MobilePhoneTextEdit;
        private TextEdit WorkPhoneTextEdit;

        public event EventHandler UserDataChanged;

        public EditUserControl()
        {
            InitializeComponent();
        }

        public UserInfo User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// The login can be typed only for a new user.
        /// </summary>
        public bool IsNewUser
        {
            get { return isNewUser; }
            set
            {
                isNewUser = value;
                // InitializeComponent runs in the constructor, so the editor already exists when
                // this setter runs, even from an object initializer.
                LoginTextEdit.Properties.ReadOnly = !value;
            }
        }

        /// <summary>
        /// The first user of a database is an administrator; the role cannot be chosen then.
        /// </summary>
        public bool CreateOnlyAdmin
        {
            get { return createOnlyAdmin; }
            set
            {
                createOnlyAdmin = value;
                // Initialize sets Enabled again from this flag and the session, so this value
                // holds only until Initialize runs.
                RoleComboBoxEdit.Enabled = !value;
            }
        }

        public void Initialize()
        {
            if (user == null)
            {
                return;
            }
            // The role is forced before the editors are filled, so the role box then shows Admin.
            if (createOnlyAdmin)
            {
                user.Role = UserRoles.Admin;
            }
            // Only an administrator changes roles, and not his own: the service keeps it.
            RoleComboBoxEdit.Enabled = !createOnlyAdmin && DMController.UserHasAdministratorRights && user.Id != Session.Current.User.Id;
            filling = true;
            try
            {
                LoginTextEdit.Text = user.Login;
                FirstNameTextEdit.Text = user.FirstName;
                LastNameTextEdit.Text = user.LastName;
                DescriptionTextEdit.Text = user.Description;
                // The combo box items are the enum values themselves, added from Enum.GetValues,
                // so the role is selected by value.
                RoleComboBoxEdit.SelectedItem = user.Role;
                MobilePhoneTextEdit.Text = user.MobilePhone;
                WorkPhoneTextEdit.Text = user.WorkPhone;
            }
            finally
            {
                // Clearing the flag in finally matters: if a setter threw and the flag stayed
                // true, no later edit would reach user.
                filling = false;
            }
        }

        /// <summary>
        /// A login is required; the editors show what is missing.
        /// </summary>
        public bool ValidateUserInput()
        {
            // A blank or whitespace-only login such as "   " fails here; any other login is stored
            // trimmed by Editor_EditValueChanged.
            if (string.IsNullOrWhiteSpace(LoginTextEdit.Text))
            {
                LoginTextEdit.ErrorText = "Login should be specified";
                return false;
            }
            // This removes the error marker left by an earlier failed check.
            LoginTextEdit.ErrorText = string.Empty;
            return true;
        }

        private void Editor_EditValueChanged(object sender, EventArgs e)
        {
            if (filling || user == null)
            {
                return;
            }
            // Every field is copied on each change, not just the sender's, so one handler serves
            // all editors.
            user.Login = LoginTextEdit.Text.Trim();
            user.FirstName = FirstNameTextEdit.Text.Trim();
            user.LastName = LastNameTextEdit.Text.Trim();
            user.Description = DescriptionTextEdit.Text.Trim();
            // The type test skips a null or non-UserRoles selection, which leaves the previous
            // role in place.
            if (RoleComboBoxEdit.SelectedItem is UserRoles)
            {
                user.Role = (UserRoles)RoleComboBoxEdit.SelectedItem;
            }
            user.MobilePhone = MobilePhoneTextEdit.Text.Trim();
            user.WorkPhone = WorkPhoneTextEdit.Text.Trim();
            UserDataChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lays out one row 26 pixels below the last. For row 2, the label goes at y 60 and the
        /// editor at y 57, x 110. The editor's width is the control's current width minus 112. The
        /// role row ignores the returned value and keeps its own reference.
        /// </summary>
        private TextEdit AddField(string caption, int row, Control editor)
        {
            var label = new LabelControl { Text = caption, Location = new System.Drawing.Point(0, 8 + row * 26), AutoSize = true };
            editor.Location = new System.Drawing.Point(110, 5 + row * 26);
            editor.Size = new System.Drawing.Size(Width - 112, 20);
            editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            editor.TabIndex = row;
            Controls.Add(label);
            Controls.Add(editor);
            ((BaseEdit)editor).EditValueChanged += Editor_EditValueChanged;
            return editor as TextEdit;
        }

        /// <summary>
        /// Size is set before the AddField calls because each editor's width comes from it: 429 -
        /// 112 = 317 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "EditUserControl";
            Size = new System.Drawing.Size(429, 192);
            LoginTextEdit = AddField("Login:", 0, new TextEdit());
            FirstNameTextEdit = AddField("First name:", 1, new TextEdit());
            LastNameTextEdit = AddField("Last name:", 2, new TextEdit());
            DescriptionTextEdit = AddField("Description:", 3, new TextEdit());
            RoleComboBoxEdit = new ComboBoxEdit();
            RoleComboBoxEdit.Properties.Items.AddRange(Enum.GetValues(typeof(UserRoles)));
            RoleComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            AddField("Role:", 4, RoleComboBoxEdit);
            MobilePhoneTextEdit = AddField("Mobile phone:", 5, new TextEdit());
            WorkPhoneTextEdit = AddField("Work phone:", 6, new TextEdit());
            ResumeLayout(false);
        }
    }
}
