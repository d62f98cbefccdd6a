/*
 * Shows a StandardizationInfo object without allowing edits. The top pane holds a property grid
 * with Project, Format and Standardization row groups, bound to the object itself. The bottom pane
 * holds a grid listing the object's StandardDataSets. ReloadData pushes CurrentStandardInfo into
 * both views, and both Activated and the Load handler call it. Setting the property on its own
 * does not redraw anything. The designer leaves the categories pane hidden, because
 * splitContainerControl1 shows only Panel1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Entities;
using ProductMatch.Common.UI.Help;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Output
{
    /// <summary>
    /// Summary description for StandardizationInfoControl.
    /// </summary>
    public class StandardizationInfoControl : BaseUserControl, IControlHelp
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraEditors.GroupControl StandardInfoGroupControl;
        private DevExpress.XtraVerticalGrid.PropertyGridControl StandardPropertyGridControl;
        /// <summary>
        /// Each row's FieldName is looked up as a property name on the object bound to the grid, so
        /// renaming a property on StandardizationInfo silently empties its row.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow ProjectGroup;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow ProjectNameProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow FormatGroup;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow FormatNameProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow FormatDescriptionProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow StandardizationGroup;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow CreateDateProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow CreatedByNameProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow DataSetsCountProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow DefinitionsCountProp;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow StandardizationModeProp;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.GroupControl SelectingDataSetsGroupControl;
        /// <summary>
        /// Its columns bind to FolderName, DataSetCaption and DataSetDescription on each item of
        /// the assigned list.
        /// </summary>
        private DevExpress.XtraGrid.GridControl DataSetGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView DataSetGridView;
        private DevExpress.XtraGrid.Columns.GridColumn FolderGrid;
        private DevExpress.XtraGrid.Columns.GridColumn DescriptionColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit SelectItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn CaptionColumn;
        private DevExpress.XtraEditors.GroupControl CategoriesGroupControl;
        /// <summary>
        /// Sits in the categories panel, which the designer hides; the Load handler makes its
        /// filter read-only.
        /// </summary>
        private DefinitionFilterControl SelectedDefinition;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow OutputNameProp;

        public StandardizationInfoControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// ReloadData reads this property; assign it before the control loads or is activated so
        /// the data shows up.
        /// </summary>
        public StandardizationInfo CurrentStandardInfo { get; set; }

        #region Tasks that support New and Clone.

        public override void Initialize(IMasterView masterView)
        {
        }

        #endregion Tasks that support New and Clone

        #region Command state and activation

        public override void RefreshCommandState(string commandName,
            out CommandFlag flag)
        {
            // Every command name gets CommandFlag.None, so this control never enables any command.
            flag = CommandFlag.None;
        }

        public override void Activated()
        {
            // Reloading on each activation picks up any change to CurrentStandardInfo made while
            // the control was hidden.
            ReloadData();
        }

        #endregion

        #region Implementerar virtuella metoder

        public override void ReloadData()
        {
            // This is assigned even when the value is null, which clears the property grid.
            StandardPropertyGridControl.SelectedObject = CurrentStandardInfo;

            // The null check is needed because reading StandardDataSets from null would throw.
            // With no info, the data set grid is emptied instead.
            if (CurrentStandardInfo != null)
                DataSetGrid.DataSource = CurrentStandardInfo.StandardDataSets;
            else
                DataSetGrid.DataSource = null;
        }

        public override void Closing()
        {
        }
        #endregion Implementerar virtuella metoder

        private void StandardizationInfoControl_Load(object sender, EventArgs e)
        {
            // With no info at load time, nothing is bound and the definition filter keeps the
            // editable state the designer gave it.
            if (CurrentStandardInfo != null)
            {
                ReloadData();

                SelectedDefinition.ReadonlyFilter = true;
            }
        }

        #region Help support

        public string TopicId
        {
            // This is the help page the IControlHelp contract hands out for this control.
            get { return "standardization.html"; }
        }

        #endregion Help support

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer code never creates components, so it stays null and this check skips
            // disposing it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent()

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.StandardInfoGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.StandardPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.ProjectGroup = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.ProjectNameProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.FormatGroup = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.FormatNameProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.FormatDescriptionProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.StandardizationGroup = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.CreateDateProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.CreatedByNameProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.DataSetsCountProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.DefinitionsCountProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.StandardizationModeProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.OutputNameProp = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.SelectingDataSetsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.DataSetGrid = new DevExpress.XtraGrid.GridControl();
            this.DataSetGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FolderGrid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SelectItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.CaptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CategoriesGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.SelectedDefinition = new BrivoRia.Output.DefinitionFilterControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StandardInfoGroupControl)).BeginInit();
            this.StandardInfoGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StandardPropertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectingDataSetsGroupControl)).BeginInit();
            this.SelectingDataSetsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoriesGroupControl)).BeginInit();
            this.CategoriesGroupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            // 
            // splitContainerControl2.Panel1
            // 
            this.splitContainerControl2.Panel1.Controls.Add(this.StandardInfoGroupControl);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            // 
            // splitContainerControl2.Panel2
            // 
            this.splitContainerControl2.Panel2.Controls.Add(this.splitContainerControl1);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(520, 661);
            this.splitContainerControl2.SplitterPosition = 235;
            this.splitContainerControl2.TabIndex = 9;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // StandardInfoGroupControl
            // 
            this.StandardInfoGroupControl.Controls.Add(this.StandardPropertyGridControl);
            this.StandardInfoGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StandardInfoGroupControl.Location = new System.Drawing.Point(0, 0);
            this.StandardInfoGroupControl.Name = "StandardInfoGroupControl";
            this.StandardInfoGroupControl.Size = new System.Drawing.Size(520, 235);
            this.StandardInfoGroupControl.TabIndex = 2;
            this.StandardInfoGroupControl.Text = "Standardization Info";
            // 
            // StandardPropertyGridControl
            // 
            this.StandardPropertyGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StandardPropertyGridControl.Location = new System.Drawing.Point(2, 21);
            this.StandardPropertyGridControl.Name = "StandardPropertyGridControl";
            this.StandardPropertyGridControl.OptionsBehavior.Editable = false;
            this.StandardPropertyGridControl.OptionsView.ShowRootCategories = false;
            this.StandardPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ProjectGroup,
            this.FormatGroup,
            this.StandardizationGroup});
            this.StandardPropertyGridControl.Size = new System.Drawing.Size(516, 212);
            this.StandardPropertyGridControl.TabIndex = 1;
            // 
            // ProjectGroup
            // 
            this.ProjectGroup.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ProjectNameProp});
            this.ProjectGroup.IsChildRowsLoaded = true;
            this.ProjectGroup.Name = "ProjectGroup";
            this.ProjectGroup.Properties.Caption = "Project";
            this.ProjectGroup.Properties.FieldName = "Project";
            // 
            // ProjectNameProp
            // 
            this.ProjectNameProp.IsChildRowsLoaded = true;
            this.ProjectNameProp.Name = "ProjectNameProp";
            this.ProjectNameProp.Properties.Caption = "Project Name";
            this.ProjectNameProp.Properties.FieldName = "ProjectName";
            // 
            // FormatGroup
            // 
            this.FormatGroup.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.FormatNameProp,
            this.FormatDescriptionProp});
            this.FormatGroup.IsChildRowsLoaded = true;
            this.FormatGroup.Name = "FormatGroup";
            this.FormatGroup.Properties.Caption = "Format";
            this.FormatGroup.Properties.FieldName = "Format";
            // 
            // FormatNameProp
            // 
            this.FormatNameProp.IsChildRowsLoaded = true;
            this.FormatNameProp.Name = "FormatNameProp";
            this.FormatNameProp.Properties.Caption = "Format Name";
            this.FormatNameProp.Properties.FieldName = "FormatName";
            // 
            // FormatDescriptionProp
            // 
            this.FormatDescriptionProp.IsChildRowsLoaded = true;
            this.FormatDescriptionProp.Name = "FormatDescriptionProp";
            this.FormatDescriptionProp.Properties.Caption = "Format Description";
            this.FormatDescriptionProp.Properties.FieldName = "FormatDescription";
            // 
            // StandardizationGroup
            // 
            this.StandardizationGroup.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.CreateDateProp,
            this.CreatedByNameProp,
            this.DataSetsCountProp,
            this.DefinitionsCountProp,
            this.StandardizationModeProp,
            this.OutputNameProp});
            this.StandardizationGroup.Height = 16;
            this.StandardizationGroup.IsChildRowsLoaded = true;
            this.StandardizationGroup.Name = "StandardizationGroup";
            this.StandardizationGroup.Properties.Caption = "Standardization";
            this.StandardizationGroup.Properties.FieldName = "Standardization";
            // 
            // CreateDateProp
            // 
            this.CreateDateProp.IsChildRowsLoaded = true;
            this.CreateDateProp.Name = "CreateDateProp";
            this.CreateDateProp.Properties.Caption = "CreateDate";
            this.CreateDateProp.Properties.FieldName = "CreateDate";
            this.CreateDateProp.Properties.ReadOnly = false;
            // 
            // CreatedByNameProp
            // 
            this.CreatedByNameProp.IsChildRowsLoaded = true;
            this.CreatedByNameProp.Name = "CreatedByNameProp";
            this.CreatedByNameProp.Properties.Caption = "Create By";
            this.CreatedByNameProp.Properties.FieldName = "CreatedByName";
            this.CreatedByNameProp.Properties.ReadOnly = false;
            // 
            // DataSetsCountProp
            // 
            this.DataSetsCountProp.IsChildRowsLoaded = true;
            this.DataSetsCountProp.Name = "DataSetsCountProp";
            this.DataSetsCountProp.Properties.Caption = "DataSets Count";
            this.DataSetsCountProp.Properties.FieldName = "DataSetsCount";
            this.DataSetsCountProp.Properties.ReadOnly = false;
            // 
            // DefinitionsCountProp
            // 
            this.DefinitionsCountProp.IsChildRowsLoaded = true;
            this.DefinitionsCountProp.Name = "DefinitionsCountProp";
            this.DefinitionsCountProp.Properties.Caption = "Definitions Count";
            this.DefinitionsCountProp.Properties.FieldName = "DefinitionsCount";
            this.DefinitionsCountProp.Properties.ReadOnly = false;
            // 
            // StandardizationModeProp
            // 
            this.StandardizationModeProp.IsChildRowsLoaded = true;
            this.StandardizationModeProp.Name = "StandardizationModeProp";
            this.StandardizationModeProp.Properties.Caption = "Standardization Mode";
            this.StandardizationModeProp.Properties.FieldName = "StandardizationModeText";
            this.StandardizationModeProp.Properties.ReadOnly = false;
            // 
            // OutputNameProp
            // 
            this.OutputNameProp.IsChildRowsLoaded = true;
            this.OutputNameProp.Name = "OutputNameProp";
            this.OutputNameProp.Properties.Caption = "Output Name";
            this.OutputNameProp.Properties.FieldName = "OutputName";
            this.OutputNameProp.Properties.ReadOnly = false;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.SelectingDataSetsGroupControl);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.CategoriesGroupControl);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            this.splitContainerControl1.Size = new System.Drawing.Size(520, 421);
            this.splitContainerControl1.SplitterPosition = 408;
            this.splitContainerControl1.TabIndex = 8;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // SelectingDataSetsGroupControl
            // 
            this.SelectingDataSetsGroupControl.Controls.Add(this.DataSetGrid);
            this.SelectingDataSetsGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelectingDataSetsGroupControl.Location = new System.Drawing.Point(0, 0);
            this.SelectingDataSetsGroupControl.Name = "SelectingDataSetsGroupControl";
            this.SelectingDataSetsGroupControl.Size = new System.Drawing.Size(520, 421);
            this.SelectingDataSetsGroupControl.TabIndex = 6;
            this.SelectingDataSetsGroupControl.Text = "Selected Data Set";
            // 
            // DataSetGrid
            // 
            this.DataSetGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.DataSetGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataSetGrid.Location = new System.Drawing.Point(2, 21);
            this.DataSetGrid.MainView = this.DataSetGridView;
            this.DataSetGrid.Name = "DataSetGrid";
            this.DataSetGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SelectItemCheckEdit});
            this.DataSetGrid.Size = new System.Drawing.Size(516, 398);
            this.DataSetGrid.TabIndex = 28;
            this.DataSetGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataSetGridView});
            // 
            // DataSetGridView
            // 
            this.DataSetGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.FolderGrid,
            this.DescriptionColumn,
            this.CaptionColumn});
            this.DataSetGridView.GridControl = this.DataSetGrid;
            this.DataSetGridView.Name = "DataSetGridView";
            this.DataSetGridView.OptionsCustomization.AllowFilter = false;
            this.DataSetGridView.OptionsCustomization.AllowGroup = false;
            this.DataSetGridView.OptionsDetail.EnableMasterViewMode = false;
            this.DataSetGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.DataSetGridView.OptionsView.ShowGroupPanel = false;
            // 
            // FolderGrid
            // 
            this.FolderGrid.Caption = "Folder";
            this.FolderGrid.FieldName = "FolderName";
            this.FolderGrid.Name = "FolderGrid";
            this.FolderGrid.OptionsColumn.ReadOnly = true;
            this.FolderGrid.Visible = true;
            this.FolderGrid.VisibleIndex = 0;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.Caption = "Description";
            this.DescriptionColumn.FieldName = "DataSetDescription";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.OptionsColumn.ReadOnly = true;
            this.DescriptionColumn.Visible = true;
            this.DescriptionColumn.VisibleIndex = 2;
            this.DescriptionColumn.Width = 222;
            // 
            // SelectItemCheckEdit
            // 
            this.SelectItemCheckEdit.AutoHeight = false;
            this.SelectItemCheckEdit.Name = "SelectItemCheckEdit";
            // 
            // CaptionColumn
            // 
            this.CaptionColumn.Caption = "Caption";
            this.CaptionColumn.FieldName = "DataSetCaption";
            this.CaptionColumn.Name = "CaptionColumn";
            this.CaptionColumn.OptionsColumn.ReadOnly = true;
            this.CaptionColumn.Visible = true;
            this.CaptionColumn.VisibleIndex = 1;
            // 
            // CategoriesGroupControl
            // 
            this.CategoriesGroupControl.Controls.Add(this.SelectedDefinition);
            this.CategoriesGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CategoriesGroupControl.Location = new System.Drawing.Point(0, 0);
            this.CategoriesGroupControl.Name = "CategoriesGroupControl";
            this.CategoriesGroupControl.Size = new System.Drawing.Size(0, 0);
            this.CategoriesGroupControl.TabIndex = 1;
            this.CategoriesGroupControl.Text = "Selected Categories";
            // 
            // SelectedDefinition
            // 
            this.SelectedDefinition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelectedDefinition.Location = new System.Drawing.Point(0, 20);
            this.SelectedDefinition.LookAndFeel.UseWindowsXPTheme = true;
            this.SelectedDefinition.Name = "SelectedDefinition";
            this.SelectedDefinition.ReadonlyFilter = false;
            this.SelectedDefinition.Size = new System.Drawing.Size(0, 0);
            this.SelectedDefinition.TabIndex = 1;
            // 
            // StandardizationInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl2);
            this.Name = "StandardizationInfoControl";
            this.Size = new System.Drawing.Size(520, 661);
            this.Load += new System.EventHandler(this.StandardizationInfoControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StandardInfoGroupControl)).EndInit();
            this.StandardInfoGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StandardPropertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SelectingDataSetsGroupControl)).EndInit();
            this.SelectingDataSetsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoriesGroupControl)).EndInit();
            this.CategoriesGroupControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
