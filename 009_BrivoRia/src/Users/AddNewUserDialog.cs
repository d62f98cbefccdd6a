/*
 * A WinForms dialog for adding a user: an EditUserControl holds the user details and two masked
 * text boxes collect the password and its confirmation. The constructor builds the controls and
 * then gives the inner control a new UserInfo. The Load handler initializes that control and
 * enables OK when CreateOnlyAdmin is set or the current user has administrator rights.
 * ValidateUserInput joins the inner control's check with the password checks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using BrivoRia.Core.Entities.Security;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors;

namespace BrivoRia.Users
{
    public class AddNewUserDialog : BaseDialog
    {
        private IContainer components;
        private EditUserControl UserControl;
        private TextEdit RetypePasswordTextEdit;
        private Label label2;
        private TextEdit PasswordTextEdit;
        private Label label1;

        public AddNewUserDialog()
        {
            InitializeComponent();
            // InitializeComponent sets User to null, so this assignment must come after it.
            UserControl.User = new UserInfo();
        }

        public string Password
        {
            // Trimmed the same way ValidateUserInput compares the two boxes, so surrounding spaces
            // are never part of the password.
            get { return PasswordTextEdit.Text.Trim(); }
        }

        public bool IsNewUser
        {
            get
            {
                return UserControl.IsNewUser;
            }
            set
            {
                UserControl.IsNewUser = value;
            }
        }

        public bool CreateOnlyAdmin
        {
            get
            {
                return UserControl.CreateOnlyAdmin;
            }
            set
            {
                UserControl.CreateOnlyAdmin = value;
            }
        }

        public UserInfo User
        {
            get { return UserControl.User; }
        }

        private bool IsSystemAdministrator
        {
            get { return DMController.UserHasAdministratorRights; }
        }

        protected override bool ValidateUserInput()
        {
            // The inner control's result is only ever lowered to false afterwards, so its errors
            // and the password errors all show in one pass.
            var result = UserControl.ValidateUserInput();

            if (String.IsNullOrWhiteSpace(PasswordTextEdit.Text.Trim()))
            {
                PasswordTextEdit.ErrorText = "Password should be specified";
                result = false;
            }
            else
                if (RetypePasswordTextEdit.Text.Trim() != PasswordTextEdit.Text.Trim())
                {
                    // The match is checked only when the first box is not blank; for example "abc
                    // " and "abc" count as equal after trimming.
                    RetypePasswordTextEdit.ErrorText = "Password is not valid";
                    result = false;
                }

            return result;
        }

        private void AddNewUserDialog_Load(object sender, EventArgs e)
        {
            UserControl.Initialize();
            // OK is only switched on here, never off, so in other cases it keeps the state
            // BaseDialog gives it.
            if (CreateOnlyAdmin || IsSystemAdministrator)
                OkButton.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.UserControl = new EditUserControl();
            this.RetypePasswordTextEdit = new TextEdit();
            this.label2 = new Label();
            this.PasswordTextEdit = new TextEdit();
            this.label1 = new Label();
            ((ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RetypePasswordTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.PasswordTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(280, 256);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(354, 256);
            // 
            // UserControl
            // 
            this.UserControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.UserControl.CreateOnlyAdmin = false;
            this.UserControl.IsNewUser = true;
            this.UserControl.Location = new System.Drawing.Point(0, 0);
            this.UserControl.Name = "UserControl";
            this.UserControl.Size = new System.Drawing.Size(429, 192);
            this.UserControl.TabIndex = 2;
            this.UserControl.User = null;
            // 
            // RetypePasswordTextEdit
            // 
            this.RetypePasswordTextEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.RetypePasswordTextEdit.Location = new System.Drawing.Point(110, 224);
            this.RetypePasswordTextEdit.Name = "RetypePasswordTextEdit";
            this.RetypePasswordTextEdit.Properties.MaxLength = 20;
            this.RetypePasswordTextEdit.Properties.UseSystemPasswordChar = true;
            this.RetypePasswordTextEdit.Size = new System.Drawing.Size(317, 20);
            this.RetypePasswordTextEdit.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 227);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Re-type password:";
            // 
            // PasswordTextEdit
            // 
            this.PasswordTextEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.PasswordTextEdit.Location = new System.Drawing.Point(110, 198);
            this.PasswordTextEdit.Name = "PasswordTextEdit";
            this.PasswordTextEdit.Properties.MaxLength = 20;
            this.PasswordTextEdit.Properties.UseSystemPasswordChar = true;
            this.PasswordTextEdit.Size = new System.Drawing.Size(317, 20);
            this.PasswordTextEdit.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 201);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Type password:";
            // 
            // AddNewUserDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 291);
            this.Controls.Add(this.RetypePasswordTextEdit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.PasswordTextEdit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.UserControl);
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "AddNewUserDialog";
            this.Text = "Add New User";
            this.Load += new EventHandler(this.AddNewUserDialog_Load);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.Controls.SetChildIndex(this.UserControl, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.PasswordTextEdit, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.RetypePasswordTextEdit, 0);
            ((ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RetypePasswordTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.PasswordTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
