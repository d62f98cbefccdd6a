/*
 * Runs the dashboard: a view of widget documents whose controls are created on demand from each
 * document's ControlName, plus a menu of check items that adds or removes documents from the view.
 * On load every designer document is kept in a name-keyed dictionary, so a document taken out of
 * the view can be put back later, and documents missing from the saved widget list are removed.
 * Project changes from the session are stored, debounced through a timer, then passed to every
 * loaded widget and used to restore maximized documents. The project document alone can be
 * maximized into a wizard, and only after a project is selected. Layout goes to the registry and
 * the list of shown widgets to the dashboard settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Properties;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Widget;
using DevExpress.XtraEditors;
using ProductMatch.Common.UI.Contracts;
using DialogResult = System.Windows.Forms.DialogResult;
using Message = System.Windows.Forms.Message;

namespace BrivoRia.Dashboard
{
    using Project = BrivoRia.Core.Entities.Security.Project;

    public partial class DashboardControl : XtraUserControl
    {
        /// <summary>
        /// Message code compared in ProcessCmdKey so that Escape reacts on key-down only.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        /// <summary>
        /// Set by the first Activate call and never cleared, so later Activate calls do nothing.
        /// </summary>
        private bool isActivated;
        /// <summary>
        /// The last project passed to ProjectChanged; ProcessProjectChanged hands this value, not
        /// an argument, to each widget.
        /// </summary>
        private Project currentProject;
        /// <summary>
        /// Time the project document was last maximized into the wizard; ProcessProjectChanged uses
        /// it to leave a freshly opened wizard alone for two seconds.
        /// </summary>
        private DateTime projectWizardMaximizedDate;
        private readonly List<ViewItem> viewList = new List<ViewItem>();
        /// <summary>
        /// Holds every designer document by ControlName, including those removed from the view, and
        /// is the only source the menu handler can add documents back from.
        /// </summary>
        public Dictionary<string, Document> documents = new Dictionary<string, Document>();

        public DashboardControl()
        {
            InitializeComponent();
        }

        public bool IsActivated
        {
            get { return isActivated; }
        }

        /// <summary>
        /// Session events are hooked before the documents are sorted. With no saved list, or an
        /// empty one, every document stays in the view; otherwise each document is still recorded
        /// in the dictionary but is taken out of the view unless its ControlName is in the list.
        /// Dictionary.Add throws if two documents share a ControlName.
        /// </summary>
        private void DashboardControl_Load(object sender, EventArgs e)
        {
            Session.Current.ProjectChanged += Current_ProjectChanged;
            Session.Current.UserChanged += Current_UserChanged;

            StringCollection availableWidgets = DashboardSettings.Default.AvailableVidgets;
            if (availableWidgets == null || availableWidgets.Count == 0)
            {
                foreach (Document document in (IEnumerable<BaseDocument>)documentManager.View.Documents)
                {
                    documents.Add(document.ControlName, document);
                }
            }
            else
            {
                // Removals are collected first and done after the loop, because removing from
                // Documents while enumerating it would break the enumeration.
                List<Document> docsToRemove = new List<Document>();
                foreach (Document document in (IEnumerable<BaseDocument>)documentManager.View.Documents)
                {
                    documents.Add(document.ControlName, document);
                    if (!availableWidgets.Contains(document.ControlName))
                    {
                        docsToRemove.Add(document);
                    }
                }
                foreach (var document in docsToRemove)
                {
                    documentManager.View.Documents.Remove(document);
                }
            }
        }

        private void Current_ProjectChanged(object sender, ProjectChangedEventArgs e)
        {
            ProjectChanged(e.Project);
        }

        void Current_UserChanged(object sender, UserChangedEventArgs e)
        {
            UpdateUserManagementVisibility();
        }

        /// <summary>
        /// Raised when the view needs a document's control. The widget is created from the
        /// ControlName and its saved layout restored. Only the project document gets a second
        /// control for its maximized state. The Maximized and Restored handlers added here are
        /// taken off again in WidgetView_ControlReleased, so each loaded control holds one
        /// subscription.
        /// </summary>
        private void WidgetView_QueryControl(object sender, QueryControlEventArgs e)
        {
            IWidget maximizedWidget;
            BaseWidget childControl = AddWidget(e.Document.ControlName, out maximizedWidget);
            // An unknown ControlName makes AddWidget return null, and e.Control is then left as
            // the view supplied it.
            if (childControl != null)
            {
                e.Control = childControl;
                childControl.RestoreLayout();
            }
            Document document = (Document)e.Document;
            if (maximizedWidget != null)
            {
                document.MaximizedControl = (Control)maximizedWidget;
                maximizedWidget.RestoreLayout();
            }
            document.Maximized += Document_Maximized;
            document.Restored += Document_Restored;
        }

        private void WidgetView_ControlReleased(object sender, DeferredControlLoadEventArgs e)
        {
            Document document = (Document)e.Document;
            document.Maximized -= Document_Maximized;
            document.Restored -= Document_Restored;
        }

        /// <summary>
        /// The widget menu bar is hidden while any document is maximized and shown again on
        /// restore.
        /// </summary>
        private void Document_Maximized(object sender, EventArgs e)
        {
            WidgetBar.Visible = false;
        }

        private void Document_Restored(object sender, EventArgs e)
        {
            WidgetBar.Visible = true;
        }

        /// <summary>
        /// Each header button handler follows the same rule: a button tagged "help" opens the
        /// widget's help, and any other button reloads the widget with Reload(false).
        /// </summary>
        private void StatisticDocument_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            if (IsHelpButton((CustomHeaderButton)e.Button))
            {
                OpenHelp((Document)sender);
                return;
            }
            RefreshWidget(StatisticDocument.ControlName);
        }

        private void MatchingStatisticDocument_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            if (IsHelpButton((CustomHeaderButton)e.Button))
            {
                OpenHelp((Document)sender);
                return;
            }
            RefreshWidget(MatchingStatisticDocument.ControlName);
        }

        private void PeriodMatchingStatisticDocument_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            if (IsHelpButton((CustomHeaderButton)e.Button))
            {
                OpenHelp((Document)sender);
                return;
            }
            RefreshWidget(PeriodMatchingStatisticDocument.ControlName);
        }

        private void PeriodApproveDocument_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            if (IsHelpButton((CustomHeaderButton)e.Button))
            {
                OpenHelp((Document)sender);
                return;
            }
            RefreshWidget(PeriodApproveDocument.ControlName);
        }

        private void DefinitionScoringStatisticDocument_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            if (IsHelpButton((CustomHeaderButton)e.Button))
            {
                OpenHelp((Document)sender);
                return;
            }
            RefreshWidget(DefinitionScoringStatisticDocument.ControlName);
        }

        private void ApproveDocument_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            if (IsHelpButton((CustomHeaderButton)e.Button))
            {
                OpenHelp((Document)sender);
                return;
            }
            RefreshWidget(ApproveDocument.ControlName);
        }

        private void ProjectDocument_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            if (IsHelpButton((CustomHeaderButton)e.Button))
            {
                OpenHelp((Document)sender);
                return;
            }
            RefreshWidget(ProjectDocument.ControlName);
        }

        private void UserManagementDocument_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            if (IsHelpButton((CustomHeaderButton)e.Button))
            {
                OpenHelp((Document)sender);
                return;
            }
            RefreshWidget(UserManagementDocument.ControlName);
        }

        private void PatternDocument_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            if (IsHelpButton((CustomHeaderButton)e.Button))
            {
                OpenHelp((Document)sender);
                return;
            }
            RefreshWidget(PatternDocument.ControlName);
        }

        private void VocabularyDocument_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            if (IsHelpButton((CustomHeaderButton)e.Button))
            {
                OpenHelp((Document)sender);
                return;
            }
            RefreshWidget(VocabularyDocument.ControlName);
        }

        private void DictionaryDocument_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            if (IsHelpButton((CustomHeaderButton)e.Button))
            {
                OpenHelp((Document)sender);
                return;
            }
            RefreshWidget(DictionaryDocument.ControlName);
        }

        private void CategorizationPercentageDocument_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            if (IsHelpButton((CustomHeaderButton)e.Button))
            {
                OpenHelp((Document) sender);
                return;
            }
            RefreshWidget(CategorizationPercentageDocument.ControlName);
        }

        /// <summary>
        /// Once a document's control is shown, its widget is activated and its menu check item is
        /// checked, so the menu follows the view.
        /// </summary>
        private void WidgetView_ControlShown(object sender, DeferredControlLoadEventArgs e)
        {
            if (!String.IsNullOrEmpty(e.Document.ControlName))
            {
                ActivateWidget(e.Document.ControlName);
                UpdateWidgetMenu(e.Document.ControlName, true);
            }
        }

        /// <summary>
        /// The document is removed from the view and the close is cancelled, so the Document object
        /// is not destroyed and stays in the dictionary for the menu to add back. Its check item is
        /// then unchecked.
        /// </summary>
        private void WidgetView_DocumentClosing(object sender, DocumentCancelEventArgs e)
        {
            documentManager.View.Documents.Remove(e.Document);
            e.Cancel = true;
            UpdateWidgetMenu(e.Document.ControlName, false);
        }

        /// <summary>
        /// Shared by every widget check item. The item's Tag carries the ControlName, and Checked
        /// already holds the new state when this runs. Checked adds the stored document only if the
        /// view lacks it, and unchecked removes it if present, so repeated clicks never duplicate a
        /// document.
        /// </summary>
        private void ApprovedCheckItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            string controlName = e.Item.Tag as string;
            if (String.IsNullOrEmpty(controlName))
                return;

            var checkBarItem = (BarCheckItem)e.Item;
            Document doc = (Document)documentManager.View.Documents.FirstOrDefault(d => d.ControlName == controlName);
            if (checkBarItem.Checked)
            {
                // A ControlName with no entry in the dictionary is ignored, so the item stays
                // checked with nothing added.
                if (doc == null && documents.ContainsKey(controlName))
                {
                    doc = documents[controlName];
                    documentManager.View.Documents.Add(doc);
                }
            }
            else
            {
                if (doc != null)
                {
                    documentManager.View.Documents.Remove(doc);
                }
            }
        }

        /// <summary>
        /// The timer is stopped first so it acts once per start. The designer enables it at 500 ms,
        /// so one pass also runs about half a second after creation.
        /// </summary>
        private void ProjectChangedTimer_Tick(object sender, EventArgs e)
        {
            ProjectChangedTimer.Stop();
            ProcessProjectChanged();
        }

        /// <summary>
        /// For each document in the view, the restored-state control gets currentProject, which may
        /// be null before any project is set. Maximized documents get the system command that
        /// SwitchToDashboard posts, except for the project document within two seconds of its
        /// maximizing. For example, maximized at 10:00:00.0 and processed at 10:00:01.5 means 1.5 s
        /// &lt; 2 s, so it stays; processed at 10:00:02.0 means it is posted.
        /// </summary>
        private void ProcessProjectChanged()
        {
            UpdateUserManagementVisibility();
            foreach (var doc in documentManager.View.Documents)
            {
                Document document = (Document)doc;
                var control = document.Control as IWidget;
                if (control != null)
                {
                    control.ProjectChanged(currentProject);
                }
                if (document.IsMaximized)
                {
                    if (document != ProjectDocument || (DateTime.Now - projectWizardMaximizedDate) >= new TimeSpan(0, 0, 2))
                    {
                        Invoke((MethodInvoker)(() => FormPainter.PostSysCommand(Program.MainForm, document.Control.Parent.Handle, 0xf120)));
                    }
                }
            }
        }

        /// <summary>
        /// Raised by ProjectWidget. Maximizing is allowed only here, then requested by posting a
        /// system command to the document's parent window.
        /// </summary>
        private void ProjectSelected(object sender, EventArgs e)
        {
            ProjectDocument.Properties.AllowMaximize = DefaultBoolean.True;
            FormPainter.PostSysCommand(Program.MainForm, ProjectDocument.Control.Parent.Handle, 0xf030);
        }

        /// <summary>
        /// Acts only when ProjectSelected has set AllowMaximize, so a maximize from elsewhere is
        /// ignored. It records the time, drops the help tooltip while the wizard is open and
        /// activates the wizard with false.
        /// </summary>
        private void ProjectDocument_Maximized(object sender, EventArgs e)
        {
            if (ProjectDocument.Properties.AllowMaximize != DefaultBoolean.False)
            {
                projectWizardMaximizedDate = DateTime.Now;
                ((CustomHeaderButton)ProjectDocument.CustomHeaderButtons[1]).SuperTip = null;
                ((ProjectWizardWidget)ProjectDocument.MaximizedControl).Activate(false);
            }
        }

        private void ResetLayoutButton_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        void DMController_OnSwitchToDashboard(object sender, EventArgs e)
        {
            SwitchToDashboard();
        }

        /// <summary>
        /// Undoes ProjectDocument_Maximized: maximizing is blocked again and a new help tooltip is
        /// built with the same text the designer sets.
        /// </summary>
        private void ProjectDocument_Restored(object sender, EventArgs e)
        {
            ProjectDocument.Properties.AllowMaximize = DefaultBoolean.False;
            SuperToolTip superTip = new SuperToolTip();
            superTip.Items.Add(new ToolTipTitleItem{ Text = "Project Widget"});
            superTip.Items.Add(new ToolTipItem
            {
                Text = "\"Projects\" widget is the main part of the application. To work with Product Match, User should have at least one project.",
            });
            ((CustomHeaderButton)ProjectDocument.CustomHeaderButtons[1]).SuperTip = superTip;
        }

        /// <summary>
        /// The view layout goes to the registry first. Only documents whose control exists save
        /// their widget layout and are listed, and that list becomes the saved widget list that
        /// DashboardControl_Load filters by.
        /// </summary>
        public void SaveLayout()
        {
            documentManager.View.SaveLayoutToRegistry("Software\\GardeLio\\Product Match");
            StringCollection availableWidgets = new StringCollection();
            foreach (var document in (IEnumerable<BaseDocument>)documentManager.View.Documents)
            {
                if (document.Control != null)
                {
                    ((IWidget)document.Control).SaveLayout();
                    availableWidgets.Add(document.ControlName);
                }
            }
            DashboardSettings.Default.AvailableVidgets = availableWidgets;
            DashboardSettings.Default.Save();
        }

        /// <summary>
        /// Widget layouts are restored for every known document, including those not in the view,
        /// as long as their control was created.
        /// </summary>
        public void RestoreLayout()
        {
            documentManager.View.RestoreLayoutFromRegistry("Software\\GardeLio\\Product Match");
            foreach (var document in documents.Values)
            {
                if (document.Control != null)
                {
                    ((IWidget) document.Control).RestoreLayout();
                }
            }
        }

        /// <summary>
        /// Activates both the normal and the maximized control of every stored document. The
        /// isActivated guard also keeps the DMController handler from being added twice.
        /// </summary>
        public void Activate()
        {
            if (!isActivated)
            {
                foreach (var document in documents.Values)
                {
                    IWidget controlActivatable = document.Control as IWidget;
                    if (controlActivatable != null)
                    {
                        controlActivatable.Activate(true);
                    }
                    IWidget maximizedActivatable = document.MaximizedControl as IWidget;
                    if (maximizedActivatable != null)
                    {
                        maximizedActivatable.Activate(true);
                    }
                }
                DMController.OnSwitchToDashboard += DMController_OnSwitchToDashboard;
                isActivated = true;
            }
        }

        /// <summary>
        /// The project is stored before processing. A call from another thread is posted to the UI
        /// thread and processed there, while a UI-thread call is deferred by restarting the timer.
        /// </summary>
        public void ProjectChanged(Project project)
        {
            // Stored before either branch, so a later pass always uses the newest project. On the
            // UI thread, restarting the timer merges bursts: calls at 0 ms and 300 ms lead to one
            // pass at about 800 ms.
            currentProject = project;
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)ProcessProjectChanged);
            }
            else
            {
                ProjectChangedTimer.Stop();
                ProjectChangedTimer.Start();
            }
        }

        /// <summary>
        /// Detaching Tick as well as stopping means a later ProjectChanged on the UI thread
        /// restarts the timer without any processing.
        /// </summary>
        public void StopProjectChangedTimer()
        {
            ProjectChangedTimer.Stop();
            ProjectChangedTimer.Tick -= ProjectChangedTimer_Tick;
        }

        /// <summary>
        /// Non-administrators lose the user management document and its menu item. For
        /// administrators the document is added back only if it is missing and the saved widget
        /// list is null, empty or contains its name. Its widget is reloaded only when the control
        /// already exists, because Control stays null until the view has queried it.
        /// </summary>
        public void UpdateUserManagementVisibility()
        {
            var userManagementDocument = documentManager.View.Documents.FirstOrDefault(d => d == UserManagementDocument);
            if (!DMController.UserHasAdministratorRights)
            {
                if (userManagementDocument != null)
                {
                    documentManager.View.Documents.Remove(userManagementDocument);
                }
                UserManagementCheckItem.Visibility = BarItemVisibility.Never;
            }
            else 
            {
                if (userManagementDocument == null)
                {
                    if ((DashboardSettings.Default.AvailableVidgets == null) ||
                        (DashboardSettings.Default.AvailableVidgets.Count == 0) ||
                        DashboardSettings.Default.AvailableVidgets.Contains(UserManagementDocument.ControlName))
                    {
                        documentManager.View.Documents.Add(UserManagementDocument);
                        var widget = (IWidget)UserManagementDocument.Control;
                        if (widget != null)
                        {
                            widget.Reload(true);
                        }
                    }
                }
                UserManagementCheckItem.Visibility = BarItemVisibility.Always;
            }
        }

        /// <summary>
        /// Maximized documents are restored and the project change is processed before the project
        /// list is reloaded with Reload(true).
        /// </summary>
        public void RefreshProjects()
        {
            SwitchToDashboard();
            var widget = ProjectDocument.Control as ProjectWidget;
            if (widget != null)
            {
                widget.Reload(true);
            }
        }

        /// <summary>
        /// These wizard calls do nothing unless the project document's maximized control is a
        /// ProjectWizardWidget, which QueryControl sets only once the project document is loaded.
        /// </summary>
        public void GoToFirstPage()
        {
            var wizardWidget = ProjectDocument.MaximizedControl as ProjectWizardWidget;
            if (wizardWidget != null)
            {
                wizardWidget.GoToFirstPage();
            }
        }

        public void OpenStandardizationPage()
        {
            var wizardWidget = ProjectDocument.MaximizedControl as ProjectWizardWidget;
            if (wizardWidget != null)
            {
                wizardWidget.OpenStandardizationPage();
            }
        }

        public void OpenMatchDefinitionPage()
        {
            var wizardWidget = ProjectDocument.MaximizedControl as ProjectWizardWidget;
            if (wizardWidget != null)
            {
                wizardWidget.OpenMatchDefinitionPage();
            }
        }

        public void OpenMatchDefinitionResultPage()
        {
            var wizardWidget = ProjectDocument.MaximizedControl as ProjectWizardWidget;
            if (wizardWidget != null)
            {
                wizardWidget.OpenMatchDefinitionResultPage();
            }
        }

        public void ActivateView(string viewName)
        {
            var wizardWidget = ProjectDocument.MaximizedControl as ProjectWizardWidget;
            if (wizardWidget != null)
            {
                wizardWidget.ActivateView(viewName);
            }
        }

        /// <summary>
        /// Maps a ControlName to a new widget. Names from the designer, the menu tags and these
        /// cases must match exactly, or the document loads without a widget. The project case alone
        /// also subscribes to ProjectSelected and builds the wizard used as the maximized control.
        /// </summary>
        private BaseWidget AddWidget(string controlName, out IWidget maximizedWidget)
        {
            BaseWidget childControl = null;
            maximizedWidget = null;
            switch (controlName)
            {
                case "TotalMatchingDocument":
                    childControl = new MatchingStatisticWidget();
                    break;
                case "ApproveWidget":
                    childControl = new ApproveWidget();
                    break;
                case "StatisticWidget":
                    childControl = new StatisticWidget();
                    break;
                case "ProjectWidgetControl":
                    var projectWidget = new ProjectWidget();
                    childControl = projectWidget;
                    projectWidget.ProjectSelected += ProjectSelected;
                    maximizedWidget = new ProjectWizardWidget();
                    break;
                case "UserManagementWidget":
                    childControl = new UserManagementWidget();
                    break;
                case "VocabularyWidget":
                    childControl = new VocabularyWidget();
                    break;
                case "PatternWidget":
                    childControl = new PatternWidget();
                    break;
                case "PeriodTotalMatchingDocument":
                    childControl = new PeriodMatchingStatisticWidget();
                    break;
                case "DefinitionScoringStatisticWidget":
                    childControl = new DefinitionScoringStatisticWidget();
                    break;
                case "PeriodApproveWidget":
                    childControl = new PeriodApproveWidget();
                    break;
                case "DictionaryWidget":
                    childControl = new DictionaryWidget();
                    break;
                case "CategorizationPercentageOverTimeWidget":
                    childControl = new CategorizationPercentageOverTimeWidget();
                    break;
            }
            return childControl;
        }

        /// <summary>
        /// Checks or unchecks the first submenu item whose Tag equals the name. A matching item
        /// that is not a check item ends the search unchanged.
        /// </summary>
        private void UpdateWidgetMenu(string controlName, bool visible)
        {
            foreach (BarItemLink link in AddWidgetSubItem.ItemLinks)
            {
                string tag = link.Item.Tag as string;
                if (!String.IsNullOrEmpty(tag) && tag == controlName)
                {
                    var widgetItem = link.Item as BarCheckItem;
                    if (widgetItem == null)
                        break;

                    widgetItem.Checked = visible;
                    break;
                }
            }
        }

        private void ActivateWidget(string controlName)
        {
            var widget = GetWidgetByControlName(controlName);
            if (widget != null)
            {
                widget.Activate(true);
            }
        }

        /// <summary>
        /// Reloads whichever control is showing, maximized or not, via GetWidgetByControlName.
        /// </summary>
        private void RefreshWidget(string controlName)
        {
            var widget = GetWidgetByControlName(controlName);
            if (widget != null)
            {
                widget.Reload(false);
            }
        }

        /// <summary>
        /// SingleOrDefault throws if two documents in the view share the name. The maximized
        /// control is returned while the document is maximized, otherwise the normal one; a control
        /// that is not an IWidget gives null.
        /// </summary>
        private IWidget GetWidgetByControlName(string controlName)
        {
            IWidget widget = null;
            var document = (Document)documentManager.View.Documents.SingleOrDefault(d => d.ControlName == controlName);
            if (document != null)
            {
                var control = document.IsMaximized ? document.MaximizedControl : document.Control;
                widget = control as IWidget;
            }
            return widget;
        }

        /// <summary>
        /// Posts the same system command to every maximized document's parent window, then
        /// processes the project change.
        /// </summary>
        private void SwitchToDashboard()
        {
            foreach (var doc in documentManager.View.Documents)
            {
                var document = (Document)doc;
                if (document.IsMaximized)
                {
                    FormPainter.PostSysCommand(Program.MainForm, document.Control.Parent.Handle, 0xf120);
                }                
            }
            ProcessProjectChanged();
        }

        /// <summary>
        /// Escape triggers SwitchToDashboard but is still passed to the base, whose result is
        /// returned, so the key is not consumed here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            if ((m.Msg == WM_KEYDOWN) && (keyData == Keys.Escape))
            {
                SwitchToDashboard();
            }
            return base.ProcessCmdKey(ref m, keyData);
        }

        /// <summary>
        /// A button counts as help only when its Tag is exactly the string "help", as the designer
        /// sets for the second header button of each document.
        /// </summary>
        private bool IsHelpButton(CustomHeaderButton button)
        {
            if(button.Tag is string && (string)button.Tag == "help")
            {
                return true;
            }
            return false;
        }

        private void OpenHelp(Document document)
        {
            // The maximized control is used only when the document is maximized and that control
            // exists; help is shown only for a BaseWidget.
            Control control = document.IsMaximized && (document.MaximizedControl != null) ? document.MaximizedControl : document.Control;
            if(control is BaseWidget)
            {
                ((BaseWidget)control).ShowHelp();
            }

        }
    }
}
