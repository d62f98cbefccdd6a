namespace BrivoRia.Output
{
    partial class StandardHistoryControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.DeleteButton = new DevExpress.XtraBars.BarButtonItem();
            this.RefreshButton = new DevExpress.XtraBars.BarButtonItem();
            this.UserHistoryTogleCheck = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.MainRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.EditRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.SettingsRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.SettingsPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.StandardGrid = new DevExpress.XtraGrid.GridControl();
            this.StandardGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.StandardId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CreateDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FormatNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CreatedByColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StandardGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StandardGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "Use History";
            this.barEditItem1.Edit = this.repositoryItemCheckEdit1;
            this.barEditItem1.Id = 3;
            this.barEditItem1.Name = "barEditItem1";
            this.barEditItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.DeleteButton,
            this.RefreshButton,
            this.UserHistoryTogleCheck});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 1;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.MainRibbonPage,
            this.SettingsRibbonPage});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.OfficeUniversal;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.Size = new System.Drawing.Size(354, 79);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Caption = "Delete Results";
            this.DeleteButton.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.DeleteButton.Glyph = global::BrivoRia.Properties.Resources.delete2;
            this.DeleteButton.Id = 1;
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.DeleteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteButton_ItemClick);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Caption = "Refresh";
            this.RefreshButton.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.RefreshButton.Glyph = global::BrivoRia.Properties.Resources.refresh1;
            this.RefreshButton.Id = 2;
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.RefreshButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshButton_ItemClick);
            // 
            // UserHistoryTogleCheck
            // 
            this.UserHistoryTogleCheck.Caption = "Save for old settings";
            this.UserHistoryTogleCheck.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.UserHistoryTogleCheck.Checked = true;
            this.UserHistoryTogleCheck.Id = 4;
            this.UserHistoryTogleCheck.Name = "UserHistoryTogleCheck";
            toolTipTitleItem1.Text = "Overwrite last results";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Overwrites last standardization results. Disable this option if you want to keep a history of standardization.";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Standardization history requires an additional storage in the database and lot of history data may degradate a database performance. So use it carefully.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.UserHistoryTogleCheck.SuperTip = superToolTip1;
            this.UserHistoryTogleCheck.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.UserHistoryTogleCheck_CheckedChanged);
            // 
            // MainRibbonPage
            // 
            this.MainRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.EditRibbonPageGroup});
            this.MainRibbonPage.Name = "MainRibbonPage";
            this.MainRibbonPage.Text = "Edit";
            // 
            // EditRibbonPageGroup
            // 
            this.EditRibbonPageGroup.ItemLinks.Add(this.RefreshButton);
            this.EditRibbonPageGroup.ItemLinks.Add(this.DeleteButton);
            this.EditRibbonPageGroup.Name = "EditRibbonPageGroup";
            this.EditRibbonPageGroup.Text = "Edit";
            // 
            // SettingsRibbonPage
            // 
            this.SettingsRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.SettingsPageGroup});
            this.SettingsRibbonPage.Name = "SettingsRibbonPage";
            this.SettingsRibbonPage.Text = "Settings";
            // 
            // SettingsPageGroup
            // 
            this.SettingsPageGroup.ItemLinks.Add(this.UserHistoryTogleCheck);
            this.SettingsPageGroup.Name = "SettingsPageGroup";
            this.SettingsPageGroup.Text = "History";
            // 
            // StandardGrid
            // 
            this.StandardGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.StandardGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StandardGrid.Location = new System.Drawing.Point(0, 79);
            this.StandardGrid.MainView = this.StandardGridView;
            this.StandardGrid.Name = "StandardGrid";
            this.StandardGrid.Size = new System.Drawing.Size(354, 419);
            this.StandardGrid.TabIndex = 5;
            this.StandardGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.StandardGridView});
            this.StandardGrid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.StandardGrid_MouseDoubleClick);
            // 
            // StandardGridView
            // 
            this.StandardGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.StandardId,
            this.CreateDateColumn,
            this.FormatNameColumn,
            this.CreatedByColumn});
            this.StandardGridView.GridControl = this.StandardGrid;
            this.StandardGridView.GroupCount = 1;
            this.StandardGridView.Name = "StandardGridView";
            this.StandardGridView.OptionsBehavior.Editable = false;
            this.StandardGridView.OptionsBehavior.ReadOnly = true;
            this.StandardGridView.OptionsDetail.EnableMasterViewMode = false;
            this.StandardGridView.OptionsSelection.MultiSelect = true;
            this.StandardGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.StandardGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FormatNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.StandardGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.StandardGridView_RowCellStyle);
            this.StandardGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.StandardGridView_FocusedRowChanged);
            // 
            // StandardId
            // 
            this.StandardId.Caption = "StandardId";
            this.StandardId.FieldName = "StandardId";
            this.StandardId.Name = "StandardId";
            // 
            // CreateDateColumn
            // 
            this.CreateDateColumn.Caption = "Date";
            this.CreateDateColumn.DisplayFormat.FormatString = "MM/d/yyyy HH:mm tt";
            this.CreateDateColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.CreateDateColumn.FieldName = "CreateDate";
            this.CreateDateColumn.Name = "CreateDateColumn";
            this.CreateDateColumn.Visible = true;
            this.CreateDateColumn.VisibleIndex = 0;
            // 
            // FormatNameColumn
            // 
            this.FormatNameColumn.Caption = "Format";
            this.FormatNameColumn.FieldName = "FormatName";
            this.FormatNameColumn.Name = "FormatNameColumn";
            this.FormatNameColumn.Visible = true;
            this.FormatNameColumn.VisibleIndex = 1;
            // 
            // CreatedByColumn
            // 
            this.CreatedByColumn.Caption = "Created By";
            this.CreatedByColumn.FieldName = "CreatedByName";
            this.CreatedByColumn.Name = "CreatedByColumn";
            this.CreatedByColumn.Visible = true;
            this.CreatedByColumn.VisibleIndex = 1;
            // 
            // StandardHistoryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.StandardGrid);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "StandardHistoryControl";
            this.Size = new System.Drawing.Size(354, 498);
            this.Load += new System.EventHandler(this.StandardHistoryControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StandardGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StandardGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage MainRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup EditRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPage SettingsRibbonPage;
        private DevExpress.XtraBars.BarButtonItem DeleteButton;
        private DevExpress.XtraBars.BarButtonItem RefreshButton;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup SettingsPageGroup;
        private DevExpress.XtraBars.BarToggleSwitchItem UserHistoryTogleCheck;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.GridControl StandardGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView StandardGridView;
        private DevExpress.XtraGrid.Columns.GridColumn CreateDateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FormatNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CreatedByColumn;
        private DevExpress.XtraGrid.Columns.GridColumn StandardId;
    }
}
