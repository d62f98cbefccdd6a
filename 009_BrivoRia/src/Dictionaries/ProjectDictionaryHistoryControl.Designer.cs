namespace BrivoRia.Dictionaries
{
    partial class ProjectDictionaryHistoryControl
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

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            this.DictionaryRibbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.DeleteButton = new DevExpress.XtraBars.BarButtonItem();
            this.RefreshButton = new DevExpress.XtraBars.BarButtonItem();
            this.UserHistoryTogleCheck = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.NewButton = new DevExpress.XtraBars.BarButtonItem();
            this.EditButton = new DevExpress.XtraBars.BarButtonItem();
            this.MainRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.EditRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.SettingsRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.SettingsPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.ProjectDictionaryHistoryGrid = new DevExpress.XtraGrid.GridControl();
            this.ProjectDictionaryGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CreateByColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DictionaryCaptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DictionaryTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DataSetGrid = new DevExpress.XtraGrid.GridControl();
            this.DataSetGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.RowsCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CaptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CheckColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SelectItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.TableColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DictionaryRibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectDictionaryHistoryGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectDictionaryGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectItemCheckEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // DictionaryRibbonControl
            // 
            this.DictionaryRibbonControl.AllowMinimizeRibbon = false;
            this.DictionaryRibbonControl.ExpandCollapseItem.Id = 0;
            this.DictionaryRibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.DictionaryRibbonControl.ExpandCollapseItem,
            this.DeleteButton,
            this.RefreshButton,
            this.UserHistoryTogleCheck,
            this.NewButton,
            this.EditButton});
            this.DictionaryRibbonControl.Location = new System.Drawing.Point(0, 0);
            this.DictionaryRibbonControl.MaxItemId = 1;
            this.DictionaryRibbonControl.Name = "DictionaryRibbonControl";
            this.DictionaryRibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.MainRibbonPage,
            this.SettingsRibbonPage});
            this.DictionaryRibbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.OfficeUniversal;
            this.DictionaryRibbonControl.ShowCategoryInCaption = false;
            this.DictionaryRibbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.DictionaryRibbonControl.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.DictionaryRibbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.DictionaryRibbonControl.Size = new System.Drawing.Size(280, 79);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Caption = "Delete";
            this.DeleteButton.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.DeleteButton.Glyph = global::BrivoRia.Properties.Resources.delete2;
            this.DeleteButton.Id = 3;
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem1.Text = "Remove the dictionart";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.DeleteButton.SuperTip = superToolTip1;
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
            toolTipTitleItem2.Text = "Refresh the dictionary list";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.RefreshButton.SuperTip = superToolTip2;
            this.RefreshButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshButton_ItemClick);
            // 
            // UserHistoryTogleCheck
            // 
            this.UserHistoryTogleCheck.Caption = "Save for old setings";
            this.UserHistoryTogleCheck.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.UserHistoryTogleCheck.Checked = true;
            this.UserHistoryTogleCheck.Id = 4;
            this.UserHistoryTogleCheck.Name = "UserHistoryTogleCheck";
            toolTipTitleItem3.Text = "Save the dictionary automaticaly";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.UserHistoryTogleCheck.SuperTip = superToolTip3;
            this.UserHistoryTogleCheck.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.UserHistoryTogleCheck_CheckedChanged);
            // 
            // NewButton
            // 
            this.NewButton.Caption = "New";
            this.NewButton.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.NewButton.Glyph = global::BrivoRia.Properties.Resources.add2;
            this.NewButton.Id = 1;
            this.NewButton.Name = "NewButton";
            this.NewButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem4.Text = "Create new dictionary";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.NewButton.SuperTip = superToolTip4;
            this.NewButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewButton_ItemClick);
            // 
            // EditButton
            // 
            this.EditButton.Caption = "Edit";
            this.EditButton.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.EditButton.Glyph = global::BrivoRia.Properties.Resources.edit1;
            this.EditButton.Id = 2;
            this.EditButton.Name = "EditButton";
            this.EditButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem5.Text = "Edit dictionary";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.EditButton.SuperTip = superToolTip5;
            this.EditButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditButton_ItemClick);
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
            this.EditRibbonPageGroup.ItemLinks.Add(this.NewButton);
            this.EditRibbonPageGroup.ItemLinks.Add(this.EditButton);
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
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 79);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.ProjectDictionaryHistoryGrid);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.DataSetGrid);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(280, 463);
            this.splitContainerControl1.SplitterPosition = 232;
            this.splitContainerControl1.TabIndex = 1;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // ProjectDictionaryHistoryGrid
            // 
            this.ProjectDictionaryHistoryGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.ProjectDictionaryHistoryGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectDictionaryHistoryGrid.Location = new System.Drawing.Point(0, 0);
            this.ProjectDictionaryHistoryGrid.MainView = this.ProjectDictionaryGridView;
            this.ProjectDictionaryHistoryGrid.Name = "ProjectDictionaryHistoryGrid";
            this.ProjectDictionaryHistoryGrid.Size = new System.Drawing.Size(280, 232);
            this.ProjectDictionaryHistoryGrid.TabIndex = 1;
            this.ProjectDictionaryHistoryGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ProjectDictionaryGridView});
            this.ProjectDictionaryHistoryGrid.DoubleClick += new System.EventHandler(this.ProjectDictionaryHistoryGrid_DoubleClick);
            // 
            // ProjectDictionaryGridView
            // 
            this.ProjectDictionaryGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.CreateByColumn,
            this.DictionaryCaptionColumn,
            this.DictionaryTypeColumn});
            this.ProjectDictionaryGridView.GridControl = this.ProjectDictionaryHistoryGrid;
            this.ProjectDictionaryGridView.Name = "ProjectDictionaryGridView";
            this.ProjectDictionaryGridView.OptionsBehavior.Editable = false;
            this.ProjectDictionaryGridView.OptionsBehavior.ReadOnly = true;
            this.ProjectDictionaryGridView.OptionsDetail.EnableMasterViewMode = false;
            this.ProjectDictionaryGridView.OptionsDetail.ShowDetailTabs = false;
            this.ProjectDictionaryGridView.OptionsDetail.SmartDetailExpand = false;
            this.ProjectDictionaryGridView.OptionsView.ShowIndicator = false;
            this.ProjectDictionaryGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ProjectDictionaryGridView_FocusedRowChanged);
            // 
            // CreateByColumn
            // 
            this.CreateByColumn.Caption = "CreatedBy";
            this.CreateByColumn.FieldName = "CreatedByName";
            this.CreateByColumn.Name = "CreateByColumn";
            this.CreateByColumn.Visible = true;
            this.CreateByColumn.VisibleIndex = 2;
            this.CreateByColumn.Width = 72;
            // 
            // DictionaryCaptionColumn
            // 
            this.DictionaryCaptionColumn.Caption = "Caption";
            this.DictionaryCaptionColumn.FieldName = "Caption";
            this.DictionaryCaptionColumn.Name = "DictionaryCaptionColumn";
            this.DictionaryCaptionColumn.Visible = true;
            this.DictionaryCaptionColumn.VisibleIndex = 1;
            this.DictionaryCaptionColumn.Width = 131;
            // 
            // DictionaryTypeColumn
            // 
            this.DictionaryTypeColumn.Caption = "Type";
            this.DictionaryTypeColumn.FieldName = "DictionaryTypeName";
            this.DictionaryTypeColumn.Name = "DictionaryTypeColumn";
            this.DictionaryTypeColumn.Visible = true;
            this.DictionaryTypeColumn.VisibleIndex = 0;
            // 
            // DataSetGrid
            // 
            this.DataSetGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.DataSetGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataSetGrid.Location = new System.Drawing.Point(0, 0);
            this.DataSetGrid.MainView = this.DataSetGridView;
            this.DataSetGrid.MenuManager = this.DictionaryRibbonControl;
            this.DataSetGrid.Name = "DataSetGrid";
            this.DataSetGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SelectItemCheckEdit});
            this.DataSetGrid.Size = new System.Drawing.Size(280, 226);
            this.DataSetGrid.TabIndex = 0;
            this.DataSetGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataSetGridView});
            this.DataSetGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataSetGrid_KeyDown);
            // 
            // DataSetGridView
            // 
            this.DataSetGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.RowsCountColumn,
            this.CaptionColumn,
            this.CheckColumn,
            this.TableColumn});
            this.DataSetGridView.GridControl = this.DataSetGrid;
            this.DataSetGridView.Name = "DataSetGridView";
            this.DataSetGridView.OptionsCustomization.AllowFilter = false;
            this.DataSetGridView.OptionsCustomization.AllowGroup = false;
            this.DataSetGridView.OptionsDetail.EnableMasterViewMode = false;
            this.DataSetGridView.OptionsView.ShowGroupPanel = false;
            // 
            // RowsCountColumn
            // 
            this.RowsCountColumn.Caption = "Rows number";
            this.RowsCountColumn.FieldName = "DataSetRows";
            this.RowsCountColumn.Name = "RowsCountColumn";
            this.RowsCountColumn.Visible = true;
            this.RowsCountColumn.VisibleIndex = 2;
            this.RowsCountColumn.Width = 45;
            // 
            // CaptionColumn
            // 
            this.CaptionColumn.Caption = "Caption";
            this.CaptionColumn.FieldName = "DataSetCaption";
            this.CaptionColumn.Name = "CaptionColumn";
            this.CaptionColumn.OptionsColumn.ReadOnly = true;
            this.CaptionColumn.Visible = true;
            this.CaptionColumn.VisibleIndex = 1;
            this.CaptionColumn.Width = 90;
            // 
            // CheckColumn
            // 
            this.CheckColumn.ColumnEdit = this.SelectItemCheckEdit;
            this.CheckColumn.FieldName = "IsSelected";
            this.CheckColumn.Name = "CheckColumn";
            this.CheckColumn.Visible = true;
            this.CheckColumn.VisibleIndex = 0;
            this.CheckColumn.Width = 25;
            // 
            // SelectItemCheckEdit
            // 
            this.SelectItemCheckEdit.AutoHeight = false;
            this.SelectItemCheckEdit.Name = "SelectItemCheckEdit";
            this.SelectItemCheckEdit.CheckStateChanged += new System.EventHandler(this.SelectItemCheckEdit_CheckStateChanged);
            // 
            // TableColumn
            // 
            this.TableColumn.Caption = "Table";
            this.TableColumn.FieldName = "TableName";
            this.TableColumn.Name = "TableColumn";
            this.TableColumn.OptionsColumn.ReadOnly = true;
            this.TableColumn.Visible = true;
            this.TableColumn.VisibleIndex = 3;
            this.TableColumn.Width = 84;
            // 
            // ProjectDictionaryHistoryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.DictionaryRibbonControl);
            this.Name = "ProjectDictionaryHistoryControl";
            this.Size = new System.Drawing.Size(280, 542);
            this.Load += new System.EventHandler(this.ProjectDictionaryHistoryControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DictionaryRibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProjectDictionaryHistoryGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectDictionaryGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectItemCheckEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraBars.Ribbon.RibbonControl DictionaryRibbonControl;
        private DevExpress.XtraBars.BarButtonItem DeleteButton;
        private DevExpress.XtraBars.BarButtonItem RefreshButton;
        private DevExpress.XtraBars.BarToggleSwitchItem UserHistoryTogleCheck;
        private DevExpress.XtraBars.Ribbon.RibbonPage MainRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup EditRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPage SettingsRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup SettingsPageGroup;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraGrid.GridControl ProjectDictionaryHistoryGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView ProjectDictionaryGridView;
        private DevExpress.XtraGrid.Columns.GridColumn CreateByColumn;
        private DevExpress.XtraGrid.GridControl DataSetGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView DataSetGridView;
        private DevExpress.XtraGrid.Columns.GridColumn CaptionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CheckColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit SelectItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn TableColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DictionaryCaptionColumn;
        private DevExpress.XtraBars.BarButtonItem NewButton;
        private DevExpress.XtraBars.BarButtonItem EditButton;
        private DevExpress.XtraGrid.Columns.GridColumn RowsCountColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DictionaryTypeColumn;
    }
}
