using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BrivoRia.Dialogs
{
    /// <summary>
    /// Sign-in to the product database: the server and database it goes to, the user's login and
    /// password, and whether they are remembered.
    /// </summary>
    public class LoginDialog : BaseDialog
    {
        private TextEdit DbServerTextEdit;
        private TextEdit DbNameTextEdit;
        private TextEdit UserNameTextEdit;
        private TextEdit PasswordTextEdit;
        private CheckEdit RememberMeCheckEdit;

        public LoginDialog()
        {
            InitializeComponent();
        }

        public string DbServer
        {
            get { return DbServerTextEdit.Text; }
            set { DbServerTextEdit.Text = value; }
        }

        public string DbName
        {
            get { return DbNameTextEdit.Text; }
            set { DbNameTextEdit.Text = value; }
        }

        public string UserName
        {
            // The login is returned trimmed and the password exactly as typed.
            get { return UserNameTextEdit.Text.Trim(); }
            set { UserNameTextEdit.Text = value; }
        }

        public string Password
        {
            get { return PasswordTextEdit.Text; }
            set { PasswordTextEdit.Text = value; }
        }

        public bool RememberMe
        {
            get { return RememberMeCheckEdit.Checked; }
            set { RememberMeCheckEdit.Checked = value; }
        }

        protected override bool ValidateUserInput()
        {
            // Only the login is required. An empty password is accepted.
            if (string.IsNullOrWhiteSpace(UserNameTextEdit.Text))
            {
                UserNameTextEdit.ErrorText = "Login should be specified";
                return false;
            }
            return true;
        }

        private TextEdit AddField(string caption, int row)
        {
            // Rows are 26 px apart. The four fields end at y = 90, which leaves room for the check
            // box at 118.
            var editor = new TextEdit
            {
                Location = new System.Drawing.Point(100, 12 + row * 26),
                Size = new System.Drawing.Size(220, 20),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                TabIndex = row
            };
            Controls.Add(new LabelControl { Text = caption, Location = new System.Drawing.Point(12, 15 + row * 26) });
            Controls.Add(editor);
            return editor;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            DbServerTextEdit = AddField("Server:", 0);
            DbServerTextEdit.Properties.ReadOnly = true;
            DbNameTextEdit = AddField("Database:", 1);
            DbNameTextEdit.Properties.ReadOnly = true;
            UserNameTextEdit = AddField("Login:", 2);
            PasswordTextEdit = AddField("Password:", 3);
            PasswordTextEdit.Properties.UseSystemPasswordChar = true;
            RememberMeCheckEdit = new CheckEdit { Text = "Remember me", Location = new System.Drawing.Point(98, 118), TabIndex = 4 };
            Controls.Add(RememberMeCheckEdit);
            OkButton.Location = new System.Drawing.Point(164, 150);
            CancelButton.Location = new System.Drawing.Point(245, 150);
            AcceptButton = OkButton;
            ClientSize = new System.Drawing.Size(332, 185);
            StartPosition = FormStartPosition.CenterScreen;
            Name = "LoginDialog";
            Text = "Login";
            ResumeLayout(false);
        }
    }
}
