/*
 * Collects a login and a password for the destination database in two text editors, and raises
 * LoginChanged whenever either text changes so a host can re-check the pair as the user types.
 * Both getters trim the text, and only the login can be set from outside.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BrivoRia.Import.Migration
{
    /// <summary>
    /// Login and password of a user of the destination database.
    /// </summary>
    public class LoginToDbControl : XtraUserControl
    {
        private TextEdit LoginTextEdit;
        private TextEdit PasswordTextEdit;

        public event EventHandler<EventArgs> LoginChanged;

        public LoginToDbControl()
        {
            LoginTextEdit = new TextEdit { Location = new System.Drawing.Point(110, 6), Size = new System.Drawing.Size(220, 20) };
            PasswordTextEdit = new TextEdit { Location = new System.Drawing.Point(110, 32), Size = new System.Drawing.Size(220, 20) };
            PasswordTextEdit.Properties.UseSystemPasswordChar = true;
            // Both editors raise the same event with this control as sender and empty arguments,
            // so a handler cannot tell which field changed and must read both properties.
            LoginTextEdit.EditValueChanged += (sender, e) => LoginChanged?.Invoke(this, EventArgs.Empty);
            PasswordTextEdit.EditValueChanged += (sender, e) => LoginChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(new LabelControl { Text = "Login:", Location = new System.Drawing.Point(6, 9) });
            Controls.Add(LoginTextEdit);
            Controls.Add(new LabelControl { Text = "Password:", Location = new System.Drawing.Point(6, 35) });
            Controls.Add(PasswordTextEdit);
        }

        public string Login
        {
            get { return LoginTextEdit.Text.Trim(); }
            set { LoginTextEdit.Text = value; }
        }

        public string Password
        {
            // Trimmed like Login, so leading or trailing spaces typed into the password are
            // dropped.
            get { return PasswordTextEdit.Text.Trim(); }
        }
    }
}
