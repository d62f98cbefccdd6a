/*
 * Lists deleted projects in a grid for users with administrator rights and lets them restore or
 * permanently purge the focused one. Activate sets the button state and loads the grid, and each
 * focus change checks again whether Restore and Purge may be enabled. Restore runs on the UI
 * thread through a project service, then reloads the grid and calls
 * DMController.DoOnAssignProject. Purge runs on the BackgroundWorker with the progress panel
 * shown. While the worker is busy the buttons stay disabled and IsValid returns false; when it
 * finishes, the grid is reloaded and the buttons are re-evaluated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using BrivoRia.Storage.MsSqlStorage;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraWaitForm;

namespace BrivoRia.Options
{
    public class RestoreProjectOptionsControl : XtraUserControl, IOptionsControl
    {
        private IContainer components;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarManager BarManager;
        private DevExpress.XtraBars.Bar bar;
        private DevExpress.XtraBars.BarButtonItem RestoreButton;
        private DevExpress.XtraBars.BarButtonItem PurgeButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private GroupControl groupControl;
        private DevExpress.XtraGrid.GridControl ProjectsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView ProjectsView;
        private GridColumn NameColumn;
        private GridColumn IdColumn;
        private ProgressPanel ProgressPanel;
        private BackgroundWorker BackgroundWorker;

        public RestoreProjectOptionsControl()
        {
            InitializeComponent();
        }
        #region реализация интерфейса

        #region IOptionsControl Members

        public OCIdentity Identity
        {
            get { return OCIdentity.Restore; }
        }

        public OCIdentity ParentIdentity
        {
            get { return OCIdentity.None; }
        }


        public bool NeedShow { get { return DMController.UserHasAdministratorRights; } }

        public String DisplayText
        {
            get { return "Projects in Trash"; }
        }

        public Image StateImage
        {
            get { return Resources.trash_16; }
        }


        public void Activate()
        {
            // Button state and grid data are set on the UI thread even when Activate is called
            // from another thread.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    UpdateButtonsView();
                    FillProjectsGrid();
                });
            }
            else
            {
                UpdateButtonsView();
                FillProjectsGrid();
            }
        }

        public void Save()
        {
            //ничего не происходит, так как процесс восстановления - разовый, вспомогательный и в этом окне начинается и кончается

        }

        /// <summary>
        /// Reports the control as invalid for as long as a background purge is still running.
        /// </summary>
        public bool IsValid()
        {
            return !BackgroundWorker.IsBusy;
        }


        public bool IsDataRecalculationNeeded
        {
            get { return false; }
        }

        #endregion

        #endregion


        #region Обработка событий

        private void ProjectsView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateButtonsView();
        }

        private void UpdateButtonsView()
        {
            // Both buttons need administrator rights, a focused row handle of zero or more and an
            // idle worker. An empty grid has no focused data row, so its handle is negative and
            // both buttons stay disabled.
            RestoreButton.Enabled = DMController.UserHasAdministratorRights && ((ProjectsView.FocusedRowHandle >= 0) ) && !BackgroundWorker.IsBusy;
            PurgeButton.Enabled = DMController.UserHasAdministratorRights && ((ProjectsView.FocusedRowHandle >= 0)) && !BackgroundWorker.IsBusy;
        }
        #endregion

        #region Основные функции

        private void RestoreButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only -1 is rejected here, so the as-cast and null check below guard against anything
            // else the focused row may return.
            if (ProjectsView.FocusedRowHandle != -1)
            {
                vwDeletedProject pWrapper = ProjectsView.GetFocusedRow() as vwDeletedProject;
                if (pWrapper != null)
                {
                    DialogResult result = XtraMessageBox.Show("Are you sure you want to restore this project?", "Restore Project", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    // Answering No returns before the grid reload, so nothing changes on screen.
                    if (result != System.Windows.Forms.DialogResult.Yes) return;

                    using (IProjectService ps = ServiceFactory.CreateProjectService(true))
                    {
                        ps.RestoreProject(pWrapper.Id);
                    }
                }
            }
            // The grid is reloaded even when no project was restored, and DoOnAssignProject is
            // called after the reload.
            FillProjectsGrid();
            DMController.DoOnAssignProject();
        }

        private void PurgeButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ProjectsView.FocusedRowHandle != -1)
            {
                vwDeletedProject pWrapper = ProjectsView.GetFocusedRow() as vwDeletedProject;
                if (pWrapper != null)
                {
                    DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("Are you sure that you want to permanently delete this project?", "Purge Project", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result != System.Windows.Forms.DialogResult.Yes) return;

                    // The buttons are disabled directly because IsBusy only turns true once
                    // RunWorkerAsync starts. Calling RunWorkerAsync again on a busy worker throws
                    // InvalidOperationException, so a second click must not reach it.
                    RestoreButton.Enabled = false;
                    PurgeButton.Enabled = false;

                    ProgressPanel.Visible = true;
                    // The focused row object is passed as the worker argument, so DoWork never has
                    // to read the grid from the worker thread.
                    BackgroundWorker.RunWorkerAsync(pWrapper);
                }
            }
        }


        private void FillProjectsGrid()
        {
            using (ISecurityService ss = ServiceFactory.CreateSecurityService(true))
            {
                // Without administrator rights the data source is null, which leaves the grid
                // empty.
                List<vwDeletedProject> pj = DMController.UserHasAdministratorRights ? ss.GetDeletedProjects() : null;

                ProjectsGrid.DataSource = pj;

                ProjectsView.RefreshData();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and touches no controls; the service is disposed by the
        /// using block once PurgeProject returns.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument != null)
            {
                vwDeletedProject pWrapper = e.Argument as vwDeletedProject;

                using (IProjectService ps = ServiceFactory.CreateProjectService(true))
                {
                    ps.PurgeProject(pWrapper.Id);
                }
            }
        }

        /// <summary>
        /// Runs after DoWork ends, when IsBusy is already false. The grid is reloaded before the
        /// button state is computed, so the state reflects the new focused row, and the progress
        /// panel is hidden last.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FillProjectsGrid();
            UpdateButtonsView();
            ProgressPanel.Visible = false;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes designer-created components before the base control's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a top toolbar holding Restore and Purge, both disabled until UpdateButtonsView
        /// runs. It also builds a read-only grid with grouping turned off, a visible Name column,
        /// an Id column that is never made visible, and a hidden progress panel placed over the
        /// grid. Finally it wires the focus-change, click and worker events.
        /// </summary>
        private void InitializeComponent()
        {
            SuperToolTip restoreSuperToolTip = new SuperToolTip();
            ToolTipTitleItem restoreToolTipTitleItem = new ToolTipTitleItem();
            ToolTipItem restoreToolTipItem = new ToolTipItem();
            SuperToolTip purgeSuperToolTip = new SuperToolTip();
            ToolTipTitleItem purgeToolTipTitleItem = new ToolTipTitleItem();
            ToolTipItem purgeToolTipItem = new ToolTipItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.BarManager = new DevExpress.XtraBars.BarManager();
            this.bar = new DevExpress.XtraBars.Bar();
            this.RestoreButton = new DevExpress.XtraBars.BarButtonItem();
            this.PurgeButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.groupControl = new GroupControl();
            this.ProgressPanel = new ProgressPanel();
            this.ProjectsGrid = new DevExpress.XtraGrid.GridControl();
            this.ProjectsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.NameColumn = new GridColumn();
            this.IdColumn = new GridColumn();
            this.BackgroundWorker = new BackgroundWorker();
            ((ISupportInitialize)(this.BarManager)).BeginInit();
            ((ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((ISupportInitialize)(this.ProjectsGrid)).BeginInit();
            ((ISupportInitialize)(this.ProjectsView)).BeginInit();
            this.SuspendLayout();
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // BarManager
            // 
            this.BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar});
            this.BarManager.DockControls.Add(this.barDockControlTop);
            this.BarManager.DockControls.Add(this.barDockControlBottom);
            this.BarManager.DockControls.Add(this.barDockControlLeft);
            this.BarManager.DockControls.Add(this.barDockControlRight);
            this.BarManager.Form = this;
            this.BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.RestoreButton,
            this.PurgeButton});
            this.BarManager.MainMenu = this.bar;
            this.BarManager.MaxItemId = 4;
            // 
            // bar
            // 
            this.bar.BarName = "Main menu";
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.RestoreButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.PurgeButton)});
            this.bar.OptionsBar.AllowQuickCustomization = false;
            this.bar.OptionsBar.DisableCustomization = true;
            this.bar.OptionsBar.DrawBorder = false;
            this.bar.OptionsBar.UseWholeRow = true;
            this.bar.Text = "Main menu";
            // 
            // RestoreButton
            // 
            this.RestoreButton.Caption = "Restore";
            this.RestoreButton.Enabled = false;
            this.RestoreButton.Glyph = Resources.select;
            this.RestoreButton.Id = 0;
            this.RestoreButton.Name = "RestoreButton";
            this.RestoreButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            restoreToolTipTitleItem.Text = "Restore";
            restoreToolTipItem.LeftIndent = 6;
            restoreToolTipItem.Text = "Restore selected project";
            restoreSuperToolTip.Items.Add(restoreToolTipTitleItem);
            restoreSuperToolTip.Items.Add(restoreToolTipItem);
            this.RestoreButton.SuperTip = restoreSuperToolTip;
            this.RestoreButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RestoreButton_ItemClick);
            // 
            // PurgeButton
            // 
            this.PurgeButton.Caption = "Purge";
            this.PurgeButton.Enabled = false;
            this.PurgeButton.Glyph = Resources.delete2;
            this.PurgeButton.Id = 3;
            this.PurgeButton.Name = "PurgeButton";
            this.PurgeButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            purgeToolTipTitleItem.Text = "Purge";
            purgeToolTipItem.LeftIndent = 6;
            purgeToolTipItem.Text = "Purge selectred project";
            purgeSuperToolTip.Items.Add(purgeToolTipTitleItem);
            purgeSuperToolTip.Items.Add(purgeToolTipItem);
            this.PurgeButton.SuperTip = purgeSuperToolTip;
            this.PurgeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PurgeButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(500, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 416);
            this.barDockControlBottom.Size = new Size(500, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 24);
            this.barDockControlLeft.Size = new Size(0, 392);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(500, 24);
            this.barDockControlRight.Size = new Size(0, 392);
            // 
            // groupControl
            // 
            this.groupControl.Controls.Add(this.ProgressPanel);
            this.groupControl.Controls.Add(this.ProjectsGrid);
            this.groupControl.Dock = DockStyle.Fill;
            this.groupControl.Location = new Point(0, 24);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new Size(500, 392);
            this.groupControl.TabIndex = 4;
            this.groupControl.Text = "Deleted projects";
            // 
            // ProgressPanel
            // 
            this.ProgressPanel.Appearance.BackColor = Color.Transparent;
            this.ProgressPanel.Appearance.Options.UseBackColor = true;
            this.ProgressPanel.AppearanceCaption.Font = new Font("Microsoft Sans Serif", 12F);
            this.ProgressPanel.AppearanceCaption.Options.UseFont = true;
            this.ProgressPanel.AppearanceDescription.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.ProgressPanel.AppearanceDescription.Options.UseFont = true;
            this.ProgressPanel.Description = "Project is deleting...";
            this.ProgressPanel.Location = new Point(180, 163);
            this.ProgressPanel.Name = "ProgressPanel";
            this.ProgressPanel.Size = new Size(139, 57);
            this.ProgressPanel.TabIndex = 1;
            this.ProgressPanel.Text = "Project is deleting...";
            this.ProgressPanel.Visible = false;
            // 
            // ProjectsGrid
            // 
            this.ProjectsGrid.Cursor = Cursors.Default;
            this.ProjectsGrid.Dock = DockStyle.Fill;
            this.ProjectsGrid.Location = new Point(2, 21);
            this.ProjectsGrid.MainView = this.ProjectsView;
            this.ProjectsGrid.Name = "ProjectsGrid";
            this.ProjectsGrid.Size = new Size(496, 369);
            this.ProjectsGrid.TabIndex = 0;
            this.ProjectsGrid.ViewCollection.AddRange(new BaseView[] {
            this.ProjectsView});
            // 
            // ProjectsView
            // 
            this.ProjectsView.Columns.AddRange(new GridColumn[] {
            this.NameColumn,
            this.IdColumn});
            this.ProjectsView.GridControl = this.ProjectsGrid;
            this.ProjectsView.Name = "ProjectsView";
            this.ProjectsView.OptionsBehavior.ReadOnly = true;
            this.ProjectsView.OptionsCustomization.AllowGroup = false;
            this.ProjectsView.OptionsDetail.EnableMasterViewMode = false;
            this.ProjectsView.OptionsView.ShowGroupPanel = false;
            this.ProjectsView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.ProjectsView_FocusedRowChanged);
            // 
            // NameColumn
            // 
            this.NameColumn.Caption = "Name";
            this.NameColumn.FieldName = "Name";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.OptionsColumn.AllowFocus = false;
            this.NameColumn.Visible = true;
            this.NameColumn.VisibleIndex = 0;
            this.NameColumn.Width = 122;
            // 
            // IdColumn
            // 
            this.IdColumn.FieldName = "Id";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // BackgroundWorker
            // 
            this.BackgroundWorker.DoWork += new DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this.BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
            // 
            // RestoreProjectOptionsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "RestoreProjectOptionsControl";
            this.Size = new Size(500, 416);
            ((ISupportInitialize)(this.BarManager)).EndInit();
            ((ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((ISupportInitialize)(this.ProjectsGrid)).EndInit();
            ((ISupportInitialize)(this.ProjectsView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
