/*
 * Lets the user choose the source SQL Server database for a migration and shows what it contains.
 * Edits in the connection control restart a 500 ms timer, and when it fires with both a server and
 * a database filled in, UpdateDBStatistic runs without message boxes. The Test Connection button
 * runs it with message boxes. Both paths then raise DbChanged. UpdateDBStatistic opens a
 * connection, classifies the database version, fills the statistic memo and sets isDbValid, which
 * becomes true only for the old-version case that can be migrated.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Utils;
using BrivoRia.DbVersion;
using BrivoRia.ErrorHandler;
using BrivoRia.Storage.Utils;
using DevExpress.XtraEditors;
using BrivoRia.Core.Entities;

namespace BrivoRia.Import.Migration
{
    public partial class SourceDbControl : XtraUserControl
    {
        #region Constructors and Destructors

        public SourceDbControl()
        {
            InitializeComponent();
        }

        #endregion

        public event EventHandler DbChanged;

        #region Public Properties

        public string ConnectionString
        {
            get { return SqlConnectionControl.ConnectionString; }
        }

        /// <summary>
        /// Written only by UpdateDBStatistic, which first resets it to false and sets it back to
        /// true only in the old-version branch.
        /// </summary>
        private bool isDbValid;

        public bool IsDbValid
        {
            get { return isDbValid; }

        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Combines the server and database names with whatever the memo shows now, so the text is
        /// only as current as the last UpdateDBStatistic run.
        /// </summary>
        public string GetInfo()
        {
            StringBuilder dbInfo = new StringBuilder();
            dbInfo.AppendFormat("SQL Server name: {0}", SqlConnectionControl.ServerName);
            dbInfo.AppendLine();
            dbInfo.AppendFormat("Database: {0}", SqlConnectionControl.DatabaseName);
            dbInfo.AppendLine();
            dbInfo.AppendLine(StatisticMemo.Text);
            return dbInfo.ToString();

        }

        /// <summary>
        /// Queries the version again on each call rather than trusting isDbValid. It passes the
        /// caller's hierarchy and source-data flags, whereas UpdateDBStatistic always asks for
        /// both.
        /// </summary>
        public string GetSelectEntitiesInfo(MigrationOptons migrationOptons)
        {
            string dbVersion;
            Core.Utils.DbVersion dbVersionType = SqlUtils.GetDbVersion(SqlConnectionControl.ConnectionString, out dbVersion);
            if (dbVersionType == Core.Utils.DbVersion.OldDb)
            {
                return MigrationUtils.GetOldDbDetails(dbVersion, SqlConnectionControl.ConnectionString,
                    migrationOptons.isHaveHierarchy, migrationOptons.isHaveSourceData);
            }

            else
            {
                return "Selected Database is not supporting by Product Match";
            }


        }

        /// <summary>
        /// Only copies saved settings into the connection control; no version check or statistics
        /// happen here.
        /// </summary>
        public void Initialize(DbConnectionData connectionData)
        {
            SqlConnectionControl.ServerName = connectionData.ServerName;
            SqlConnectionControl.DatabaseName = connectionData.DatabaseName;
            SqlConnectionControl.UserName = connectionData.DbUserId;
            SqlConnectionControl.Password = connectionData.Password;
            SqlConnectionControl.WindowsAuthentication = connectionData.WindowsAuthentication;
        }

        #endregion

        #region Event Handling
        private void SqlConnectionControl_OnModified(object sender, EventArgs e)
        {
            // Stop followed by Start restarts the 500 ms interval, so a burst of edits leads to
            // one check after the edits pause.
            DbChangedTimer.Stop();
            DbChangedTimer.Start();
        }

        private void SqlConnectionControl_TestConnectionPressed(object sender, EventArgs e)
        {
            // DbChanged is raised even when the check fails, so listeners must read IsDbValid
            // rather than assume success.
            UpdateDBStatistic(true);
            if (DbChanged != null)
            {
                DbChanged(this, new EventArgs());
            }
        }

        private void DbChangedTimer_Tick(object sender, EventArgs e)
        {
            DbChangedTimer.Stop();
            // With the server or database still empty, nothing is checked and DbChanged is not
            // raised.
            if (!string.IsNullOrEmpty(SqlConnectionControl.ServerName) && !string.IsNullOrEmpty(SqlConnectionControl.DatabaseName))
            {
                UpdateDBStatistic(false);
                if (DbChanged != null)
                {
                    DbChanged(this, new EventArgs());
                }
            }
        }

        #endregion

        private void UpdateDBStatistic(bool showMessageOnError = false)
        {
            // Reset first so that an early return and every branch other than the old-version one
            // leave the database marked invalid.
            isDbValid = false;
            string dbVersion;

            try
            {
                // The connection is opened and closed at once, only to learn whether the settings
                // reach the server before the version query below.
                using (var connection = new SqlConnection(SqlConnectionControl.ConnectionString))
                {
                    connection.Open();
                }
            }
            catch (SqlException ex)
            {
                // Cleared so that statistics from a previously selected database are not shown for
                // one that cannot be reached.
                StatisticMemo.Text = null;
                if (showMessageOnError)
                {
                    MessageBox.Show(this, ex.Message, @"DB Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }
            
            // dbVersion receives the version text shown to the user, and the returned value picks
            // the branch below.
            Core.Utils.DbVersion dbVersionType = SqlUtils.GetDbVersion(SqlConnectionControl.ConnectionString, out dbVersion);
            // Values not listed in this switch leave the memo as it was.
            switch (dbVersionType)
            {
                case Core.Utils.DbVersion.Unsupproted:
                    string errorMessage = "Selected Database is not supporting by Product Match";
                    StatisticMemo.Text = errorMessage;
                    if (showMessageOnError)
                    {
                        MessageBox.Show(this, errorMessage, @"DB Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                // In the silent path this branch changes nothing, so the memo keeps its previous
                // text. With prompts, two confirmations come before the upgrade is attempted.
                case Core.Utils.DbVersion.UpdradableDb:
                    string errorMessage_ = @"Selected Database is not supporting migration to new Product Match version.";

                    if (showMessageOnError)
                    {
						string errorMessage2 = "Selected Database is not supported migration to new Product Match version.\n\n Do you want to update DB to version 2.7?";
						if (MessageBox.Show(errorMessage2, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
						{
							string errorMessage1 = "After update You can't use the Product Match version below 2.7 for this database.\n Do you want to continue updating?";
							if (MessageBox.Show(errorMessage1, @"Attention!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
							{
								// Built from the current settings. After a successful update
								// isDbValid stays false and the memo is not refreshed, so the user
								// has to test again to classify the updated database.
								IVersionController versionController = new MsSqlVersionController(ConnectionString, true);
								try
								{
									versionController.UpdateDbIfNeeded();
									MessageBox.Show(this, "DB was updated successfully. Click ‘Test Connection’ button again.", "Successfully", MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
								catch (SqlException)
								{
									using (new ErrorHandlerForm())
									{
										string options = "The database structure cannot be updated for migration.";
										MessageBox.Show(this, options, "DB Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
										// The not-supported text replaces any older statistics
										// after the update fails.
										StatisticMemo.Text = errorMessage_;
									}
								}
							}
							else
							{
								StatisticMemo.Text = errorMessage_;
							}
						}
						else
						{
							StatisticMemo.Text = errorMessage_;
						}
					}
                    break;
                // Only this branch marks the database valid, and it fills the memo with details
                // that include both hierarchy and source data.
                case Core.Utils.DbVersion.OldDb:
                    StatisticMemo.Text = MigrationUtils.GetOldDbDetails(dbVersion, SqlConnectionControl.ConnectionString, true, true);
                    isDbValid = true;
                    if (showMessageOnError)
                    {
                        MessageBox.Show(this, "DB version: " + dbVersion, "DB selected", MessageBoxButtons.OK);
                    }
                    break;
                // A database already at version 3.x has nothing to migrate, so the memo shows its
                // version followed by the reason.
                case Core.Utils.DbVersion.V3EAP:
                case Core.Utils.DbVersion.V3RC:
                case Core.Utils.DbVersion.V3Stable:
                    string errorMessage3 = @"Selected Database is already has a version 3.x and there is nothing to migrate";
                    StatisticMemo.Text = "DB version: " + dbVersion + "\r\n\r\n" + errorMessage3;
                    if (showMessageOnError)
                    {
                        MessageBox.Show(this, errorMessage3, "DB Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }
    }
}
