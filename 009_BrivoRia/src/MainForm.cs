/*
 * Main window that hosts the dashboard, drives the ribbon and status bar, and connects the UI to
 * the matching engine through DMController and Session. On Load it walks the whole control tree to
 * initialise every IView and collect every IEngineNotified listener, logs in, and then subscribes
 * to engine, session and project events. Views register UICommands during initialisation, and on
 * every Application.Idle RefreshCommands combines each view's own flags with the SecurityManager
 * rules to enable, hide or press the bound bar items. Engine task progress comes back through
 * SetStateMessage and EngineNotification, which marshal onto the UI thread before touching
 * controls or listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GardeLio.DataMatch;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Licensing;
using BrivoRia.Core.Settings;
using BrivoRia.Dashboard;
using BrivoRia.Dialogs;
using BrivoRia.Engine;
using BrivoRia.Engine.EventArguments;
using BrivoRia.Engine.Tasks;
using BrivoRia.Entity;
using BrivoRia.ErrorHandler;
using BrivoRia.Frames.ProgressFrame;
using BrivoRia.Options;
using BrivoRia.Project;
using BrivoRia.Properties;
using BrivoRia.Users;
using BrivoRia.Utils;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Security;
using ProductMatch.Common.UI.Controls;
using log4net;

namespace BrivoRia
{
    public partial class MainForm : RibbonForm, IMasterView
    {
        /// <summary>
        /// Filled by views through RegisterUICommand while InitializeViews runs; RefreshCommands
        /// picks each view's entries by comparing UICommand.View with that view.
        /// </summary>
        private readonly List<UICommand> commands = new List<UICommand>();
        /// <summary>
        /// Every control in the tree that implements IEngineNotified, collected by InitializeViews;
        /// each one receives every task notification raised by the engine.
        /// </summary>
        private readonly List<IEngineNotified> notificationList = new List<IEngineNotified>();
        static readonly ILog log = LogManager.GetLogger(typeof (MainForm));

        /// <summary>
        /// Signature used to marshal one notification for one listener onto the UI thread through
        /// Invoke.
        /// </summary>
        private delegate void EngineNotificationDelegate(EngineNotification notification, IEngineNotified notified);

        private delegate void SetStateMessageDelegate(MainFrameProgress progress);

        private const int WinVista7Verison = 6;
        /// <summary>
        /// Static, and reassigned on the UI thread each time SetProgressDialogState opens a new
        /// ProgressFrame.
        /// </summary>
        private static ProgressFrame progress;

        /// <summary>
        /// Counts registrationTimer ticks; RegistrationTimer_Tick resets it to 0 when it opens the
        /// dialog.
        /// </summary>
        private int registrationTimerCounter;
        /// <summary>
        /// One entry per IView found in the control tree, in depth-first order; RefreshCommands
        /// iterates it on every idle pass.
        /// </summary>
        private List<ViewItem> viewList = new List<ViewItem>();

        public MainForm()
        {
            // InitializeComponent has to run first, because SetNotifyIcon and the ribbon line
            // below use controls that it creates.
            InitializeComponent();

            SetNotifyIcon();

            ribbonControl.Minimized = true;
            // If no installation record exists yet, one is created while the window is being
            // built, before Load shows the caption that reads Registration state.
            Registration registration = new Registration();
            if (!registration.InstallationExists())
            {
                registration.InitInstallation();
            }
            DevExpress.XtraEditors.WindowsFormsSettings.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
        }

        /// <summary>
        /// Only forwards to the base property; because it is sealed, derived forms cannot override
        /// the caption.
        /// </summary>
        public sealed override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        #region IView Members

        public void EnableView(string viewName, bool activate)
        {
        }

        /// <summary>
        /// Each command is added in turn; nothing filters out duplicates, so a command passed twice
        /// is refreshed twice.
        /// </summary>
        public void RegisterUICommands(IEnumerable<UICommand> commandList)
        {
            foreach (UICommand uiCommands in commandList)
            {
                RegisterUICommand(uiCommands);
            }
        }

        public void RegisterUICommand(UICommand command)
        {
            if (commands == null) { return; }

            commands.Add(command);
        }

        /// <summary>
        /// Percentage -1 goes through to SetWin7Progress, which clears the taskbar progress for any
        /// negative value.
        /// </summary>
        public void SetStateMessage(string message)
        {
            SetStateMessage(message, -1, false);
        }

        public void SetStateMessage(string message, int percentage, bool isMarqueeProgress)
        {
            // Callable from any thread: on a worker thread Invoke runs SetProgress on the UI
            // thread and waits for it; on the UI thread the delegate runs directly.
            SetStateMessageDelegate setProgress = SetProgress;
            MainFrameProgress mainFrameProgress = new MainFrameProgress(percentage, message, isMarqueeProgress);
            if (InvokeRequired) { Invoke(setProgress, new object[]{mainFrameProgress}); }
            else { setProgress.DynamicInvoke(new object[]{mainFrameProgress}); }
        }

        #endregion

        #region MainForm Interface

        private void SetFormCaption()
        {
            // Registered gives "Product Match (<short version>)". An unregistered limited trial
            // with 12 days left gives "Product Match (<short version>) - Limited trial version (12
            // days left)"; an ordinary trial says "Trial" instead.
            Text = string.Format("Product Match ({0}){1}", ProductInfo.ShortVersion, Registration.Registered ? string.Empty : string.Format(" - {0} version ({1} days left)", Registration.LimitedTrial ? "Limited trial" : "Trial", Registration.GlobalRegistrationInstance.Remains));
        }

        private void UpdateUserName()
        {
            if (Session.Current.User != null)
            {
                // The <href=blank> markup turns the name into a link, because the designer enables
                // AllowHtmlText on this item; clicking it opens the user edit dialog.
                LoggedUserBarItem.Caption = string.Format("<href=blank>{0}</href>", Session.Current.User.FullName);
            }
            else
            {
                LoggedUserBarItem.Caption = "";
            }
        }

        internal void UpdateProjectName()
        {
            if (Session.Current.CurrentProject != null)
            {
                // The project is reloaded by Id from a fresh service, so a rename saved elsewhere
                // appears here; Name and Description are also copied back into the session object.
                // If GetById returns null, the caption keeps its previous text.
                using (var service = BusinessLayer.Services.ServiceFactory.CreateProjectService(true))
                {
                    var currentProject = service.GetById(Session.Current.CurrentProject.Id);
                    if (currentProject != null)
                    {
                        CurrentProjectBarItem.Caption = string.Format("Current project: <href=blank>{0}</href>", currentProject.Name);
                        Session.Current.CurrentProject.Name = currentProject.Name;
                        Session.Current.CurrentProject.Description = currentProject.Description;
                    }
                }
            }
            else
            {
                CurrentProjectBarItem.Caption = "";
            }
            // The database caption is refreshed on every call, whether or not a project is
            // selected; a missing connection or an empty database name shows "<Not Selected>".
            if (Session.Current.Connection != null && !string.IsNullOrEmpty(Session.Current.Connection.DatabaseName))
            {
                DatabaseBarItem.Caption = string.Format("Current DB: <href=blank>{0}</href>", Session.Current.Connection.DatabaseName);
            }
            else
            {
                DatabaseBarItem.Caption = "Current DB: <Not Selected>";
            }
        }

        /// <summary>
        /// Project and session changes both refresh both captions, because switching user or
        /// database can change which project is current.
        /// </summary>
        private void ProjectChanged(object sender, Core.Entities.Security.ProjectChangedEventArgs e)
        {
            UpdateProjectName();
            UpdateUserName();
        }

        private void SessionChanged(object sender, Guid guid)
        {
            UpdateProjectName();
            UpdateUserName();
        }

        private void SetNotifyIcon()
        {
            // Tray menu with Show, Hide and Exit at positions 0 to 2. The tooltip below replaces
            // the designer's placeholder text with the executable's name without its extension.
            ContextMenu contextMenu = new ContextMenu();
            contextMenu.MenuItems.Add(0, new MenuItem("Show", ShowClick));
            contextMenu.MenuItems.Add(1, new MenuItem("Hide", HideClick));
            contextMenu.MenuItems.Add(2, new MenuItem("Exit", ExitClick));
            notifyIcon.ContextMenu = contextMenu;
            notifyIcon.Text = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
        }

        private void ExitClick(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the busy-engine check in MainForm_FormClosing can still
            // keep the window open.
            Close();
        }

        private void HideClick(object sender, EventArgs e)
        {
            // Only the window is hidden; the tray icon stays visible, and its double-click or Show
            // item brings the window back.
            Hide();
        }

        private void ShowClick(object sender, EventArgs e)
        {
            ShowForm();
        }

        private void ShowForm()
        {
            Show();
            // Forces the Normal state, so a window that started Maximized in the designer comes
            // back restored rather than maximized.
            WindowState = FormWindowState.Normal;
            Activate();
            Focus();
        }

        public static void EmailSupport()
        {
            // The body text and subject are already percent-encoded (%20 for spaces) because they
            // go straight into a mailto URI, which Process.Start hands to the default mail
            // handler.
            StringBuilder mailbody = new StringBuilder();
            mailbody.Append("user%20text%20here");
            Process.Start(string.Format("mailto:{0}?subject={1}&body={2}", "support@vendor.example", "BrivoRia%20support", mailbody));
        }

        static void HomePage()
        {
            // Process.Start with a web address depends on the shell's association to open a
            // browser.
            Process.Start("www.vendor.example");
        }

        public static void OnLineVideoTutorial()
        {
            // The designer hides and disables the video tutorial button that calls this.
            Process.Start("www.vendor.example/downloads/BrivoRiaBasic.html");
        }

        private void SetProgress(MainFrameProgress mainFrameProgress)
        {
            if (log.IsDebugEnabled)
            {
                // With debug logging enabled, each update is logged as the stage text, plus "NN%"
                // unless the update carries a stage message only.
                log.DebugFormat("{0} {1}", mainFrameProgress.Stage, mainFrameProgress.StageMessageOnly ? string.Empty : mainFrameProgress.Percentage + "%");
            }
            MainStateStatus.Caption = mainFrameProgress.Stage;
            MainFrameProgress.EditValue = mainFrameProgress.Percentage;
            // The two bars are mutually exclusive: marquee updates show only the marquee bar,
            // plain updates show only the percentage bar, and stage-only updates hide both. For
            // example, IsMarqueeProgress true and StageMessageOnly false gives the marquee bar
            // Always and the percentage bar Never.
            MainFrameProgress.Visibility = (mainFrameProgress.IsMarqueeProgress || mainFrameProgress.StageMessageOnly) ? BarItemVisibility.Never : BarItemVisibility.Always;
            MainFrameMerqueProgress.Visibility = (mainFrameProgress.IsMarqueeProgress && !mainFrameProgress.StageMessageOnly) ? BarItemVisibility.Always : BarItemVisibility.Never;
            SetWin7Progress(mainFrameProgress.Percentage, mainFrameProgress.IsMarqueeProgress);
        }

        private void SetWin7Progress(int percentage, bool isMarqueeProgress)
        {
            try
            {
                // Taskbar progress is available only from OS major version 6; on older systems the
                // method returns before calling it.
                if (Environment.OSVersion.Version.Major < WinVista7Verison)
                {
                    return;
                }
                // For example, 40 without marquee sets the taskbar bar to 40 of 100; any value of
                // 0 or more with marquee shows an indeterminate bar; -1 clears it.
                if (percentage >= 0)
                {
                    if (isMarqueeProgress)
                    {
                        Windows7.DesktopIntegration.Windows7Taskbar.SetProgressState(Handle, Windows7.DesktopIntegration.Windows7Taskbar.ThumbnailProgressState.Indeterminate);
                    }
                    else
                    {
                        Windows7.DesktopIntegration.Windows7Taskbar.SetProgressValue(Handle, (ulong) percentage, 100);
                    }
                }
                else
                {
                    Windows7.DesktopIntegration.Windows7Taskbar.SetProgressState(Handle, Windows7.DesktopIntegration.Windows7Taskbar.ThumbnailProgressState.NoProgress);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a taskbar problem never stops the status bar update
                // that has already happened in SetProgress.
                log.Error(ex);
            }
        }

        private void InitializeViews()
        {
            // The whole form tree is walked before Idle is hooked, so RefreshCommands already has
            // every view and command when it first runs.
            InitializeViews(Controls, null);
            Application.Idle += ApplicationIdle;
        }

        private void EngineEngineStateChanged(object sender, EventArgs e)
        {
            // Awaiting resets the status text. IsBusy opens the progress dialog, and every other
            // state changes nothing here.
            if (DMController.Engine.State == EngineState.Awaiting)
            {
                SetStateMessage(ApplicationStates.ReadyToWork);
            }
            SetProgressDialogState(DMController.Engine.State == EngineState.IsBusy);
        }

        private void SetProgressDialogState(bool needShowDialog)
        {
            if (!needShowDialog)
            {
                return;
            }
            // The worker thread only Invokes back to the UI thread to show the modal
            // ProgressFrame. Because Invoke waits, that worker thread is the one kept blocked
            // until the dialog closes, and the state-change handler returns at once. Each IsBusy
            // notification opens its own dialog.
            Thread dialogThread = new Thread(() =>
                                      {
                                          Action showDialog = delegate
                                                                  {
                                                                      progress = new ProgressFrame();
                                                                      progress.ShowDialog(this);
                                                                  };
                                          Invoke(showDialog);
                                      });
            dialogThread.Start();
        }

        private void EngineNotification(string taskName, TaskState notificationType)
        {
            // A separate notification object is built for every listener. A listener that throws
            // is logged and skipped, so the remaining listeners still receive the notification.
            foreach (IEngineNotified notified in notificationList)
            {
                try
                {
                    try
                    {
                        EngineNotificationDelegate notifyListener = EngineNotification;
                        // On a worker thread the listener is called through Invoke on the UI
                        // thread; otherwise it is called directly.
                        if (InvokeRequired) { Invoke(notifyListener, new object[]{new EngineNotification(notificationType, taskName), notified}); }
                        else { EngineNotification(new EngineNotification(notificationType, taskName), notified); }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        private void EngineNotification(EngineNotification notification, IEngineNotified notified)
        {
            notified.EngineNotification(notification);
        }

        private void CurrentTaskStateChanged(object sender, TaskStateChangedEventArgs e)
        {
            // The status bar is updated first, and then the same task state is broadcast to every
            // registered listener.
            SetStateMessage(e.Data.Stage, e.Persentage, e.IsMarqueeProgress);
            EngineNotification(e.TaskName, e.State);
        }

        private void InitializeViews(Control.ControlCollection controls, BaseUserControl parentControl)
        {
            foreach (Control control in controls)
            {
                // A control is initialised with this form as its master before its children are
                // visited, so a parent view is set up before the views it contains. A control can
                // be both an IView and an IEngineNotified listener and then lands in both lists.
                if (control is IView)
                {
                    IView view = control as IView;
                    view.Initialize(this);
                    viewList.Add(new ViewItem(view.Name, view));
                }
                IEngineNotified notified = control as IEngineNotified;
                if (notified != null) { notificationList.Add(notified); }
                // Once a BaseUserControl ancestor has been found, parentControl keeps it for the
                // whole subtree; the ?? applies to the result of the as-cast.
                InitializeViews(control.Controls, parentControl ?? control as BaseUserControl);
            }
        }

        private void ApplicationIdle(object sender, EventArgs e)
        {
            // Runs whenever the message queue empties, which is very often, so command states
            // follow engine, user and view changes without explicit refresh calls.
            RefreshCommands();
        }

        private void RefreshCommands()
        {
            // While the engine is busy the pass is skipped, and every item keeps the state set by
            // the last pass before the engine became busy.
            if (DMController.Engine.State == EngineState.IsBusy)
            {
                return;
            }
            foreach (ViewItem viewItem in viewList)
            {
                // Rights are looked up per view name once for each pass; the dictionary is keyed
                // by command name.
                Dictionary<string, CommandFlag> access = ProductMatch.Common.UI.Security.SecurityManager.Current.GetUIAccess(viewItem.ControlName);
                IView view = viewItem.View;
                foreach (UICommand command in commands.FindAll(delegate(UICommand c) { return c.View.Equals(view); }))
                {
                    CommandFlag flag;
                    // The view reports its own state first. Down and Up only change the pressed
                    // state of button items, and this happens before the security rules are
                    // applied, so a disabled button can still show as pressed.
                    view.RefreshCommandState(command.Name, out flag);
                    BarButtonItem item = command.BarItem as BarButtonItem;
                    if (item != null)
                    {
                        if (flag.HasFlag(CommandFlag.Down)) { item.Down = true; }
                        if (flag.HasFlag(CommandFlag.Up)) { item.Down = false; }
                    }

                    // An access rule of exactly Disabled or Unvisible replaces the view's flag. Any
                    // other rule value keeps the view's flag. A command with no entry is forced to
                    // Disabled.
                    if (access.ContainsKey(command.Name))
                    {
                        CommandFlag activeRule = access[command.Name];
                        if (activeRule == CommandFlag.Disabled) { flag = CommandFlag.Disabled; }
                        else if (activeRule == CommandFlag.Unvisible) { flag = CommandFlag.Unvisible; }
                    }
                    else
                    {
                        flag = CommandFlag.Disabled;
                    }
                    // A set Disabled bit disables the item, and a set Unvisible bit below hides it.
                    command.BarItem.Enabled = !flag.HasFlag(CommandFlag.Disabled) && !DMController.Engine.IsBusy;
                    command.BarItem.Visibility = flag.HasFlag(CommandFlag.Unvisible) ? BarItemVisibility.Never : BarItemVisibility.Always;
                }
            }
            // These two menu items are not registered UICommands, so their state is set directly
            // on each pass: Change password needs a logged-in user, and Migrate needs write
            // rights.
            ChangePassword.Enabled = Session.Current.User != null;
            MigrateDataFromOldPMButton.Enabled = DMController.UserHasRightsToWrite;
        }

        #endregion

        #region Event Handling

        private void NotifyIconMouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowForm();
        }

        private void RegistrationBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The registration dialog is not opened here. Enabling the timer lets
            // RegistrationTimer_Tick open it after five ticks; with the designer's 42 ms interval
            // that is about 210 ms. A second click in that window finds the timer already enabled.
            registrationTimer.Enabled = true;
        }

        private void AboutBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (AboutDialog aboutDialog = new AboutDialog())
            {
                aboutDialog.ShowDialog();
            }
        }

        private void EmailBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            EmailSupport();
        }

        private void RegistrationTimer_Tick(object sender, EventArgs e)
        {
            registrationTimerCounter++;
            // The timer is turned off and the counter reset before the modal dialog is shown, so
            // later ticks cannot reach 5 again while the dialog is open.
            if (registrationTimerCounter == 5)
            {
                registrationTimer.Enabled = false;
                registrationTimerCounter = 0;
                RegistrationForm registrationForm = new RegistrationForm();
                registrationForm.ShowDialog();
            }
        }

        private void HelpBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The check reads the designer's HelpNamespace, but the file opened is
            // Paths.HelpFilePath. Path.GetFileName returns null only for a null path, so a
            // non-null namespace always lets help open.
            if (Path.GetFileName(helpProvider.HelpNamespace) != null) { Help.ShowHelp(this, Paths.HelpFilePath, HelpNavigator.TableOfContents); }
        }

        private void HomeBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e == null) { throw new ArgumentNullException("e"); }
            HomePage();
        }

        private void VideoTutorialBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e == null) { throw new ArgumentNullException("e"); }
            OnLineVideoTutorial();
        }

        private void TipOfTheDayBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Program.ShowTips(false);
        }

        #endregion

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The order matters: views are initialised, and so register their commands, before
            // login. DMController.Create runs before anything subscribes to DMController.Engine
            // events. The monitor state is cleared before its event is hooked, and the indicator
            // is then synced once by hand.
            SetFormCaption();
            SetStateMessage(ApplicationStates.ReadyToWork);
            InitializeViews();
            // InitializeDbConnection returns true in every path shown, so Load stops early only if
            // a call inside it throws.
            if (!InitializeDbConnection())
            {
                return;
            }
            DMController.Create();
            ExceptionsMonitor.Current.ClearState();
            ExceptionsMonitor.Current.MonitorStateChanged += Current_MonitorStateChanged;
            SetExceptionIndicatorState();
            UpdateUserName();
            DMController.Engine.EngineStateChanged += EngineEngineStateChanged;
            DMController.Engine.CurrentTaskStateChanged += CurrentTaskStateChanged;
            Session.Current.ProjectChanged += ProjectChanged;
            DMController.SessionChanged += SessionChanged;
        }

        void Current_MonitorStateChanged(object sender, EventArgs e)
        {
            SetExceptionIndicatorState();
        }

        private void SetExceptionIndicatorState()
        {
            // The designer gives this item a red glyph and a green disabled glyph, so the Enabled
            // state works as the error light. The tooltip is rebuilt on every call to match it.
            ExceptionMonitorBarButtonItem.Enabled = ExceptionsMonitor.Current.State == ExceptionMonitorStates.HasErrors;
            ExceptionMonitorBarButtonItem.SuperTip = new SuperToolTip();
            ExceptionMonitorBarButtonItem.SuperTip.Items.Add(new ToolTipItem() { Text = ExceptionMonitorBarButtonItem.Enabled ? "Application has errors. Double click to preview." : "Application has no errors." });
        }

        private void ExceptionMonitorBarButtonItem_ItemDoubleClick(object sender, ItemClickEventArgs e)
        {
            using (ExceptionsForm exceptionsForm = new ExceptionsForm())
            {
                exceptionsForm.ShowDialog();
            }
        }

        private void OptionsBarButtonItemItemClick(object sender, ItemClickEventArgs e)
        {
            BrivoRia.Options.OCIdentity defaultIdentity = BrivoRia.Options.OCIdentity.Storage;
            if (!string.IsNullOrEmpty(CommonSettings.Default.LastSettingsPage))
            {
                // When parsing fails, Enum.TryParse sets the out value to the enum's zero value,
                // so Storage stays the start page only when the saved setting is empty.
                Enum.TryParse(CommonSettings.Default.LastSettingsPage, out defaultIdentity);
            }
            OpenSettingsDialog(defaultIdentity);
        }

        private void OpenSettingsDialog(BrivoRia.Options.OCIdentity defaultIdentity)
        {
            using (BrivoRia.Options.OptionsDialog optionsDialog = new BrivoRia.Options.OptionsDialog())
            {
                optionsDialog.InitialOption = defaultIdentity;
                if (optionsDialog.ShowDialog() == DialogResult.OK)
                {
                    if (optionsDialog.IsDbChanged)
                    {
                        // After a database change, security rights are reset, the schema is
                        // created or updated on the new connection string, the user is logged off,
                        // and the rights are reset again so that the next idle pass reads the
                        // rights of whoever logs in next.
                        ProductMatch.Common.UI.Security.SecurityManager.Current.Reset();
                        try
                        {
                            DMController.CreateActualDB(Core.Paths.GetSimpleConnectionString());
                        }
                        catch (System.Data.SqlClient.SqlException exc)
                        {
                            using (ErrorHandlerForm dlg = new ErrorHandlerForm())
                            {
                                dlg.SetException(exc, "Can't update the database structure. Try cleaning up the database.");
                                if (dlg.ShowDialog() == DialogResult.Abort)
                                {
                                    // Abort on the error dialog asks the application to exit;
                                    // Application.Exit still raises FormClosing, so a busy engine
                                    // can keep it open.
                                    Application.Exit(new CancelEventArgs(true));
                                }
                            }
                        }
                        DMController.LogOff();
                        ProductMatch.Common.UI.Security.SecurityManager.Current.Reset(); 
                    }
                    else if (optionsDialog.IsDataRecalculationNeeded)
                    {
                        // Rule hashes are updated before scores are recalculated. The definition
                        // service exists only for the duration of the recalculation call and is
                        // disposed afterwards.
                        DMController.UpdateHashForRules();
                        using (var service = BusinessLayer.Services.ServiceFactory.CreateDefinitionService(true))
                        {
                            DMController.DoRecalculateScores(this);
                        }
                    }
                    // Runs for any OK result, including when neither the database nor the data
                    // changed, so the global match option always mirrors the category setting
                    // after the dialog closes.
                    GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.UseMultiDataSourceMatch = CategorySpecificMatchSettings.Current.UseMultiDataSourceMatch;
                }
            }
            // Runs even after Cancel, and also after the log-off above, which can leave no user
            // and so an empty caption.
            UpdateUserName();
        }

        private void MenuLogAsAnotherUser_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only a successful login resets the cached rights and refreshes both captions; a
            // failed or cancelled login leaves the current session as it was.
            if (DMController.Login(false, false))
            {
                ProductMatch.Common.UI.Security.SecurityManager.Current.Reset();
                UpdateProjectName();
                UpdateUserName();
            }
        }

        private void ChangePassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Session.Current.User is dereferenced without a check; RefreshCommands keeps this
            // item disabled whenever no user is logged in.
            using (ChangePasswordDialog changePasswordDialog = new ChangePasswordDialog(Session.Current.User.Id))
            {
                changePasswordDialog.ShowDialog();
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DMController.Engine.State == EngineState.IsBusy)
            {
                // Closing is refused while the engine is busy. The layout and views are saved
                // and closed only when the close goes ahead.
                e.Cancel = true;
                if (InvokeRequired)
                {
                    // Both branches show the same message; the first one marshals it onto the UI
                    // thread when the close request arrives from another thread.
                    Invoke(new MethodInvoker(() => XtraMessageBox.Show(this, "Can't close application. Application is busy. Please try later.")));
                }
                else
                {
                    XtraMessageBox.Show(this, "Can't close application. Application is busy. Please try later.");
                }
                return;
            }
            DashboardControl.StopProjectChangedTimer();
            DashboardControl.SaveLayout();
            CloseViews(Controls);
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Application.Idle is a static event, so unhooking it stops RefreshCommands from
            // running for a closed form and releases the form's reference.
            Application.Idle -= ApplicationIdle;
        }

        private void CloseViews(Control.ControlCollection controls)
        {
            // Depth-first, in the same order as InitializeViews, so a parent view gets Closing
            // before the views inside it.
            foreach (Control control in controls)
            {
                if (control is IView)
                {
                    IView view = control as IView;
                    view.Closing();
                }
                CloseViews(control.Controls);
            }
        }

        private static bool InitializeDbConnection()
        {
            // Login is attempted first, then cached rights are reset for the logged-in user, then
            // property definition locks held in the database are released through a short-lived
            // service.
            DMController.TryLogInUser(true, false);
            ProductMatch.Common.UI.Security.SecurityManager.Current.Reset();
            using (var service = BusinessLayer.Services.ServiceFactory.CreateDefinitionService(true))
            {
                service.ReleasePropertyDefinitionLocks();
            }
            return true;
        }

        private void MainWizard_CancelClick(object sender, CancelEventArgs e)
        {
            // Yes calls Application.Exit, which raises FormClosing, so the busy-engine check still
            // applies.
            if (MessageBox.Show(this, "Are you really whant to close Product Match?", "Product Match", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                Application.Exit(new CancelEventArgs{Cancel = true});
            }
        }

        private void LoggedUserBarItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var dialog = new EditUserDialog(DMController.GetCurrentUser()))
            {
                // Cancel returns before anything is saved. On OK the changes are saved through
                // DMController and then copied into the session, so the caption refreshed below
                // shows the new name.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                DMController.UpdateUserDetails(dialog.User);
                Session.Current.User = dialog.User;
            }
            UpdateUserName();
        }

        private void DatabaseBarItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The status-bar link and the Connect to other database menu item both call
            // ChangeDatabase.
            DMController.ChangeDatabase();
        }

        private void CurrentProjectBarItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Nothing happens when no project is selected. Otherwise the project is loaded fresh
            // by Id, edited in a modal dialog, and saved on OK through the same service instance
            // before the captions are refreshed.
            if (Session.Current.CurrentProject != null)
            {
                using (var dialog = new EditProjectDialog())
                {
                    using (var service = BusinessLayer.Services.ServiceFactory.CreateProjectService(true))
                    {
                        var project = service.GetById(Session.Current.CurrentProject.Id);
                        dialog.Project = project;
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                        {
                            service.UpdateProject(dialog.Project);
                            UpdateProjectName();
                        }
                    }
                }
            }
        }

        private void ExitBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Application.Exit raises FormClosing for each open form, so the busy-engine check can
            // cancel this as well.
            Application.Exit();
        }

        private void MigrateDataFromOldPMButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (BrivoRia.Import.Migration.MigrationToolDialog dialog = new BrivoRia.Import.Migration.MigrationToolDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The project list is reloaded before the selection so that the migrated
                    // project is already in the list when RefreshProjects selects it by Id.
                    DashboardControl.RefreshProjects();
                    SelectProject(dialog.MigratedProjectId);
                }
            }
        }

        /// <summary>
        /// The dashboard's project list is refreshed and selects the project, as after Add new
        /// project.
        /// </summary>
        internal void SelectProject(Guid? projectId)
        {
            // Find with searchAllChildren set to true returns every nested control named
            // ProjectControl; the null-conditional call skips any match of another type.
            foreach (Control control in DashboardControl.Controls.Find("ProjectControl", true))
            {
                (control as ProjectControl)?.RefreshProjects(projectId);
            }
        }

        void MainForm_Shown(object sender, EventArgs e)
        {
            // Shown runs once, after Load and after the first display, so the dashboard layout is
            // restored onto a visible, fully sized window.
            DashboardControl.RestoreLayout();
            DashboardControl.Activate();
        }

        public void ActivateView(string viewName)
        {
        }

        private void MergeProjectButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (BrivoRia.Import.Merge.ManagedMergeDialog dialog = new BrivoRia.Import.Merge.ManagedMergeDialog())
            {
                // The dialog is modal, and nothing is refreshed after it closes, whatever its
                // result.
                dialog.ShowDialog(this);
            }
        }

        private void ChangeDbBarItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            DMController.ChangeDatabase();
        }
    }
}
