/*
 * Runs a nine-step project wizard: a docked navigation list on the left, one tab page per step,
 * and Back, Next and Switch to Dashboard buttons. Navigation clicks, the buttons and the public
 * Open/GoTo methods all only change the selected page, and TabControl_SelectedPageChanged then
 * remembers that page for the current project, activates the page's control and refreshes the
 * buttons. Steps after source selection become available only once the source chooser reports at
 * least one selected source. The match definition control calls back into indexMatch or
 * galbeRelMatch to run matching, which moves to the result page and can start an automatic final
 * export. Initialize restores a project's last page when that project becomes current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Controls.Navigation;
using BrivoRia.Output;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using cymetix.Data.MatchControl;
using cymetix.Data.MatchDefinition;
using System.Windows.Forms;
using BrivoRia.Core.Entities.Security;
using BrivoRia.BusinessLayer.GalbeRelMatching;
using BrivoRia.DataGovernance;
using BrivoRia.Import;
using static DataMatch.FinalExportSettings;
using cymetix.FuzzyDups;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.Project
{
    public partial class ProjectTabControl : XtraUserControl, IControlHelp
    {
        /// <summary>
        /// Last page shown for each project id, so that returning to a project reopens the step the
        /// user left; filled by TabControl_SelectedPageChanged and read by Initialize.
        /// </summary>
        private readonly Dictionary<Guid, XtraTabPage> activeTabsByProject;
        /// <summary>
        /// Nesting counter behind IsUiLocked: each LockUI must be matched by one UnlockUI, and
        /// while it is above zero page changes are neither recorded nor activated.
        /// </summary>
        private int uilockCount;

        public ProjectTabControl()
        {
            activeTabsByProject = new Dictionary<Guid, XtraTabPage>();
            InitializeComponent();
            // The handlers are wired after InitializeComponent because the child controls they
            // belong to are created there.
            MatchDefinitionControl.OnDoMatch += indexMatch;
            // Statistics produced on the result page are passed straight back to the match
            // definition control.
            MatchDefinitionResults.OnStatsDone += MatchDefinitionControl.StatsDone;
            MatchDefinitionControl.ProjectChangedOnMatchDefinition += MatchDefinitionControl_ProjectChangedOnMatchDefinition;
            MatchDefinitionControl.OnDoMIMatch += galbeRelMatch;
            // The data governance control sees every page change before it happens, through
            // SelectedPageChanging, ahead of SelectedPageChanged below.
            TabControl.SelectedPageChanging += MainDataGovernanceControl.TabControl_SelectedPageChanging;
        }

        /// <summary>
        /// Forwards the standardization results chosen on the match definition page to the
        /// controller, or warns when none is selected, so the controller is never handed an empty
        /// selection.
        /// </summary>
        void MatchDefinitionControl_ProjectChangedOnMatchDefinition(object sender, MatchDefinitionControl.ProjectChangedEventArgs e)
        {
            if (MatchDefinitionControl.SelectedStandards != null && MatchDefinitionControl.SelectedStandards.Count > 0)
            {
                DMController.SendToDefinitionMatches(MatchDefinitionControl.SelectedStandards,
                MatchDefinitionControl.SelectedStandardsDescriptions);
                
            }
            else
            {
                XtraMessageBox.Show(this, "You must select at least one of the standardization results from the Results History tab.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        void NavigationControl_StepSelected(object sender, StepSelectedEventArgs e)
        {
            // Setting the index raises SelectedPageChanged, so a step picked in the navigation
            // list goes through the same recording and activation as any other page change.
            TabControl.SelectedTabPageIndex = e.Step;
        }

        private void TabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (IsUiLocked)
            {
                return;
            }

            // Assumes a current project is set, since its Id is read without a null check.
            if (!activeTabsByProject.ContainsKey(Session.Current.CurrentProject.Id))
            {
                activeTabsByProject.Add(Session.Current.CurrentProject.Id, e.Page);
                
            }else
            {
                activeTabsByProject[Session.Current.CurrentProject.Id] = e.Page;
            }
            ActivateSelectedTab(e.Page);
        }

        void SourceChooseControl_DataSourceSelected(object sender, EventArgs e)
        {
            // Both updates run together on the UI thread: enabling pages depends on the selected
            // sources, and the buttons depend on both the sources and the enabled pages.
            Action action = () =>
            {
                UpdateTabAccess();
                UpdateNavigationButtons();
            };
           
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => action()));
                }
                else
                {
                    action();
                }
        }

        void AssignOutputControl_AssignOutputUpdated(object sender, EnableNextButtonEventArgs args)
        {
            // The output assignment can change whether Next may leave the Assign Output page, so
            // only the buttons are recomputed.
            Action action = () =>UpdateNavigationButtons();

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => action()));
            }
            else
            {
                action();
            }
        }

        private void ProjectTabControl_Load(object sender, EventArgs e)
        {

        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            // UpdateNavigationButtons disables Back on the first page, so this normally never goes
            // below index 0.
            TabControl.SelectedTabPageIndex--;
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            // Next is disabled on the last page, with no sources, and on Assign Output while
            // Standardization is disabled, which limits where this increment can lead.
            TabControl.SelectedTabPageIndex++;
        }

        private void ProjectTabControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                DMController.SwitchToDashboard();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // The wizard is reset to the first page before leaving, but the page remembered per
            // project is updated by the page-change handler as well.
            TabControl.SelectedTabPage = SelectSourceTab;
            DMController.SwitchToDashboard();
        }

        /// <summary>
        /// Default completion callback used when indexMatch receives none. It opens the result and
        /// export pages, turns the summary report button back on and then detaches itself, so the
        /// next match has to install a callback again, which indexMatch does.
        /// </summary>
        void onMatchDone(ResultIndexer resultIndexer)
        {
            MatchDefinitionResultTab.PageEnabled = true;
            FinalExportTab.PageEnabled = true;
            MatchDefinitionResults.SetSummaryReportButtonEnabledState(true);
            MatchDefinitionResults.OnMatchDone = null;
        }

        /// <summary>
        /// Runs an indexed match for the current project and returns the result page's indexer, or
        /// null when the project is missing or its match definition fails validation. On an invalid
        /// definition the user is told why and sent back to the Match Definition page.
        /// </summary>
        ResultIndexer indexMatch(bool matchTaxonomy,
                                 MatchControl.MatchDoneDelegate onMatchDone,
                                 bool calledFromWizard, List<string> selectedCategoriesNames)
        {
            // The summary report stays off until a match finishes; onMatchDone turns it back on.
            MatchDefinitionResults.SetSummaryReportButtonEnabledState(false);
            ResultIndexer ind = null;

            // Grids are unbound before the old indexers are disposed further down, so no grid
            // stays bound to disposed results.
            MatchDefinitionResults.UnbindAllGrids();
            DMController.DMProject.CrossColumnMatch = false;
            if (DMController.DMProject != null)
            {
                string error;
                if (!DMController.DMProject.FormatOutputFieldsMapper.IsMatchDefinitionValid(out error))
                {
                    XtraMessageBox.Show("Match definition not valid!\n\r\n\r" + error);
                    TabControl.SelectedTabPage = MatchDefinitionTab;
                }
                else
                {
                    // Pending window messages are processed so the switch to the result page is
                    // painted before the long indexing call blocks the UI thread.
                    Application.DoEvents();
                    MatchDefinitionResultTab.PageEnabled = true;
                    TabControl.SelectedTabPage = MatchDefinitionResultTab;

                    Application.DoEvents();

                    // A callback passed by the caller takes priority; otherwise the local
                    // onMatchDone is used.
                    MatchDefinitionResults.OnMatchDone = onMatchDone ?? this.onMatchDone;

                    try
                    {
                        // Wizard-driven runs disable the whole control while indexing; on failure
                        // it is enabled again before the exception is rethrown.
                        if (calledFromWizard) Enabled = false;
                        MatchDefinitionResults.Project = DMController.DMProject;

                        // Every earlier indexer is disposed and the list cleared, so after this
                        // block the list holds exactly one indexer: the new one, at index 0, which
                        // is selected for output.
                        foreach (ResultIndexer oldIndexer in MatchDefinitionResults.ResultIndexers)
                        {
                            if (oldIndexer != null) oldIndexer.Dispose();
                        }
                        MatchDefinitionResults.ResultIndexers.Clear();

                        ResultIndexer newIndexer = MatchDefinitionResults.IndexMatch(FinalExportControl, DMController.DMProject.FuzzyLevel,
                                                                DMController.DMProject.FastCandidateLevel,
                                                                DMController.DMProject.ExcludeRecordsWhereAnyFieldHasMatchScoreZero,
                                                                DMController.DMProject.FindDuplicatesWithinDifferentTablesOnly,
                                                                selectedCategoriesNames);
                        MatchDefinitionResults.ResultIndexers.Add(newIndexer);
                        MatchDefinitionResults.SelectIndexerForOutput(0);
                    }
                    catch (Exception ex)
                    {
                        if (calledFromWizard) Enabled = true;
                        throw ex;
                    }

                    // Read from the result control after SelectIndexerForOutput(0), so it is the
                    // indexer just created.
                    ind = MatchDefinitionResults.Indexer;
                    bool refreshExport = true;

                    // Automatic export runs only for wizard calls whose PostMatchingAction is not
                    // None. Run performs the export, so the plain refresh is skipped.
                    if (calledFromWizard)
                    {
                        ExportActions action = DMController.DMProject.PostMatchingAction;
                        if (action != ExportActions.None)
                        {
                            refreshExport = false;
                            // The export action is copied onto the export control's current
                            // project settings before that control's Project is replaced, so it is
                            // assigned to the previous project object, not to
                            // DMController.DMProject.
                            FinalExportControl.Project.FinalExportSettings.ExportAction = DMController.DMProject.PostMatchingAction;
                            FinalExportControl.Project = DMController.DMProject;
                            FinalExportControl.Indexer = ind;
                            FinalExportTab.PageEnabled = true;
                            Application.DoEvents();
                            TabControl.SelectedTabPage = FinalExportTab;
                            // Run performs the export right away. For example, a wizard call with
                            // PostMatchingAction other than None opens Final Export and runs it,
                            // and refreshExport stays false so RefreshControl is skipped.
                            FinalExportControl.Run();
                            Application.DoEvents();
                        }
                    }

                    if (refreshExport)
                    {
                        FinalExportControl.RefreshControl();
                    }
                }
            }

            return ind;
        }

        /// <summary>
        /// Runs the GalbeRel match: the editing attribute value is refreshed first so that
        /// validation sees current input, and nothing happens if the parameters are invalid.
        /// </summary>
        public void galbeRelMatch(GalbeRelMatcher miMathcer)
        {
            MatchDefinitionControl.RefreshEditingMatchingAttributeValue(miMathcer);

            if (!MatchDefinitionResults.ValidateMatchingParameters(miMathcer)) return;

            TabControl.SelectedTabPage = MatchDefinitionResultTab;
            MatchDefinitionResults.Project = DMController.DMProject;
            MatchDefinitionResults.GalbeRelMatch(miMathcer);
        }

        /// <summary>
        /// Called when a project becomes current. A known project returns to its remembered page,
        /// and a new one starts at source selection; with no current project the selected page is
        /// left as it is.
        /// </summary>
        public void Initialize()
        {
            if (Session.Current.CurrentProject != null)
            {
                if (activeTabsByProject.ContainsKey(Session.Current.CurrentProject.Id))
                {
                    TabControl.SelectedTabPage = activeTabsByProject[Session.Current.CurrentProject.Id];
                }
                else
                {
                    TabControl.SelectedTabPage = SelectSourceTab;
                }
            }

            // Page activation, page access and buttons are refreshed together, and marshalled to
            // the UI thread through Invoke when called from another thread.
            Action updatePages = () =>
            {
                ActivateSelectedTab(TabControl.SelectedTabPage);
                UpdateTabAccess();
                UpdateNavigationButtons();
            };
            if (InvokeRequired)
            {
                Invoke(updatePages);
            }
            else
            {
                updatePages();
            }
        }

        public void ReloadData()
        {
            // Reloads only the control on the selected page; the other pages are reloaded when
            // they are selected again.
            ReloadSelectedTab(TabControl.SelectedTabPage);
        }

        public void OpenStandardizationPage()
        {
            TabControl.SelectedTabPage = StandardizationTab;
        }

        public void OpenMatchDefinitionPage()
        {
            TabControl.SelectedTabPage = MatchDefinitionTab;
            // Both the definition and export controls are pointed at the controller's project
            // before the category filter is updated.
            MatchDefinitionControl.Project = DMController.DMProject;
            FinalExportControl.Project = DMController.DMProject;

            MatchDefinitionControl.UpdateCategoryFilterForMiMatch(true);

        }

        public void OpenMatchDefinitionResultPage()
        {
            TabControl.SelectedTabPage = MatchDefinitionResultTab;
        }

        public void GoToFirstPage()
        {
            TabControl.SelectedTabPageIndex = 0;
        }

        public void SaveLayout()
        {
            // Saves the dock layout, including the navigation panel, under the same registry key
            // path that RestoreLayout reads.
            dockManager.SaveLayoutToRegistry("Software\\GardeLio\\Product Match");
        }

        public void RestoreLayout()
        {
            dockManager.RestoreLayoutFromRegistry("Software\\GardeLio\\Product Match");
        }

        /// <summary>
        /// Enables or disables every step after source selection at once, depending only on whether
        /// any source is selected. Each navigation item index is the page's Tag minus one, so
        /// MasterDataTab with Tag "1" maps to item 0 and FinalExportTab with Tag "8" maps to item
        /// 7.
        /// </summary>
        private void UpdateTabAccess()
        {
            if (SourceChooseControl.SelectedSources.Count > 0)
            {
                MasterDataTab.PageEnabled = true;
                HierarchyTab.PageEnabled = true;
                AssignOutputTab.PageEnabled = true;
                StandardizationTab.PageEnabled = true;
                DataGovernanceTab.PageEnabled = true;
                MatchDefinitionTab.PageEnabled = true;
                MatchDefinitionResultTab.PageEnabled = true;
                FinalExportTab.PageEnabled = true;

                NavigationControl.SetMenuItemAccessibility(int.Parse((string)MasterDataTab.Tag) - 1, true);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)HierarchyTab.Tag) - 1, true);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)AssignOutputTab.Tag) - 1, true);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)StandardizationTab.Tag) - 1, true);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)DataGovernanceTab.Tag) - 1, true);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)MatchDefinitionTab.Tag) - 1, true);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)MatchDefinitionResultTab.Tag) - 1, true);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)FinalExportTab.Tag) - 1, true);
            }
            else
            {
                MasterDataTab.PageEnabled = false;
                HierarchyTab.PageEnabled = false;
                AssignOutputTab.PageEnabled = false;
                StandardizationTab.PageEnabled = false;
                DataGovernanceTab.PageEnabled = false;
                MatchDefinitionTab.PageEnabled = false;
                MatchDefinitionResultTab.PageEnabled = false;
                FinalExportTab.PageEnabled = false;

                NavigationControl.SetMenuItemAccessibility(int.Parse((string)MasterDataTab.Tag) - 1, false);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)HierarchyTab.Tag) - 1, false);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)AssignOutputTab.Tag) - 1, false);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)StandardizationTab.Tag) - 1, false);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)DataGovernanceTab.Tag) - 1, false);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)MatchDefinitionTab.Tag) - 1, false);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)MatchDefinitionResultTab.Tag) - 1, false);
                NavigationControl.SetMenuItemAccessibility(int.Parse((string)FinalExportTab.Tag) - 1, false);
            }
        }

        /// <summary>
        /// Button state is computed in steps, with each later rule overriding the earlier ones.
        /// With nine pages, index 0 disables Back and index 8 disables Next. Having no selected
        /// source then disables Next on any page, and on Assign Output Next follows whether
        /// Standardization is enabled.
        /// </summary>
        private void UpdateNavigationButtons()
        {
            if (TabControl.SelectedTabPageIndex == 0)
            {
                BackButton.Enabled = false;
                NextButton.Enabled = true;
            }
            else if (TabControl.SelectedTabPageIndex == TabControl.TabPages.Count - 1)
            {
                BackButton.Enabled = true;
                NextButton.Enabled = false;
            }
            else
            {
                BackButton.Enabled = true;
                NextButton.Enabled = true;
            }

            if (SourceChooseControl.SelectedSources.Count == 0)
            {
                NextButton.Enabled = false;
            }

            if (TabControl.SelectedTabPage == AssignOutputTab)
            {
                NextButton.Enabled = StandardizationTab.PageEnabled;
            }
        }

        private void ActivateSelectedTab(XtraTabPage page)
        {
            // The navigation list is set to the page's position in the tab control, which matches
            // each page's Tag in the order the pages were added.
            NavigationControl.SelectedIndex = TabControl.SelectedTabPageIndex;

            if (page == SelectSourceTab)
            {
                SourceChooseControl.Activated();
            }
            else if (page == MasterDataTab)
            {
                MasterDataTabControl.Activated();
            }
            else if (page == HierarchyTab)
            {
                HierarchyControl.Activated();
            }
            else if (page == AssignOutputTab)
            {
                AssignOutputControl.Activated();
            }
            else if (page == StandardizationTab)
            {
                MainStandardizationControl.Activated();
            }
            else if (page == DataGovernanceTab)
            {
                MainDataGovernanceControl.Activated();
            }
            else if (page == MatchDefinitionTab)
            {
                ((BaseUserControl)MatchDefinitionControl).Activated();
            }

            UpdateNavigationButtons();
        }

        private void ReloadSelectedTab(XtraTabPage page)
        {
            // Reloading covers the six pages listed below; on the match definition, result and
            // export pages only the navigation selection and the buttons are refreshed.
            NavigationControl.SelectedIndex = TabControl.SelectedTabPageIndex;

            if (page == SelectSourceTab)
            {
                SourceChooseControl.ReloadData();
            }
            else if (page == MasterDataTab)
            {
                MasterDataTabControl.ReloadData();
            }
            else if (page == HierarchyTab)
            {
                HierarchyControl.ReloadData();
            }
            else if (page == AssignOutputTab)
            {
                AssignOutputControl.ReloadData();
            }
            else if (page == StandardizationTab)
            {
                MainStandardizationControl.ReloadData();
            }
            else if (page == DataGovernanceTab)
            {
                MainDataGovernanceControl.ReloadData();
            }

            UpdateNavigationButtons();
        }

        private bool IsUiLocked
        {
            get { return uilockCount > 0; }
        }

        private void LockUI()
        {
            uilockCount++;
        }

        private void UnlockUI()
        {
            uilockCount--;
        }

        public string TopicId
        {
            get
            {
                // Help topic of the first control on the current page that supplies its own,
                // falling back to the project tab topic when none does.
                var control=((XtraTabPage) TabControl.SelectedTabPage).Controls.OfType<IControlHelp>().FirstOrDefault();
                return control != null ? control.TopicId : "project_tab.html";
            }
        }

        private void ProjectTabControl_Resize(object sender, EventArgs e)
        {

        }
    }
}
