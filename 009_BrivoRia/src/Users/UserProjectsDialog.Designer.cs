namespace BrivoRia.Users
{
    partial class UserProjectsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserProjectsDialog));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.projectsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.ProjectGrid = new DevExpress.XtraGrid.GridControl();
            this.ProjectView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.NameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CreatedByColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UpdatedByColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StatusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ControlColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AddProjectButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.RemoveProjectButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectsGroupControl)).BeginInit();
            this.projectsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddProjectButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveProjectButton)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(348, 373);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(191, 373);
            this.CancelButton.Visible = false;
            // 
            // projectsGroupControl
            // 
            this.projectsGroupControl.Controls.Add(this.ProjectGrid);
            this.projectsGroupControl.Location = new System.Drawing.Point(2, 3);
            this.projectsGroupControl.Name = "projectsGroupControl";
            this.projectsGroupControl.Size = new System.Drawing.Size(416, 368);
            this.projectsGroupControl.TabIndex = 2;
            this.projectsGroupControl.Text = "Projects for {0}";
            // 
            // ProjectGrid
            // 
            this.ProjectGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectGrid.Location = new System.Drawing.Point(2, 21);
            this.ProjectGrid.MainView = this.ProjectView;
            this.ProjectGrid.Name = "ProjectGrid";
            this.ProjectGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.AddProjectButton,
            this.RemoveProjectButton});
            this.ProjectGrid.Size = new System.Drawing.Size(412, 345);
            this.ProjectGrid.TabIndex = 0;
            this.ProjectGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ProjectView});
            // 
            // ProjectView
            // 
            this.ProjectView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.NameColumn,
            this.DescriptionColumn,
            this.CreatedByColumn,
            this.UpdatedByColumn,
            this.StatusColumn,
            this.ControlColumn,
            this.IdColumn});
            this.ProjectView.GridControl = this.ProjectGrid;
            this.ProjectView.GroupCount = 1;
            this.ProjectView.Name = "ProjectView";
            this.ProjectView.OptionsBehavior.ReadOnly = true;
            this.ProjectView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.StatusColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.ProjectView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.ProjectView_CustomRowCellEdit);
            // 
            // NameColumn
            // 
            this.NameColumn.Caption = "Name";
            this.NameColumn.FieldName = "Name";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.OptionsColumn.AllowFocus = false;
            this.NameColumn.Visible = true;
            this.NameColumn.VisibleIndex = 0;
            this.NameColumn.Width = 98;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.Caption = "Description";
            this.DescriptionColumn.FieldName = "Description";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.OptionsColumn.AllowFocus = false;
            this.DescriptionColumn.Visible = true;
            this.DescriptionColumn.VisibleIndex = 1;
            this.DescriptionColumn.Width = 122;
            // 
            // CreatedByColumn
            // 
            this.CreatedByColumn.Caption = "Created";
            this.CreatedByColumn.FieldName = "CreatedBy";
            this.CreatedByColumn.Name = "CreatedByColumn";
            this.CreatedByColumn.OptionsColumn.AllowFocus = false;
            this.CreatedByColumn.Visible = true;
            this.CreatedByColumn.VisibleIndex = 2;
            this.CreatedByColumn.Width = 70;
            // 
            // UpdatedByColumn
            // 
            this.UpdatedByColumn.Caption = "Updated";
            this.UpdatedByColumn.FieldName = "UpdatedBy";
            this.UpdatedByColumn.Name = "UpdatedByColumn";
            this.UpdatedByColumn.OptionsColumn.AllowFocus = false;
            this.UpdatedByColumn.Visible = true;
            this.UpdatedByColumn.VisibleIndex = 3;
            this.UpdatedByColumn.Width = 70;
            // 
            // StatusColumn
            // 
            this.StatusColumn.Caption = "Status";
            this.StatusColumn.FieldName = "Status";
            this.StatusColumn.Name = "StatusColumn";
            this.StatusColumn.OptionsColumn.AllowFocus = false;
            this.StatusColumn.Visible = true;
            this.StatusColumn.VisibleIndex = 0;
            // 
            // ControlColumn
            // 
            this.ControlColumn.MaxWidth = 28;
            this.ControlColumn.MinWidth = 28;
            this.ControlColumn.Name = "ControlColumn";
            this.ControlColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.ControlColumn.Visible = true;
            this.ControlColumn.VisibleIndex = 4;
            this.ControlColumn.Width = 28;
            // 
            // IdColumn
            // 
            this.IdColumn.FieldName = "ProjectId";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // AddProjectButton
            // 
            this.AddProjectButton.AutoHeight = false;
            toolTipTitleItem1.Text = "Add user to project";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Add user to current project";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.AddProjectButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("AddProjectButton.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", "1", superToolTip1, true)});
            this.AddProjectButton.Name = "AddProjectButton";
            this.AddProjectButton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.AddProjectButton.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ControlButtons_ButtonClick);
            // 
            // RemoveProjectButton
            // 
            this.RemoveProjectButton.AutoHeight = false;
            toolTipTitleItem2.Text = "Remove user from project";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Remove user from current project";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.RemoveProjectButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("RemoveProjectButton.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, superToolTip2, true)});
            this.RemoveProjectButton.Name = "RemoveProjectButton";
            this.RemoveProjectButton.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ControlButtons_ButtonClick);
            // 
            // UserProjectsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 399);
            this.Controls.Add(this.projectsGroupControl);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "UserProjectsDialog";
            this.Text = "Projects";
            this.Controls.SetChildIndex(this.projectsGroupControl, 0);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectsGroupControl)).EndInit();
            this.projectsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddProjectButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveProjectButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl projectsGroupControl;
        private DevExpress.XtraGrid.GridControl ProjectGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView ProjectView;
        private DevExpress.XtraGrid.Columns.GridColumn NameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DescriptionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ControlColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit AddProjectButton;
        private DevExpress.XtraGrid.Columns.GridColumn IdColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CreatedByColumn;
        private DevExpress.XtraGrid.Columns.GridColumn UpdatedByColumn;
        private DevExpress.XtraGrid.Columns.GridColumn StatusColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RemoveProjectButton;
    }
}
