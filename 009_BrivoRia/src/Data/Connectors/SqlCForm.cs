/*
 * Shows a dialog that hosts a SQL connection control and exposes the control's server, database,
 * user name, password and authentication mode as read-only properties. The connection string can
 * also be set, which prefills the control. Input passes ValidateUserInput only when both the
 * server and database names are filled in. The control's test button opens a throwaway connection
 * through TestConnection, which reports the outcome in a message box.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace BrivoRia.Data.Connectors
{
    public class SqlCForm : BrivoRia.Dialogs.BaseDialog
    {
        private System.ComponentModel.IContainer components;
        private BrivoRia.Options.SQLConnectionControl sqlConnectionControl;

        public SqlCForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both directions forward to the control and nothing is cached in the form, so the getter
        /// returns whatever the user has currently entered.
        /// </summary>
        public string ConnectionString
        {
            get { return sqlConnectionControl.ConnectionString; }
            set
            {
                sqlConnectionControl.ConnectionString = value;
            }
        }

        public string ServerName
        {
            get { return sqlConnectionControl.ServerName; }
        }

        public string DatabaseName
        {
            get { return sqlConnectionControl.DatabaseName; }
        }

        public string DbUserId
        {
            get { return sqlConnectionControl.UserName; }
        }

        public string Password
        {
            get { return sqlConnectionControl.Password; }
        }

        public bool WindowsAuthentication
        {
            get { return sqlConnectionControl.WindowsAuthentication; }
        }

        public bool IsExport { get; set; }

        protected override bool ValidateUserInput()
        {
            // Both checks run before any message is shown, so a dialog with both names blank shows
            // two warnings in turn and returns false.
            bool serverNameIsEmpty = String.IsNullOrWhiteSpace(sqlConnectionControl.ServerName);
            bool databaseNameIsEmpty = String.IsNullOrWhiteSpace(sqlConnectionControl.DatabaseName);

            if (serverNameIsEmpty)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Empty server name is not allowed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if (databaseNameIsEmpty)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Empty database name is not allowed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return (!serverNameIsEmpty && !databaseNameIsEmpty);
        }

        /// <summary>
        /// Opens and at once closes a connection with the given string. Any failure is shown in a
        /// message instead of being thrown. The Options dialog's Database page answers the same way.
        /// </summary>
        internal static void TestConnection(string connectionString)
        {
            try
            {
                using (SqlConnection testConnection = new SqlConnection(connectionString))
                {
                    testConnection.Open();
                }
                DevExpress.XtraEditors.XtraMessageBox.Show("Connection string is correct.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Each ". " becomes a line break so that a multi-sentence error shows one sentence
                // per line; for example, "Login failed. Check user." is shown on two lines.
                DevExpress.XtraEditors.XtraMessageBox.Show("Problem:\n\n" + ex.Message.Replace(". ", ".\r\n"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void SQLConnectionControl1TestConnectionPressed(object sender, EventArgs e)
        {
            // Tests whatever the control currently holds, without checking the server or database
            // names first.
            TestConnection(sqlConnectionControl.ConnectionString);
        }

        private void SqlCForm_Load(object sender, EventArgs e)
        {
            // The OK button is enabled on load, whatever the fields hold.
            OkButton.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes components only when it exists, then lets the base dialog release its own
            // resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.sqlConnectionControl = new BrivoRia.Options.SQLConnectionControl();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new Point(88, 285);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new Point(162, 285);
            // 
            // sqlConnectionControl
            // 
            this.sqlConnectionControl.ApplyUpdatesForNewDb = true;
            this.sqlConnectionControl.ConnectionString = "Data Source=;Initial Catalog=;Integrated Security=True";
            this.sqlConnectionControl.DatabaseName = "";
            this.sqlConnectionControl.DisableCreateNewDatabase = false;
            this.sqlConnectionControl.Location = new Point(5, 3);
            this.sqlConnectionControl.Name = "sqlConnectionControl";
            this.sqlConnectionControl.Password = "";
            this.sqlConnectionControl.ServerName = "";
            this.sqlConnectionControl.Size = new Size(229, 276);
            this.sqlConnectionControl.TabIndex = 2;
            this.sqlConnectionControl.UserName = "";
            this.sqlConnectionControl.WindowsAuthentication = true;
            this.sqlConnectionControl.TestConnectionPressed += new EventHandler(this.SQLConnectionControl1TestConnectionPressed);
            // 
            // SqlCForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(242, 320);
            this.Controls.Add(this.sqlConnectionControl);
            this.MinimumSize = new Size(206, 104);
            this.Name = "SqlCForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Connection Settings";
            this.Load += new EventHandler(this.SqlCForm_Load);
            this.Controls.SetChildIndex(this.sqlConnectionControl, 0);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
