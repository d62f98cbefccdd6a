/*
 * Shows the projects the current user can reach in a read-only DevExpress grid, and keeps the
 * grid's focused row and Session.Current.CurrentProject matched in both directions. A focus change
 * made in the grid writes the project to the session and saves its id in user settings. A session
 * change moves the grid focus, and refreshes reload the list from the project service. A nesting
 * counter, taken by LockProjectChange and released by UnlockProjectChange, stops these handlers
 * from feeding back into one another. Ribbon buttons add, edit, delete, import and export
 * projects, raise OnProjectRun to open one, and report their enabled state to the host view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Help;
using BrivoRia.Properties;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Engine;
using log4net;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Project
{
    using Project = BrivoRia.Core.Entities.Security.Project;

    /// <summary>
    /// Implements IEngineNotified to react to engine task results and IControlHelp to name its help
    /// topic, on top of the BaseUserControl command and reload hooks.
    /// </summary>
    public class ProjectControl : BaseUserControl, IEngineNotified, IControlHelp
    {
        /// <summary>
        /// The logger is named after the declaring class, which is found by reflection on the
        /// current method.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
        /// <summary>
        /// Nesting depth of the project-change lock; the lock is held while it is above zero. Every
        /// increment is paired with a decrement in a finally block, because a missed unlock would
        /// leave the grid and session permanently decoupled.
        /// </summary>
        private int changeProjectLockCount;
        /// <summary>
        /// Filled through the out parameter of IsProjectExists when an import file is chosen. It is
        /// read and cleared when the engine reports that the XML import task has executed.
        /// </summary>
        private Guid importingProjectId;

        /// <summary>
        /// Groups the event under "Custom" in the designer's property grid.
        /// </summary>
        [System.ComponentModel.Category("Custom")]
        public event EventHandler OnProjectRun;
        
        public ProjectControl()
        {
            InitializeComponent();
            // Invoke runs the refresh on the control's thread whichever thread raises the event.
            DMController.OnAssignProjectChanged += (sender, args) =>
                Invoke(new MethodInvoker(() => RefreshProjects(keepSelection: true)));
            // Moves the grid focus whenever another part of the program changes the session's
            // project.
            Session.Current.ProjectChanged += Current_ProjectChanged;

            Session.Current.UserChanged += (sender, args) =>
            {
                // The user change may arrive on any thread, so the refresh is marshalled only when
                // needed.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => RefreshProjects(keepSelection: true)));
                }
                else
                {
                    RefreshProjects(keepSelection: true);
                }
            };
        }

        /// <summary>
        /// Binds the project list and focuses the last used project from settings. The lock keeps
        /// the resulting FocusedRowChanged from writing back to the session or to the settings.
        /// </summary>
        public void Initialize()
        {
            LockProjectChange();
            try
            {
                using (var projectService = ServiceFactory.CreateProjectService(true))
                {
                    var availableProjects =  projectService.GetAvailableProjects();
                    ProjectGridControl.DataSource = availableProjects;
                    
                    // Guid.Empty means no project has been saved yet, so the search is skipped and
                    // the grid keeps its default focus.
                    if (Settings.Default.LastUsedProjectId != Guid.Empty)
                        for (int i = 0; i < availableProjects.Count; i++)
                            if (availableProjects[i].Id == Settings.Default.LastUsedProjectId)
                            {
                                // Converts the data-source index into a row handle. The view sorts
                                // by Name, so the two differ; for example, item 0 "Zeta" may show
                                // in handle 2. A negative handle means no visible row.
                                int handle = ProjectGridView.GetRowHandle(i);
                                if (handle > -1)
                                    ProjectGridView.FocusedRowHandle = handle;
                            }
                }
            }
            finally
            {
                UnlockProjectChange();
            }
        }

        /// <summary>
        /// Update projects list in grid
        /// </summary>
        /// <param name="projectId">Set current project by project ID.</param>
        public void RefreshProjects(Guid? projectId = null, bool keepSelection = false)
        {
            // Returns immediately while locked, so a refresh requested from inside a locked
            // section is dropped rather than nested.
            if (IsProjectChangeLocked) return;
            LockProjectChange();
            try
            {
                using (var projectService = ServiceFactory.CreateProjectService(true))
                {
                    var availableProjects = projectService.GetAvailableProjects();
                    // Read before rebinding, because assigning a new DataSource resets the focus.
                    int focused = ProjectGridView.FocusedRowHandle;
                    ProjectGridControl.DataSource = availableProjects;

                    // If an id is given, its row is found through the hidden Id column. If
                    // keepSelection is set, the earlier row handle is restored; this is a
                    // position, so after an insert handle 2 may hold a different project. With
                    // neither, the focus the grid picks after rebinding is kept.
                    if (projectId == null && keepSelection)
                        ProjectGridView.FocusedRowHandle = focused;
                    else if (projectId != null)
                        ProjectGridView.FocusedRowHandle = ProjectGridView.LocateByValue(0, ProjectIdColumn, projectId.Value);

                    // The lock suppresses FocusedRowChanged, so the session is updated here
                    // directly; LastUsedProjectId is not saved on this path.
                    if (ProjectGridView.FocusedRowHandle != -1)
                    {
                        Project selectedProject = (Project) ProjectGridView.GetRow(ProjectGridView.FocusedRowHandle);
                        // Setting the session project can raise ProjectChanged.
                        // Current_ProjectChanged then relocates the same row, which leaves the
                        // focus where it is.
                        Session.Current.CurrentProject = selectedProject;
                        // MainForm may not exist yet when this control refreshes early.
                        if (Program.MainForm != null)
                        {
                            Program.MainForm.UpdateProjectName();
                        }
                    }
                    else
                    {
                        Session.Current.CurrentProject = null;
                    }
                }
            }
            finally
            {
                UnlockProjectChange();
            }
        }

        /// <summary>
        /// Get or set selected project.
        /// </summary>
        public BrivoRia.Core.Entities.Security.Project SelectedProject
        {
            // Returns null unless exactly one row is selected. The `as` cast also yields null for
            // a focused row that is not a Project.
            get
            {
                Project result = null;
                if (ProjectGridView.GetSelectedRows().Count() == 1)
                {
                    result = ProjectGridView.GetFocusedRow() as Project;
                }

                return result;
            }
            set
            {
                // This setter does not check the lock. Callers that must not trigger a write back
                // to the session, such as Current_ProjectChanged, take the lock around it.
                if (value == null)
                {
                    ProjectGridView.FocusedRowHandle = -1;
                }
                else
                {
                    ProjectGridView.FocusedRowHandle = ProjectGridView.LocateByValue(0, ProjectIdColumn, value.Id);
                }
            }
        }

        private bool IsProjectChangeLocked
        {
            get { return changeProjectLockCount > 0; }
        }

        /// <summary>
        /// Reopens the add dialog after each failed save until a save succeeds or the user cancels.
        /// Choosing Abort on the error form exits the application. If the user cancels, projectId
        /// stays Guid.Empty and nothing is refreshed or run.
        /// </summary>
        private void AddNewProjectButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Guid projectId = Guid.Empty;
            using (AddNewProjectDialog dialog = new AddNewProjectDialog())
            {
                while (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    using (IProjectService projectService = ServiceFactory.CreateProjectService(true))
                    {
                        try
                        {
                            projectId=projectService.AddProject(dialog.Project.Name, dialog.Project.Description);
                            break;
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex.Message, ex);

                            using (ErrorHandler.ErrorHandlerForm frm = new ErrorHandler.ErrorHandlerForm())
                            {
                                frm.SetException(ex);
                                if (frm.ShowDialog() == DialogResult.Abort)
                                    Application.Exit();
                            }
                        }
                    }
                }
            }
            // A new project is focused, made current and opened at once.
            if (projectId != Guid.Empty)
            {
                RefreshProjects(projectId);
                DoOnProjectRun();
            }
        }

        private void DeleteProjectButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (SelectedProject != null)
            {
                // Nothing is deleted unless exactly one project is selected and the user confirms.
                if (MessageBox.Show(this, "Are you really want to delete the project? It will be moved to Trash", "Delete selected project",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    using (IProjectService projectService = ServiceFactory.CreateProjectService(true))
                    {
                        projectService.DeleteProject(SelectedProject.Id);
                    }
                    // Called without an id, so after rebinding the session takes whatever row the
                    // grid focuses, or null when the list is empty.
                    RefreshProjects();
                }
            }
        }

        /// <summary>
        /// Handles focus changes made by the user in the grid. The project is copied into the
        /// session, and a non-null project is saved as the last used one. A null selection clears
        /// the session but keeps the saved id. The lock stops the nested focus change raised
        /// through the session handler from running this again.
        /// </summary>
        private void ProjectGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (!IsProjectChangeLocked)
            {
                LockProjectChange();
                try
                {
                    Session.Current.CurrentProject = SelectedProject;

                    if (Session.Current.CurrentProject != null)
                    {
                        Settings.Default.LastUsedProjectId = Session.Current.CurrentProject.Id;
                        Settings.Default.Save();
                    }
                }
                finally
                {
                    UnlockProjectChange();
                }
            }
        }

        private void ImportProjectButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ImportNewProject();
        }

        private void ExportProjectButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The file name defaults to "PM_<project name>_" followed by today's date in
            // yyyy-MM-dd form. SelectedProject must be non-null here; RefreshCommandState disables
            // the button otherwise.
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = @"xml file (*.xml)| *.xml";
                dlg.FileName = string.Format("PM_{0}_{1}", SelectedProject.Name, DateTime.Now.ToString("yyyy-MM-dd"));
                if (dlg.ShowDialog() != DialogResult.OK) return;
                DMController.ExportToXML(dlg.FileName, SelectedProject.Id);
            }
        }

        /// <summary>
        /// A double-click opens the project only when exactly one row is selected.
        /// </summary>
        private void ProjectGridView_DoubleClick(object sender, EventArgs e)
        {
            if (SelectedProject != null)
            {
                DoOnProjectRun();
            }
        }

        private void EditProjectButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditProject();
        }

        private void ProjectControl_Load(object sender, EventArgs e)
        {
            Session.Current.UserChanged += (s, args) =>
                                            {
                                            };
            // Restores the session's current project in the grid, or keeps the grid's focus when
            // the session has none.
            RefreshProjects(Session.Current.CurrentProject == null ? (Guid?) null : Session.Current.CurrentProject.Id,
                            true);
        }

        /// <summary>
        /// Carries session changes into the grid. The lock makes the resulting FocusedRowChanged
        /// skip its write back to the session and settings.
        /// </summary>
        private void Current_ProjectChanged(object sender, BrivoRia.Core.Entities.Security.ProjectChangedEventArgs e)
        {
            LockProjectChange();
            try
            {
                SelectedProject = e.Project;
            }
            finally
            {
                UnlockProjectChange();
            }
        }

        private void RunProjectButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DoOnProjectRun();
        }

        public override bool PreProcessMessage(ref Message msg)
        {
            return base.PreProcessMessage(ref msg);
        }

        private void EditProject()
        {
            // Editing needs exactly one selected row, the same condition SelectedProject uses.
            if (ProjectGridView.GetSelectedRows().Count() == 1)
            {
                using (var dialog = new EditProjectDialog())
                {
                    var selectedProject = (Project)ProjectGridView.GetFocusedRow();
                    // The dialog edits a copy, so Cancel leaves the grid's and the session's
                    // project as it was; OK stores the copy and the refresh brings it in.
                    dialog.Project = new Project
                    {
                        Id = selectedProject.Id,
                        Name = selectedProject.Name,
                        Description = selectedProject.Description,
                        IsDeleted = selectedProject.IsDeleted
                    };

                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        using (IProjectService projectService = ServiceFactory.CreateProjectService(true))
                        {
                            projectService.UpdateProject(dialog.Project);
                        }
                        // Refocuses the edited project by id, because renaming it can move its row
                        // under the Name sort.
                        RefreshProjects(selectedProject.Id);
                    }
                }
            }
        }
        
        /// <summary>
        /// Repeats the file prompt after an ApplicationException, and returns when the user
        /// cancels. An existing project is overwritten only if the user has access and confirms.
        /// Without access, a warning is shown and nothing is imported. A new project is imported
        /// straight away.
        /// </summary>
        private void ImportNewProject()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = @"xml file (*.xml)| *.xml";
                while (true)
                {
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    try
                    {
                        using (IStorageService storageService = ServiceFactory.CreateStorageService())
                        {
                            // importingProjectId is assigned here even when the project does not
                            // exist yet, so EngineNotification can focus it after the import.
                            bool isExits = storageService.IsProjectExists(dlg.FileName, out importingProjectId);
                            bool hasAccess = DMController.IsCurrentUserHasAccessToProject(importingProjectId);

                            if (isExits)
                            {
                                if (hasAccess)
                                {
                                    if (MessageBox.Show(this, "Importing project already exists!\r\n" +
                                                              "Do you want to overwrite it?", "Warning",
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) !=
                                        DialogResult.Yes)
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        Session.Current.SessionId = Guid.NewGuid();
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(this, "Importing project already exists in the database and it can't be imported because you haven't an access to it.\r\n" +
                                                          "Ask your Administrator to provide an access to the project.",
                                                    "Import project",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }

                        // Reached only when no earlier branch returned. The storage service has
                        // already been disposed when the import starts.
                        break;
                    }
                    catch (ApplicationException aex)
                    {
                        MessageBox.Show(this, aex.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // EngineNotification refreshes the grid when a task named "Import data from XML"
                // reports Executed or Error.
                DMController.ImportFromXML(dlg.FileName);
            }
        }

        /// <summary>
        /// No upper bound or thread guard; the counter is only changed on the UI paths above.
        /// </summary>
        private void LockProjectChange()
        {
            changeProjectLockCount++;
        }

        private void UnlockProjectChange()
        {
            // Assumes a matching LockProjectChange; without one the count goes negative and
            // IsProjectChangeLocked stays false.
            changeProjectLockCount--;
        }

        private void DoOnProjectRun()
        {
            // With no subscribers, running a project does nothing.
            if (OnProjectRun != null)
            {
                OnProjectRun(this, EventArgs.Empty);
            }
        }

        #region Overrides of BaseUserControl

        
        /// <summary>
        /// Register UI Commands
        /// </summary>
        public override void Initialize(IMasterView masterView)
        {
            // Registers each button under its Name. The host later passes that name back to
            // RefreshCommandState.
            masterView.RegisterUICommand(new UICommand(RunProjectButton.Name, RunProjectButton, this));
            masterView.RegisterUICommand(new UICommand(AddNewProjectButton.Name, AddNewProjectButton, this));
            masterView.RegisterUICommand(new UICommand(EditProjectButton.Name, EditProjectButton, this));
            masterView.RegisterUICommand(new UICommand(DeleteProjectButton.Name, DeleteProjectButton, this));
            masterView.RegisterUICommand(new UICommand(ImportProjectButton.Name, ImportProjectButton, this));
            masterView.RegisterUICommand(new UICommand(ExportProjectButton.Name, ExportProjectButton, this));
        }

        /// <summary>
        /// Refresh Command Status
        /// </summary>
        public override void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            // Starts as None. Delete, Export, Edit and Run become Disabled when SelectedProject is
            // null, for example when two rows are selected. Add and Import, and any unknown name,
            // stay None.
            flag = CommandFlag.None;
            if (commandName == DeleteProjectButton.Name)
            {
                if (SelectedProject == null)
                {
                    flag = CommandFlag.Disabled;
                }
            }

            if (commandName == ExportProjectButton.Name)
            {
                if (SelectedProject == null)
                {
                    flag = CommandFlag.Disabled;
                }
            }

            if (commandName == EditProjectButton.Name)
            {
                if (SelectedProject == null)
                {
                    flag = CommandFlag.Disabled;
                }
            }
            
            if (commandName == RunProjectButton.Name)
            {
                if (SelectedProject == null)
                {
                    flag = CommandFlag.Disabled;
                }
            }
        }

        /// <summary>
        /// Reload data and refresh
        /// </summary>
        public override void ReloadData()
        {
            // Keeps the current row when the host asks for fresh data.
            RefreshProjects(keepSelection: true);
        }

        public override void Activated()
        {
            // Reactivation reloads the list so projects changed elsewhere appear, keeping the
            // current row.
            RefreshProjects(keepSelection: true);
        }

        public override void Closing()
        {
        }

        #endregion

        #region IEngineNotified Members
        /// <summary>
        /// EngineNotification processing
        /// </summary>
        public void EngineNotification(EngineNotification notification)
        {
            // A successful import focuses the imported project and then clears the id. A failed
            // import refreshes without choosing a row. Other tasks and states are ignored.
            if (notification.TaskState == Engine.Tasks.TaskState.Executed && notification.TaskName == "Import data from XML")
            {
                RefreshProjects(importingProjectId);
                importingProjectId = Guid.Empty;
            }
            else if (notification.TaskState == Engine.Tasks.TaskState.Error)
            {
                if (notification.TaskName == "Import data from XML")
                {
                    RefreshProjects();
                }
            }
        }

        #endregion

        #region Implementation of IControlHelp

        /// <summary>
        /// IControlHelp.TopicId getter
        /// </summary>
        public string TopicId
        {
            // Help topic page shown for this control.
            get { return "projects-dashboard.html"; }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container before the base class cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl ProjectGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ProjectGridView;
        private GridColumn ProjectNameColumn;
        private GridColumn ProjectDescriptionColumn;
        private DevExpress.XtraBars.BarManager BarManager;
        private DevExpress.XtraBars.BarButtonItem AddNewProjectButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem DeleteProjectButton;
        private DevExpress.XtraBars.BarButtonItem ImportProjectButton;
        private DevExpress.XtraBars.BarButtonItem ExportProjectButton;
        /// <summary>
        /// Kept out of the visible columns; LocateByValue searches it to find a row by project Id.
        /// </summary>
        private GridColumn ProjectIdColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit ProjectHyperLink;
        private DevExpress.XtraBars.BarButtonItem EditProjectButton;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage MainRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup RunPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem RunProjectButton;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ImportGroup;

        #region InitializeComponent()
        /// <summary>
        /// Builds the layout. The grid is read-only, has no group panel and sorts by Name
        /// ascending, which is why data-source indexes and row handles differ. Delete, Export, Edit
        /// and Run start disabled until the host applies RefreshCommandState.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ProjectGridControl = new DevExpress.XtraGrid.GridControl();
            this.ProjectGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ProjectNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ProjectHyperLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.ProjectDescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ProjectIdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.AddNewProjectButton = new DevExpress.XtraBars.BarButtonItem();
            this.DeleteProjectButton = new DevExpress.XtraBars.BarButtonItem();
            this.ImportProjectButton = new DevExpress.XtraBars.BarButtonItem();
            this.ExportProjectButton = new DevExpress.XtraBars.BarButtonItem();
            this.EditProjectButton = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.RunProjectButton = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageCategory1 = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.MainRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.RunPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ImportGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectHyperLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // ProjectGridControl
            // 
            this.ProjectGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.ProjectGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectGridControl.Location = new System.Drawing.Point(0, 79);
            this.ProjectGridControl.MainView = this.ProjectGridView;
            this.ProjectGridControl.Name = "ProjectGridControl";
            this.ProjectGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ProjectHyperLink});
            this.ProjectGridControl.Size = new System.Drawing.Size(732, 306);
            this.ProjectGridControl.TabIndex = 1;
            this.ProjectGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ProjectGridView});
            // 
            // ProjectGridView
            // 
            this.ProjectGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ProjectNameColumn,
            this.ProjectDescriptionColumn,
            this.ProjectIdColumn});
            this.ProjectGridView.GridControl = this.ProjectGridControl;
            this.ProjectGridView.Name = "ProjectGridView";
            this.ProjectGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.ProjectGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.ProjectGridView.OptionsBehavior.Editable = false;
            this.ProjectGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.ProjectGridView.OptionsView.ShowGroupPanel = false;
            this.ProjectGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.ProjectNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.ProjectGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ProjectGridView_FocusedRowChanged);
            this.ProjectGridView.DoubleClick += new System.EventHandler(this.ProjectGridView_DoubleClick);
            // 
            // ProjectNameColumn
            // 
            this.ProjectNameColumn.Caption = "Name";
            this.ProjectNameColumn.ColumnEdit = this.ProjectHyperLink;
            this.ProjectNameColumn.FieldName = "Name";
            this.ProjectNameColumn.Name = "ProjectNameColumn";
            this.ProjectNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.ProjectNameColumn.Visible = true;
            this.ProjectNameColumn.VisibleIndex = 0;
            // 
            // ProjectHyperLink
            // 
            this.ProjectHyperLink.AutoHeight = false;
            this.ProjectHyperLink.Name = "ProjectHyperLink";
            // 
            // ProjectDescriptionColumn
            // 
            this.ProjectDescriptionColumn.Caption = "Description";
            this.ProjectDescriptionColumn.FieldName = "Description";
            this.ProjectDescriptionColumn.Name = "ProjectDescriptionColumn";
            this.ProjectDescriptionColumn.Visible = true;
            this.ProjectDescriptionColumn.VisibleIndex = 1;
            // 
            // ProjectIdColumn
            // 
            this.ProjectIdColumn.Caption = "ProjectIdColumn";
            this.ProjectIdColumn.FieldName = "Id";
            this.ProjectIdColumn.Name = "ProjectIdColumn";
            this.ProjectIdColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.ProjectIdColumn.OptionsColumn.ShowInExpressionEditor = false;
            // 
            // BarManager
            // 
            this.BarManager.DockControls.Add(this.barDockControlTop);
            this.BarManager.DockControls.Add(this.barDockControlBottom);
            this.BarManager.DockControls.Add(this.barDockControlLeft);
            this.BarManager.DockControls.Add(this.barDockControlRight);
            this.BarManager.Form = this;
            this.BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.AddNewProjectButton,
            this.DeleteProjectButton,
            this.ImportProjectButton,
            this.ExportProjectButton,
            this.EditProjectButton});
            this.BarManager.MaxItemId = 6;
            this.BarManager.UseAltKeyForMenu = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(732, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 385);
            this.barDockControlBottom.Size = new System.Drawing.Size(732, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 385);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(732, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 385);
            // 
            // AddNewProjectButton
            // 
            this.AddNewProjectButton.Caption = "Add new project";
            this.AddNewProjectButton.Glyph = global::BrivoRia.Properties.Resources.add2;
            this.AddNewProjectButton.Id = 0;
            this.AddNewProjectButton.Name = "AddNewProjectButton";
            this.AddNewProjectButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.AddNewProjectButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddNewProjectButton_ItemClick);
            // 
            // DeleteProjectButton
            // 
            this.DeleteProjectButton.Caption = "Delete project";
            this.DeleteProjectButton.Enabled = false;
            this.DeleteProjectButton.Glyph = global::BrivoRia.Properties.Resources.delete2;
            this.DeleteProjectButton.Id = 1;
            this.DeleteProjectButton.Name = "DeleteProjectButton";
            this.DeleteProjectButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.DeleteProjectButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteProjectButton_ItemClick);
            // 
            // ImportProjectButton
            // 
            this.ImportProjectButton.Caption = "Import project";
            this.ImportProjectButton.Glyph = global::BrivoRia.Properties.Resources.import_161;
            this.ImportProjectButton.Id = 2;
            this.ImportProjectButton.Name = "ImportProjectButton";
            this.ImportProjectButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ImportProjectButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ImportProjectButton_ItemClick);
            // 
            // ExportProjectButton
            // 
            this.ExportProjectButton.Caption = "Export project";
            this.ExportProjectButton.Enabled = false;
            this.ExportProjectButton.Glyph = global::BrivoRia.Properties.Resources.export_161;
            this.ExportProjectButton.Id = 3;
            this.ExportProjectButton.Name = "ExportProjectButton";
            this.ExportProjectButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ExportProjectButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportProjectButton_ItemClick);
            // 
            // EditProjectButton
            // 
            this.EditProjectButton.Caption = "Edit project";
            this.EditProjectButton.Enabled = false;
            this.EditProjectButton.Glyph = global::BrivoRia.Properties.Resources.edit1;
            this.EditProjectButton.Id = 4;
            this.EditProjectButton.Name = "EditProjectButton";
            this.EditProjectButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.EditProjectButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditProjectButton_ItemClick);
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.AddNewProjectButton,
            this.EditProjectButton,
            this.RunProjectButton,
            this.ImportProjectButton,
            this.ExportProjectButton,
            this.DeleteProjectButton});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 8;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.ribbonPageCategory1});
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.MainRibbonPage,
            this.ribbonPage1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.OfficeUniversal;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(732, 79);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.Manager.UseAltKeyForMenu = false;
            // 
            // RunProjectButton
            // 
            this.RunProjectButton.Caption = "Open project";
            this.RunProjectButton.Enabled = false;
            this.RunProjectButton.Glyph = global::BrivoRia.Properties.Resources.execute;
            this.RunProjectButton.Id = 4;
            this.RunProjectButton.Name = "RunProjectButton";
            this.RunProjectButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RunProjectButton_ItemClick);
            // 
            // ribbonPageCategory1
            // 
            this.ribbonPageCategory1.Name = "ribbonPageCategory1";
            this.ribbonPageCategory1.Text = "ribbonPageCategory1";
            // 
            // MainRibbonPage
            // 
            this.MainRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup2,
            this.RunPageGroup});
            this.MainRibbonPage.Name = "MainRibbonPage";
            this.MainRibbonPage.Text = "Main";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.RunProjectButton);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.ShowCaptionButton = false;
            this.ribbonPageGroup2.Text = "Run";
            // 
            // RunPageGroup
            // 
            this.RunPageGroup.ItemLinks.Add(this.AddNewProjectButton);
            this.RunPageGroup.ItemLinks.Add(this.EditProjectButton);
            this.RunPageGroup.ItemLinks.Add(this.DeleteProjectButton);
            this.RunPageGroup.Name = "RunPageGroup";
            this.RunPageGroup.ShowCaptionButton = false;
            this.RunPageGroup.Text = "Edit";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ImportGroup});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Import";
            // 
            // ImportGroup
            // 
            this.ImportGroup.ItemLinks.Add(this.ImportProjectButton);
            this.ImportGroup.ItemLinks.Add(this.ExportProjectButton);
            this.ImportGroup.Name = "ImportGroup";
            this.ImportGroup.Text = "Import/Export";
            // 
            // ProjectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ProjectGridControl);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ProjectControl";
            this.Size = new System.Drawing.Size(732, 385);
            this.Load += new System.EventHandler(this.ProjectControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectHyperLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
