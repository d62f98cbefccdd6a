/*
 * Runs a wizard that copies data from a source database into a new project, enabling each page's
 * Next button from validity events raised by its child controls. Forward moves are intercepted in
 * SelectedPageChanging to connect to and upgrade the destination database, create a first
 * administrator when it has no users, or log in. SelectedPageChanged fills the statistic and
 * preview text and starts the copy when the progress page opens. MigrationControl reports back
 * through MigrationCompleted and ProjectExists, which route the wizard to the finish page, back to
 * preview, or to the project name page.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Exeptions;
using BrivoRia.Core.Utils;
using BrivoRia.DbVersion;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;

namespace BrivoRia.Import.Migration
{
	/// <summary>
	/// Contains UI logic for Migration Tool Dialog
	/// </summary> 
	public partial class MigrationToolDialog : Dialogs.BaseDialog
	{
		/// <summary>
		/// Shared between the two checkbox handlers, the entry to the entity page, the preview text
		/// and the parameters of the run.
		/// </summary>
		public MigrationOptons migrationOptons = new MigrationOptons();
		/// <summary>
		/// Set only when the user confirms cancelling a running copy; it makes the completion
		/// handler close the dialog instead of navigating.
		/// </summary>
		private bool isMigrationTerminated;

		/// <summary>
		/// Project ID of migrated project (if migration succeeded - if not - return null)
		/// </summary> 
		public Guid? MigratedProjectId
		{
			get { return MigrationControl.CurrentProjectId; }
		}

		public MigrationToolDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Initializes this instance.
		/// </summary> 
		/// <param name="migrationMode">Migration mode.</param>
		/// <param name="connectionData">The connection data.</param>
		public void Initialize(MigrationMode migrationMode, DbConnectionData connectionData)
		{
			// Other modes leave the destination and login pages hidden, as the designer sets them,
			// and the preview then describes the session's current connection.
			if (migrationMode == MigrationMode.MigrateToNewDB)
			{
				SourceDbControl.Initialize(connectionData);
				DestDbPage.Visible = true;
				DestDbControl.Initialize(null);
				LoginPage.Visible = true;
			}
		}

		public DbConnectionData GetDestinationDbData()
		{
			return DestDbControl.GetDbData();
		}

		private void SourceDbControl_DbChanged(object sender, EventArgs e)
		{
			// Next stays disabled, as the designer starts it, until the source control reports a
			// valid database.
			SourceDbPage.AllowNext = SourceDbControl.IsDbValid;
		}

		private void DestDbControl_DbChanged(object sender, EventArgs e)
		{
			DestDbPage.AllowNext = DestDbControl.IsDbValid;
		}

		private void ProjectSelectorControl_ProjectNameChanged(object sender, ProjectChangedEventArgs e)
		{
			ProjectNamePage.AllowNext = e.IsValid;
		}

		private void WizardControl_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
		{
			// Backward moves do nothing here, so going back neither refreshes the preview nor
			// restarts the copy.
			if (e.Direction == Direction.Forward)
			{
				if (e.Page == PreviewPage)
				{
					ShowPreviewPage();
				}
				else if (e.Page == AddDefaultUserPage)
				{
					// A user object is created only on the first visit, so values typed earlier
					// survive a later return to this page.
					if (AddUserControl.User == null)
					{
						AddUserControl.User = new UserInfo();
					}

					AddUserControl.Initialize();
				}
				else if (e.Page == MigrationProgressPage)
				{
					// Entering the progress page starts the copy at once; a failed run lands on
					// the preview page, and Next from there starts it again.
					MigrationControl.Run(new MigrationParameters(SourceDbControl.ConnectionString, ProjectSelectorControl.ProjectName, ProjectSelectorControl.Description, migrationOptons));
				}
				else if (e.Page == SelectEntities)
				{
					// Copies the checkbox state here because the CheckedChanged handlers run only
					// when a box actually changes.
					migrationOptons.isHaveHierarchy = HierarchyCheckBox.Checked;
					migrationOptons.isHaveSourceData = SourceDataCheckBox.Checked;
					ShowStatisticPage();
				}
			}
		}

		private void MigrationControl_MigrationCompleted(object sender, EventArgs e)
		{
			// A terminated migration closes the wizard once its copy has stopped.
			if (isMigrationTerminated)
			{
				DialogResult = DialogResult.Cancel;
			}
			else if (!MigrationControl.IsErrorOccured)
			{
				WizardControl.SelectedPage = FinishWizardPage;
			}
			else
			{
				// After an error the wizard returns to the preview page.
				WizardControl.SelectedPage = PreviewPage;
			}
		}

		private void MigrationControl_ProjectExists(object sender, EventArgs e)
		{
			// A project name that already exists sends the user back to choose another.
			WizardControl.SelectedPage = ProjectNamePage;
		}

		private void WizardControl_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
		{
			if (e.Direction == Direction.Forward)
			{
				if (e.PrevPage == DestDbPage)
				{
					// The session connection is set first; the version controller uses its
					// connection string and updates the schema before any user query.
					Session.Current.Connection = DestDbControl.GetDbData();
					IVersionController dbVersionController = new MsSqlVersionController(Session.Current.Connection.ConnectionString, false);
					dbVersionController.UpdateDbIfNeeded();

					using (ISecurityService securityService = ServiceFactory.CreateSecurityService(true))
					{
						// With no users in the database the hidden page is shown and the move is
						// redirected to it.
						if (!securityService.IsAnyUserExists())
						{
							AddDefaultUserPage.Visible = true;

							e.Page = AddDefaultUserPage;
						}
					}
				}
				else if (e.PrevPage == AddDefaultUserPage)
				{
					// ValidateUserInput still sees AddDefaultUserPage as selected, because this
					// event runs before the page changes.
					if (AddUserControl.ValidateUserInput() && ValidateUserInput())
					{
						using (ISecurityService securityService = ServiceFactory.CreateSecurityService(true))
						{
							// If the login already exists, no user is added and the wizard moves
							// on without a message; the stored password is the MD5 hash of the
							// trimmed text.
							if (securityService.GetUserByLogin(AddUserControl.User.Login) == null)
							{
								try
								{
									securityService.AddUser(AddUserControl.User, CryptoUtils.GetMd5Hash(PasswordTextEdit.Text.Trim()));
								}
								catch (UserAlreadyExistsException)
								{
									e.Cancel = true;
									MessageBox.Show("User with same name already exists", "Add new user", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								}
							}
						}
					}
					else
					{
						e.Cancel = true;
					}
				}
				else if (e.PrevPage == LoginPage)
				{
					using (ISecurityService securityService = ServiceFactory.CreateSecurityService(true))
					{
						try
						{
							// A SecurityException cancels the move, keeping the user on the login
							// page.
							securityService.Login(LoginControl.Login, LoginControl.Password, Session.Current);
						}
						catch (System.Security.SecurityException)
						{
							e.Cancel = true;
							XtraMessageBox.Show("Login failed. A combination of user name and password does not exist.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
		}

		private void WizardControl_CancelClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// With no copy running, Cancel proceeds normally.
			if (MigrationControl.IsMigrationWork)
			{
				if (MessageBox.Show("Migration is in progress. Are you really want to terminate the migration?", "Terminate migration", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					isMigrationTerminated = true;
					MigrationControl.TerminateMigration();
				}
				// The wizard stays open until the copy has stopped (MigrationControl_MigrationCompleted).
				e.Cancel = true;
			}
		}

		#region Page 'Login to DB'

		private void LoginControl_LoginChanged(object sender, EventArgs e)
		{
			// Both fields must hold a non-blank value.
			LoginPage.AllowNext = !string.IsNullOrWhiteSpace(LoginControl.Login) && !string.IsNullOrWhiteSpace(LoginControl.Password);
		}

		#endregion

		#region Page 'AddDefaultUser'

		private void AddUserControl_UserDataChanged(object sender, EventArgs e)
		{
			// Only the user control's fields gate Next; the passwords are checked when Next is
			// pressed.
			AddDefaultUserPage.AllowNext = AddUserControl.ValidateUserInput();
		}

		#endregion

		private void SourceDataCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			migrationOptons.isHaveSourceData = SourceDataCheckBox.Checked;
			// The dependent boxes are disabled in the designer and only mirror this choice.
			MasterDataCheckEdit.Checked = SourceDataCheckBox.Checked;
			SourceRowCheckEdit.Checked = SourceDataCheckBox.Checked;
		}

		private void HierarchyCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			migrationOptons.isHaveHierarchy = HierarchyCheckBox.Checked;
			// Mirrors the hierarchy choice into its five disabled dependent boxes.
			CategoriesCheckEdit.Checked = HierarchyCheckBox.Checked;
			AttributesCheckEdit.Checked = HierarchyCheckBox.Checked;
			RulesCheckEdit.Checked = HierarchyCheckBox.Checked;
			RegexpCheckEdit.Checked = HierarchyCheckBox.Checked;
			VocabilaryWordsCheckEdit.Checked = HierarchyCheckBox.Checked;
		}

		/// <summary>
		/// Validates the user password input
		/// </summary>
		/// <returns>True if it is possible to continue (password is valid), false - if not</returns>
		protected override bool ValidateUserInput()
		{
			// Pages other than the add-user page always pass; a blank password, or a retyped one
			// differing after trimming, fails and sets ErrorText on that field.
			bool result = true;
			if (WizardControl.SelectedPage == AddDefaultUserPage)
			{
				if (String.IsNullOrWhiteSpace(PasswordTextEdit.Text))
				{
					PasswordTextEdit.ErrorText = "Password should be specified";
					result = false;
				}
				else
				{
					if (RetypePasswordTextEdit.Text.Trim() != PasswordTextEdit.Text.Trim())
					{
						RetypePasswordTextEdit.ErrorText = "Password is not valid";
						result = false;
					}
				}
			}

			return result;

		}

		private void ShowStatisticPage()
		{
			StatisticMemo.Text = SourceDbControl.GetInfo();
		}

		private void ShowPreviewPage()
		{
			SourceMemo.Text = SourceDbControl.GetSelectEntitiesInfo(migrationOptons);
			// The destination page is visible only in MigrateToNewDB mode.
			if (DestDbPage.Visible)
			{
				DestMemo.Text = DestDbControl.GetInfo();
			}
			else
			{
				// From the main window the copy goes to the database the program is connected to.
				var destination = new SqlConnectionStringBuilder(Session.Current.Connection.ConnectionString);
				// The connection string is parsed to show only its server and database names.
				DestMemo.Text = string.Format("SQL Server name: {0}\r\nDatabase: {1}\r\n", destination.DataSource, destination.InitialCatalog);
			}
			ProjectNameTextEdit.Text = ProjectSelectorControl.ProjectName;
			ProjectDescriptionMemo.Text = ProjectSelectorControl.Description;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
