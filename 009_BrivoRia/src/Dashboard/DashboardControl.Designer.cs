namespace BrivoRia.Dashboard
{
    partial class DashboardControl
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DashboardControl));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject17 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject18 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject19 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject20 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject21 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject22 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject23 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject24 = new DevExpress.Utils.SerializableAppearanceObject();
            this.documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.WidgetBar = new DevExpress.XtraBars.Bar();
            this.AddWidgetSubItem = new DevExpress.XtraBars.BarSubItem();
            this.ApprovedCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.MatchingStatisticCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.ProjectsCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.StatisticCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.UserManagementCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.PatternCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.PeriodMatchingStatisticCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.DefinitionScoringStatisticCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.PeriodApproveCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.DictionaryCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.CategorizationPercentageCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.ResetLayoutButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.WidgetView = new DevExpress.XtraBars.Docking2010.Views.Widget.WidgetView(this.components);
            this.columnDefinition1 = new DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition();
            this.columnDefinition2 = new DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition();
            this.columnDefinition3 = new DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition();
            this.columnDefinition4 = new DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition();
            this.columnDefinition5 = new DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition();
            this.columnDefinition6 = new DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition();
            this.columnDefinition7 = new DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition();
            this.columnDefinition8 = new DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition();
            this.MatchingStatisticDocument = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.ProjectDocument = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.ApproveDocument = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.StatisticDocument = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.UserManagementDocument = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.VocabularyDocument = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.PatternDocument = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.PeriodMatchingStatisticDocument = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.DefinitionScoringStatisticDocument = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.PeriodApproveDocument = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.DictionaryDocument = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.CategorizationPercentageDocument = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.rowDefinition1 = new DevExpress.XtraBars.Docking2010.Views.Widget.RowDefinition();
            this.rowDefinition2 = new DevExpress.XtraBars.Docking2010.Views.Widget.RowDefinition();
            this.rowDefinition3 = new DevExpress.XtraBars.Docking2010.Views.Widget.RowDefinition();
            this.rowDefinition4 = new DevExpress.XtraBars.Docking2010.Views.Widget.RowDefinition();
            this.stackGroup1 = new DevExpress.XtraBars.Docking2010.Views.Widget.StackGroup(this.components);
            this.stackGroup2 = new DevExpress.XtraBars.Docking2010.Views.Widget.StackGroup(this.components);
            this.stackGroup3 = new DevExpress.XtraBars.Docking2010.Views.Widget.StackGroup(this.components);
            this.ProjectChangedTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidgetView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MatchingStatisticDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApproveDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserManagementDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VocabularyDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodMatchingStatisticDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefinitionScoringStatisticDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodApproveDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DictionaryDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategorizationPercentageDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowDefinition1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowDefinition2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowDefinition3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowDefinition4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackGroup3)).BeginInit();
            this.SuspendLayout();
            // 
            // documentManager
            // 
            this.documentManager.ContainerControl = this;
            this.documentManager.MenuManager = this.barManager;
            this.documentManager.ShowThumbnailsInTaskBar = DevExpress.Utils.DefaultBoolean.False;
            this.documentManager.View = this.WidgetView;
            this.documentManager.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.WidgetView});
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.WidgetBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.AddWidgetSubItem,
            this.MatchingStatisticCheckItem,
            this.ProjectsCheckItem,
            this.ApprovedCheckItem,
            this.StatisticCheckItem,
            this.barButtonItem1,
            this.UserManagementCheckItem,
            this.barCheckItem1,
            this.PatternCheckItem,
            this.PeriodMatchingStatisticCheckItem,
            this.DefinitionScoringStatisticCheckItem,
            this.ResetLayoutButton,
            this.PeriodApproveCheckItem,
            this.DictionaryCheckItem,
            this.CategorizationPercentageCheckItem});
            this.barManager.MainMenu = this.WidgetBar;
            this.barManager.MaxItemId = 16;
            this.barManager.UseAltKeyForMenu = false;
            // 
            // WidgetBar
            // 
            this.WidgetBar.BarName = "Main menu";
            this.WidgetBar.DockCol = 0;
            this.WidgetBar.DockRow = 0;
            this.WidgetBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.WidgetBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.AddWidgetSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ResetLayoutButton)});
            this.WidgetBar.OptionsBar.MultiLine = true;
            this.WidgetBar.OptionsBar.UseWholeRow = true;
            this.WidgetBar.Text = "Main menu";
            // 
            // AddWidgetSubItem
            // 
            this.AddWidgetSubItem.Caption = "Add Widget";
            this.AddWidgetSubItem.Glyph = global::BrivoRia.Properties.Resources.add2;
            this.AddWidgetSubItem.Id = 1;
            this.AddWidgetSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ApprovedCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.MatchingStatisticCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ProjectsCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.StatisticCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.UserManagementCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.PatternCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.PeriodMatchingStatisticCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.DefinitionScoringStatisticCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.PeriodApproveCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.DictionaryCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CategorizationPercentageCheckItem)});
            this.AddWidgetSubItem.Name = "AddWidgetSubItem";
            this.AddWidgetSubItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // ApprovedCheckItem
            // 
            this.ApprovedCheckItem.Caption = "Approved Items";
            this.ApprovedCheckItem.Id = 4;
            this.ApprovedCheckItem.Name = "ApprovedCheckItem";
            this.ApprovedCheckItem.Tag = "ApproveWidget";
            this.ApprovedCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApprovedCheckItem_ItemClick);
            // 
            // MatchingStatisticCheckItem
            // 
            this.MatchingStatisticCheckItem.Caption = "Categorization Statistic";
            this.MatchingStatisticCheckItem.Id = 2;
            this.MatchingStatisticCheckItem.Name = "MatchingStatisticCheckItem";
            this.MatchingStatisticCheckItem.Tag = "TotalMatchingDocument";
            this.MatchingStatisticCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApprovedCheckItem_ItemClick);
            // 
            // ProjectsCheckItem
            // 
            this.ProjectsCheckItem.Caption = "Projects";
            this.ProjectsCheckItem.Id = 3;
            this.ProjectsCheckItem.Name = "ProjectsCheckItem";
            this.ProjectsCheckItem.Tag = "ProjectWidgetControl";
            this.ProjectsCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApprovedCheckItem_ItemClick);
            // 
            // StatisticCheckItem
            // 
            this.StatisticCheckItem.Caption = "Statistics";
            this.StatisticCheckItem.Id = 5;
            this.StatisticCheckItem.Name = "StatisticCheckItem";
            this.StatisticCheckItem.Tag = "StatisticWidget";
            this.StatisticCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApprovedCheckItem_ItemClick);
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Caption = "Vocabulary Widget";
            this.barCheckItem1.Id = 8;
            this.barCheckItem1.Name = "barCheckItem1";
            this.barCheckItem1.Tag = "VocabularyWidget";
            this.barCheckItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApprovedCheckItem_ItemClick);
            // 
            // UserManagementCheckItem
            // 
            this.UserManagementCheckItem.Caption = "User Management";
            this.UserManagementCheckItem.Id = 7;
            this.UserManagementCheckItem.Name = "UserManagementCheckItem";
            this.UserManagementCheckItem.Tag = "UserManagementWidget";
            this.UserManagementCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApprovedCheckItem_ItemClick);
            // 
            // PatternCheckItem
            // 
            this.PatternCheckItem.Caption = "Patterns";
            this.PatternCheckItem.Id = 9;
            this.PatternCheckItem.Name = "PatternCheckItem";
            this.PatternCheckItem.Tag = "PatternWidget";
            this.PatternCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApprovedCheckItem_ItemClick);
            // 
            // PeriodMatchingStatisticCheckItem
            // 
            this.PeriodMatchingStatisticCheckItem.Caption = "Categorization Statistic over Time";
            this.PeriodMatchingStatisticCheckItem.Id = 10;
            this.PeriodMatchingStatisticCheckItem.Name = "PeriodMatchingStatisticCheckItem";
            this.PeriodMatchingStatisticCheckItem.Tag = "PeriodTotalMatchingDocument";
            this.PeriodMatchingStatisticCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApprovedCheckItem_ItemClick);
            // 
            // DefinitionScoringStatisticCheckItem
            // 
            this.DefinitionScoringStatisticCheckItem.Caption = "Category scoring statistic";
            this.DefinitionScoringStatisticCheckItem.Id = 11;
            this.DefinitionScoringStatisticCheckItem.Name = "DefinitionScoringStatisticCheckItem";
            this.DefinitionScoringStatisticCheckItem.Tag = "DefinitionScoringStatisticWidget";
            this.DefinitionScoringStatisticCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApprovedCheckItem_ItemClick);
            // 
            // PeriodApproveCheckItem
            // 
            this.PeriodApproveCheckItem.Caption = "Approved Items In Time";
            this.PeriodApproveCheckItem.Id = 13;
            this.PeriodApproveCheckItem.Name = "PeriodApproveCheckItem";
            this.PeriodApproveCheckItem.Tag = "PeriodApproveWidget";
            this.PeriodApproveCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApprovedCheckItem_ItemClick);
            // 
            // DictionaryCheckItem
            // 
            this.DictionaryCheckItem.Caption = "Dictionary";
            this.DictionaryCheckItem.Id = 14;
            this.DictionaryCheckItem.Name = "DictionaryCheckItem";
            this.DictionaryCheckItem.Tag = "DictionaryWidget";
            this.DictionaryCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApprovedCheckItem_ItemClick);
            // 
            // CategorizationPercentageCheckItem
            // 
            this.CategorizationPercentageCheckItem.Caption = "Categorization Percentage over Time";
            this.CategorizationPercentageCheckItem.Id = 15;
            this.CategorizationPercentageCheckItem.Name = "CategorizationPercentageCheckItem";
            this.CategorizationPercentageCheckItem.Tag = "CategorizationPercentageOverTimeWidget";
            this.CategorizationPercentageCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApprovedCheckItem_ItemClick);
            // 
            // ResetLayoutButton
            // 
            this.ResetLayoutButton.Caption = "Reset Layout";
            this.ResetLayoutButton.Id = 12;
            this.ResetLayoutButton.Name = "ResetLayoutButton";
            this.ResetLayoutButton.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            this.ResetLayoutButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ResetLayoutButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(975, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 623);
            this.barDockControlBottom.Size = new System.Drawing.Size(975, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 599);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(975, 24);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 599);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "User Management";
            this.barButtonItem1.Id = 6;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // WidgetView
            // 
            this.WidgetView.AllowDocumentStateChangeAnimation = DevExpress.Utils.DefaultBoolean.True;
            this.WidgetView.AllowDragDropWobbleAnimation = DevExpress.Utils.DefaultBoolean.True;
            this.WidgetView.AllowResetLayout = DevExpress.Utils.DefaultBoolean.True;
            this.WidgetView.AllowResizeAnimation = DevExpress.Utils.DefaultBoolean.True;
            this.WidgetView.Appearance.BackColor = System.Drawing.Color.Gainsboro;
            this.WidgetView.Appearance.Options.UseBackColor = true;
            this.WidgetView.AppearanceActiveDocumentCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.WidgetView.AppearanceActiveDocumentCaption.Options.UseFont = true;
            this.WidgetView.BackgroundImage = global::BrivoRia.Properties.Resources.icon_without_background_3;
            this.WidgetView.BackgroundImageLayoutMode = DevExpress.Utils.Drawing.ImageLayoutMode.ZoomInside;
            this.WidgetView.Columns.AddRange(new DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition[] {
            this.columnDefinition1,
            this.columnDefinition2,
            this.columnDefinition3,
            this.columnDefinition4,
            this.columnDefinition5,
            this.columnDefinition6,
            this.columnDefinition7,
            this.columnDefinition8});
            this.WidgetView.Documents.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseDocument[] {
            this.MatchingStatisticDocument,
            this.ProjectDocument,
            this.ApproveDocument,
            this.StatisticDocument,
            this.UserManagementDocument,
            this.VocabularyDocument,
            this.PatternDocument,
            this.PeriodMatchingStatisticDocument,
            this.DefinitionScoringStatisticDocument,
            this.PeriodApproveDocument,
            this.DictionaryDocument,
            this.CategorizationPercentageDocument});
            this.WidgetView.DocumentSpacing = 15;
            this.WidgetView.OptionsLayout.PropertiesRestoreMode = DevExpress.XtraBars.Docking2010.Views.PropertiesRestoreMode.None;
            this.WidgetView.RootContainer.Element = null;
            this.WidgetView.RootContainer.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.WidgetView.Rows.AddRange(new DevExpress.XtraBars.Docking2010.Views.Widget.RowDefinition[] {
            this.rowDefinition1,
            this.rowDefinition2,
            this.rowDefinition3,
            this.rowDefinition4});
            this.WidgetView.StackGroups.AddRange(new DevExpress.XtraBars.Docking2010.Views.Widget.StackGroup[] {
            this.stackGroup1,
            this.stackGroup2,
            this.stackGroup3});
            this.WidgetView.UseLoadingIndicator = DevExpress.Utils.DefaultBoolean.True;
            this.WidgetView.DocumentClosing += new DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventHandler(this.WidgetView_DocumentClosing);
            this.WidgetView.QueryControl += new DevExpress.XtraBars.Docking2010.Views.QueryControlEventHandler(this.WidgetView_QueryControl);
            this.WidgetView.ControlShown += new DevExpress.XtraBars.Docking2010.Views.DeferredControlLoadEventHandler(this.WidgetView_ControlShown);
            this.WidgetView.ControlReleased += new DevExpress.XtraBars.Docking2010.Views.DeferredControlLoadEventHandler(this.WidgetView_ControlReleased);
            // 
            // MatchingStatisticDocument
            // 
            this.MatchingStatisticDocument.Caption = "Categorization Statistic";
            this.MatchingStatisticDocument.ColumnIndex = 2;
            this.MatchingStatisticDocument.ColumnSpan = 2;
            this.MatchingStatisticDocument.ControlName = "TotalMatchingDocument";
            toolTipTitleItem1.Text = "Categorization Statistic";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Categorization statistics dashboard shows the percentage of matched products by each harmonized category";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            serializableAppearanceObject2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            serializableAppearanceObject2.ForeColor = System.Drawing.Color.White;
            serializableAppearanceObject2.Options.UseFont = true;
            serializableAppearanceObject2.Options.UseForeColor = true;
            this.MatchingStatisticDocument.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.IButton[] {
            new DevExpress.XtraBars.Docking.CustomHeaderButton("", global::BrivoRia.Properties.Resources.refresh_16_grey, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Reload", false, -1, true, null, true, false, true, serializableAppearanceObject1, null, null, -1),
            new DevExpress.XtraBars.Docking.CustomHeaderButton("?", global::BrivoRia.Properties.Resources.help, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, superToolTip1, true, false, true, serializableAppearanceObject2, null, "help", -1)});
            this.MatchingStatisticDocument.Properties.AllowActivate = DevExpress.Utils.DefaultBoolean.True;
            this.MatchingStatisticDocument.Width = 275;
            this.MatchingStatisticDocument.CustomButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.MatchingStatisticDocument_CustomButtonClick);
            // 
            // ProjectDocument
            // 
            this.ProjectDocument.Caption = "Projects";
            this.ProjectDocument.ColumnSpan = 2;
            this.ProjectDocument.ControlName = "ProjectWidgetControl";
            this.ProjectDocument.ControlTypeName = "ProjectWidgetControl";
            toolTipTitleItem2.Text = "Project Widget";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "\"Projects\" widget is the main part of the application. To work with Product Match, User should have at least one project.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.ProjectDocument.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.IButton[] {
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.refresh_16_grey, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Reload", false, -1, true, null, true, false, true, serializableAppearanceObject3, null, null, -1),
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Help", ((System.Drawing.Image)(resources.GetObject("ProjectDocument.CustomHeaderButtons"))), -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, superToolTip2, true, false, true, serializableAppearanceObject4, null, "help", -1)});
            this.ProjectDocument.Height = 296;
            this.ProjectDocument.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
            this.ProjectDocument.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.False;
            this.ProjectDocument.Properties.AllowMaximize = DevExpress.Utils.DefaultBoolean.False;
            this.ProjectDocument.Properties.AllowResize = DevExpress.Utils.DefaultBoolean.False;
            this.ProjectDocument.Properties.ShowMaximizeButton = DevExpress.Utils.DefaultBoolean.False;
            this.ProjectDocument.Width = 275;
            this.ProjectDocument.CustomButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.ProjectDocument_CustomButtonClick);
            this.ProjectDocument.Maximized += new System.EventHandler(this.ProjectDocument_Maximized);
            this.ProjectDocument.Restored += new System.EventHandler(this.ProjectDocument_Restored);
            // 
            // ApproveDocument
            // 
            this.ApproveDocument.Caption = "Approved Items";
            this.ApproveDocument.ColumnIndex = 2;
            this.ApproveDocument.ColumnSpan = 2;
            this.ApproveDocument.ControlName = "ApproveWidget";
            this.ApproveDocument.ControlTypeName = "ApproveWidgetControl";
            toolTipTitleItem3.Text = "Approved Items statistics";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Shows how many items were approved at the moment.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.ApproveDocument.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.IButton[] {
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.refresh_16_grey, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, null, true, false, true, serializableAppearanceObject5, null, null, -1),
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.help1, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, superToolTip3, true, false, true, serializableAppearanceObject6, null, "help", -1)});
            this.ApproveDocument.RowIndex = 1;
            this.ApproveDocument.Width = 275;
            this.ApproveDocument.CustomButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.ApproveDocument_CustomButtonClick);
            // 
            // StatisticDocument
            // 
            this.StatisticDocument.Caption = "Statistics";
            this.StatisticDocument.ColumnIndex = 2;
            this.StatisticDocument.ColumnSpan = 2;
            this.StatisticDocument.ControlName = "StatisticWidget";
            this.StatisticDocument.ControlTypeName = "StatisticWidgetControl";
            toolTipTitleItem4.Text = "Statistics";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Matching statistics dashboard shows the percentage of matched products by each harmonized category.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.StatisticDocument.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.IButton[] {
            new DevExpress.XtraBars.Docking.CustomHeaderButton("", global::BrivoRia.Properties.Resources.refresh_16_grey, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Reload Statistic", false, -1, true, null, true, false, true, serializableAppearanceObject7, null, "ReloadStatistic", -1),
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.help1, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, superToolTip4, true, false, true, serializableAppearanceObject8, null, "help", -1)});
            this.StatisticDocument.Properties.AllowMaximize = DevExpress.Utils.DefaultBoolean.False;
            this.StatisticDocument.RowIndex = 2;
            this.StatisticDocument.Width = 275;
            this.StatisticDocument.CustomButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.StatisticDocument_CustomButtonClick);
            // 
            // UserManagementDocument
            // 
            this.UserManagementDocument.Caption = "User Management";
            this.UserManagementDocument.ColumnSpan = 2;
            this.UserManagementDocument.ControlName = "UserManagementWidget";
            toolTipTitleItem5.Text = "User management";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Users Management widget allows to create, add/edit and remove Users.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.UserManagementDocument.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.IButton[] {
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.refresh_16_grey, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, null, true, false, true, serializableAppearanceObject9, null, null, -1),
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.help1, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, superToolTip5, true, false, true, serializableAppearanceObject10, null, "help", -1)});
            this.UserManagementDocument.RowIndex = 1;
            this.UserManagementDocument.RowSpan = 2;
            this.UserManagementDocument.CustomButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.UserManagementDocument_CustomButtonClick);
            // 
            // VocabularyDocument
            // 
            this.VocabularyDocument.Caption = "Vocabulary";
            this.VocabularyDocument.ColumnSpan = 2;
            this.VocabularyDocument.ControlName = "VocabularyWidget";
            toolTipTitleItem6.Text = "Vocabulary words";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Vocabulary widget allows quickly add words and phrases.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.VocabularyDocument.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.IButton[] {
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.refresh_16_grey, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, null, true, false, true, serializableAppearanceObject11, null, null, -1),
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.help1, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, superToolTip6, true, false, true, serializableAppearanceObject12, null, "help", -1)});
            this.VocabularyDocument.RowSpan = 2;
            this.VocabularyDocument.Width = 400;
            this.VocabularyDocument.CustomButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.VocabularyDocument_CustomButtonClick);
            // 
            // PatternDocument
            // 
            this.PatternDocument.Caption = "Patterns";
            this.PatternDocument.ControlName = "PatternWidget";
            toolTipTitleItem7.Text = "Patterns";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "....";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.PatternDocument.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.IButton[] {
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.refresh_16_grey, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, null, true, false, true, serializableAppearanceObject13, null, null, -1),
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.help1, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, superToolTip7, true, false, true, serializableAppearanceObject14, null, "help", -1)});
            this.PatternDocument.CustomButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.PatternDocument_CustomButtonClick);
            // 
            // PeriodMatchingStatisticDocument
            // 
            this.PeriodMatchingStatisticDocument.Caption = "Categorization Statistic over Time";
            this.PeriodMatchingStatisticDocument.ColumnIndex = 2;
            this.PeriodMatchingStatisticDocument.ColumnSpan = 2;
            this.PeriodMatchingStatisticDocument.ControlName = "PeriodTotalMatchingDocument";
            toolTipTitleItem8.Text = "Categorization Statistic over Time";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "...";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.PeriodMatchingStatisticDocument.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.IButton[] {
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.refresh_16_grey, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, null, true, false, true, serializableAppearanceObject15, null, null, -1),
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.help1, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, superToolTip8, true, false, true, serializableAppearanceObject16, null, "help", -1)});
            this.PeriodMatchingStatisticDocument.RowIndex = 2;
            this.PeriodMatchingStatisticDocument.Width = 275;
            this.PeriodMatchingStatisticDocument.CustomButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.PeriodMatchingStatisticDocument_CustomButtonClick);
            // 
            // DefinitionScoringStatisticDocument
            // 
            this.DefinitionScoringStatisticDocument.Caption = "Category Scoring Statistic";
            this.DefinitionScoringStatisticDocument.ColumnIndex = 4;
            this.DefinitionScoringStatisticDocument.ColumnSpan = 2;
            this.DefinitionScoringStatisticDocument.ControlName = "DefinitionScoringStatisticWidget";
            toolTipTitleItem9.Text = "Category Scoring Statistic";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "....";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.DefinitionScoringStatisticDocument.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.IButton[] {
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.refresh_16_grey, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, null, true, false, true, serializableAppearanceObject17, null, null, -1),
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.help1, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, false, superToolTip9, true, false, true, serializableAppearanceObject18, null, "help", -1)});
            this.DefinitionScoringStatisticDocument.RowIndex = 2;
            this.DefinitionScoringStatisticDocument.CustomButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.DefinitionScoringStatisticDocument_CustomButtonClick);
            // 
            // PeriodApproveDocument
            // 
            this.PeriodApproveDocument.Caption = "Approved Items in Time";
            this.PeriodApproveDocument.ColumnIndex = 4;
            this.PeriodApproveDocument.ColumnSpan = 2;
            this.PeriodApproveDocument.ControlName = "PeriodApproveWidget";
            toolTipTitleItem10.Text = "Approved Items in Time";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = ".....";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.PeriodApproveDocument.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.IButton[] {
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.refresh_16_grey, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, null, true, false, true, serializableAppearanceObject19, null, null, -1),
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.help1, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, superToolTip10, true, false, true, serializableAppearanceObject20, null, "help", -1)});
            this.PeriodApproveDocument.RowIndex = 3;
            this.PeriodApproveDocument.CustomButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.PeriodApproveDocument_CustomButtonClick);
            // 
            // DictionaryDocument
            // 
            this.DictionaryDocument.Caption = "Dictionary";
            this.DictionaryDocument.ColumnSpan = 2;
            this.DictionaryDocument.ControlName = "DictionaryWidget";
            toolTipTitleItem11.Text = "Dictionary";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "...";
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem11);
            this.DictionaryDocument.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.IButton[] {
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.refresh_16_grey, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, null, true, false, true, serializableAppearanceObject21, null, null, -1),
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.help1, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, superToolTip11, true, false, true, serializableAppearanceObject22, null, "help", -1)});
            this.DictionaryDocument.RowSpan = 2;
            this.DictionaryDocument.Width = 400;
            this.DictionaryDocument.CustomButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.DictionaryDocument_CustomButtonClick);
            // 
            // CategorizationPercentageDocument
            // 
            this.CategorizationPercentageDocument.Caption = "Categorization Percentage over Time";
            this.CategorizationPercentageDocument.ColumnIndex = 2;
            this.CategorizationPercentageDocument.ColumnSpan = 2;
            this.CategorizationPercentageDocument.ControlName = "CategorizationPercentageOverTimeWidget";
            toolTipTitleItem12.Text = "Categorization Percentage over Time";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "...";
            superToolTip12.Items.Add(toolTipTitleItem12);
            superToolTip12.Items.Add(toolTipItem12);
            this.CategorizationPercentageDocument.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.IButton[] {
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.refresh_16_grey, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, null, true, false, true, serializableAppearanceObject23, null, null, -1),
            new DevExpress.XtraBars.Docking.CustomHeaderButton("Button", global::BrivoRia.Properties.Resources.help1, -1, DevExpress.XtraBars.Docking2010.HorizontalImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, superToolTip12, true, false, true, serializableAppearanceObject24, null, "help", -1)});
            this.CategorizationPercentageDocument.RowIndex = 3;
            this.CategorizationPercentageDocument.CustomButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.CategorizationPercentageDocument_CustomButtonClick);
            // 
            // rowDefinition1
            // 
            this.rowDefinition1.Length.UnitType = DevExpress.XtraBars.Docking2010.Views.Widget.LengthUnitType.Pixel;
            this.rowDefinition1.Length.UnitValue = 200D;
            // 
            // rowDefinition2
            // 
            this.rowDefinition2.Length.UnitType = DevExpress.XtraBars.Docking2010.Views.Widget.LengthUnitType.Pixel;
            this.rowDefinition2.Length.UnitValue = 200D;
            // 
            // rowDefinition3
            // 
            this.rowDefinition3.Length.UnitType = DevExpress.XtraBars.Docking2010.Views.Widget.LengthUnitType.Pixel;
            this.rowDefinition3.Length.UnitValue = 200D;
            // 
            // rowDefinition4
            // 
            this.rowDefinition4.Length.UnitType = DevExpress.XtraBars.Docking2010.Views.Widget.LengthUnitType.Pixel;
            this.rowDefinition4.Length.UnitValue = 200D;
            // 
            // stackGroup1
            // 
            this.stackGroup1.Items.AddRange(new DevExpress.XtraBars.Docking2010.Views.Widget.Document[] {
            this.ProjectDocument,
            this.VocabularyDocument,
            this.PatternDocument,
            this.DictionaryDocument,
            this.CategorizationPercentageDocument});
            // 
            // stackGroup2
            // 
            this.stackGroup2.Items.AddRange(new DevExpress.XtraBars.Docking2010.Views.Widget.Document[] {
            this.ApproveDocument,
            this.DefinitionScoringStatisticDocument,
            this.UserManagementDocument});
            // 
            // stackGroup3
            // 
            this.stackGroup3.Items.AddRange(new DevExpress.XtraBars.Docking2010.Views.Widget.Document[] {
            this.PeriodMatchingStatisticDocument,
            this.MatchingStatisticDocument,
            this.StatisticDocument,
            this.PeriodApproveDocument});
            // 
            // ProjectChangedTimer
            // 
            this.ProjectChangedTimer.Enabled = true;
            this.ProjectChangedTimer.Interval = 500;
            this.ProjectChangedTimer.Tick += new System.EventHandler(this.ProjectChangedTimer_Tick);
            // 
            // DashboardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DashboardControl";
            this.Size = new System.Drawing.Size(975, 623);
            this.Load += new System.EventHandler(this.DashboardControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidgetView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MatchingStatisticDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApproveDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserManagementDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VocabularyDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodMatchingStatisticDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefinitionScoringStatisticDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodApproveDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DictionaryDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategorizationPercentageDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowDefinition1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowDefinition2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowDefinition3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowDefinition4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackGroup3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager;
        private DevExpress.XtraBars.Docking2010.Views.Widget.WidgetView WidgetView;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar WidgetBar;
        private DevExpress.XtraBars.BarSubItem AddWidgetSubItem;
        private DevExpress.XtraBars.BarCheckItem MatchingStatisticCheckItem;
        private DevExpress.XtraBars.BarCheckItem ApprovedCheckItem;
        private DevExpress.XtraBars.BarCheckItem ProjectsCheckItem;
        private DevExpress.XtraBars.BarCheckItem StatisticCheckItem;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document MatchingStatisticDocument;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document ProjectDocument;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document ApproveDocument;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document StatisticDocument;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document UserManagementDocument;
        private DevExpress.XtraBars.BarCheckItem UserManagementCheckItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document VocabularyDocument;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document PatternDocument;
        private System.Windows.Forms.Timer ProjectChangedTimer;
        private DevExpress.XtraBars.BarCheckItem PatternCheckItem;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document PeriodMatchingStatisticDocument;
        private DevExpress.XtraBars.BarCheckItem PeriodMatchingStatisticCheckItem;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document DefinitionScoringStatisticDocument;
        private DevExpress.XtraBars.BarCheckItem DefinitionScoringStatisticCheckItem;
        private DevExpress.XtraBars.BarButtonItem ResetLayoutButton;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document PeriodApproveDocument;
        private DevExpress.XtraBars.BarCheckItem PeriodApproveCheckItem;
        private DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition columnDefinition1;
        private DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition columnDefinition2;
        private DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition columnDefinition3;
        private DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition columnDefinition4;
        private DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition columnDefinition5;
        private DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition columnDefinition6;
        private DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition columnDefinition7;
        private DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition columnDefinition8;
        private DevExpress.XtraBars.Docking2010.Views.Widget.RowDefinition rowDefinition1;
        private DevExpress.XtraBars.Docking2010.Views.Widget.RowDefinition rowDefinition2;
        private DevExpress.XtraBars.Docking2010.Views.Widget.RowDefinition rowDefinition3;
        private DevExpress.XtraBars.Docking2010.Views.Widget.RowDefinition rowDefinition4;
        private DevExpress.XtraBars.Docking2010.Views.Widget.StackGroup stackGroup1;
        private DevExpress.XtraBars.Docking2010.Views.Widget.StackGroup stackGroup2;
        private DevExpress.XtraBars.Docking2010.Views.Widget.StackGroup stackGroup3;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document DictionaryDocument;
        private DevExpress.XtraBars.BarCheckItem DictionaryCheckItem;
        private DevExpress.XtraBars.Docking2010.Views.Widget.Document CategorizationPercentageDocument;
        private DevExpress.XtraBars.BarCheckItem CategorizationPercentageCheckItem;
    }
}
