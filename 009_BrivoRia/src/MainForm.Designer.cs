namespace BrivoRia
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) { components.Dispose(); }
                if (notifyIcon != null) { notifyIcon.Dispose(); }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip optionsSuperToolTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem optionsToolTipTitleItem = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem optionsToolTipItem = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip migrateSuperToolTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem migrateToolTipTitleItem = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem migrateToolTipItem = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip exitSuperToolTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem exitToolTipItem = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.mainPopupMenu = new DevExpress.XtraBars.PopupMenu();
            this.newProjectBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.MenuLogAsAnotherUser = new DevExpress.XtraBars.BarButtonItem();
            this.ChangePassword = new DevExpress.XtraBars.BarButtonItem();
            this.optionsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.MigrateDataFromOldPMButton = new DevExpress.XtraBars.BarButtonItem();
            this.MergeProjectButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.registrationBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.emailBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ExitBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController();
            this.imageCollection = new DevExpress.Utils.ImageCollection();
            this.helpBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.AboutBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportSqlBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportAccessBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportExcelBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportDBaseBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportCsvBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.videoTutorialBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.tipOfTheDayBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.MainStateStatus = new DevExpress.XtraBars.BarStaticItem();
            this.MainFrameProgress = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.MainFrameMerqueProgress = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemMarqueeProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
            this.LoggedUserBarItem = new DevExpress.XtraBars.BarStaticItem();
            this.ExceptionMonitorBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.CurrentProjectBarItem = new DevExpress.XtraBars.BarStaticItem();
            this.DatabaseBarItem = new DevExpress.XtraBars.BarStaticItem();
            this.largeImageCollection = new DevExpress.Utils.ImageCollection();
            this.tasksRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.openProjectBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageCategory1 = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.matchedXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.matchedGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new BrivoRia.Controls.GridModified.XtraGridModified();
            this.sourceXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.sourceGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new BrivoRia.Controls.GridModified.XtraGridModified();
            this.registrationTimer = new System.Windows.Forms.Timer();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon();
            this.userActivityLogger1 = new BrivoRia.Utils.UserActivityLogger();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager();
            this.DashboardControl = new BrivoRia.Dashboard.DashboardControl();
            this.ChangeDbBarItem = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImageCollection)).BeginInit();
            this.matchedXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.matchedGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.sourceXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sourceGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.ApplicationButtonDropDownControl = this.mainPopupMenu;
            this.ribbonControl.ApplicationButtonText = null;
            this.ribbonControl.ApplicationIcon = ((System.Drawing.Bitmap)(resources.GetObject("ribbonControl.ApplicationIcon")));
            this.ribbonControl.AutoSizeItems = true;
            this.ribbonControl.Controller = this.barAndDockingController;
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.helpProvider.SetHelpKeyword(this.ribbonControl, "DataIn.html");
            this.helpProvider.SetHelpNavigator(this.ribbonControl, System.Windows.Forms.HelpNavigator.Topic);
            this.ribbonControl.Images = this.imageCollection;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.newProjectBarButtonItem,
            this.helpBarButtonItem,
            this.AboutBarButtonItem,
            this.exportSqlBarButtonItem,
            this.exportAccessBarButtonItem,
            this.exportExcelBarButtonItem,
            this.exportDBaseBarButtonItem,
            this.exportCsvBarButtonItem,
            this.registrationBarButtonItem,
            this.emailBarButtonItem,
            this.videoTutorialBarButtonItem,
            this.tipOfTheDayBarButtonItem,
            this.optionsBarButtonItem,
            this.MainStateStatus,
            this.MainFrameProgress,
            this.MainFrameMerqueProgress,
            this.LoggedUserBarItem,
            this.ExceptionMonitorBarButtonItem,
            this.MenuLogAsAnotherUser,
            this.ChangePassword,
            this.CurrentProjectBarItem,
            this.ExitBarButtonItem,
            this.MigrateDataFromOldPMButton,
            this.MergeProjectButtonItem,
            this.DatabaseBarItem,
            this.ChangeDbBarItem});
            this.ribbonControl.LargeImages = this.largeImageCollection;
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 52;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.tasksRibbonPage});
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemMarqueeProgressBar1});
            this.helpProvider.SetShowHelp(this.ribbonControl, true);
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Size = new System.Drawing.Size(1016, 144);
            this.ribbonControl.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl.Toolbar.ItemLinks.Add(this.newProjectBarButtonItem);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.helpBarButtonItem);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.emailBarButtonItem);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.AboutBarButtonItem);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.registrationBarButtonItem);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.videoTutorialBarButtonItem);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.optionsBarButtonItem);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.tipOfTheDayBarButtonItem);
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl.Manager.UseAltKeyForMenu = false;
            // 
            // mainPopupMenu
            // 
            this.mainPopupMenu.ItemLinks.Add(this.newProjectBarButtonItem);
            this.mainPopupMenu.ItemLinks.Add(this.MenuLogAsAnotherUser);
            this.mainPopupMenu.ItemLinks.Add(this.ChangePassword);
            this.mainPopupMenu.ItemLinks.Add(this.ChangeDbBarItem, true);
            this.mainPopupMenu.ItemLinks.Add(this.optionsBarButtonItem);
            this.mainPopupMenu.ItemLinks.Add(this.MigrateDataFromOldPMButton);
            this.mainPopupMenu.ItemLinks.Add(this.MergeProjectButtonItem);
            this.mainPopupMenu.ItemLinks.Add(this.registrationBarButtonItem, true);
            this.mainPopupMenu.ItemLinks.Add(this.emailBarButtonItem);
            this.mainPopupMenu.ItemLinks.Add(this.ExitBarButtonItem, true);
            this.mainPopupMenu.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.LargeImagesText;
            this.mainPopupMenu.Name = "mainPopupMenu";
            this.mainPopupMenu.Ribbon = this.ribbonControl;
            // 
            // newProjectBarButtonItem
            // 
            this.newProjectBarButtonItem.Id = 33;
            this.newProjectBarButtonItem.Name = "newProjectBarButtonItem";
            this.newProjectBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // MenuLogAsAnotherUser
            // 
            this.MenuLogAsAnotherUser.Caption = "LogIn As Another User";
            this.MenuLogAsAnotherUser.Id = 30;
            this.MenuLogAsAnotherUser.Name = "MenuLogAsAnotherUser";
            this.MenuLogAsAnotherUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuLogAsAnotherUser_ItemClick);
            // 
            // ChangePassword
            // 
            this.ChangePassword.Caption = "Change password";
            this.ChangePassword.Id = 32;
            this.ChangePassword.Name = "ChangePassword";
            this.ChangePassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangePassword_ItemClick);
            // 
            // optionsBarButtonItem
            // 
            this.optionsBarButtonItem.Caption = "Options";
            this.optionsBarButtonItem.Glyph = global::BrivoRia.Properties.Resources.settings;
            this.optionsBarButtonItem.Id = 25;
            this.optionsBarButtonItem.LargeGlyph = global::BrivoRia.Properties.Resources.settings32;
            this.optionsBarButtonItem.Name = "optionsBarButtonItem";
            optionsToolTipTitleItem.Text = "Options";
            optionsToolTipItem.LeftIndent = 6;
            optionsToolTipItem.Text = "Allows to customize application behaviour";
            optionsSuperToolTip.Items.Add(optionsToolTipTitleItem);
            optionsSuperToolTip.Items.Add(optionsToolTipItem);
            this.optionsBarButtonItem.SuperTip = optionsSuperToolTip;
            this.optionsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OptionsBarButtonItemItemClick);
            // 
            // MigrateDataFromOldPMButton
            // 
            this.MigrateDataFromOldPMButton.Caption = "Migrate Data from Old Product Match";
            this.MigrateDataFromOldPMButton.Glyph = global::BrivoRia.Properties.Resources.import;
            this.MigrateDataFromOldPMButton.Id = 44;
            this.MigrateDataFromOldPMButton.Name = "MigrateDataFromOldPMButton";
            migrateToolTipTitleItem.Text = "Migrate data from old Product Match";
            migrateToolTipItem.LeftIndent = 6;
            migrateToolTipItem.Text = "Migrate all data from Product Match versions no older than 2.x";
            migrateSuperToolTip.Items.Add(migrateToolTipTitleItem);
            migrateSuperToolTip.Items.Add(migrateToolTipItem);
            this.MigrateDataFromOldPMButton.SuperTip = migrateSuperToolTip;
            this.MigrateDataFromOldPMButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MigrateDataFromOldPMButton_ItemClick);
            // 
            // MergeProjectButtonItem
            // 
            this.MergeProjectButtonItem.Caption = "Add or update data from other project";
            this.MergeProjectButtonItem.Id = 45;
            this.MergeProjectButtonItem.Name = "MergeProjectButtonItem";
            this.MergeProjectButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MergeProjectButtonItem_ItemClick);
            // 
            // registrationBarButtonItem
            // 
            this.registrationBarButtonItem.Caption = "Registration";
            this.registrationBarButtonItem.Glyph = global::BrivoRia.Properties.Resources.key;
            this.registrationBarButtonItem.Hint = "Registration";
            this.registrationBarButtonItem.Id = 20;
            this.registrationBarButtonItem.LargeGlyph = global::BrivoRia.Properties.Resources.key1;
            this.registrationBarButtonItem.Name = "registrationBarButtonItem";
            this.registrationBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RegistrationBarButtonItem_ItemClick);
            // 
            // emailBarButtonItem
            // 
            this.emailBarButtonItem.Caption = "Email support";
            this.emailBarButtonItem.Glyph = global::BrivoRia.Properties.Resources.mail_32;
            this.emailBarButtonItem.Hint = "Email Support";
            this.emailBarButtonItem.Id = 22;
            this.emailBarButtonItem.LargeGlyph = global::BrivoRia.Properties.Resources.mail_32;
            this.emailBarButtonItem.Name = "emailBarButtonItem";
            this.emailBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EmailBarButtonItem_ItemClick);
            // 
            // ExitBarButtonItem
            // 
            this.ExitBarButtonItem.Caption = "Exit";
            this.ExitBarButtonItem.Id = 43;
            this.ExitBarButtonItem.LargeGlyph = global::BrivoRia.Properties.Resources.delete;
            this.ExitBarButtonItem.Name = "ExitBarButtonItem";
            exitToolTipItem.Text = "Close the application";
            exitSuperToolTip.Items.Add(exitToolTipItem);
            this.ExitBarButtonItem.SuperTip = exitSuperToolTip;
            this.ExitBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExitBarButtonItem_ItemClick);
            // 
            // barAndDockingController
            // 
            this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            this.barAndDockingController.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            // 
            // helpBarButtonItem
            // 
            this.helpBarButtonItem.Caption = "Help";
            this.helpBarButtonItem.Enabled = true;
            this.helpBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("helpBarButtonItem.Glyph")));
            this.helpBarButtonItem.Hint = "Open Help File";
            this.helpBarButtonItem.Id = 8;
            this.helpBarButtonItem.Name = "helpBarButtonItem";
            this.helpBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HelpBarButtonItem_ItemClick);
            // 
            // AboutBarButtonItem
            // 
            this.AboutBarButtonItem.Caption = "About";
            this.AboutBarButtonItem.Glyph = global::BrivoRia.Properties.Resources.about;
            this.AboutBarButtonItem.Hint = "About Us";
            this.AboutBarButtonItem.Id = 10;
            this.AboutBarButtonItem.Name = "AboutBarButtonItem";
            this.AboutBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AboutBarButtonItem_ItemClick);
            // 
            // exportSqlBarButtonItem
            // 
            this.exportSqlBarButtonItem.Caption = "SQL (recommended)";
            this.exportSqlBarButtonItem.Id = 14;
            this.exportSqlBarButtonItem.Name = "exportSqlBarButtonItem";
            this.exportSqlBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // exportAccessBarButtonItem
            // 
            this.exportAccessBarButtonItem.Caption = "Access";
            this.exportAccessBarButtonItem.Id = 15;
            this.exportAccessBarButtonItem.Name = "exportAccessBarButtonItem";
            this.exportAccessBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // exportExcelBarButtonItem
            // 
            this.exportExcelBarButtonItem.Caption = "Excel";
            this.exportExcelBarButtonItem.Id = 17;
            this.exportExcelBarButtonItem.Name = "exportExcelBarButtonItem";
            this.exportExcelBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // exportDBaseBarButtonItem
            // 
            this.exportDBaseBarButtonItem.Caption = "DBase";
            this.exportDBaseBarButtonItem.Id = 18;
            this.exportDBaseBarButtonItem.Name = "exportDBaseBarButtonItem";
            this.exportDBaseBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // exportCsvBarButtonItem
            // 
            this.exportCsvBarButtonItem.Caption = "CSV (recommended)";
            this.exportCsvBarButtonItem.Id = 19;
            this.exportCsvBarButtonItem.Name = "exportCsvBarButtonItem";
            this.exportCsvBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // videoTutorialBarButtonItem
            // 
            this.videoTutorialBarButtonItem.Caption = "Video tutorial";
            this.videoTutorialBarButtonItem.Enabled = false;
            this.videoTutorialBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("videoTutorialBarButtonItem.Glyph")));
            this.videoTutorialBarButtonItem.Hint = "Video tutorial";
            this.videoTutorialBarButtonItem.Id = 23;
            this.videoTutorialBarButtonItem.Name = "videoTutorialBarButtonItem";
            this.videoTutorialBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.videoTutorialBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.VideoTutorialBarButtonItem_ItemClick);
            // 
            // tipOfTheDayBarButtonItem
            // 
            this.tipOfTheDayBarButtonItem.Caption = "Tip of the Day";
            this.tipOfTheDayBarButtonItem.Enabled = false;
            this.tipOfTheDayBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("tipOfTheDayBarButtonItem.Glyph")));
            this.tipOfTheDayBarButtonItem.Hint = "Tip of the Day";
            this.tipOfTheDayBarButtonItem.Id = 24;
            this.tipOfTheDayBarButtonItem.Name = "tipOfTheDayBarButtonItem";
            this.tipOfTheDayBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.tipOfTheDayBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TipOfTheDayBarButtonItem_ItemClick);
            // 
            // MainStateStatus
            // 
            this.MainStateStatus.Id = 26;
            this.MainStateStatus.Name = "MainStateStatus";
            this.MainStateStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // MainFrameProgress
            // 
            this.MainFrameProgress.Edit = this.repositoryItemProgressBar1;
            this.MainFrameProgress.Id = 27;
            this.MainFrameProgress.Name = "MainFrameProgress";
            this.MainFrameProgress.Width = 150;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // MainFrameMerqueProgress
            // 
            this.MainFrameMerqueProgress.Edit = this.repositoryItemMarqueeProgressBar1;
            this.MainFrameMerqueProgress.Id = 28;
            this.MainFrameMerqueProgress.Name = "MainFrameMerqueProgress";
            this.MainFrameMerqueProgress.Width = 150;
            // 
            // repositoryItemMarqueeProgressBar1
            // 
            this.repositoryItemMarqueeProgressBar1.Name = "repositoryItemMarqueeProgressBar1";
            this.repositoryItemMarqueeProgressBar1.ProgressAnimationMode = DevExpress.Utils.Drawing.ProgressAnimationMode.PingPong;
            // 
            // LoggedUserBarItem
            // 
            this.LoggedUserBarItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.LoggedUserBarItem.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            this.LoggedUserBarItem.Id = 30;
            this.LoggedUserBarItem.Name = "LoggedUserBarItem";
            this.LoggedUserBarItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.LoggedUserBarItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.LoggedUserBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LoggedUserBarItem_ItemClick);
            // 
            // ExceptionMonitorBarButtonItem
            // 
            this.ExceptionMonitorBarButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ExceptionMonitorBarButtonItem.Enabled = false;
            this.ExceptionMonitorBarButtonItem.Glyph = global::BrivoRia.Properties.Resources.misc_red;
            this.ExceptionMonitorBarButtonItem.GlyphDisabled = global::BrivoRia.Properties.Resources.misc_green;
            this.ExceptionMonitorBarButtonItem.Id = 29;
            this.ExceptionMonitorBarButtonItem.Name = "ExceptionMonitorBarButtonItem";
            this.ExceptionMonitorBarButtonItem.ItemDoubleClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExceptionMonitorBarButtonItem_ItemDoubleClick);
            // 
            // CurrentProjectBarItem
            // 
            this.CurrentProjectBarItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.CurrentProjectBarItem.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            this.CurrentProjectBarItem.Id = 42;
            this.CurrentProjectBarItem.Name = "CurrentProjectBarItem";
            this.CurrentProjectBarItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.CurrentProjectBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CurrentProjectBarItem_ItemClick);
            // 
            // DatabaseBarItem
            // 
            this.DatabaseBarItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.DatabaseBarItem.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            this.DatabaseBarItem.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.DatabaseBarItem.Id = 49;
            this.DatabaseBarItem.Name = "DatabaseBarItem";
            this.DatabaseBarItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.DatabaseBarItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.DatabaseBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DatabaseBarItem_ItemClick);
            // 
            // largeImageCollection
            // 
            this.largeImageCollection.ImageSize = new System.Drawing.Size(48, 48);
            this.largeImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("largeImageCollection.ImageStream")));
            // 
            // tasksRibbonPage
            // 
            this.tasksRibbonPage.Name = "tasksRibbonPage";
            this.tasksRibbonPage.Text = "Main Menu";
            this.tasksRibbonPage.Visible = false;
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.MainStateStatus);
            this.ribbonStatusBar1.ItemLinks.Add(this.MainFrameProgress);
            this.ribbonStatusBar1.ItemLinks.Add(this.MainFrameMerqueProgress);
            this.ribbonStatusBar1.ItemLinks.Add(this.DatabaseBarItem);
            this.ribbonStatusBar1.ItemLinks.Add(this.CurrentProjectBarItem);
            this.ribbonStatusBar1.ItemLinks.Add(this.LoggedUserBarItem);
            this.ribbonStatusBar1.ItemLinks.Add(this.ExceptionMonitorBarButtonItem);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 736);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1016, 31);
            // 
            // openProjectBarButtonItem
            // 
            this.openProjectBarButtonItem.Caption = "Open Project";
            this.openProjectBarButtonItem.Id = 1;
            this.openProjectBarButtonItem.Name = "openProjectBarButtonItem";
            // 
            // ribbonPageCategory1
            // 
            this.ribbonPageCategory1.Color = System.Drawing.Color.Empty;
            this.ribbonPageCategory1.Name = "ribbonPageCategory1";
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = "BrivoRiahelp.chm";
            // 
            // matchedXtraTabPage
            // 
            this.matchedXtraTabPage.Controls.Add(this.matchedGridControl);
            this.matchedXtraTabPage.Name = "matchedXtraTabPage";
            this.matchedXtraTabPage.Size = new System.Drawing.Size(1007, 564);
            this.matchedXtraTabPage.Text = "Matched Data";
            this.matchedXtraTabPage.Tooltip = "Matched input data (previously cleaned and Formatted if needed)";
            // 
            // matchedGridControl
            // 
            this.matchedGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.matchedGridControl.Location = new System.Drawing.Point(0, 0);
            this.matchedGridControl.MainView = this.gridView1;
            this.matchedGridControl.Name = "matchedGridControl";
            this.matchedGridControl.Size = new System.Drawing.Size(1007, 564);
            this.matchedGridControl.TabIndex = 1;
            this.matchedGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.matchedGridControl;
            this.gridView1.Name = "gridView1";
            // 
            // sourceXtraTabPage
            // 
            this.sourceXtraTabPage.Controls.Add(this.sourceGridControl);
            this.sourceXtraTabPage.Name = "sourceXtraTabPage";
            this.sourceXtraTabPage.Size = new System.Drawing.Size(1007, 564);
            this.sourceXtraTabPage.Text = "Source data";
            this.sourceXtraTabPage.Tooltip = "Union of all input data used for matching";
            // 
            // sourceGridControl
            // 
            this.sourceGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceGridControl.Location = new System.Drawing.Point(0, 0);
            this.sourceGridControl.MainView = this.gridView2;
            this.sourceGridControl.Name = "sourceGridControl";
            this.sourceGridControl.Size = new System.Drawing.Size(1007, 564);
            this.sourceGridControl.TabIndex = 0;
            this.sourceGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.sourceGridControl;
            this.gridView2.Name = "gridView2";
            // 
            // registrationTimer
            // 
            this.registrationTimer.Interval = 42;
            this.registrationTimer.Tick += new System.EventHandler(this.RegistrationTimer_Tick);
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "notifyIcon1";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIconMouseDoubleClick);
            // 
            // userActivityLogger1
            // 
            this.userActivityLogger1.ContainerControl = this;
            // 
            // dockManager
            // 
            this.dockManager.Controller = this.barAndDockingController;
            this.dockManager.Form = this;
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // DashboardControl
            // 
            this.DashboardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DashboardControl.Location = new System.Drawing.Point(0, 144);
            this.DashboardControl.Name = "DashboardControl";
            this.DashboardControl.Size = new System.Drawing.Size(1016, 592);
            this.DashboardControl.TabIndex = 4;
            // 
            // ChangeDbBarItem
            // 
            this.ChangeDbBarItem.Caption = "Connect to other database";
            this.ChangeDbBarItem.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.ChangeDbBarItem.Glyph = ((System.Drawing.Image)(resources.GetObject("ChangeDbBarItem.Glyph")));
            this.ChangeDbBarItem.Id = 50;
            this.ChangeDbBarItem.Name = "ChangeDbBarItem";
            this.ChangeDbBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeDbBarItem_ItemClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 767);
            this.Controls.Add(this.DashboardControl);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "MainForm";
            this.Ribbon = this.ribbonControl;
            this.RibbonVisibility = DevExpress.XtraBars.Ribbon.RibbonVisibility.Visible;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "Product Match";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImageCollection)).EndInit();
            this.matchedXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.matchedGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.sourceXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sourceGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage tasksRibbonPage;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
        private DevExpress.XtraBars.BarButtonItem newProjectBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem openProjectBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory1;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.Utils.ImageCollection largeImageCollection;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraBars.BarButtonItem helpBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem AboutBarButtonItem;
        private DevExpress.XtraBars.PopupMenu mainPopupMenu;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarButtonItem exportSqlBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem exportAccessBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem exportExcelBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem exportDBaseBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem exportCsvBarButtonItem;
        private System.Windows.Forms.HelpProvider helpProvider;
        private DevExpress.XtraTab.XtraTabPage matchedXtraTabPage;
        private DevExpress.XtraGrid.GridControl matchedGridControl;
        private BrivoRia.Controls.GridModified.XtraGridModified gridView1;
        private DevExpress.XtraTab.XtraTabPage sourceXtraTabPage;
        private DevExpress.XtraGrid.GridControl sourceGridControl;
        private BrivoRia.Controls.GridModified.XtraGridModified gridView2;
        private DevExpress.XtraBars.BarButtonItem registrationBarButtonItem;
        private System.Windows.Forms.Timer registrationTimer;
        private DevExpress.XtraBars.BarButtonItem emailBarButtonItem;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private DevExpress.XtraBars.BarButtonItem videoTutorialBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem tipOfTheDayBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem optionsBarButtonItem;
        private DevExpress.XtraBars.BarStaticItem MainStateStatus;
        private DevExpress.XtraBars.BarEditItem MainFrameProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.BarEditItem MainFrameMerqueProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
        private DevExpress.XtraBars.BarStaticItem LoggedUserBarItem;
        private DevExpress.XtraBars.BarButtonItem ExceptionMonitorBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem MenuLogAsAnotherUser;
        private DevExpress.XtraBars.BarButtonItem ChangePassword;
        private DevExpress.XtraBars.BarStaticItem CurrentProjectBarItem;
        private BrivoRia.Utils.UserActivityLogger userActivityLogger1;
        private DevExpress.XtraBars.BarButtonItem ExitBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem MigrateDataFromOldPMButton;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        internal BrivoRia.Dashboard.DashboardControl DashboardControl;
        private DevExpress.XtraBars.BarButtonItem MergeProjectButtonItem;
        private DevExpress.XtraBars.BarStaticItem DatabaseBarItem;
        private DevExpress.XtraBars.BarButtonItem ChangeDbBarItem;
    }
}
