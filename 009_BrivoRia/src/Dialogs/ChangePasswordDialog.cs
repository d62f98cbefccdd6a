using System;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Exeptions;
using BrivoRia.Core.Utils;
using DevExpress.XtraEditors;

namespace BrivoRia.Dialogs
{
    /// <summary>
    /// Changes a user's password: the old one is checked by the database, the new one typed twice.
    /// </summary>
    public class ChangePasswordDialog : BaseDialog
    {
        private readonly Guid userId;
        private TextEdit OldPasswordTextEdit;
        private TextEdit NewPasswordTextEdit;
        private TextEdit RetypePasswordTextEdit;

        public ChangePasswordDialog(Guid userId)
        {
            this.userId = userId;
            InitializeComponent();
        }

        protected override bool ValidateUserInput()
        {
            // A new password of only spaces is rejected.
            if (string.IsNullOrWhiteSpace(NewPasswordTextEdit.Text.Trim()))
            {
                NewPasswordTextEdit.ErrorText = "Password should be specified";
                return false;
            }
            // All three fields are compared and hashed after trimming, so leading and trailing
            // spaces never count.
            if (RetypePasswordTextEdit.Text.Trim() != NewPasswordTextEdit.Text.Trim())
            {
                RetypePasswordTextEdit.ErrorText = "Password is not valid";
                return false;
            }
            try
            {
                using (var service = ServiceFactory.CreateSecurityService())
                {
                    // MD5 hashes of the old and new password go to the service, which checks the
                    // old one. A WrongPasswordException is shown on the old-password field and
                    // keeps the dialog open. Other exceptions leave ValidateUserInput.
                    service.UpdateUserPassword(userId, CryptoUtils.GetMd5Hash(OldPasswordTextEdit.Text.Trim()), CryptoUtils.GetMd5Hash(NewPasswordTextEdit.Text.Trim()));
                }
            }
            catch (WrongPasswordException ex)
            {
                OldPasswordTextEdit.ErrorText = ex.Message;
                return false;
            }
            return true;
        }

        private TextEdit AddField(string caption, int row)
        {
            // Rows are 26 px apart, e.g. row 2 at y = 64. TabIndex = row keeps the fields before
            // OK (100).
            var editor = new TextEdit
            {
                Location = new System.Drawing.Point(130, 12 + row * 26),
                Size = new System.Drawing.Size(190, 20),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                TabIndex = row
            };
            editor.Properties.UseSystemPasswordChar = true;
            // Passwords longer than 20 characters cannot be typed.
            editor.Properties.MaxLength = 20;
            // The label sits 3 px lower than its editor so their texts line up.
            Controls.Add(new LabelControl { Text = caption, Location = new System.Drawing.Point(12, 15 + row * 26) });
            Controls.Add(editor);
            return editor;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            OldPasswordTextEdit = AddField("Old password:", 0);
            NewPasswordTextEdit = AddField("New password:", 1);
            RetypePasswordTextEdit = AddField("Re-type password:", 2);
            OkButton.Location = new System.Drawing.Point(164, 100);
            CancelButton.Location = new System.Drawing.Point(245, 100);
            ClientSize = new System.Drawing.Size(332, 135);
            StartPosition = FormStartPosition.CenterParent;
            Name = "ChangePasswordDialog";
            Text = "Change Password";
            ResumeLayout(false);
        }
    }
}
