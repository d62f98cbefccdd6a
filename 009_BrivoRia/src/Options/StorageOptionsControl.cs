/*
 * Wraps a SQL connection editor as an options page. Activate fills the editor from the common
 * settings, IsValid requires a server and a database name, and Save writes the five values back
 * and persists the settings. Before overwriting, Save compares the new server and database with
 * the stored ones to set IsDbChanged. The editor's test button runs a connection test with the
 * editor's current connection string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Core;
using BrivoRia.Data.Connectors;
using DevExpress.XtraEditors;

namespace BrivoRia.Options
{
    /// <summary>
    /// The options page of the product database: the SQL Server connection the program signs in
    /// to. Saving another database than the current one marks the database as changed.
    /// </summary>
    public class StorageOptionsControl : XtraUserControl, IOptionsControl
    {
        private readonly SQLConnectionControl SqlConnectionControl;

        public StorageOptionsControl()
        {
            SqlConnectionControl = new SQLConnectionControl { Dock = DockStyle.Fill, Name = "SqlConnectionControl" };
            SqlConnectionControl.TestConnectionPressed += SqlConnectionControl_TestConnectionPressed;
            Controls.Add(SqlConnectionControl);
        }

        public OCIdentity Identity
        {
            get { return OCIdentity.Storage; }
        }

        public OCIdentity ParentIdentity
        {
            get { return OCIdentity.None; }
        }

        /// <summary>
        /// Always true, so this page is never filtered out of the options dialog.
        /// </summary>
        public bool NeedShow
        {
            get { return true; }
        }

        public string DisplayText
        {
            get { return "Database"; }
        }

        public Image StateImage
        {
            get { return null; }
        }

        /// <summary>
        /// True after Save stored another server or database than before.
        /// </summary>
        public bool IsDbChanged { get; private set; }

        public bool IsDataRecalculationNeeded
        {
            get { return false; }
        }

        /// <summary>
        /// Called only the first time the page is shown, and replaces whatever the editor held with
        /// the stored settings.
        /// </summary>
        public void Activate()
        {
            SqlConnectionControl.ServerName = CommonSettings.Default.DataSource;
            SqlConnectionControl.DatabaseName = CommonSettings.Default.Catalog;
            SqlConnectionControl.WindowsAuthentication = CommonSettings.Default.UseWindowsAuthentication;
            SqlConnectionControl.UserName = CommonSettings.Default.DbUserId;
            SqlConnectionControl.Password = CommonSettings.Default.DbPassword;
        }

        public bool IsValid()
        {
            // Only the server and database names are checked; the user name and password may be
            // left blank.
            return !string.IsNullOrWhiteSpace(SqlConnectionControl.ServerName) && !string.IsNullOrWhiteSpace(SqlConnectionControl.DatabaseName);
        }

        public void Save()
        {
            // Compared before the settings are overwritten below, ignoring case, so "SERVER" and
            // "server" count as the same. Changing only the login or the authentication mode
            // leaves IsDbChanged false.
            IsDbChanged = !string.Equals(CommonSettings.Default.DataSource, SqlConnectionControl.ServerName, StringComparison.OrdinalIgnoreCase)
                          || !string.Equals(CommonSettings.Default.Catalog, SqlConnectionControl.DatabaseName, StringComparison.OrdinalIgnoreCase);
            CommonSettings.Default.DataSource = SqlConnectionControl.ServerName;
            CommonSettings.Default.Catalog = SqlConnectionControl.DatabaseName;
            CommonSettings.Default.UseWindowsAuthentication = SqlConnectionControl.WindowsAuthentication;
            CommonSettings.Default.DbUserId = SqlConnectionControl.UserName;
            CommonSettings.Default.DbPassword = SqlConnectionControl.Password;
            // Persists all common settings held in memory, including values set elsewhere, such as
            // the last shown options page.
            CommonSettings.Default.Save();
        }

        private void SqlConnectionControl_TestConnectionPressed(object sender, EventArgs e)
        {
            SqlCForm.TestConnection(SqlConnectionControl.ConnectionString);
        }
    }
}
