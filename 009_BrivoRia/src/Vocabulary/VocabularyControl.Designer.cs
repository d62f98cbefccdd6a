namespace BrivoRia.Vocabulary
{
    partial class VocabularyControl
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
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.CategoryGrid = new DevExpress.XtraGrid.GridControl();
            this.CategoryGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CategoryColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.WordsGrid = new DevExpress.XtraGrid.GridControl();
            this.WordsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.WordColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ReplacementColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DefinitionCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DefinitionsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.MenuNew = new DevExpress.XtraBars.BarButtonItem();
            this.MenuEdit = new DevExpress.XtraBars.BarButtonItem();
            this.MenuRemove = new DevExpress.XtraBars.BarButtonItem();
            this.MenuExport = new DevExpress.XtraBars.BarButtonItem();
            this.MenuImport = new DevExpress.XtraBars.BarButtonItem();
            this.NavMenuFirstPage = new DevExpress.XtraBars.BarButtonItem();
            this.NavMenuCurrPage = new DevExpress.XtraBars.BarEditItem();
            this.NavMenuCurrPageTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.NavMenuPageCount = new DevExpress.XtraBars.BarEditItem();
            this.NavMenuPageCountTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.NavMenuPrevPage = new DevExpress.XtraBars.BarButtonItem();
            this.NavMenuNextPage = new DevExpress.XtraBars.BarButtonItem();
            this.NavMenuLastPage = new DevExpress.XtraBars.BarButtonItem();
            this.ApplyButton = new DevExpress.XtraBars.BarButtonItem();
            this.RebuildDictionaryButton = new DevExpress.XtraBars.BarButtonItem();
            this.MainRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.RunPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ImportGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavMenuCurrPageTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavMenuPageCountTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 79);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.CategoryGrid);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.WordsGrid);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(611, 420);
            this.splitContainerControl1.SplitterPosition = 180;
            this.splitContainerControl1.TabIndex = 5;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // CategoryGrid
            // 
            this.CategoryGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.CategoryGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CategoryGrid.Location = new System.Drawing.Point(0, 0);
            this.CategoryGrid.MainView = this.CategoryGridView;
            this.CategoryGrid.Name = "CategoryGrid";
            this.CategoryGrid.Size = new System.Drawing.Size(180, 420);
            this.CategoryGrid.TabIndex = 0;
            this.CategoryGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.CategoryGridView});
            // 
            // CategoryGridView
            // 
            this.CategoryGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.CategoryColumn,
            this.CountColumn});
            this.CategoryGridView.GridControl = this.CategoryGrid;
            this.CategoryGridView.Name = "CategoryGridView";
            this.CategoryGridView.OptionsView.ShowGroupPanel = false;
            this.CategoryGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.CategoryColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.CategoryGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.CategoryGridView_FocusedRowChanged);
            // 
            // CategoryColumn
            // 
            this.CategoryColumn.Caption = "Category";
            this.CategoryColumn.FieldName = "Category";
            this.CategoryColumn.Name = "CategoryColumn";
            this.CategoryColumn.OptionsColumn.AllowFocus = false;
            this.CategoryColumn.Visible = true;
            this.CategoryColumn.VisibleIndex = 0;
            // 
            // CountColumn
            // 
            this.CountColumn.Caption = "#";
            this.CountColumn.FieldName = "Count";
            this.CountColumn.Name = "CountColumn";
            this.CountColumn.OptionsColumn.AllowFocus = false;
            this.CountColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.CountColumn.Visible = true;
            this.CountColumn.VisibleIndex = 1;
            this.CountColumn.Width = 49;
            // 
            // WordsGrid
            // 
            this.WordsGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.WordsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WordsGrid.Location = new System.Drawing.Point(0, 0);
            this.WordsGrid.MainView = this.WordsGridView;
            this.WordsGrid.Name = "WordsGrid";
            this.WordsGrid.Size = new System.Drawing.Size(426, 420);
            this.WordsGrid.TabIndex = 1;
            this.WordsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.WordsGridView});
            this.WordsGrid.MouseLeave += new System.EventHandler(this.WordsGrid_MouseLeave);
            this.WordsGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.WordsGrid_MouseMove);
            // 
            // WordsGridView
            // 
            this.WordsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.WordColumn,
            this.ReplacementColumn,
            this.DefinitionCountColumn,
            this.DefinitionsColumn});
            this.WordsGridView.GridControl = this.WordsGrid;
            this.WordsGridView.Name = "WordsGridView";
            this.WordsGridView.OptionsCustomization.AllowGroup = false;
            this.WordsGridView.OptionsDetail.EnableMasterViewMode = false;
            this.WordsGridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.WordsGridView.OptionsFilter.AllowMRUFilterList = false;
            this.WordsGridView.OptionsFilter.UseNewCustomFilterDialog = true;
            this.WordsGridView.OptionsSelection.MultiSelect = true;
            this.WordsGridView.OptionsView.ShowAutoFilterRow = true;
            this.WordsGridView.OptionsView.ShowGroupPanel = false;
            this.WordsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.WordsGridView_CustomDrawCell);
            this.WordsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.WordsGridView_SelectionChanged);
            this.WordsGridView.StartSorting += new System.EventHandler(this.WordsGridView_StartSorting);
            this.WordsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.WordsGridView_FocusedRowChanged);
            this.WordsGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.WordsGridView_CellValueChanged);
            this.WordsGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.WordsGridView_CellValueChanging);
            this.WordsGridView.ColumnFilterChanged += new System.EventHandler(this.WordsGridView_ColumnFilterChanged);
            this.WordsGridView.DoubleClick += new System.EventHandler(this.WordsGridView_DoubleClick);
            // 
            // WordColumn
            // 
            this.WordColumn.Caption = "Word";
            this.WordColumn.FieldName = "Word";
            this.WordColumn.Name = "WordColumn";
            this.WordColumn.OptionsColumn.AllowFocus = false;
            this.WordColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
            this.WordColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
            this.WordColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.WordColumn.Visible = true;
            this.WordColumn.VisibleIndex = 0;
            this.WordColumn.Width = 101;
            // 
            // ReplacementColumn
            // 
            this.ReplacementColumn.Caption = "Replacement";
            this.ReplacementColumn.FieldName = "Replacement";
            this.ReplacementColumn.Name = "ReplacementColumn";
            this.ReplacementColumn.Visible = true;
            this.ReplacementColumn.VisibleIndex = 1;
            this.ReplacementColumn.Width = 101;
            // 
            // DefinitionCountColumn
            // 
            this.DefinitionCountColumn.Caption = "Category count";
            this.DefinitionCountColumn.FieldName = "DefinitionCount";
            this.DefinitionCountColumn.Name = "DefinitionCountColumn";
            this.DefinitionCountColumn.OptionsColumn.AllowEdit = false;
            this.DefinitionCountColumn.Visible = true;
            this.DefinitionCountColumn.VisibleIndex = 2;
            this.DefinitionCountColumn.Width = 92;
            // 
            // DefinitionsColumn
            // 
            this.DefinitionsColumn.Caption = "Categories";
            this.DefinitionsColumn.FieldName = "Definitions";
            this.DefinitionsColumn.Name = "DefinitionsColumn";
            this.DefinitionsColumn.OptionsColumn.AllowEdit = false;
            this.DefinitionsColumn.Visible = true;
            this.DefinitionsColumn.VisibleIndex = 3;
            this.DefinitionsColumn.Width = 114;
            // 
            // ToolTipController
            // 
            this.ToolTipController.AutoPopDelay = 50000;
            this.ToolTipController.InitialDelay = 100;
            this.ToolTipController.ShowBeak = true;
            this.ToolTipController.ShowShadow = false;
            this.ToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.MenuNew,
            this.MenuEdit,
            this.MenuRemove,
            this.MenuExport,
            this.MenuImport,
            this.NavMenuFirstPage,
            this.NavMenuCurrPage,
            this.NavMenuPageCount,
            this.NavMenuPrevPage,
            this.NavMenuNextPage,
            this.NavMenuLastPage,
            this.ApplyButton,
            this.RebuildDictionaryButton});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 21;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.MainRibbonPage,
            this.ribbonPage1});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.NavMenuCurrPageTextEdit1,
            this.NavMenuPageCountTextEdit1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.OfficeUniversal;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(611, 79);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.Manager.UseAltKeyForMenu = false;
            // 
            // MenuNew
            // 
            this.MenuNew.Caption = "New";
            this.MenuNew.Glyph = global::BrivoRia.Properties.Resources.add2;
            this.MenuNew.Id = 4;
            this.MenuNew.Name = "MenuNew";
            toolTipTitleItem1.Text = "Create new vocabulary word";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.MenuNew.SuperTip = superToolTip1;
            this.MenuNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuNew_ItemClick);
            // 
            // MenuEdit
            // 
            this.MenuEdit.Caption = "Edit";
            this.MenuEdit.Glyph = global::BrivoRia.Properties.Resources.edit1;
            this.MenuEdit.Id = 8;
            this.MenuEdit.Name = "MenuEdit";
            toolTipTitleItem2.Text = "Edit vocabulary word";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.MenuEdit.SuperTip = superToolTip2;
            this.MenuEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuEdit_ItemClick);
            // 
            // MenuRemove
            // 
            this.MenuRemove.Caption = "Remove";
            this.MenuRemove.Glyph = global::BrivoRia.Properties.Resources.delete2;
            this.MenuRemove.Id = 9;
            this.MenuRemove.Name = "MenuRemove";
            this.MenuRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuRemove_ItemClick);
            // 
            // MenuExport
            // 
            this.MenuExport.Caption = "Export";
            this.MenuExport.Glyph = global::BrivoRia.Properties.Resources.export_161;
            this.MenuExport.Id = 10;
            this.MenuExport.Name = "MenuExport";
            toolTipTitleItem3.Text = "Export vocabulary word list";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Export vocabulary words by categories";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem1);
            this.MenuExport.SuperTip = superToolTip3;
            this.MenuExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuExport_ItemClick);
            // 
            // MenuImport
            // 
            this.MenuImport.Caption = "Import";
            this.MenuImport.Glyph = global::BrivoRia.Properties.Resources.import_161;
            this.MenuImport.Id = 11;
            this.MenuImport.Name = "MenuImport";
            toolTipTitleItem4.Text = "Import vocabulary words";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.MenuImport.SuperTip = superToolTip4;
            this.MenuImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuImport_ItemClick);
            // 
            // NavMenuFirstPage
            // 
            this.NavMenuFirstPage.Caption = "First Page";
            this.NavMenuFirstPage.Glyph = global::BrivoRia.Properties.Resources.navigate_beginning;
            this.NavMenuFirstPage.Id = 12;
            this.NavMenuFirstPage.Name = "NavMenuFirstPage";
            this.NavMenuFirstPage.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.NavMenuFirstPage.SmallWithoutTextWidth = 22;
            toolTipTitleItem5.Text = "Go To First Page";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.NavMenuFirstPage.SuperTip = superToolTip5;
            this.NavMenuFirstPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NavMenuFirstPage_ItemClick);
            // 
            // NavMenuCurrPage
            // 
            this.NavMenuCurrPage.Caption = "CurrentPage";
            this.NavMenuCurrPage.Edit = this.NavMenuCurrPageTextEdit1;
            this.NavMenuCurrPage.Id = 13;
            this.NavMenuCurrPage.Name = "NavMenuCurrPage";
            this.NavMenuCurrPage.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.NavMenuCurrPage.EditValueChanged += new System.EventHandler(this.NavMenuCurrPage_EditValueChanged);
            // 
            // NavMenuCurrPageTextEdit1
            // 
            this.NavMenuCurrPageTextEdit1.AutoHeight = false;
            this.NavMenuCurrPageTextEdit1.Name = "NavMenuCurrPageTextEdit1";
            // 
            // NavMenuPageCount
            // 
            this.NavMenuPageCount.Caption = "NavBarPageCount";
            this.NavMenuPageCount.Edit = this.NavMenuPageCountTextEdit1;
            this.NavMenuPageCount.Enabled = false;
            this.NavMenuPageCount.Id = 14;
            this.NavMenuPageCount.Name = "NavMenuPageCount";
            this.NavMenuPageCount.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // NavMenuPageCountTextEdit1
            // 
            this.NavMenuPageCountTextEdit1.AutoHeight = false;
            this.NavMenuPageCountTextEdit1.Name = "NavMenuPageCountTextEdit1";
            // 
            // NavMenuPrevPage
            // 
            this.NavMenuPrevPage.Caption = "Prev Page";
            this.NavMenuPrevPage.Glyph = global::BrivoRia.Properties.Resources.navigate_left;
            this.NavMenuPrevPage.Id = 15;
            this.NavMenuPrevPage.Name = "NavMenuPrevPage";
            this.NavMenuPrevPage.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.NavMenuPrevPage.SmallWithoutTextWidth = 22;
            toolTipTitleItem6.Text = "Go To Previous Page";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.NavMenuPrevPage.SuperTip = superToolTip6;
            this.NavMenuPrevPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NavMenuPrevPage_ItemClick);
            // 
            // NavMenuNextPage
            // 
            this.NavMenuNextPage.Caption = "Next Page";
            this.NavMenuNextPage.Glyph = global::BrivoRia.Properties.Resources.navigate_right;
            this.NavMenuNextPage.Id = 16;
            this.NavMenuNextPage.Name = "NavMenuNextPage";
            this.NavMenuNextPage.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.NavMenuNextPage.SmallWithoutTextWidth = 22;
            toolTipTitleItem7.Text = "Go To Next Page";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.NavMenuNextPage.SuperTip = superToolTip7;
            this.NavMenuNextPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NavMenuNextPage_ItemClick);
            // 
            // NavMenuLastPage
            // 
            this.NavMenuLastPage.Caption = "Last Page";
            this.NavMenuLastPage.Glyph = global::BrivoRia.Properties.Resources.navigate_end;
            this.NavMenuLastPage.Id = 17;
            this.NavMenuLastPage.Name = "NavMenuLastPage";
            this.NavMenuLastPage.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.NavMenuLastPage.SmallWithoutTextWidth = 22;
            toolTipTitleItem8.Text = "Go To Last Page";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.NavMenuLastPage.SuperTip = superToolTip8;
            this.NavMenuLastPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NavMenuLastPage_ItemClick);
            // 
            // ApplyButton
            // 
            this.ApplyButton.Caption = "Apply";
            this.ApplyButton.Enabled = false;
            this.ApplyButton.Glyph = global::BrivoRia.Properties.Resources.apply_16;
            this.ApplyButton.Id = 18;
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem9.Text = "Apply changes";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Press to Apply to store data into database.";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem2);
            this.ApplyButton.SuperTip = superToolTip9;
            this.ApplyButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyButton_ItemClick);
            // 
            // RebuildDictionaryButton
            // 
            this.RebuildDictionaryButton.Caption = "Regenerate dictionary";
            this.RebuildDictionaryButton.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.RebuildDictionaryButton.Glyph = global::BrivoRia.Properties.Resources.refresh1;
            this.RebuildDictionaryButton.Id = 20;
            this.RebuildDictionaryButton.Name = "RebuildDictionaryButton";
            this.RebuildDictionaryButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            toolTipTitleItem10.Text = "Regenerate dictionary for UNSPCS mode";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Press this buttong if a vocabulary wasn't calculated correctly for current project. Option is available only for UNSPCS mode.";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem3);
            this.RebuildDictionaryButton.SuperTip = superToolTip10;
            this.RebuildDictionaryButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RebuildDictionaryButton_ItemClick);
            // 
            // MainRibbonPage
            // 
            this.MainRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.RunPageGroup,
            this.ribbonPageGroup3,
            this.ribbonPageGroup4});
            this.MainRibbonPage.Name = "MainRibbonPage";
            this.MainRibbonPage.Text = "Main";
            // 
            // RunPageGroup
            // 
            this.RunPageGroup.ItemLinks.Add(this.MenuNew);
            this.RunPageGroup.ItemLinks.Add(this.MenuEdit);
            this.RunPageGroup.ItemLinks.Add(this.MenuRemove);
            this.RunPageGroup.Name = "RunPageGroup";
            this.RunPageGroup.ShowCaptionButton = false;
            this.RunPageGroup.Text = "Edit";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.NavMenuFirstPage);
            this.ribbonPageGroup3.ItemLinks.Add(this.NavMenuPrevPage);
            this.ribbonPageGroup3.ItemLinks.Add(this.NavMenuCurrPage);
            this.ribbonPageGroup3.ItemLinks.Add(this.NavMenuPageCount);
            this.ribbonPageGroup3.ItemLinks.Add(this.NavMenuNextPage);
            this.ribbonPageGroup3.ItemLinks.Add(this.NavMenuLastPage);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.ShowCaptionButton = false;
            this.ribbonPageGroup3.Text = "Paging";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.ApplyButton);
            this.ribbonPageGroup4.ItemLinks.Add(this.RebuildDictionaryButton);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.ShowCaptionButton = false;
            this.ribbonPageGroup4.Text = "Apply";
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
            this.ImportGroup.ItemLinks.Add(this.MenuExport);
            this.ImportGroup.ItemLinks.Add(this.MenuImport);
            this.ImportGroup.Name = "ImportGroup";
            this.ImportGroup.Text = "Import/Export";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.MenuNew);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "New";
            // 
            // VocabularyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "VocabularyControl";
            this.Size = new System.Drawing.Size(611, 499);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CategoryGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavMenuCurrPageTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavMenuPageCountTextEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraGrid.GridControl CategoryGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView CategoryGridView;
        private DevExpress.XtraGrid.Columns.GridColumn CategoryColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CountColumn;
        private DevExpress.XtraGrid.GridControl WordsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView WordsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn WordColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ReplacementColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DefinitionCountColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DefinitionsColumn;
        private DevExpress.Utils.ToolTipController ToolTipController;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem MenuNew;
        private DevExpress.XtraBars.Ribbon.RibbonPage MainRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup RunPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ImportGroup;
        private DevExpress.XtraBars.BarButtonItem MenuEdit;
        private DevExpress.XtraBars.BarButtonItem MenuRemove;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem MenuExport;
        private DevExpress.XtraBars.BarButtonItem MenuImport;
        private DevExpress.XtraBars.BarButtonItem NavMenuFirstPage;
        private DevExpress.XtraBars.BarEditItem NavMenuCurrPage;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit NavMenuCurrPageTextEdit1;
        private DevExpress.XtraBars.BarEditItem NavMenuPageCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit NavMenuPageCountTextEdit1;
        private DevExpress.XtraBars.BarButtonItem NavMenuPrevPage;
        private DevExpress.XtraBars.BarButtonItem NavMenuNextPage;
        private DevExpress.XtraBars.BarButtonItem NavMenuLastPage;
        private DevExpress.XtraBars.BarButtonItem ApplyButton;
        private DevExpress.XtraBars.BarButtonItem RebuildDictionaryButton;
    }
}
