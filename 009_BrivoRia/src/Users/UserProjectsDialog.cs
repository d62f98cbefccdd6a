/*
 * Shows the projects of one user, grouped by status, with a button per row that adds the user to
 * or removes them from that project. Setting UserId loads the grid; each button click calls
 * DMController and then reloads, keeping focus on the same project.
 */
using System;





using System.Windows.Forms;

using BrivoRia.Dialogs;

using BrivoRia.Storage.MsSqlStorage;

using DevExpress.XtraEditors.Controls;

using DevExpress.XtraGrid.Columns;

using ProductMatch.Common.UI.Help;



namespace BrivoRia.Users

{
    public partial class UserProjectsDialog : BaseDialog, IControlHelp

    {

        private String login;

	    private Guid userId;



	    public Guid UserId

	    {

		    get { return userId; }

		    set

		    {

				userId = value;

				// Each assignment queries storage again and rebuilds the grid.
				FillGrid();

		    }

	    }



	    public String Login

	    {

		    get { return login; }

		    set

		    {

			    login = value;

			    // Formats the caption in place, so only the first assignment fills its
			    // placeholder.
			    projectsGroupControl.Text = String.Format(projectsGroupControl.Text, value);

		    }

	    }



        public UserProjectsDialog()

        {

            InitializeComponent();

        }



        private void ControlButtons_ButtonClick(object sender, ButtonPressedEventArgs e)

        {

            var rowView = (vwProjectsUser)ProjectView.GetFocusedRow();

			// A null IsAllowed counts as not allowed, so the click adds the project.
			if (rowView.IsAllowed == true)

	            DMController.RemoveProjectFromUser(userId, rowView.ProjectId.Value);

            else

				DMController.AddProjectForUser(userId, rowView.ProjectId.Value);

            // Reloading lets CustomRowCellEdit swap the row's button to match the new membership.
            FillGrid();

        }



        private void FillGrid()

        {

	        // Remembers the focused project so focus can return to it after rebinding.
	        Guid selectedId = Guid.Empty;

            if (ProjectView.FocusedRowHandle >= 0)

            {

                selectedId = (Guid)ProjectView.GetFocusedRowCellValue(IdColumn);

            }



	        ProjectGrid.DataSource = DMController.GetProjectsByUser(UserId);

            ProjectView.RefreshData();

            ProjectView.ExpandAllGroups();



	        ProjectView.FocusedRowHandle = ProjectView.LocateByValue(0, IdColumn, selectedId);

        }



        private void ProjectView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)

        {

            if (e.Column == ControlColumn)

            {

                var tag = (vwProjectsUser)ProjectView.GetRow(e.RowHandle);

                // Uses the same IsAllowed test as the click handler, so the shown button matches
                // the action taken.
                if (tag.IsAllowed == true)

	                e.RepositoryItem = RemoveProjectButton;

                else

                    e.RepositoryItem = AddProjectButton;

            }

        }



	    #region IControlHelp Members



		public String TopicId { get { return "manage-projects-to-user.html"; } }



		#endregion

    }

}
