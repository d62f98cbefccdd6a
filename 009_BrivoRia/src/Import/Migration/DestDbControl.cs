/*
 * Wraps an SQL connection control and judges the database it points to. Edits are debounced by a
 * timer: after 500 ms without further edits, or at once when the test button is pressed, it opens
 * a connection and reads the database version. Each check sets IsDbValid and then raises DbChanged
 * so listeners can read it; only the test button path shows error messages. Initialize and
 * GetDbData copy connection settings in and out.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using BrivoRia.Core.Entities;
using BrivoRia.Options;
using BrivoRia.DbVersion;
using BrivoRia.Storage.Utils;
using DevExpress.XtraEditors;

namespace BrivoRia.Import.Migration
{
    /// <summary>
    /// The database the migrated project goes to: a new database, or one of this version that the
    /// version controller brings up to date.
    /// </summary>
    public class DestDbControl : XtraUserControl
    {
        private SQLConnectionControl SqlConnectionControl;
        private Timer DbChangedTimer;
        /// <summary>
        /// Reset to false at the start of each check, so a failed or refused check leaves it false.
        /// </summary>
        private bool isDbValid;

        public event EventHandler DbChanged;

        public DestDbControl()
        {
            SqlConnectionControl = new SQLConnectionControl { Dock = DockStyle.Fill, Name = "SqlConnectionControl" };
            SqlConnectionControl.OnModified += SqlConnectionControl_OnModified;
            SqlConnectionControl.TestConnectionPressed += SqlConnectionControl_TestConnectionPressed;
            // A Windows Forms timer, so Tick and the check it runs happen on the UI thread.
            DbChangedTimer = new Timer { Interval = 500 };
            DbChangedTimer.Tick += DbChangedTimer_Tick;
            Controls.Add(SqlConnectionControl);
        }

        /// <summary>
        /// True once the last check connected to a database that is new or of this version.
        /// </summary>
        public bool IsDbValid
        {
            get { return isDbValid; }
        }

        public void Initialize(DbConnectionData connectionData)
        {
            // A null argument leaves the fields as they are.
            if (connectionData == null)
            {
                return;
            }
            SqlConnectionControl.ServerName = connectionData.ServerName;
            SqlConnectionControl.DatabaseName = connectionData.DatabaseName;
            SqlConnectionControl.UserName = connectionData.DbUserId;
            SqlConnectionControl.Password = connectionData.Password;
            SqlConnectionControl.WindowsAuthentication = connectionData.WindowsAuthentication;
        }

        public DbConnectionData GetDbData()
        {
            // The connection string is read from the control along with the separate fields.
            return new DbConnectionData(SqlConnectionControl.ServerName, SqlConnectionControl.DatabaseName,
                SqlConnectionControl.UserName, SqlConnectionControl.Password, SqlConnectionControl.WindowsAuthentication)
            {
                ConnectionString = SqlConnectionControl.ConnectionString
            };
        }

        public string GetInfo()
        {
            var dbInfo = new StringBuilder();
            dbInfo.AppendFormat("SQL Server name: {0}", SqlConnectionControl.ServerName);
            dbInfo.AppendLine();
            dbInfo.AppendFormat("Database: {0}", SqlConnectionControl.DatabaseName);
            dbInfo.AppendLine();
            return dbInfo.ToString();
        }

        private void SqlConnectionControl_OnModified(object sender, EventArgs e)
        {
            // Stop then Start restarts the 500 ms countdown, so typing a server name triggers one
            // check after the last keystroke rather than one on every change.
            DbChangedTimer.Stop();
            DbChangedTimer.Start();
        }

        private void SqlConnectionControl_TestConnectionPressed(object sender, EventArgs e)
        {
            CheckDb(true);
            // Raised whatever the result, so listeners read IsDbValid afterwards.
            DbChanged?.Invoke(this, EventArgs.Empty);
        }

        private void DbChangedTimer_Tick(object sender, EventArgs e)
        {
            DbChangedTimer.Stop();
            // Both names must be filled; otherwise no check runs, DbChanged is not raised and
            // IsDbValid keeps its last value.
            if (!string.IsNullOrEmpty(SqlConnectionControl.ServerName) && !string.IsNullOrEmpty(SqlConnectionControl.DatabaseName))
            {
                CheckDb(false);
                DbChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void CheckDb(bool showMessageOnError)
        {
            isDbValid = false;
            try
            {
                using (var connection = new SqlConnection(SqlConnectionControl.ConnectionString))
                {
                    // Opening first turns an unreachable server or bad credentials into a
                    // SqlException, caught below; the connection is closed again before the
                    // version is read.
                    connection.Open();
                }
                string dbVersion;
                string errorMessage;
                // Accepts the versions the Connection Settings path accepts and refuses the others
                // with its reasons.
                switch (SqlUtils.GetDbVersion(SqlConnectionControl.ConnectionString, out dbVersion))
                {
                    // Only these two results make the database valid; every other result leaves
                    // isDbValid false.
                    case Core.Utils.DbVersion.Pm3_1:
                    case Core.Utils.DbVersion.PmOther:
                        isDbValid = true;
                        return;
                    case Core.Utils.DbVersion.Pm3_0:
                        errorMessage = DMController.Pm3_0NotSupportedMessage;
                        break;
                    case Core.Utils.DbVersion.OldDb:
                    case Core.Utils.DbVersion.UpdradableDb:
                        errorMessage = "The selected database belongs to an older Product Match version.";
                        break;
                    default:
                        errorMessage = "Selected database is not supporting by Product Match. Please select another database";
                        break;
                }
                if (showMessageOnError)
                {
                    MessageBox.Show(this, errorMessage, "DB Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught; other exceptions from the check pass to the caller,
                // with isDbValid already false.
                if (showMessageOnError)
                {
                    MessageBox.Show(this, ex.Message, @"DB Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
