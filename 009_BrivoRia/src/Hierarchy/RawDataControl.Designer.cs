namespace BrivoRia.Hierarchy
{
    partial class RawDataControl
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
            this.components = new System.ComponentModel.Container();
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
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition3 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition4 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition5 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition6 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.DefinitionCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IsDefinitionMatchColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ApprovalStatusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.NavigationBar = new DevExpress.XtraBars.Bar();
            this.NavMenuFirstPage = new DevExpress.XtraBars.BarButtonItem();
            this.NavMenuPrevPage = new DevExpress.XtraBars.BarButtonItem();
            this.NavMenuCurrPage = new DevExpress.XtraBars.BarEditItem();
            this.NavMenuCurrPageTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.NavMenuPageCount = new DevExpress.XtraBars.BarEditItem();
            this.NavMenuPageCountTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.NavMenuNextPage = new DevExpress.XtraBars.BarButtonItem();
            this.NavMenuLastPage = new DevExpress.XtraBars.BarButtonItem();
            this.ProcessedProgressBar = new DevExpress.XtraBars.BarEditItem();
            this.ProcessedProgressBarRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.ClassifiedProgressBarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.ClassificateQualityProgressBarEditRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.AttributesScoreQualityProgressBarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.AttributesScoreQualityProgressBarEditRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.MenuRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.EditButton = new DevExpress.XtraBars.BarButtonItem();
            this.PreviewTreeButton = new DevExpress.XtraBars.BarButtonItem();
            this.MenuRefreshScores = new DevExpress.XtraBars.BarSubItem();
            this.MenuRefreshAllScores = new DevExpress.XtraBars.BarButtonItem();
            this.MenuRefreshCurrentPage = new DevExpress.XtraBars.BarButtonItem();
            this.MatchingData = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ApproveButton = new DevExpress.XtraBars.BarButtonItem();
            this.ApproveAllButton = new DevExpress.XtraBars.BarSubItem();
            this.ApproveCurrentPage = new DevExpress.XtraBars.BarButtonItem();
            this.ApproveAllButton2 = new DevExpress.XtraBars.BarButtonItem();
            this.DisapproveButton = new DevExpress.XtraBars.BarButtonItem();
            this.DisapproveAllSubMenu = new DevExpress.XtraBars.BarSubItem();
            this.DisapproveCurrentPage = new DevExpress.XtraBars.BarButtonItem();
            this.DisapproveAll = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barToggleSwitchItem1 = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.barToggleSwitchItem2 = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ColoredRichTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.MenuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removePrefferedDefinitionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setPreferredDefinitionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Grid = new DevExpress.XtraGrid.GridControl();
            this.MainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColoredRepresentationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemNumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SourceColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UserColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ApproveDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BestDefinitionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DefinitionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ScoreColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ScoreProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.GalbeRelScoreColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AttributeScoreProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.HyperlinkColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.HyperlinkEditRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.PictureColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.PrefferedDefinitionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CreateDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.NotesColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OriginalDataColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PictureLinkColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ProductItemTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SourceTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.RowSelectorCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.NavMenuCurrPageTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavMenuPageCountTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessedProgressBarRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClassificateQualityProgressBarEditRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributesScoreQualityProgressBarEditRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColoredRichTextEdit)).BeginInit();
            this.ContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScoreProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeScoreProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HyperlinkEditRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowSelectorCheckEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // DefinitionCountColumn
            // 
            this.DefinitionCountColumn.Caption = "# Categories";
            this.DefinitionCountColumn.FieldName = "DefinitionCount";
            this.DefinitionCountColumn.Name = "DefinitionCountColumn";
            this.DefinitionCountColumn.OptionsColumn.AllowEdit = false;
            this.DefinitionCountColumn.OptionsColumn.AllowFocus = false;
            this.DefinitionCountColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.DefinitionCountColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.DefinitionCountColumn.Visible = true;
            this.DefinitionCountColumn.VisibleIndex = 7;
            this.DefinitionCountColumn.Width = 34;
            // 
            // IsDefinitionMatchColumn
            // 
            this.IsDefinitionMatchColumn.Caption = " Pref = Current Category";
            this.IsDefinitionMatchColumn.FieldName = "IsDefinitionMatch";
            this.IsDefinitionMatchColumn.Name = "IsDefinitionMatchColumn";
            this.IsDefinitionMatchColumn.OptionsColumn.AllowEdit = false;
            // 
            // ApprovalStatusColumn
            // 
            this.ApprovalStatusColumn.Caption = "Status";
            this.ApprovalStatusColumn.FieldName = "ApproveStatusName";
            this.ApprovalStatusColumn.FieldNameSortGroup = "ApproveStatus";
            this.ApprovalStatusColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.ApprovalStatusColumn.Name = "ApprovalStatusColumn";
            this.ApprovalStatusColumn.OptionsColumn.AllowEdit = false;
            this.ApprovalStatusColumn.OptionsColumn.ReadOnly = true;
            this.ApprovalStatusColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ApprovalStatusColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.ApprovalStatusColumn.Visible = true;
            this.ApprovalStatusColumn.VisibleIndex = 3;
            this.ApprovalStatusColumn.Width = 38;
            // 
            // NavigationBar
            // 
            this.NavigationBar.BarName = "Tools";
            this.NavigationBar.DockCol = 0;
            this.NavigationBar.DockRow = 0;
            this.NavigationBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.NavigationBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.NavMenuFirstPage),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.NavMenuPrevPage, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.NavMenuCurrPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.NavMenuPageCount),
            new DevExpress.XtraBars.LinkPersistInfo(this.NavMenuNextPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.NavMenuLastPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.ProcessedProgressBar),
            new DevExpress.XtraBars.LinkPersistInfo(((DevExpress.XtraBars.BarLinkUserDefines)((DevExpress.XtraBars.BarLinkUserDefines.PaintStyle | DevExpress.XtraBars.BarLinkUserDefines.Width))), this.ClassifiedProgressBarEditItem, "", true, true, true, 111, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(((DevExpress.XtraBars.BarLinkUserDefines)((DevExpress.XtraBars.BarLinkUserDefines.PaintStyle | DevExpress.XtraBars.BarLinkUserDefines.Width))), this.AttributesScoreQualityProgressBarEditItem, "", true, true, true, 111, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.MenuRefresh, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.EditButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.PreviewTreeButton),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.MenuRefreshScores, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.MatchingData),
            new DevExpress.XtraBars.LinkPersistInfo(this.ApproveButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ApproveAllButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.DisapproveButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.DisapproveAllSubMenu)});
            this.NavigationBar.OptionsBar.AllowQuickCustomization = false;
            this.NavigationBar.OptionsBar.DisableClose = true;
            this.NavigationBar.OptionsBar.DisableCustomization = true;
            this.NavigationBar.OptionsBar.DrawDragBorder = false;
            this.NavigationBar.OptionsBar.DrawSizeGrip = true;
            this.NavigationBar.OptionsBar.MultiLine = true;
            this.NavigationBar.OptionsBar.UseWholeRow = true;
            this.NavigationBar.Text = "Tools";
            // 
            // NavMenuFirstPage
            // 
            this.NavMenuFirstPage.Caption = "First Page";
            this.NavMenuFirstPage.Glyph = global::BrivoRia.Properties.Resources.navigate_beginning;
            this.NavMenuFirstPage.Id = 0;
            this.NavMenuFirstPage.Name = "NavMenuFirstPage";
            toolTipTitleItem1.Text = "Go To First Page";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.NavMenuFirstPage.SuperTip = superToolTip1;
            this.NavMenuFirstPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NavMenuFirstPage_ItemClick);
            // 
            // NavMenuPrevPage
            // 
            this.NavMenuPrevPage.Caption = "Prev Page";
            this.NavMenuPrevPage.Glyph = global::BrivoRia.Properties.Resources.navigate_left;
            this.NavMenuPrevPage.Id = 1;
            this.NavMenuPrevPage.Name = "NavMenuPrevPage";
            toolTipTitleItem2.Text = "Go To Previous Page";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.NavMenuPrevPage.SuperTip = superToolTip2;
            this.NavMenuPrevPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NavMenuPrevPage_ItemClick);
            // 
            // NavMenuCurrPage
            // 
            this.NavMenuCurrPage.Caption = "Current page";
            this.NavMenuCurrPage.Edit = this.NavMenuCurrPageTextEdit;
            this.NavMenuCurrPage.Id = 9;
            this.NavMenuCurrPage.Name = "NavMenuCurrPage";
            this.NavMenuCurrPage.EditValueChanged += new System.EventHandler(this.NavMenuCurrPage_EditValueChanged);
            // 
            // NavMenuCurrPageTextEdit
            // 
            this.NavMenuCurrPageTextEdit.AutoHeight = false;
            this.NavMenuCurrPageTextEdit.Name = "NavMenuCurrPageTextEdit";
            // 
            // NavMenuPageCount
            // 
            this.NavMenuPageCount.Caption = "Total pages";
            this.NavMenuPageCount.Edit = this.NavMenuPageCountTextEdit;
            this.NavMenuPageCount.Enabled = false;
            this.NavMenuPageCount.Id = 10;
            this.NavMenuPageCount.Name = "NavMenuPageCount";
            // 
            // NavMenuPageCountTextEdit
            // 
            this.NavMenuPageCountTextEdit.AutoHeight = false;
            this.NavMenuPageCountTextEdit.Name = "NavMenuPageCountTextEdit";
            // 
            // NavMenuNextPage
            // 
            this.NavMenuNextPage.Caption = "Next Page";
            this.NavMenuNextPage.Glyph = global::BrivoRia.Properties.Resources.navigate_right;
            this.NavMenuNextPage.Id = 6;
            this.NavMenuNextPage.Name = "NavMenuNextPage";
            toolTipTitleItem3.Text = "Go To Next Page";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.NavMenuNextPage.SuperTip = superToolTip3;
            this.NavMenuNextPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NavMenuNextPage_ItemClick);
            // 
            // NavMenuLastPage
            // 
            this.NavMenuLastPage.Caption = "Last Page";
            this.NavMenuLastPage.Glyph = global::BrivoRia.Properties.Resources.navigate_end;
            this.NavMenuLastPage.Id = 7;
            this.NavMenuLastPage.Name = "NavMenuLastPage";
            toolTipTitleItem4.Text = "Go To Last Page";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.NavMenuLastPage.SuperTip = superToolTip4;
            this.NavMenuLastPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NavMenuLastPage_ItemClick);
            // 
            // ProcessedProgressBar
            // 
            this.ProcessedProgressBar.Caption = "Processed:";
            this.ProcessedProgressBar.Edit = this.ProcessedProgressBarRepositoryItem;
            this.ProcessedProgressBar.EditValue = "50";
            this.ProcessedProgressBar.Id = 40;
            this.ProcessedProgressBar.Name = "ProcessedProgressBar";
            this.ProcessedProgressBar.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // ProcessedProgressBarRepositoryItem
            // 
            this.ProcessedProgressBarRepositoryItem.Appearance.ForeColor = System.Drawing.Color.Black;
            this.ProcessedProgressBarRepositoryItem.Appearance.ForeColor2 = System.Drawing.Color.Black;
            this.ProcessedProgressBarRepositoryItem.EndColor = System.Drawing.Color.Green;
            this.ProcessedProgressBarRepositoryItem.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.ProcessedProgressBarRepositoryItem.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ProcessedProgressBarRepositoryItem.Name = "ProcessedProgressBarRepositoryItem";
            this.ProcessedProgressBarRepositoryItem.PercentView = false;
            this.ProcessedProgressBarRepositoryItem.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.ProcessedProgressBarRepositoryItem.ShowTitle = true;
            this.ProcessedProgressBarRepositoryItem.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ProcessedProgressBarRepositoryItem.Step = 1;
            // 
            // ClassifiedProgressBarEditItem
            // 
            this.ClassifiedProgressBarEditItem.Caption = "Harmonized:";
            this.ClassifiedProgressBarEditItem.Edit = this.ClassificateQualityProgressBarEditRepositoryItem;
            this.ClassifiedProgressBarEditItem.EditValue = "80";
            this.ClassifiedProgressBarEditItem.Id = 12;
            this.ClassifiedProgressBarEditItem.Name = "ClassifiedProgressBarEditItem";
            // 
            // ClassificateQualityProgressBarEditRepositoryItem
            // 
            this.ClassificateQualityProgressBarEditRepositoryItem.Appearance.ForeColor = System.Drawing.Color.Black;
            this.ClassificateQualityProgressBarEditRepositoryItem.Appearance.ForeColor2 = System.Drawing.Color.Black;
            this.ClassificateQualityProgressBarEditRepositoryItem.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.ClassificateQualityProgressBarEditRepositoryItem.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.ClassificateQualityProgressBarEditRepositoryItem.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ClassificateQualityProgressBarEditRepositoryItem.Name = "ClassificateQualityProgressBarEditRepositoryItem";
            this.ClassificateQualityProgressBarEditRepositoryItem.PercentView = false;
            this.ClassificateQualityProgressBarEditRepositoryItem.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.ClassificateQualityProgressBarEditRepositoryItem.ShowTitle = true;
            this.ClassificateQualityProgressBarEditRepositoryItem.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.ClassificateQualityProgressBarEditRepositoryItem.Step = 1;
            // 
            // AttributesScoreQualityProgressBarEditItem
            // 
            this.AttributesScoreQualityProgressBarEditItem.Caption = "Atribute quality:";
            this.AttributesScoreQualityProgressBarEditItem.Edit = this.AttributesScoreQualityProgressBarEditRepositoryItem;
            this.AttributesScoreQualityProgressBarEditItem.EditValue = "80";
            this.AttributesScoreQualityProgressBarEditItem.Id = 12;
            this.AttributesScoreQualityProgressBarEditItem.Name = "AttributesScoreQualityProgressBarEditItem";
            // 
            // AttributesScoreQualityProgressBarEditRepositoryItem
            // 
            this.AttributesScoreQualityProgressBarEditRepositoryItem.Appearance.ForeColor = System.Drawing.Color.Black;
            this.AttributesScoreQualityProgressBarEditRepositoryItem.Appearance.ForeColor2 = System.Drawing.Color.Black;
            this.AttributesScoreQualityProgressBarEditRepositoryItem.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.AttributesScoreQualityProgressBarEditRepositoryItem.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.AttributesScoreQualityProgressBarEditRepositoryItem.LookAndFeel.UseDefaultLookAndFeel = false;
            this.AttributesScoreQualityProgressBarEditRepositoryItem.Name = "AttributesScoreQualityProgressBarEditRepositoryItem";
            this.AttributesScoreQualityProgressBarEditRepositoryItem.PercentView = false;
            this.AttributesScoreQualityProgressBarEditRepositoryItem.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.AttributesScoreQualityProgressBarEditRepositoryItem.ShowTitle = true;
            this.AttributesScoreQualityProgressBarEditRepositoryItem.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.AttributesScoreQualityProgressBarEditRepositoryItem.Step = 1;
            // 
            // MenuRefresh
            // 
            this.MenuRefresh.Caption = "Refresh";
            this.MenuRefresh.Glyph = global::BrivoRia.Properties.Resources.refresh1;
            this.MenuRefresh.Id = 13;
            this.MenuRefresh.Name = "MenuRefresh";
            toolTipTitleItem5.Text = "Refresh classified";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Recalculate classification statistics.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem1);
            this.MenuRefresh.SuperTip = superToolTip5;
            this.MenuRefresh.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // EditButton
            // 
            this.EditButton.Caption = "Edit";
            this.EditButton.Glyph = global::BrivoRia.Properties.Resources.edit1;
            this.EditButton.Id = 33;
            this.EditButton.Name = "EditButton";
            this.EditButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.EditButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditButton_ItemClick);
            // 
            // PreviewTreeButton
            // 
            this.PreviewTreeButton.Caption = "Preview Record";
            this.PreviewTreeButton.Glyph = global::BrivoRia.Properties.Resources.zoom_16x16;
            this.PreviewTreeButton.Id = 47;
            this.PreviewTreeButton.LargeGlyph = global::BrivoRia.Properties.Resources.zoom_32x32;
            this.PreviewTreeButton.Name = "PreviewTreeButton";
            this.PreviewTreeButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.PreviewTreeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PreviewTreeButton_ItemClick);
            // 
            // MenuRefreshScores
            // 
            this.MenuRefreshScores.Caption = "Refresh Categories";
            this.MenuRefreshScores.Glyph = global::BrivoRia.Properties.Resources.refresh1;
            this.MenuRefreshScores.Id = 15;
            this.MenuRefreshScores.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuRefreshAllScores),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuRefreshCurrentPage)});
            this.MenuRefreshScores.Name = "MenuRefreshScores";
            toolTipTitleItem6.Text = "Refresh scores";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Allows to refresh score column of current page";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem2);
            this.MenuRefreshScores.SuperTip = superToolTip6;
            // 
            // MenuRefreshAllScores
            // 
            this.MenuRefreshAllScores.Caption = "All";
            this.MenuRefreshAllScores.Id = 16;
            this.MenuRefreshAllScores.Name = "MenuRefreshAllScores";
            this.MenuRefreshAllScores.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuRefreshAllScores_ItemClick);
            // 
            // MenuRefreshCurrentPage
            // 
            this.MenuRefreshCurrentPage.Caption = "Current Page";
            this.MenuRefreshCurrentPage.Id = 17;
            this.MenuRefreshCurrentPage.Name = "MenuRefreshCurrentPage";
            this.MenuRefreshCurrentPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuRefreshScores_ItemClick);
            // 
            // MatchingData
            // 
            this.MatchingData.Caption = "WorkData";
            this.MatchingData.Edit = this.repositoryItemComboBox1;
            this.MatchingData.EditValue = "All data";
            this.MatchingData.EditWidth = 102;
            this.MatchingData.Id = 37;
            this.MatchingData.Name = "MatchingData";
            toolTipTitleItem7.Text = "Selected data to work";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.MatchingData.SuperTip = superToolTip7;
            this.MatchingData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "All data",
            "Current page",
            "Filtered data"});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // ApproveButton
            // 
            this.ApproveButton.Caption = "Approve";
            this.ApproveButton.Glyph = global::BrivoRia.Properties.Resources.apply_16;
            this.ApproveButton.Id = 31;
            this.ApproveButton.Name = "ApproveButton";
            this.ApproveButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ApproveButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApproveButton_ItemClick);
            // 
            // ApproveAllButton
            // 
            this.ApproveAllButton.Caption = "Approve All";
            this.ApproveAllButton.Glyph = global::BrivoRia.Properties.Resources.apply_16;
            this.ApproveAllButton.Id = 29;
            this.ApproveAllButton.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ApproveCurrentPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.ApproveAllButton2)});
            this.ApproveAllButton.Name = "ApproveAllButton";
            this.ApproveAllButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // ApproveCurrentPage
            // 
            this.ApproveCurrentPage.Caption = "Approve Current Page";
            this.ApproveCurrentPage.Glyph = global::BrivoRia.Properties.Resources.apply_16;
            this.ApproveCurrentPage.Id = 30;
            this.ApproveCurrentPage.Name = "ApproveCurrentPage";
            this.ApproveCurrentPage.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ApproveCurrentPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApproveCurrentPageButton_ItemClick);
            // 
            // ApproveAllButton2
            // 
            this.ApproveAllButton2.Caption = "Approve All";
            this.ApproveAllButton2.Glyph = global::BrivoRia.Properties.Resources.apply_16;
            this.ApproveAllButton2.Id = 32;
            this.ApproveAllButton2.Name = "ApproveAllButton2";
            this.ApproveAllButton2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApproveAllButton_ItemClick);
            // 
            // DisapproveButton
            // 
            this.DisapproveButton.Caption = "Disapprove";
            this.DisapproveButton.Glyph = global::BrivoRia.Properties.Resources.remove_16;
            this.DisapproveButton.Id = 41;
            this.DisapproveButton.Name = "DisapproveButton";
            this.DisapproveButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.DisapproveButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DisapproveButton_ItemClick);
            // 
            // DisapproveAllSubMenu
            // 
            this.DisapproveAllSubMenu.Caption = "Disapprove All";
            this.DisapproveAllSubMenu.Glyph = global::BrivoRia.Properties.Resources.remove_16;
            this.DisapproveAllSubMenu.Id = 44;
            this.DisapproveAllSubMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.DisapproveCurrentPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.DisapproveAll)});
            this.DisapproveAllSubMenu.Name = "DisapproveAllSubMenu";
            this.DisapproveAllSubMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // DisapproveCurrentPage
            // 
            this.DisapproveCurrentPage.Caption = "Disapprove Current Page";
            this.DisapproveCurrentPage.Glyph = global::BrivoRia.Properties.Resources.remove_16;
            this.DisapproveCurrentPage.Id = 45;
            this.DisapproveCurrentPage.Name = "DisapproveCurrentPage";
            this.DisapproveCurrentPage.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.DisapproveCurrentPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DisapproveCurrentPageButton_ItemClick);
            // 
            // DisapproveAll
            // 
            this.DisapproveAll.Caption = "Disapprove All";
            this.DisapproveAll.Glyph = global::BrivoRia.Properties.Resources.remove_16;
            this.DisapproveAll.Id = 46;
            this.DisapproveAll.Name = "DisapproveAll";
            this.DisapproveAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.DisapproveAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DisapproveAllButton_ItemClick);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 107);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 287);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 394);
            this.barDockControlBottom.Size = new System.Drawing.Size(801, 0);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(801, 107);
            // 
            // BarManager
            // 
            this.BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.NavigationBar});
            this.BarManager.DockControls.Add(this.barDockControlTop);
            this.BarManager.DockControls.Add(this.barDockControlBottom);
            this.BarManager.DockControls.Add(this.barDockControlLeft);
            this.BarManager.DockControls.Add(this.barDockControlRight);
            this.BarManager.Form = this;
            this.BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.NavMenuFirstPage,
            this.NavMenuPrevPage,
            this.NavMenuNextPage,
            this.NavMenuLastPage,
            this.NavMenuCurrPage,
            this.NavMenuPageCount,
            this.ClassifiedProgressBarEditItem,
            this.AttributesScoreQualityProgressBarEditItem,
            this.MenuRefresh,
            this.MenuRefreshScores,
            this.MenuRefreshAllScores,
            this.MenuRefreshCurrentPage,
            this.ApproveAllButton,
            this.ApproveCurrentPage,
            this.ApproveButton,
            this.ApproveAllButton2,
            this.EditButton,
            this.barToggleSwitchItem1,
            this.barCheckItem1,
            this.barToggleSwitchItem2,
            this.MatchingData,
            this.barEditItem1,
            this.barEditItem2,
            this.ProcessedProgressBar,
            this.DisapproveButton,
            this.DisapproveAllSubMenu,
            this.DisapproveCurrentPage,
            this.DisapproveAll,
            this.PreviewTreeButton});
            this.BarManager.MaxItemId = 48;
            this.BarManager.MdiMenuMergeStyle = DevExpress.XtraBars.BarMdiMenuMergeStyle.Never;
            this.BarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.NavMenuCurrPageTextEdit,
            this.NavMenuPageCountTextEdit,
            this.ClassificateQualityProgressBarEditRepositoryItem,
            this.AttributesScoreQualityProgressBarEditRepositoryItem,
            this.repositoryItemComboBox1,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.ProcessedProgressBarRepositoryItem});
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(801, 107);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 287);
            // 
            // barToggleSwitchItem1
            // 
            this.barToggleSwitchItem1.Caption = "data";
            this.barToggleSwitchItem1.Id = 34;
            this.barToggleSwitchItem1.Name = "barToggleSwitchItem1";
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Caption = "da";
            this.barCheckItem1.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.AfterText;
            this.barCheckItem1.Id = 35;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // barToggleSwitchItem2
            // 
            this.barToggleSwitchItem2.Caption = "hdfh";
            this.barToggleSwitchItem2.Id = 36;
            this.barToggleSwitchItem2.Name = "barToggleSwitchItem2";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "barEditItem1";
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 38;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barEditItem2
            // 
            this.barEditItem2.Caption = "barEditItem2";
            this.barEditItem2.Edit = this.repositoryItemTextEdit2;
            this.barEditItem2.Id = 39;
            this.barEditItem2.Name = "barEditItem2";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // ColoredRichTextEdit
            // 
            this.ColoredRichTextEdit.AcceptsTab = true;
            this.ColoredRichTextEdit.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ColoredRichTextEdit.Appearance.Options.UseFont = true;
            this.ColoredRichTextEdit.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this.ColoredRichTextEdit.EncodingWebName = "utf-8";
            this.ColoredRichTextEdit.Name = "ColoredRichTextEdit";
            this.ColoredRichTextEdit.OptionsVerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.ColoredRichTextEdit.ShowCaretInReadOnly = false;
            this.ColoredRichTextEdit.Modified += new System.EventHandler(this.ColoredRichTextEdit_Modified);
            this.ColoredRichTextEdit.Leave += new System.EventHandler(this.ColoredRichTextEdit_Leave);
            // 
            // MenuSearch
            // 
            this.MenuSearch.Image = global::BrivoRia.Properties.Resources.GoogleSearch;
            this.MenuSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuSearch.ImageTransparentColor = System.Drawing.Color.White;
            this.MenuSearch.Name = "MenuSearch";
            this.MenuSearch.Size = new System.Drawing.Size(286, 26);
            this.MenuSearch.Text = "Search";
            this.MenuSearch.Click += new System.EventHandler(this.MenuSearch_Click);
            // 
            // ContextMenu
            // 
            this.ContextMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSearch,
            this.removePrefferedDefinitionToolStripMenuItem,
            this.setPreferredDefinitionMenuItem});
            this.ContextMenu.Name = "ContextMenu";
            this.ContextMenu.Size = new System.Drawing.Size(287, 82);
            this.ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Opening);
            // 
            // removePrefferedDefinitionToolStripMenuItem
            // 
            this.removePrefferedDefinitionToolStripMenuItem.Name = "removePrefferedDefinitionToolStripMenuItem";
            this.removePrefferedDefinitionToolStripMenuItem.Size = new System.Drawing.Size(286, 26);
            this.removePrefferedDefinitionToolStripMenuItem.Text = "Remove Preferred Category";
            this.removePrefferedDefinitionToolStripMenuItem.Click += new System.EventHandler(this.removePrefferedDefinitionToolStripMenuItem_Click);
            // 
            // setPreferredDefinitionMenuItem
            // 
            this.setPreferredDefinitionMenuItem.Name = "setPreferredDefinitionMenuItem";
            this.setPreferredDefinitionMenuItem.Size = new System.Drawing.Size(286, 26);
            this.setPreferredDefinitionMenuItem.Text = " Set Current Category As Preferred";
            this.setPreferredDefinitionMenuItem.Click += new System.EventHandler(this.setPreferredDefinitionMenuItem_Click);
            // 
            // Grid
            // 
            this.Grid.ContextMenuStrip = this.ContextMenu;
            this.Grid.Cursor = System.Windows.Forms.Cursors.Default;
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid.Location = new System.Drawing.Point(0, 107);
            this.Grid.MainView = this.MainView;
            this.Grid.Name = "Grid";
            this.Grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ScoreProgressBar,
            this.ColoredRichTextEdit,
            this.SourceTextEditor,
            this.HyperlinkEditRepositoryItem,
            this.RepositoryItemPictureEdit,
            this.RowSelectorCheckEdit,
            this.AttributeScoreProgressBar});
            this.Grid.Size = new System.Drawing.Size(801, 287);
            this.Grid.TabIndex = 10;
            this.Grid.ToolTipController = this.ToolTipController;
            this.Grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.MainView});
            // 
            // MainView
            // 
            this.MainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColoredRepresentationColumn,
            this.ItemNumberColumn,
            this.SourceColumn,
            this.ApprovalStatusColumn,
            this.UserColumn,
            this.ApproveDateColumn,
            this.DefinitionCountColumn,
            this.BestDefinitionColumn,
            this.DefinitionColumn,
            this.ScoreColumn,
            this.GalbeRelScoreColumn,
            this.HyperlinkColumn,
            this.PictureColumn,
            this.PrefferedDefinitionColumn,
            this.IsDefinitionMatchColumn,
            this.CreateDateColumn,
            this.NotesColumn,
            this.OriginalDataColumn,
            this.PictureLinkColumn,
            this.ProductItemTypeColumn});
            this.MainView.FooterPanelHeight = 0;
            styleFormatCondition1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.Column = this.DefinitionCountColumn;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
            styleFormatCondition1.Value1 = "1";
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Column = this.DefinitionCountColumn;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = "1";
            styleFormatCondition3.Appearance.BackColor = System.Drawing.Color.Red;
            styleFormatCondition3.Appearance.Options.UseBackColor = true;
            styleFormatCondition3.ApplyToRow = true;
            styleFormatCondition3.Column = this.IsDefinitionMatchColumn;
            styleFormatCondition3.Condition = DevExpress.XtraGrid.FormatConditionEnum.NotEqual;
            styleFormatCondition3.Value1 = "True";
            styleFormatCondition4.Appearance.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            styleFormatCondition4.Appearance.Options.UseBackColor = true;
            styleFormatCondition4.Column = this.ApprovalStatusColumn;
            styleFormatCondition4.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition4.Value1 = "1";
            styleFormatCondition5.Appearance.BackColor = System.Drawing.Color.LightGreen;
            styleFormatCondition5.Appearance.Options.UseBackColor = true;
            styleFormatCondition5.Column = this.ApprovalStatusColumn;
            styleFormatCondition5.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition5.Value1 = "2";
            styleFormatCondition6.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            styleFormatCondition6.Appearance.Options.UseBackColor = true;
            styleFormatCondition6.Column = this.ApprovalStatusColumn;
            styleFormatCondition6.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition6.Value1 = "3";
            this.MainView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2,
            styleFormatCondition3,
            styleFormatCondition4,
            styleFormatCondition5,
            styleFormatCondition6});
            this.MainView.GridControl = this.Grid;
            this.MainView.Name = "MainView";
            this.MainView.OptionsCustomization.AllowGroup = false;
            this.MainView.OptionsDetail.EnableMasterViewMode = false;
            this.MainView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.MainView.OptionsFilter.AllowMRUFilterList = false;
            this.MainView.OptionsFilter.UseNewCustomFilterDialog = true;
            this.MainView.OptionsFind.FindFilterColumns = "ColoredRepresentationColumn";
            this.MainView.OptionsSelection.MultiSelect = true;
            this.MainView.OptionsView.ShowAutoFilterRow = true;
            this.MainView.OptionsView.ShowGroupPanel = false;
            this.MainView.RowHeight = 2;
            this.MainView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.MainView_RowCellClick);
            this.MainView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.MainView_CustomDrawCell);
            this.MainView.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(this.MainView_CalcRowHeight);
            this.MainView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.MainView_SelectionChanged);
            this.MainView.StartSorting += new System.EventHandler(this.MainView_StartSorting);
            this.MainView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.RawDataView_FocusedRowChanged);
            this.MainView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.MainView_CellValueChanged);
            this.MainView.ColumnFilterChanged += new System.EventHandler(this.MainView_ColumnFilterChanged);
            this.MainView.ShowFilterPopupListBox += new DevExpress.XtraGrid.Views.Grid.FilterPopupListBoxEventHandler(this.MainView_ShowFilterPopupListBox);
            this.MainView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.MainView_CustomColumnSort);
            this.MainView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.MainView_CustomUnboundColumnData);
            this.MainView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.MainView_CustomRowFilter);
            this.MainView.DoubleClick += new System.EventHandler(this.MainView_DoubleClick);
            // 
            // ColoredRepresentationColumn
            // 
            this.ColoredRepresentationColumn.Caption = "Raw Data";
            this.ColoredRepresentationColumn.ColumnEdit = this.ColoredRichTextEdit;
            this.ColoredRepresentationColumn.FieldName = "ColoredRepresentation";
            this.ColoredRepresentationColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.ColoredRepresentationColumn.Name = "ColoredRepresentationColumn";
            this.ColoredRepresentationColumn.OptionsColumn.AllowEdit = false;
            this.ColoredRepresentationColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.ColoredRepresentationColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ColoredRepresentationColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
            this.ColoredRepresentationColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
            this.ColoredRepresentationColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ColoredRepresentationColumn.Visible = true;
            this.ColoredRepresentationColumn.VisibleIndex = 0;
            this.ColoredRepresentationColumn.Width = 90;
            // 
            // ItemNumberColumn
            // 
            this.ItemNumberColumn.Caption = "Item Number";
            this.ItemNumberColumn.FieldName = "ItemName";
            this.ItemNumberColumn.Name = "ItemNumberColumn";
            this.ItemNumberColumn.OptionsColumn.AllowEdit = false;
            this.ItemNumberColumn.OptionsColumn.AllowFocus = false;
            this.ItemNumberColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ItemNumberColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
            this.ItemNumberColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
            this.ItemNumberColumn.Visible = true;
            this.ItemNumberColumn.VisibleIndex = 1;
            this.ItemNumberColumn.Width = 37;
            // 
            // SourceColumn
            // 
            this.SourceColumn.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.SourceColumn.AppearanceCell.Options.UseFont = true;
            this.SourceColumn.Caption = "Source";
            this.SourceColumn.FieldName = "SourceName";
            this.SourceColumn.Name = "SourceColumn";
            this.SourceColumn.OptionsColumn.AllowEdit = false;
            this.SourceColumn.OptionsColumn.AllowFocus = false;
            this.SourceColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.SourceColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.SourceColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.SourceColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
            this.SourceColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
            this.SourceColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.SourceColumn.Visible = true;
            this.SourceColumn.VisibleIndex = 2;
            this.SourceColumn.Width = 29;
            // 
            // UserColumn
            // 
            this.UserColumn.Caption = "User";
            this.UserColumn.FieldName = "UserName";
            this.UserColumn.Name = "UserColumn";
            this.UserColumn.OptionsColumn.ReadOnly = true;
            this.UserColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.UserColumn.Visible = true;
            this.UserColumn.VisibleIndex = 4;
            this.UserColumn.Width = 48;
            // 
            // ApproveDateColumn
            // 
            this.ApproveDateColumn.Caption = "Approve Date";
            this.ApproveDateColumn.FieldName = "ApproveDate";
            this.ApproveDateColumn.Name = "ApproveDateColumn";
            this.ApproveDateColumn.OptionsColumn.ReadOnly = true;
            this.ApproveDateColumn.Visible = true;
            this.ApproveDateColumn.VisibleIndex = 5;
            this.ApproveDateColumn.Width = 48;
            // 
            // BestDefinitionColumn
            // 
            this.BestDefinitionColumn.Caption = "Best Category";
            this.BestDefinitionColumn.FieldName = "BestDefinition";
            this.BestDefinitionColumn.Name = "BestDefinitionColumn";
            this.BestDefinitionColumn.Visible = true;
            this.BestDefinitionColumn.VisibleIndex = 6;
            this.BestDefinitionColumn.Width = 48;
            // 
            // DefinitionColumn
            // 
            this.DefinitionColumn.Caption = "Categories";
            this.DefinitionColumn.FieldName = "Definitions";
            this.DefinitionColumn.Name = "DefinitionColumn";
            this.DefinitionColumn.OptionsColumn.ReadOnly = true;
            this.DefinitionColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.DefinitionColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
            this.DefinitionColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
            this.DefinitionColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.DefinitionColumn.Visible = true;
            this.DefinitionColumn.VisibleIndex = 8;
            this.DefinitionColumn.Width = 38;
            // 
            // ScoreColumn
            // 
            this.ScoreColumn.Caption = "Categorization Score";
            this.ScoreColumn.ColumnEdit = this.ScoreProgressBar;
            this.ScoreColumn.FieldName = "BestScore";
            this.ScoreColumn.Name = "ScoreColumn";
            this.ScoreColumn.OptionsColumn.AllowEdit = false;
            this.ScoreColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.ScoreColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.ScoreColumn.OptionsColumn.ReadOnly = true;
            this.ScoreColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.ScoreColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
            this.ScoreColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
            this.ScoreColumn.Visible = true;
            this.ScoreColumn.VisibleIndex = 9;
            this.ScoreColumn.Width = 35;
            // 
            // ScoreProgressBar
            // 
            this.ScoreProgressBar.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.ScoreProgressBar.EndColor = System.Drawing.Color.ForestGreen;
            this.ScoreProgressBar.Name = "ScoreProgressBar";
            this.ScoreProgressBar.NullText = "0";
            this.ScoreProgressBar.ShowTitle = true;
            this.ScoreProgressBar.StartColor = System.Drawing.Color.Red;
            this.ScoreProgressBar.Step = 1;
            // 
            // GalbeRelScoreColumn
            // 
            this.GalbeRelScoreColumn.Caption = "Attribute Score";
            this.GalbeRelScoreColumn.ColumnEdit = this.AttributeScoreProgressBar;
            this.GalbeRelScoreColumn.DisplayFormat.FormatString = "{0:f2} %";
            this.GalbeRelScoreColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.GalbeRelScoreColumn.FieldName = "GalbeRelBestScore";
            this.GalbeRelScoreColumn.Name = "GalbeRelScoreColumn";
            this.GalbeRelScoreColumn.OptionsColumn.AllowEdit = false;
            this.GalbeRelScoreColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.GalbeRelScoreColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.GalbeRelScoreColumn.OptionsColumn.ReadOnly = true;
            this.GalbeRelScoreColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.GalbeRelScoreColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
            this.GalbeRelScoreColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
            this.GalbeRelScoreColumn.Visible = true;
            this.GalbeRelScoreColumn.VisibleIndex = 10;
            this.GalbeRelScoreColumn.Width = 48;
            // 
            // AttributeScoreProgressBar
            // 
            this.AttributeScoreProgressBar.EndColor = System.Drawing.Color.LimeGreen;
            this.AttributeScoreProgressBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.AttributeScoreProgressBar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.AttributeScoreProgressBar.Name = "AttributeScoreProgressBar";
            this.AttributeScoreProgressBar.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.AttributeScoreProgressBar.ShowTitle = true;
            this.AttributeScoreProgressBar.StartColor = System.Drawing.Color.Gold;
            this.AttributeScoreProgressBar.Step = 1;
            // 
            // HyperlinkColumn
            // 
            this.HyperlinkColumn.Caption = "Hyperlink";
            this.HyperlinkColumn.ColumnEdit = this.HyperlinkEditRepositoryItem;
            this.HyperlinkColumn.FieldName = "Hyperlink";
            this.HyperlinkColumn.Name = "HyperlinkColumn";
            this.HyperlinkColumn.OptionsColumn.ReadOnly = true;
            this.HyperlinkColumn.OptionsFilter.AllowAutoFilter = false;
            this.HyperlinkColumn.OptionsFilter.AllowFilter = false;
            this.HyperlinkColumn.Visible = true;
            this.HyperlinkColumn.VisibleIndex = 12;
            this.HyperlinkColumn.Width = 58;
            // 
            // HyperlinkEditRepositoryItem
            // 
            this.HyperlinkEditRepositoryItem.AutoHeight = false;
            this.HyperlinkEditRepositoryItem.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.HyperlinkEditRepositoryItem.Name = "HyperlinkEditRepositoryItem";
            this.HyperlinkEditRepositoryItem.SingleClick = true;
            this.HyperlinkEditRepositoryItem.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.HyperlinkEditRepositoryItem_OpenLink);
            this.HyperlinkEditRepositoryItem.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.HyperlinkEditRepositoryItem_CustomDisplayText);
            // 
            // PictureColumn
            // 
            this.PictureColumn.Caption = "Picture";
            this.PictureColumn.ColumnEdit = this.RepositoryItemPictureEdit;
            this.PictureColumn.FieldName = "Picture";
            this.PictureColumn.Name = "PictureColumn";
            this.PictureColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.PictureColumn.OptionsFilter.AllowAutoFilter = false;
            this.PictureColumn.OptionsFilter.AllowFilter = false;
            this.PictureColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.PictureColumn.Visible = true;
            this.PictureColumn.VisibleIndex = 11;
            this.PictureColumn.Width = 40;
            // 
            // RepositoryItemPictureEdit
            // 
            this.RepositoryItemPictureEdit.Name = "RepositoryItemPictureEdit";
            this.RepositoryItemPictureEdit.NullText = "No Picture";
            this.RepositoryItemPictureEdit.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.RepositoryItemPictureEdit.ZoomAccelerationFactor = 1D;
            this.RepositoryItemPictureEdit.DoubleClick += new System.EventHandler(this.RepositoryItemPictureEdit_DoubleClick);
            // 
            // PrefferedDefinitionColumn
            // 
            this.PrefferedDefinitionColumn.Caption = "Preferred Category";
            this.PrefferedDefinitionColumn.FieldName = "PreferredDefinition";
            this.PrefferedDefinitionColumn.Name = "PrefferedDefinitionColumn";
            this.PrefferedDefinitionColumn.OptionsColumn.AllowEdit = false;
            this.PrefferedDefinitionColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.PrefferedDefinitionColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
            this.PrefferedDefinitionColumn.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
            this.PrefferedDefinitionColumn.Visible = true;
            this.PrefferedDefinitionColumn.VisibleIndex = 13;
            this.PrefferedDefinitionColumn.Width = 53;
            // 
            // CreateDateColumn
            // 
            this.CreateDateColumn.Caption = "Create Date";
            this.CreateDateColumn.FieldName = "CreateDate";
            this.CreateDateColumn.Name = "CreateDateColumn";
            this.CreateDateColumn.OptionsColumn.ReadOnly = true;
            // 
            // NotesColumn
            // 
            this.NotesColumn.Caption = "Notes";
            this.NotesColumn.FieldName = "Notes";
            this.NotesColumn.Name = "NotesColumn";
            this.NotesColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.NotesColumn.Visible = true;
            this.NotesColumn.VisibleIndex = 14;
            this.NotesColumn.Width = 86;
            // 
            // OriginalDataColumn
            // 
            this.OriginalDataColumn.Caption = "Original data";
            this.OriginalDataColumn.FieldName = "OriginalRow";
            this.OriginalDataColumn.Name = "OriginalDataColumn";
            this.OriginalDataColumn.OptionsColumn.ReadOnly = true;
            this.OriginalDataColumn.OptionsColumn.ShowInExpressionEditor = false;
            this.OriginalDataColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.OriginalDataColumn.Width = 126;
            // 
            // PictureLinkColumn
            // 
            this.PictureLinkColumn.Caption = "Picture link";
            this.PictureLinkColumn.FieldName = "PictureLink";
            this.PictureLinkColumn.Name = "PictureLinkColumn";
            this.PictureLinkColumn.OptionsColumn.ReadOnly = true;
            // 
            // ProductItemTypeColumn
            // 
            this.ProductItemTypeColumn.Caption = "Type";
            this.ProductItemTypeColumn.FieldName = "ProductTypeName";
            this.ProductItemTypeColumn.Name = "ProductItemTypeColumn";
            this.ProductItemTypeColumn.OptionsColumn.AllowEdit = false;
            this.ProductItemTypeColumn.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.True;
            this.ProductItemTypeColumn.OptionsColumn.ReadOnly = true;
            this.ProductItemTypeColumn.Visible = true;
            this.ProductItemTypeColumn.VisibleIndex = 15;
            this.ProductItemTypeColumn.Width = 30;
            // 
            // SourceTextEditor
            // 
            this.SourceTextEditor.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.SourceTextEditor.Appearance.Options.UseFont = true;
            this.SourceTextEditor.AutoHeight = false;
            this.SourceTextEditor.Name = "SourceTextEditor";
            this.SourceTextEditor.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.SourceTextEditor_ParseEditValue);
            // 
            // RowSelectorCheckEdit
            // 
            this.RowSelectorCheckEdit.AutoHeight = false;
            this.RowSelectorCheckEdit.Caption = "Check";
            this.RowSelectorCheckEdit.Name = "RowSelectorCheckEdit";
            this.RowSelectorCheckEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            // 
            // ToolTipController
            // 
            this.ToolTipController.InitialDelay = 250;
            this.ToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ToolTipController_GetActiveObjectInfo);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(801, 287);
            this.label1.TabIndex = 15;
            this.label1.Text = "You haven't selected any data source on \"Data In\" tab";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RawDataControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "RawDataControl";
            this.Size = new System.Drawing.Size(801, 394);
            this.Load += new System.EventHandler(this.RawDataControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.NavMenuCurrPageTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavMenuPageCountTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessedProgressBarRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClassificateQualityProgressBarEditRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributesScoreQualityProgressBarEditRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColoredRichTextEdit)).EndInit();
            this.ContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScoreProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeScoreProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HyperlinkEditRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowSelectorCheckEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Bar NavigationBar;
        private DevExpress.XtraBars.BarButtonItem NavMenuFirstPage;
        private DevExpress.XtraBars.BarButtonItem NavMenuPrevPage;
        private DevExpress.XtraBars.BarEditItem NavMenuCurrPage;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit NavMenuCurrPageTextEdit;
        private DevExpress.XtraBars.BarEditItem NavMenuPageCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit NavMenuPageCountTextEdit;
        private DevExpress.XtraBars.BarButtonItem NavMenuNextPage;
        private DevExpress.XtraBars.BarButtonItem NavMenuLastPage;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager BarManager;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit ColoredRichTextEdit;
        private System.Windows.Forms.ToolStripMenuItem MenuSearch;
        private System.Windows.Forms.ContextMenuStrip ContextMenu;
        private DevExpress.XtraGrid.GridControl Grid;
        private DevExpress.XtraGrid.Views.Grid.GridView MainView;
        private DevExpress.XtraGrid.Columns.GridColumn SourceColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ScoreColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar ScoreProgressBar;
        private DevExpress.XtraGrid.Columns.GridColumn ColoredRepresentationColumn;
        private DevExpress.XtraBars.BarEditItem ClassifiedProgressBarEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar ClassificateQualityProgressBarEditRepositoryItem;
        private DevExpress.XtraBars.BarEditItem AttributesScoreQualityProgressBarEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar AttributesScoreQualityProgressBarEditRepositoryItem;
        private DevExpress.XtraBars.BarButtonItem MenuRefresh;
        private DevExpress.Utils.ToolTipController ToolTipController;
        private DevExpress.XtraBars.BarSubItem MenuRefreshScores;
        private DevExpress.XtraBars.BarButtonItem MenuRefreshAllScores;
        private DevExpress.XtraBars.BarButtonItem MenuRefreshCurrentPage;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit SourceTextEditor;
        private DevExpress.XtraGrid.Columns.GridColumn HyperlinkColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit HyperlinkEditRepositoryItem;
        private DevExpress.XtraGrid.Columns.GridColumn PictureColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit RepositoryItemPictureEdit;
        private DevExpress.XtraGrid.Columns.GridColumn ItemNumberColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DefinitionCountColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DefinitionColumn;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.Columns.GridColumn PrefferedDefinitionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn IsDefinitionMatchColumn;
        private System.Windows.Forms.ToolStripMenuItem removePrefferedDefinitionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setPreferredDefinitionMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn NotesColumn;
        private DevExpress.XtraGrid.Columns.GridColumn OriginalDataColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit RowSelectorCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn ApprovalStatusColumn;
        private DevExpress.XtraGrid.Columns.GridColumn UserColumn;
        private DevExpress.XtraBars.BarSubItem ApproveAllButton;
        private DevExpress.XtraBars.BarButtonItem ApproveCurrentPage;
        private DevExpress.XtraBars.BarButtonItem ApproveButton;
        private DevExpress.XtraBars.BarButtonItem ApproveAllButton2;
        private DevExpress.XtraBars.BarButtonItem EditButton;
        private DevExpress.XtraGrid.Columns.GridColumn CreateDateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn BestDefinitionColumn;
        private DevExpress.XtraBars.BarToggleSwitchItem barToggleSwitchItem1;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraBars.BarEditItem MatchingData;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarToggleSwitchItem barToggleSwitchItem2;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarEditItem ProcessedProgressBar;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar ProcessedProgressBarRepositoryItem;
        private DevExpress.XtraGrid.Columns.GridColumn GalbeRelScoreColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar AttributeScoreProgressBar;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn PictureLinkColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ApproveDateColumn;
        private DevExpress.XtraBars.BarButtonItem DisapproveButton;
        private DevExpress.XtraBars.BarSubItem DisapproveAllSubMenu;
        private DevExpress.XtraBars.BarButtonItem DisapproveCurrentPage;
        private DevExpress.XtraBars.BarButtonItem DisapproveAll;
        private DevExpress.XtraGrid.Columns.GridColumn ProductItemTypeColumn;
        private DevExpress.XtraBars.BarButtonItem PreviewTreeButton;
    }
}
