/*
 * Runs the hierarchy screen, which has a definition tree on the left and a raw-data grid at the
 * top right. Below the grid sit a preferred-category lookup and a tab control holding the
 * graphical workspace, the paragraph view and the score statistics. When the current row changes
 * or scores are recalculated, DMController events and a short debounce timer refill the lookup
 * from stored or in-memory category scores. ShowHierarchy and ShowHierarchyView then rebuild the
 * hierarchy for CurrentDefinition and pass it to the views. Add, edit and delete actions from the
 * paragraph view open dialogs and persist the change, then clear DMController's cached rules so
 * the next analysis rebuilds them. When rules are not loaded, preview and page refresh start a
 * rule-reload engine task and finish from EngineNotification once that task has executed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using BrivoRia.Analysis;
using BrivoRia.Analysis.Categorization;
using BrivoRia.Analysis.Objects;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.Core.Async;
using BrivoRia.Core.Collections;
using BrivoRia.Core.Common;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Trees;
using BrivoRia.Core.Utils;
using BrivoRia.Engine;
using BrivoRia.Engine.Tasks;
using BrivoRia.Hierarchy.Definitions;
using BrivoRia.Hierarchy.Enums;
using BrivoRia.ProcessingEngine.Tasks;
using BrivoRia.Vocabulary;
using BrivoRia.Properties;
using BrivoRia.RegularExpressions;
using BrivoRia.Storage.Entities;
using BrivoRia.Storage.MsSqlStorage;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using ProductMatch.Common.UI.Help;
using ProductMatch.Common.UI.Contracts;
using BrivoRia.Hierarchy;
using BrivoRia.Entity;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Hierarchy
{
	/// <summary>
	/// Implements IEngineNotified so the engine can report finished tasks, and IControlHelp so the
	/// help system can ask for TopicId.
	/// </summary>
	public class HierarchyControl : BaseUserControl, IEngineNotified, IControlHelp
	{
		/// <summary>
		/// Nesting count behind LockDefinitionLookup and UnlockDefinitionLookup. While it is above
		/// zero, FillDefinitionLookUp and DefinitionLookUp_EditValueChanged return at once, so code
		/// that sets the lookup itself causes no save and no score recalculation.
		/// </summary>
		private int definitionLookupLocks;

		/// <summary>
		/// Set by the first full Activated pass. The session change handler and the XML import
		/// notification clear it, so the next Activated call reloads everything even for the same
		/// project.
		/// </summary>
		private bool isActivated;

		/// <summary>
		/// Host for wpf control - HierarchyWorkspace
		/// </summary>
		protected Control wpfElementHost;

		/// <summary>
		/// Host for wpf control
		/// </summary>
		protected Control wpfMagnifierElementHost;

		/// <summary>
		/// Always inserted at index 0 of the lookup list to mean "no category". The code recognizes
		/// it by reference, not by value.
		/// </summary>
		private readonly CategoryScore emptyProductDefinition = new CategoryScore();

		/// <summary>
		/// Project id seen by the last Activated call. A different current project forces a full
		/// reload, and the timer tick compares against it.
		/// </summary>
		private Guid? previouseProjectId;

		/// <summary>
		/// Session id recorded once a session change has been handled; refreshLookupTimer_OnTick
		/// reads it.
		/// </summary>
		private Guid? previousSessionId;	

		/// <summary>
		/// Debounce timer for refilling the lookup; ResetLookUpTimer restarts or replaces it. A new
		/// WinForms Timer has an Interval of 100 ms, the same value ResetLookUpTimer gives its
		/// replacements.
		/// </summary>
		private Timer refreshLookupTimer = new Timer();

		private readonly System.Threading.ManualResetEvent cancelEvent = new System.Threading.ManualResetEvent(false);

		private readonly System.Threading.WaitHandle[] manualEvents = new System.Threading.WaitHandle[2];

		/// <summary>
		/// Static, so this field holds the last asynchronous analysis started by any instance of
		/// this control.
		/// </summary>
		private static IAsyncOperation asyncOperation;

		/// <summary>
		/// Records which user action started a rule reload, so the "Reload rules" notification can
		/// finish that action. Undefined means nothing is pending.
		/// </summary>
		private TaskExecutionSource _taskExecutionSource;

		private IContainer components;

		private SplitContainerControl splitContainerControl1;

		private SplitContainerControl splitContainerControl2;

		private BrivoRia.WPFControls.HierarchyControls.IHierarchyWorkspace HierarchyWorkspace;

		private BrivoRia.WPFControls.HierarchyControls.IMagnifierWorkspace MagnifierWorkspace;

		private BarManager BarManager;

		private BarDockControl barDockControlTop;

		private BarDockControl barDockControlBottom;

		private BarDockControl barDockControlLeft;

		private BarDockControl barDockControlRight;

		public RawDataControl RawDataControl;

		public DefinitionHierarchyTreeControl HierarchyTreeList;

		private ToolTip SelectDefinitionToolTip;

		private GridColumn Property;

		private GridColumn Attribute;

		private XtraTabControl xtraTabControlHierarhy;

		private XtraTabPage xtraTabPageHierarhy;

		private LabelControl ProcessingLabel;

		private XtraTabPage xtraTabPageTreePageView;

		private PanelControl panelControl1;

		private LookUpEdit DefinitionLookUp;

		private LabelControl labelControl2;

		private Button HighlightDefinitionButton;

		private System.Windows.Forms.Panel wpfFillPanel;

		private HierarchyTreeControl HierarhyParagraphView;

		private XtraTabPage xtraTabPageScoreStatistics;

		private ScoreStatisticsControl AttributeScoreStatisticsControl;

		/// <summary>
		/// Builds the layout, picks the WPF or non-WPF workspace, then subscribes to DMController
		/// events. Both paths assign HierarchyWorkspace, which must happen before its
		/// MagnifierActivateChanged event is wired below.
		/// </summary>
		public HierarchyControl()
		{
			InitializeComponent();
			// Must run after InitializeComponent, since it adds hosts to wpfFillPanel and
			// splitContainerControl2, which are created there. Without WPF (Mono) the graphical
			// view is left out and the tree page view shows the hierarchy.
			if (BrivoRia.WPFControls.HierarchyControls.WpfSupport.IsAvailable)
				InitializeWPFComponent();
			else
				InitializeWorkspaceStandIn();
			// Scores are computed with the rule filter taken from the tree's current state.
			// RecalcHierarchy and the lookup edit handler read it again the same way before each
			// recalculation.
			DMController.RuleFilter = HierarchyTreeList.GetRulesFilter(true);
			DMController.OnRecalculateScores += new EventHandler(delegate(object sender, EventArgs args)
			{
				// Recalculates only the rows on the grid's current page.
				DMController.RecalculateScores(RawDataControl.CurrentDataPage, AnalyseSettings.Current.HighlightMatchedText, false, false);
			});
			DMController.RowUpdated += new EventHandler<ProgressChangedEventArgs>(delegate(object sender, ProgressChangedEventArgs args)
			{
				// The update carries the recalculated RawData in UserState. Updates for any row
				// other than the one shown, or arriving after disposal, are dropped.
				if (base.IsDisposed || RawDataControl.CurrentRawData == null || RawDataControl.CurrentRawData.ProductItemId != ((RawData)args.UserState).ProductItemId)
				{
					return;
				}
				// Invoke runs the lookup refill and tree reload on the UI thread and blocks until
				// they finish.
				Invoke(new MethodInvoker(delegate
				{
					FillDefinitionLookUp(args.UserState as RawData);
					HierarchyTreeList.ReloadData();
				}));
			});
			DMController.OnRecalcScoresCompleted += new EventHandler(delegate(object sender, EventArgs args)
			{
				// Scores and grid are refreshed directly; only the data reload checks
				// InvokeRequired and is marshalled to the UI thread.
				RawDataControl.RefreshScores();
				RawDataControl.RefreshGrid();
				if (base.InvokeRequired)
				{
					Invoke(new MethodInvoker(delegate
					{
						RawDataControl.RefreshData();
					}));
				}
				else
				{
					RawDataControl.RefreshData();
				}
            });
            DMController.SessionChanged += new EventHandler<Guid>(delegate(object sender, Guid args)
            {
                // Acts only if the control had been activated. A control that was never activated
                // still has isActivated false, so its next Activated call does the full reload
                // anyway.
                if(isActivated)
                {
                    isActivated = false;

                    // Clearing isActivated and CurrentDefinition first makes the Activated call
                    // below do a full reload for the new session.
                    ClearState();

                    if (base.InvokeRequired)
                    {
                        base.Invoke(new MethodInvoker(Activated));
                    }
                    else
                    {
                        Activated();
                    }
                    
                    // Recording the session id lets refreshLookupTimer_OnTick see that this change
                    // has been handled.
                    previousSessionId = Session.Current.SessionId;
                }                
            });

			HierarchyWorkspace.MagnifierActivateChanged += HierarchyWorkspace_MagnifierActivateChanged;
			RawDataControl.PreviewClicked += RawDataControl_PreviewClicked;
			RawDataControl.RefreshCurrentPageClicked += RawDataControl_RefreshCurrentPageClicked;
			manualEvents[0] = cancelEvent;
		}

		/// <summary>
		/// Called when the screen is shown, and does nothing when no project is open. A full reload
		/// of excluded words, categorization settings, grid, tree and lookup runs on the first
		/// activation or after a project change; otherwise only the hosts are redrawn. Example:
		/// switching from project A to B while activated makes previouseProjectId differ, so the
		/// full pass runs and B's id is stored.
		/// </summary>
		public override void Activated()
		{
			if (Session.Current.CurrentProject == null)
			{
				return;
			}
			if (!isActivated || previouseProjectId != Session.Current.CurrentProject.Id)
			{
				DMController.RefreshExcludedWords();
				// Clears DMController's cached categorization settings before the grid and tree
				// are activated for this project.
				DMController.projectCategorizationSettings = null;
				isActivated = true;
				RawDataControl.Activated();
				HierarchyTreeList.Activated();
				// A null row makes FillDefinitionLookUp use the grid's current row, or only the
				// empty entry when no row exists.
				FillDefinitionLookUp(null);
			}
			RefreshWPFControls();
			previouseProjectId = Session.Current.CurrentProject.Id;
        }

        /// <summary>
        /// Reacts only to tasks in the Executed state and chooses by task name; any other name or
        /// state is ignored.
        /// </summary>
        public void EngineNotification(EngineNotification notification)
        {
            switch (notification.TaskState)
            {
                case TaskState.Executed:

                    string taskName = notification.TaskName;
                    if (taskName != null)
                    {
                        switch (taskName)
                        {
                            case "Auto process data":
                                // After auto processing, the grid is reloaded and moved to its
                                // first page, the tree is rebuilt and the workspace's static menus
                                // are shown.
                                RawDataControl.RefreshData(false, false, true, false);
                                RawDataControl.SetFirstPage();
                                CreateDefinitionTree();
                                HierarchyWorkspace.ShowStaticMenus();
                                break;

                            case "Raw data generation":
                                RawDataControl.RefreshData(false, false, true, false);
                                break;

                            case "Processing rules":
                                HierarchyWorkspace.ShowStaticMenus();
                                break;

                            case "Save hierarchy":
                                // Saving the hierarchy invalidates every cached rule structure in
                                // DMController before the tree is rebuilt, so later analysis reads
                                // the saved definitions.
                                DMController.regexpTreeForParent = null;
                                DMController.ResetDefinitionsInfo();
                                DMController.ResetParticularPropDefHierarchy();
                                DMController.ResetAnalyzeRules();
                                CreateDefinitionTree();
                                break;

                            case "Remove all categories task":
                                RawDataControl.RefreshData(false, false, true, false);
                                // All categories were removed, so the shown definition is dropped
                                // and the tree is rebuilt without saving the old selection.
                                ClearState();
                                CreateDefinitionTree(true);
                                break;

                            case "Accept all suggestions":
                                CreateDefinitionTree();
                                break;

                            case "Calculate categories":
                                break;

                            case "Import data from XML":
                                // Clearing isActivated makes the next Activated call do a full
                                // reload of the imported data.
                                isActivated = false;
                                break;

                            case "Disapprove a list of selected products":
                                RawDataControl.RefreshData(false, false, true, false);
                                break;

                            case "Reload rules":
                                // Finishes the action that asked for the reload. The source goes
                                // back to Undefined first, so a rule reload started elsewhere
                                // later does not repeat the preview or page refresh.
                                if (_taskExecutionSource == TaskExecutionSource.ShowHierarchyPreview)
                                {
                                    _taskExecutionSource = TaskExecutionSource.Undefined;
                                    InvokeShowHierarchy();
                                }
                                else if (_taskExecutionSource == TaskExecutionSource.RefreshCurrentPage)
                                {
                                    _taskExecutionSource = TaskExecutionSource.Undefined;
                                    RawDataControl.RefreshCurrentPage();
                                }
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Turns the magnifier off only when it is on.
        /// </summary>
        public void UncheckMagnifier()
		{
			if (HierarchyWorkspace.IsMagnifierActivated)
			{
				HierarchyWorkspace.UncheckMagnifier();
			}
		}

		/// <summary>
		/// The definition whose hierarchy is built and shown; null means no category is chosen. The
		/// lookup, the tree's use-for-view command and definition edits set it.
		/// </summary>
		private BrivoRia.Storage.MsSqlStorage.Definition CurrentDefinition
		{
			get;
			set;
		}

		/// <summary>
		/// True while at least one LockDefinitionLookup call has no matching unlock.
		/// </summary>
		protected bool IsDefinitionLookupLocked
		{
			get
			{
				return definitionLookupLocks > 0;
			}
		}

		/// <summary>
		/// Hiding each host and showing it again makes WinForms show it anew, so the hosted content
		/// is redrawn after activation.
		/// </summary>
		public void RefreshWPFControls()
		{
			wpfElementHost.Visible = false;
			wpfElementHost.Visible = true;
			wpfMagnifierElementHost.Visible = false;
			wpfMagnifierElementHost.Visible = true;
		}

		/// <summary>
		/// Only CurrentDefinition is reset. The lookup list and the views keep their content until
		/// they are next refilled or rebuilt.
		/// </summary>
		private void ClearState()
		{
			CurrentDefinition = null;
		}

		/// <summary>
		/// Reads the tree's rule filter again, then recalculates scores for the grid's current
		/// page.
		/// </summary>
		private void RecalcHierarchy()
		{
			DMController.RuleFilter = HierarchyTreeList.GetRulesFilter(true);
			DMController.RecalculateScores(RawDataControl.CurrentDataPage, AnalyseSettings.Current.HighlightMatchedText, false, false);
		}

		/// <summary>
		/// Creates the two WPF workspaces and hosts them. The main workspace fills wpfFillPanel and
		/// the magnifier fills the top panel of splitContainerControl2.
		/// </summary>
		private void InitializeWPFComponent()
		{
			var hierarchyWorkspace = new BrivoRia.WPFControls.HierarchyControls.HierarchyWorkspace();
			hierarchyWorkspace.Margin = new System.Windows.Thickness(0.0, 32.0, 0.0, 0.0);
			var magnifierWorkspace = new BrivoRia.WPFControls.HierarchyControls.MagnifierWorkspace();
			HierarchyWorkspace = hierarchyWorkspace;
			MagnifierWorkspace = magnifierWorkspace;
			splitContainerControl2.BeginInit();
			splitContainerControl2.SuspendLayout();
			var elementHost = new ElementHost();
			wpfElementHost = elementHost;
			wpfFillPanel.Controls.Add(wpfElementHost);
			wpfElementHost.Dock = DockStyle.Fill;
			wpfElementHost.Margin = new System.Windows.Forms.Padding(0, 32, 0, 0);
			wpfElementHost.Top = 32;
			wpfElementHost.Name = "wpfElementHost";
			wpfElementHost.Size = new Size(567, 351);
			wpfElementHost.TabIndex = 0;
			wpfElementHost.Text = "wpfElementHost";
			elementHost.Child = hierarchyWorkspace;
			var magnifierElementHost = new ElementHost();
			wpfMagnifierElementHost = magnifierElementHost;
			// The magnifier host shares this panel with RawDataControl.
			// HierarchyWorkspace_MagnifierActivateChanged hides the grid while the magnifier is
			// on, which leaves the magnifier visible.
			splitContainerControl2.Panel1.Controls.Add(wpfMagnifierElementHost);
			wpfMagnifierElementHost.Dock = DockStyle.Fill;
			wpfMagnifierElementHost.Location = new Point(0, 0);
			wpfMagnifierElementHost.Name = "wpfMagnifierElementHost";
			wpfMagnifierElementHost.TabIndex = 0;
			wpfMagnifierElementHost.Text = "wpfMagnifierElementHost";
			magnifierElementHost.Child = magnifierWorkspace;
			splitContainerControl2.EndInit();
			splitContainerControl2.ResumeLayout();
			// Both workspaces exist now, so the magnifier is wired here.
			magnifierWorkspace.InitializeMagnifier(hierarchyWorkspace.MainCanvas);
			hierarchyWorkspace.InitializeMagnifierControl(magnifierWorkspace.MagnifierRect, magnifierWorkspace.MagnifierBrush);
		}

		/// <summary>
		/// Where WPF is missing, the graphical view's page says so and the view itself is a stand-in.
		/// </summary>
		private void InitializeWorkspaceStandIn()
		{
			// MagnifierWorkspace is not assigned on this path.
			HierarchyWorkspace = new BrivoRia.WPFControls.HierarchyControls.HierarchyWorkspaceStandIn();
			wpfElementHost = new LabelControl
			{
				Dock = DockStyle.Fill,
				Name = "wpfElementHost",
				Text = "The graphical view of the hierarchy needs WPF, which this system lacks. The tree page shows the hierarchy."
			};
			wpfFillPanel.Controls.Add(wpfElementHost);
			// This panel is never added to a parent, so it cannot appear. The field is still not
			// null, which matters because RefreshWPFControls toggles its Visible.
			wpfMagnifierElementHost = new Panel { Name = "wpfMagnifierElementHost", Visible = false };
		}

		/// <summary>
		/// Rebuilds the lookup's data source for the given row, or for the grid's current row when
		/// null. Scores come from the database when matched categories are saved and the row has no
		/// in-memory categories; otherwise they come from the row's RawCategories. The empty entry
		/// is put first, and the list is cut down to best, zero-score, preferred or top-score
		/// entries.
		/// </summary>
		private void FillDefinitionLookUp(RawData rawData = null)
		{
			if (IsDefinitionLookupLocked)
			{
				return;
			}
			List<CategoryScore> list = new List<CategoryScore>();
			RawData targetRawData = rawData ?? RawDataControl.CurrentRawData;
			if (targetRawData != null)
			{
				using (IDefinitionService definitionService = ServiceFactory.CreateDefinitionService(true))
				{
					// Stored scores are mapped onto cached DefinitionsInfo entries, so each stored
					// definition id must be present there.
					if (AnalyseSettings.Current.SaveMatchedCategories && targetRawData.RawCategories.Count < 1)
					{
						list.AddRange(from defScore in definitionService.GetDefinitionScores(targetRawData.ProductItemId)
						select new CategoryScore(DMController.DefinitionsInfo[defScore.Definition.Id])
						{
							IsBest = defScore.IsBest,
							IsPreffered = defScore.IsPreffered,
							GalbeRelScore = defScore.GalbeRelScore,
							MatchedAttributesCount = defScore.MatchedAttributesCount,
							ScorePercents = defScore.ScorePercents
						});
					}
					else
					{
						list = targetRawData.RawCategories.ToList<CategoryScore>();
					}
					if (list.Count > 0)
					{
                        // Only the Definition items of the tree's rule filter count. With an empty
                        // or null filter, every category stays.
                        if ((HierarchyTreeList.GetRulesFilter(true))?.Count > 0)
                        {
                            list = (from d in list
                                    where HierarchyTreeList.GetRulesFilter(true).Where(f => f.ItemType == NodeType.Definition).Select(i => i.RealId).ToList().Contains(d.DefinitionId)
                                    select d).ToList<CategoryScore>();
                        }
                    }
					// No category is left for this row, so nothing is selected.
					if (list.Count == 0)
					{
						CurrentDefinition = null;
					}
				}
			}
			else
			{
				list = new List<CategoryScore>();
			}
			// Inserting the empty entry also keeps the list non-empty, so Max below never runs on
			// an empty sequence.
			list.Insert(0, emptyProductDefinition);
			// Example: scores 80 and 60, neither marked best nor preferred, give maxScore 80. The
			// 80 entry passes isPrefCat, the 60 entry is dropped unless ShowAllMatchedCategory is
			// on, and any entry scored 0 always passes isBestCat.
			int maxScore = list.Max((CategoryScore i) => i.ScorePercents);
			Func<CategoryScore, bool> isBestCat = (CategoryScore d) => d.IsBest || d.ScorePercents == 0;
			Func<CategoryScore, bool> isPrefCat = (CategoryScore d) => d.IsPreffered || d.ScorePercents == maxScore || AnalyseSettings.Current.ShowAllMatchedCategory;
			// In this mode an entry that is not best and not zero-score also needs at least one
			// required attribute; best and zero-score entries pass without one.
			if (AnalyseSettings.Current.ShowOnlyCategoryWithRequiredAttributes)
			{
				DefinitionLookUp.Properties.DataSource = (from d in list
				where isBestCat(d) || (d.RequiredAttributesCount > 0 && isPrefCat(d))
				select d).ToList<CategoryScore>();
				return;
			}
			DefinitionLookUp.Properties.DataSource = (from d in list
			where isBestCat(d) || isPrefCat(d)
			select d).ToList<CategoryScore>();
		}

		/// <summary>
		/// Selects CurrentDefinition in the lookup, or index 0 (the empty entry) when there is
		/// none. The lookup lock is held so DefinitionLookUp_EditValueChanged ignores the change.
		/// If CurrentDefinition is missing from the list, FindIndex gives -1 and nothing is
		/// selected.
		/// </summary>
		private void SetDefinitionLookUp()
		{
			LockDefinitionLookup();
			try
			{
				List<CategoryScore> defsources = (List<CategoryScore>)DefinitionLookUp.Properties.DataSource;
				DefinitionLookUp.ItemIndex = ((CurrentDefinition != null) ? defsources.FindIndex((CategoryScore d) => d.DefinitionId == CurrentDefinition.Id) : 0);
			}
			finally
			{
				UnlockDefinitionLookup();
			}
		}

		protected void LockDefinitionLookup()
		{
			definitionLookupLocks++;
		}

		/// <summary>
		/// Extra unlocks leave the count at zero rather than making it negative.
		/// </summary>
		protected void UnlockDefinitionLookup()
		{
			if (definitionLookupLocks > 0)
			{
				definitionLookupLocks--;
			}
		}

		/// <summary>
		/// Shows the hierarchy for the current row; without row text it only redraws and refills.
		/// Otherwise, unless keepCurrentDefinition is set, CurrentDefinition follows the lookup
		/// entry for the row's best definition. That row is calculatedRawData when the async
		/// analysis supplies it. The empty entry clears CurrentDefinition, and when no entry
		/// matches, CurrentDefinition stays as it was.
		/// </summary>
		private void ShowHierarchy(bool keepCurrentDefinition, RawData calculatedRawData = null)
		{
			if (string.IsNullOrEmpty(RawDataControl.CurrentRawData?.Data))
			{
				ShowHierarchyView(keepCurrentDefinition);
				FillDefinitionLookUp();
				return;
			}
			RawData currentRawData = calculatedRawData ?? RawDataControl.CurrentRawData;
			CategoryScore categoryScore = null;
			if (DefinitionLookUp.Properties.DataSource != null)
			{
				// DefinitionId is compared as a nullable Guid, so a null BestDefinitionId matches
				// no entry.
				categoryScore = ((List<CategoryScore>)DefinitionLookUp.Properties.DataSource)
					.SingleOrDefault((CategoryScore pi) => ((Guid?)pi.DefinitionId) == currentRawData.BestDefinitionId);
			}
			if (categoryScore != null && !keepCurrentDefinition)
			{
				if (categoryScore != emptyProductDefinition)
				{
					CurrentDefinition = new BrivoRia.Storage.MsSqlStorage.Definition
					{
						Id = categoryScore.DefinitionId,
						Name = categoryScore.DefinitionName
					};
				}
				else
				{
					CurrentDefinition = null;
				}
			}
			ShowHierarchyView(keepCurrentDefinition);
			FillDefinitionLookUp();
		}

		/// <summary>
		/// Finds, for each word of the text, a one-word analysis rule spelled closely enough; the
		/// result goes to the paragraph view. Words are split on the settings' separators. A rule
		/// is kept when StringDistance.GetDistance gives at least fuzzyMinValue. With no analysis
		/// rules loaded, the result is empty.
		/// </summary>
		private Dictionary<string, List<SimilarRulesForWord>> SearchFuzzyRules(string currentString, CategorizationSettings settings, float fuzzyMinValue)
		{
			Dictionary<string, RulesElementForDictionary> foundRulesDictionary = new Dictionary<string, RulesElementForDictionary>();
			Dictionary<string, List<SimilarRulesForWord>> similarRules = new Dictionary<string, List<SimilarRulesForWord>>();
			if (DMController.AnalyzeRules != null)
			{
				string[] words = currentString.Split(settings.WordSeparators, StringSplitOptions.RemoveEmptyEntries);
				List<RulesElementForDictionary> oneWordCountDict = (from i in DMController.AnalyzeRules.Values
				where i.WordCount == 1
				select i).ToList<RulesElementForDictionary>();
				int currentWordsLength = 0;
				for (int i = 0; i < words.Length; i++)
				{
					string word = words[i];
					int similarWordPosition = -1;
					// Only rules with a Length within two of the word's length are compared.
					// Example: for a 6-letter word, lengths 4 through 8 pass (greater than 3 and
					// less than 9).
					using (IEnumerator<string> enumerator = (from s in oneWordCountDict
					where s.Length > word.Length - 3 && s.Length < word.Length + 3
					select s.Expression).GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							string key = enumerator.Current;
							float score = (float)StringDistance.GetDistance(word, key);
							if (score >= fuzzyMinValue)
							{
								// Only the first rule reaching the threshold is kept for a word.
								// Later matches find the word already present in both dictionaries
								// and are skipped, and a repeated word is handled only once.
								if (!foundRulesDictionary.ContainsKey(word))
								{
									foundRulesDictionary.Add(word, DMController.AnalyzeRules[key]);
								}
								if (!similarRules.ContainsKey(word))
								{
									similarRules.Add(word, new List<SimilarRulesForWord>());
									if (similarWordPosition == -1)
									{
										// currentWordsLength sums the earlier words without their
										// separators, so the search starts no later than the word
										// itself. Example: in "red big car" the search for "car"
										// starts at 6 and finds it at 8.
										similarWordPosition = currentString.IndexOf(word, currentWordsLength, StringComparison.CurrentCultureIgnoreCase);
									}
									similarRules[word].Add(new SimilarRulesForWord(word, key, DMController.AnalyzeRules[key], score, similarWordPosition));
								}
							}
						}
					}
					currentWordsLength += word.Length;
				}
			}
			return similarRules;
		}

		/// <summary>
		/// Completion callback of the single-row analysis started by InvokeShowHierarchy, and does
		/// nothing until the operation is completed. It then shows, on the UI thread, the analysed
		/// RawData from the last progress event. If the user has moved to another row meanwhile,
		/// the result is ignored.
		/// </summary>
		private void RecalsScoreAsync(IAsyncOperation<bool, ProgressChangedEventArgs> operation)
		{
			if (!operation.IsCompleted)
			{
				return;
			}
			ProgressChangedEventArgs progressChangedEvent = operation.IntermediateResult;
			if (progressChangedEvent?.UserState is RawData)
			{
				RawData row = progressChangedEvent?.UserState as RawData;
				if (row != null)
				{
					Invoke(new MethodInvoker(delegate
					{
						if (RawDataControl.CurrentRawData == null || RawDataControl.CurrentRawData.ProductItemId != row.ProductItemId)
						{
							return;
						}
						FillDefinitionLookUp(progressChangedEvent.UserState as RawData);
						ShowHierarchy(false, progressChangedEvent.UserState as RawData);
						HierarchyTreeList.ReloadData();
						// Assigned last, so the grid's current row becomes the analysed copy after
						// the views were filled from it.
						RawDataControl.CurrentRawData = row;
					}));
				}
			}
		}

		/// <summary>
		/// If the rule hash is missing or rules are not loaded, a reload task starts and the
		/// preview waits for its "Reload rules" notification. Otherwise the preview runs at once.
		/// </summary>
		private void RawDataControl_PreviewClicked(object sender, EventArgs e)
		{
            if (Session.Current.RuleHash == null || (DMController.AnalyzeRules == null))
			{
				_taskExecutionSource = TaskExecutionSource.ShowHierarchyPreview;
				DMController.Engine.ReloadRulesTask(new ReloadRulesTaskData());
			}
			else
			{
				InvokeShowHierarchy();
			}
		}

		/// <summary>
		/// Starts an asynchronous analysis of only the grid's current row, using the cached rules,
		/// regex tree and definition info. RecalsScoreAsync receives the result.
		/// </summary>
		private void InvokeShowHierarchy()
		{
			BaseCategorizer categorizer = BaseCategorizer.CreateCategorizer();
			CategorizationSettings settings = new CategorizationSettings();
			List<RawData> rawDatas = new List<RawData>
			{
				RawDataControl.CurrentRawData
			};
			asyncOperation = categorizer.BeginAnalyzeAsync(rawDatas, DMController.AnalyzeRules, false, RecalsScoreAsync, settings, DMController.regexpTreeForParent, DMController.DefinitionsInfo, false, false, true, true);
		}

		/// <summary>
		/// Same reload-first pattern as the preview, used here to refresh the grid's current page.
		/// </summary>
		private void RawDataControl_RefreshCurrentPageClicked(object sender, EventArgs e)
		{
			if (Session.Current.RuleHash == null || DMController.AnalyzeRules == null)
            {
                _taskExecutionSource = TaskExecutionSource.RefreshCurrentPage;
                DMController.Engine.ReloadRulesTask(new ReloadRulesTaskData());
            }
            else
            {
                RawDataControl.RefreshCurrentPage();
            }
        }

        /// <summary>
        /// Builds everything the views need for the current row and CurrentDefinition: the
        /// hierarchy nodes, the fuzzy similar-word rules and the per-category matched rule rows
        /// (defList). It then marks which matched rows appear in the hierarchy. The results go to
        /// the workspace, the paragraph view and, when visible, the statistics; with no current row
        /// the workspace is cleared.
        /// </summary>
        private void ShowHierarchyView(bool keepCurrentDefinition, bool calculate = false)
        {
            BaseCategorizer calculator = BaseCategorizer.CreateCategorizer();
            Dictionary<CategoryScore, List<ProductDefinitionScore>> defList = new Dictionary<CategoryScore, List<ProductDefinitionScore>>();
            IList<IHierarchyNode> hierarchy = null;
            List<ProductDefinitionScore> matchedScoresRowsHierarchy = new List<ProductDefinitionScore>();
            Dictionary<string, List<SimilarRulesForWord>> similarRules = new Dictionary<string, List<SimilarRulesForWord>>();
			// Rules are loaded on demand. If they are still null afterwards, defList stays empty.
			if (DMController.AnalyzeRules == null)
			{
				DMController.ReloadRules();
			}
			if (RawDataControl.CurrentRawData != null)
			{
				using (IDefinitionService service = ServiceFactory.CreateDefinitionService())
				{
					using (new WaitCursor())
					{
						string currentString = RawDataControl.CurrentRawData.Data;
						if (!string.IsNullOrEmpty(currentString))
						{
							currentString = currentString.RemoveLineBreaks();
						}
						// Syncs the lookup selection with CurrentDefinition before anything is
						// built.
						SetDefinitionLookUp();
						CategorizationSettings settings = new CategorizationSettings();
						// With no definitions known there is nothing to build, so hierarchy stays
						// null and the views receive null.
						if (DMController.DefinitionsInfo.Count == 0)
						{
							CurrentDefinition = null;
						}
						else
						{
							// Parallel.Invoke runs the three independent computations concurrently
							// and returns only when all are done. Each one writes its own captured
							// variable.
							System.Threading.Tasks.Parallel.Invoke(delegate
							{
								// The hierarchy is built from the text when matched categories are
								// saved, when the row has no applied matches or when no definition
								// is chosen. Otherwise the stored applied matches for
								// CurrentDefinition are reused, with text analysis as the fallback
								// if that definition has none.
								if (AnalyseSettings.Current.SaveMatchedCategories || RawDataControl.CurrentRawData.AppliedMatches.Count == 0 || CurrentDefinition == null)
								{
									hierarchy = calculator.BuildHierarchy(CurrentDefinition, RawDataControl.CurrentRawData.ProductItemId, currentString, settings, RawDataControl.CurrentRawData.PreferredDefinitionId, DMController.DefinitionsInfo, DMController.regexpTreeForParent);
								}
								else
								{
									CategoryScore currentDefinitionScore = (from i in RawDataControl.CurrentRawData.AppliedMatches.Keys
									where i.DefinitionId == CurrentDefinition.Id
									select i).FirstOrDefault<CategoryScore>();
									if (currentDefinitionScore != null)
									{
										hierarchy = calculator.BuildHierarchyByData(service, CurrentDefinition.Id, CurrentDefinition.Name, RawDataControl.CurrentRawData.ProductItemId, RawDataControl.CurrentRawData.Data, RawDataControl.CurrentRawData.AppliedMatches[currentDefinitionScore], null, DMController.regexpTreeForParent);
									}
									else
									{
										hierarchy = calculator.BuildHierarchy(CurrentDefinition, RawDataControl.CurrentRawData.ProductItemId, currentString, settings, RawDataControl.CurrentRawData.PreferredDefinitionId, DMController.DefinitionsInfo, DMController.regexpTreeForParent);
									}
								}
							}, delegate
							{
								if (AnalyseSettings.Current.EnableFuzzySearch)
								{
									// 0.75 is the minimum similarity a rule needs to count as a
									// fuzzy match here.
									similarRules = SearchFuzzyRules(currentString, settings, 0.75f);
								}
							}, delegate
							{
								if (DMController.AnalyzeRules != null)
								{
									// Matches are recomputed from the text only when matched
									// categories are saved and the row holds none in memory.
									// Otherwise the row's AllMatches are reused.
									if (AnalyseSettings.Current.SaveMatchedCategories && RawDataControl.CurrentRawData.AllMatches.Count == 0)
									{
										BestDefinitionParameters parameters = new BestDefinitionParameters
										{
											AnalyzeRules = DMController.AnalyzeRules,
											CurrentString = currentString,
											Settings = settings,
											DefinitionsInfo = DMController.DefinitionsInfo
										};
										defList = calculator.GetDefinition2RulesList(null, DMController.regexpTreeForParent, parameters);
									}
									else
									{
										defList = RawDataControl.CurrentRawData.AllMatches;
									}
								}
							});
						}
						// Without a chosen definition or a hierarchy, matchedScoresRowsHierarchy
						// stays empty.
						if ((CurrentDefinition != null) && (hierarchy != null))
						{
							CategoryScore currentDefinitionScore = (from k in defList.Keys
							where k.DefinitionId == CurrentDefinition.Id
							select k).FirstOrDefault<CategoryScore>();
							if (currentDefinitionScore != null)
							{
								matchedScoresRowsHierarchy = defList[currentDefinitionScore];
							}
							matchedScoresRowsHierarchy.ForEach(delegate(ProductDefinitionScore m)
							{
								// A matched rule row counts as a match when some hierarchy node
								// with a parent has the same start position and one of two things
								// holds. Either its parent carries the rule's input and property
								// ids and the node name equals the row's Regexp, or the node
								// itself carries those ids.
								m.IsMatch = hierarchy.Where((IHierarchyNode h) => h.Parent != null).Any((IHierarchyNode i) => (i.Parent.DbId == m.Rule.InputId && i.Parent.DbParentNodeId == m.Rule.PropertyId && i.StartPosition == m.StartPos && i.Name == m.Regexp) || (i.DbId == m.Rule.InputId && i.DbParentNodeId == m.Rule.PropertyId && i.StartPosition == m.StartPos));
							});
						}
					}
				}
				// The suggestions panel's visibility follows the setting on every redraw.
				// Suggestions are only offered when both a definition and a hierarchy exist.
				HierarhyParagraphView.UpdateSuggestionsPanelVisibility(AnalyseSettings.Current.ProposeSuggestions);
				if (CurrentDefinition != null && hierarchy != null && AnalyseSettings.Current.ProposeSuggestions)
				{
					HierarhyParagraphView.ProposeSuggestions(hierarchy, CurrentDefinition.Id);
				}
				HierarchyWorkspace.ShowHierarchy(hierarchy, CurrentDefinition);
				HierarhyParagraphView.ShowTreePageViewHiererchy(hierarchy, RawDataControl.CurrentRawData, keepCurrentDefinition, matchedScoresRowsHierarchy, defList, similarRules);
				// Statistics are prepared only while their page is visible, and that visibility
				// follows ShowAttributeScore.
				if (xtraTabPageScoreStatistics.Visible)
				{
					AttributeScoreStatisticsControl.PrepareStatistisc(matchedScoresRowsHierarchy, CurrentDefinition);
				}
			}
			else
			{
				HierarchyWorkspace.ShowHierarchy(null, null);
			}
		}

		/// <summary>
		/// Public variant for callers that hold the tree's item list. The list is cleared and
		/// refilled from the service, then the tree refreshes and restores its saved selection and
		/// expanded nodes. Selection is saved first unless skipSavingSelection is set; expanded
		/// nodes are always remembered.
		/// </summary>
		public void CreateDefinitionTree(List<HierarchyTreeListItem> source, bool skipSavingSelection = false)
		{
			HierarchyTreeList.RememberExpandedNodes(null);
			if (!skipSavingSelection)
			{
				HierarchyTreeList.SaveSelectedNode();
			}
			source.Clear();
			using (IDefinitionService service = ServiceFactory.CreateDefinitionService())
			{
				source.AddRange(service.GetPropDefHierarchy(null));
			}
			HierarchyTreeList.RefreshData(true);
			HierarchyTreeList.RestoreSelectedNode();
			HierarchyTreeList.RestoreExpandedNodes();
		}

		/// <summary>
		/// Same remember, refresh and restore sequence, without reloading an item list.
		/// </summary>
		private void CreateDefinitionTree(bool skipSavingSelection = false)
		{
			HierarchyTreeList.RememberExpandedNodes(null);
			if (!skipSavingSelection)
			{
				HierarchyTreeList.SaveSelectedNode();
			}
			HierarchyTreeList.RefreshData(true);
			HierarchyTreeList.RestoreSelectedNode();
			HierarchyTreeList.RestoreExpandedNodes();
		}

		/// <summary>
		/// Each Dialog* helper returns false when the user cancels and true after a change. On
		/// success it clears DMController's cached analysis rules, and every helper except
		/// DialogAddNewVocabularyWord also clears the regex tree, so the next analysis rebuilds
		/// them.
		/// </summary>
		private bool DialogAddNewProperty(Guid parentDefinitionId)
		{
			using (EditAttributeDialog dialog = new EditAttributeDialog())
			{
				dialog.DefinitionId = parentDefinitionId;
				dialog.IsNewProperty = true;
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				HierarchyTreeList.SaveNode(dialog.PropertyId);
				DMController.ResetAnalyzeRules();
				DMController.regexpTreeForParent = null;
			}
			return true;
		}

		private bool DialogAddNewDefinition(Guid parentDefinitionId)
		{
			using (EditDefinitionDialog dialog = new EditDefinitionDialog())
			{
				dialog.Initialize(null, parentDefinitionId);
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				using (IDefinitionService service = ServiceFactory.CreateDefinitionService())
				{
					Guid newDefinitionId = service.AddDefinition(dialog.Definition);
					// When the dialog moved the definition under a parent, that parent's cached
					// info is reloaded along with the definition's own, and then scores are
					// recalculated.
					if (dialog.IsParentChanged && dialog.Definition.ParentId.HasValue)
					{
						DMController.ReloadDefinitionInfoById(dialog.Definition.ParentId.Value);
					}
					DMController.ReloadDefinitionInfoById(dialog.Definition.Id);
					HierarchyTreeList.SaveNode(newDefinitionId);
					DMController.ResetAnalyzeRules();
					DMController.regexpTreeForParent = null;
					RecalcHierarchy();
				}
			}
			return true;
		}

		/// <summary>
		/// The pattern designer gets the current row as sample text. The chosen regex is then
		/// linked to the property and its definition.
		/// </summary>
		private bool DialogAddNewRegexp(HierarchyTreeListItem propertyItem)
		{
			using (PatternDesinger patternDesinger = new PatternDesinger())
			{
				patternDesinger.MatchDatasExample = new List<RawData>
				{
					RawDataControl.CurrentRawData
				};
				if (patternDesinger.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				DMController.AddNewRegexp(propertyItem.RealId, propertyItem.RealParentId, patternDesinger.Regexp.Id);
			}
			DMController.ResetAnalyzeRules();
			DMController.regexpTreeForParent = null;
			return true;
		}

		private bool DialogAddNewVocabularyWord(HierarchyTreeListItem propertyItem)
		{
			using (EditVocabularyWordDialogVariants dialog = new EditVocabularyWordDialogVariants())
			{
				dialog.IsNewWord = true;
				dialog.PropertyId = propertyItem.RealId;
				dialog.DefinitionId = propertyItem.RealParentId;
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				DMController.AddExistingWord(propertyItem.RealId, propertyItem.RealParentId, new List<Guid>
				{
					dialog.WordId
				}, new List<Guid>());
				DMController.ResetAnalyzeRules();
			}
			return true;
		}

		/// <summary>
		/// Opens the add dialog that matches createNode for the clicked item; other node types do
		/// nothing. A change is reported through DMController.SendHierarchyChangedEvent.
		/// </summary>
		private void AddTreeHierarhyItem(HierarchyTreeListItem parentItem, NodeType createNode)
		{
			bool isModified = false;
			switch (createNode)
			{
			case NodeType.Definition:
				isModified = DialogAddNewDefinition(parentItem.RealId);
				break;
			case NodeType.Property:
				isModified = DialogAddNewProperty(parentItem.RealId);
				break;
			case NodeType.VocabularyWord:
				isModified = DialogAddNewVocabularyWord(parentItem);
				break;
			case NodeType.Regexp:
				isModified = DialogAddNewRegexp(parentItem);
				break;
			}
			if (isModified)
			{
				DMController.SendHierarchyChangedEvent();
			}
		}

		/// <summary>
		/// Edits a copy of the stored definition, so the loaded item changes only after OK. Returns
		/// false if the definition is not found or the dialog is cancelled.
		/// </summary>
		private bool EditDefinition(Guid definitionId)
		{
			BrivoRia.Storage.MsSqlStorage.Definition item;
			using (IDefinitionService service = ServiceFactory.CreateDefinitionService())
			{
				item = service.GetById(definitionId);
			}
			if (item == null)
			{
				return false;
			}
			using (EditDefinitionDialog dialog = new EditDefinitionDialog())
			{
				dialog.Initialize(new BrivoRia.Storage.MsSqlStorage.Definition
				{
					Id = item.Id,
					Name = item.Name,
					Description = item.Description,
					ParentId = item.ParentId
				}, item.ParentId);
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				using (IDefinitionService service = ServiceFactory.CreateDefinitionService())
				{
					service.UpdateDefinition(dialog.Definition);
				}
				if (dialog.IsParentChanged && dialog.Definition.ParentId.HasValue)
				{
					DMController.ReloadDefinitionInfoById(dialog.Definition.ParentId.Value);
				}
				DMController.ReloadDefinitionInfoById(dialog.Definition.Id);
				DMController.ResetAnalyzeRules();
				DMController.regexpTreeForParent = null;
				item.Name = dialog.DefinitionName;
				item.Description = dialog.ItemDescription;
				// CurrentDefinition is replaced when nothing is selected or when it is the edited
				// definition, so it carries the new name and description.
				if (CurrentDefinition == null || CurrentDefinition.Id == item.Id)
				{
					CurrentDefinition = new BrivoRia.Storage.MsSqlStorage.Definition
					{
						Id = item.Id,
						Name = item.Name,
						Description = item.Description,
						ParentId = item.ParentId
					};
				}
			}
			return true;
		}

		/// <summary>
		/// Looks up the property by name. Cancelling still recalculates if the dialog already
		/// changed rules, but returns false so the caller skips its own recalculation. On OK, the
		/// rule caches are cleared only when rules changed.
		/// </summary>
		private bool EditProperty(string propName, Guid definitionId)
		{
			using (IDefinitionService service = ServiceFactory.CreateDefinitionService())
			{
				BrivoRia.Storage.MsSqlStorage.Property prop = service.GetPropertyByName(propName);
				BrivoRia.Storage.MsSqlStorage.Definition def = service.GetDefinition(definitionId);
				if (prop == null)
				{
					return false;
				}
				using (EditAttributeDialog dialog = new EditAttributeDialog())
				{
					dialog.DefinitionId = def.Id;
					dialog.PropertyId = prop.Id;
					dialog.PropertyName = prop.Name;
					if (dialog.ShowDialog() != DialogResult.OK)
					{
						if (dialog.IsRulesModified)
						{
							RecalcHierarchy();
						}
						return false;
					}
					if (dialog.IsRulesModified)
					{
						DMController.ResetAnalyzeRules();
						DMController.regexpTreeForParent = null;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Opens the pattern designer on the stored regex, with the current row as sample text.
		/// </summary>
		private bool EditRegexp(Guid regexpId)
		{
			using (PatternDesinger dialog = new PatternDesinger())
			{
				using (IRegexpService service = ServiceFactory.CreateRegexpService())
				{
					dialog.Regexp = service.GetById(regexpId);
					dialog.MatchDatasExample = new List<RawData>
					{
						RawDataControl.CurrentRawData
					};
					if (dialog.ShowDialog() != DialogResult.OK)
					{
						return false;
					}
				}
			}
			DMController.ResetAnalyzeRules();
			DMController.regexpTreeForParent = null;
			return true;
		}

		private bool EditVovabularyWord(Guid vWordId)
		{
			using (IVocabularyService service = ServiceFactory.CreateVocabularyService())
			{
				VocabularyWord vword = service.GetById(vWordId);
				using (EditVocabularyWordDialogVariants dialog = new EditVocabularyWordDialogVariants(vword.Word, vword.Id, vword.Category))
				{
					if (dialog.ShowDialog() != DialogResult.OK)
					{
						return false;
					}
					DMController.ResetAnalyzeRules();
				}
			}
			return true;
		}

		/// <summary>
		/// Overload used for a variant node. The dialog opens on the parent word with the variant
		/// names preloaded through WordsFromVocabulary, and a missing word returns false.
		/// </summary>
		private bool EditVovabularyWord(Guid vWordId, List<string> addVariants)
		{
			using (IVocabularyService service = ServiceFactory.CreateVocabularyService())
			{
				VocabularyWord vword = service.GetById(vWordId);
				if (vword == null)
				{
					return false;
				}
				using (EditVocabularyWordDialogVariants dialog = new EditVocabularyWordDialogVariants(vword.Word, vword.Id, vword.Category))
				{
					dialog.WordsFromVocabulary = addVariants;
					if (dialog.ShowDialog() != DialogResult.OK)
					{
						return false;
					}
					DMController.ResetAnalyzeRules();
				}
			}
			return true;
		}

		/// <summary>
		/// Routes an edit to the matching dialog; any change triggers RecalcDefinitionHierarchy.
		/// </summary>
		private void EditTreeHierarhyItem(HierarchyTreeListItem item)
		{
			bool isModified = false;
			switch (item.ItemType)
			{
			case NodeType.Property:
				isModified = EditProperty(item.Name, item.RealParentId);
				break;
			case NodeType.Definition:
				isModified = EditDefinition(item.RealId);
				break;
			case NodeType.VocabularyWord:
				isModified = EditVovabularyWord(item.RealId);
				break;
			case NodeType.Regexp:
				isModified = EditRegexp(item.RealId);
				break;
			// A node of type None with a name is treated as a variant of the vocabulary word whose
			// id is RealParentId. An empty parent id skips the edit.
			case NodeType.None:
				if (item.Name != null)
				{
					List<string> word = new List<string>
					{
						item.Name
					};
					isModified = (item.RealParentId != Guid.Empty && EditVovabularyWord(item.RealParentId, word));
				}
				break;
			}
			if (isModified)
			{
				RecalcDefinitionHierarchy();
			}
		}

		/// <summary>
		/// Deletes the definition and clears the cached analysis rules; the regex tree is left as
		/// it is.
		/// </summary>
		private bool RemoveDefinition(Guid definitionId)
		{
			using (IDefinitionService service = ServiceFactory.CreateDefinitionService())
			{
				service.DeleteDefinition(definitionId);
			}
			DMController.ResetAnalyzeRules();
			return true;
		}

		/// <summary>
		/// Special attributes cannot be deleted: the user is told so and false is returned.
		/// </summary>
		private bool RemoveProperty(Guid propertyId, Guid definitionId)
		{
			using (IDefinitionService service = ServiceFactory.CreateDefinitionService())
			{
				PropertyInfo propertyInfo = service.GetPropertyInfo(definitionId, propertyId);
				if (propertyInfo.IsSpecial)
				{
					XtraMessageBox.Show(string.Format("[{0}] is a special attribute. You can't delete it attribute.", propertyInfo.Name), "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
				service.DeleteProperty(propertyId, definitionId);
			}
			DMController.ResetAnalyzeRules();
			return true;
		}

		/// <summary>
		/// Removes the rule that links the regex to the property within the definition, then clears
		/// both rule caches.
		/// </summary>
		private bool RemoveRegexp(Guid definitionId, Guid propertyId, Guid regexpId)
		{
			using (ServiceFactory.CreateRegexpService())
			{
				using (IRulesService service = ServiceFactory.CreateRulesService())
				{
					service.RemoveRule(definitionId, propertyId, regexpId, InputTypes.RegularExpression);
				}
			}
			DMController.ResetAnalyzeRules();
			DMController.regexpTreeForParent = null;
			return true;
		}

		private bool RemoveVWord(Guid definitionId, Guid propertyId, Guid vocWordId)
		{
			using (IRulesService service = ServiceFactory.CreateRulesService())
			{
				service.RemoveRule(definitionId, propertyId, vocWordId, InputTypes.VocabularyWord);
			}
			DMController.ResetAnalyzeRules();
			DMController.regexpTreeForParent = null;
			return true;
		}

		/// <summary>
		/// Asks for confirmation, then removes the item according to its type. Any removal reloads
		/// the grid and tree, and removing a vocabulary word or regex also recalculates scores.
		/// Those two cases read CurrentDefinition.Id, so a definition must be chosen.
		/// </summary>
		private void DeleteTreeHierarhyItem(HierarchyTreeListItem item)
		{
			if (XtraMessageBox.Show(string.Format("Are you sure you want to delete [{0}] {1}?", item.Name, item.ItemType), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				bool isModifiedAR = false;
				bool isModifiedH = false;
				switch (item.ItemType)
				{
				case NodeType.Property:
					isModifiedAR = RemoveProperty(item.RealId, item.RealParentId);
					break;
				case NodeType.Definition:
					isModifiedAR = RemoveDefinition(item.RealId);
					break;
				case NodeType.VocabularyWord:
					isModifiedAR = RemoveVWord(CurrentDefinition.Id, item.RealParentId, item.RealId);
					isModifiedH = isModifiedAR;
					break;
				case NodeType.Regexp:
					isModifiedAR = RemoveRegexp(CurrentDefinition.Id, item.RealParentId, item.RealId);
					isModifiedH = isModifiedAR;
					break;
				}
				if (isModifiedAR)
				{
					ReloadData();
					if (isModifiedH)
					{
						RecalcHierarchy();
					}
				}
			}
		}

		/// <summary>
		/// Reacts to changes reported by the graphical workspace. Example: ExcludedWordsChanged
		/// alone only refreshes excluded words and reloads the grid. TriggerChanged also resets
		/// rules, clears the regex tree and recalculates. A property-definition relation change
		/// resets rules, recalculates and rebuilds the tree, but keeps the regex tree.
		/// </summary>
		private void HierarchyWorkspace_HierachyChanged(object sender, BrivoRia.WPFControls.HierarchyControls.HierarchyChangedEventArgs e)
		{
			bool definitionsRelationsChanged = e.Changes.HasFlag(BrivoRia.WPFControls.HierarchyControls.HierarchyChanges.PropertyDefinitionRelationRemoved) || e.Changes.HasFlag(BrivoRia.WPFControls.HierarchyControls.HierarchyChanges.PropertyDefinitionRelationAdded);
			bool recalcNeeded = e.Changes.HasFlag(BrivoRia.WPFControls.HierarchyControls.HierarchyChanges.PropertyDefinitionRelationRemoved) || e.Changes.HasFlag(BrivoRia.WPFControls.HierarchyControls.HierarchyChanges.TriggerPropertyRelationAdded) || e.Changes.HasFlag(BrivoRia.WPFControls.HierarchyControls.HierarchyChanges.PropertyDefinitionRelationAdded) || e.Changes.HasFlag(BrivoRia.WPFControls.HierarchyControls.HierarchyChanges.TriggerPropertyRelationRemoved) || e.Changes.HasFlag(BrivoRia.WPFControls.HierarchyControls.HierarchyChanges.TriggerChanged) || e.Changes.HasFlag(BrivoRia.WPFControls.HierarchyControls.HierarchyChanges.VWChanged);
			if (definitionsRelationsChanged | recalcNeeded)
			{
				DMController.ResetAnalyzeRules();
				if (e.Changes.HasFlag(BrivoRia.WPFControls.HierarchyControls.HierarchyChanges.TriggerChanged))
				{
					DMController.regexpTreeForParent = null;
				}
				RecalcHierarchy();
			}
			if (e.Changes.HasFlag(BrivoRia.WPFControls.HierarchyControls.HierarchyChanges.ExcludedWordsChanged))
			{
				DMController.RefreshExcludedWords();
			}
			if (definitionsRelationsChanged)
			{
				CreateDefinitionTree();
			}
			// The grid is reloaded after every change event, whatever its flags.
			RawDataControl.RefreshData(true);
		}

		/// <summary>
		/// Edits the property through the tree control. If the edit is accepted, the tree is
		/// rebuilt, scores are recalculated and the lookup timer restarts.
		/// </summary>
		private void HierarchyWorkspace_QueryPropertyChanged(object sender, BrivoRia.WPFControls.HierarchyControls.QueryPropertyChangedEventArgs e)
		{
			if (!HierarchyTreeList.EditProperty(e.PropertyName, e.DefinitionId, false))
			{
				return;
			}
			CreateDefinitionTree();
			RecalcHierarchy();
			ResetLookUpTimer();
		}

		/// <summary>
		/// Gives the workspace the current row's text without line breaks. With no row,
		/// e.CurrentString is left as it is.
		/// </summary>
		private void HierarchyWorkspace_QueryCurrentString(object sender, BrivoRia.WPFControls.HierarchyControls.QueryCurrentStringEventArgs e)
		{
			if (RawDataControl.CurrentRawData == null)
			{
				return;
			}
			e.CurrentString = RawDataControl.CurrentRawData.Data.RemoveLineBreaks();
		}

		/// <summary>
		/// The raw data grid is hidden while the magnifier is on. Size, click and Escape handlers
		/// are attached on each activation and detached on deactivation, and a click or Escape
		/// turns the magnifier off.
		/// </summary>
		private void HierarchyWorkspace_MagnifierActivateChanged(object sender, EventArgs e)
		{
			RawDataControl.Visible = !HierarchyWorkspace.IsMagnifierActivated;
			MagnifierWorkspace.IsShown = HierarchyWorkspace.IsMagnifierActivated;
			if (HierarchyWorkspace.IsMagnifierActivated)
			{
				splitContainerControl2.Panel1.SizeChanged += splitContainerControl2_Panel1_SizeChanged;
				MagnifierWorkspace.Click += MagnifierWorkspace_Click;
				MagnifierWorkspace.EscapeKeyDown += MagnifierWorkspace_EscapeKeyDown;
				return;
			}
			splitContainerControl2.Panel1.SizeChanged -= splitContainerControl2_Panel1_SizeChanged;
			MagnifierWorkspace.Click -= MagnifierWorkspace_Click;
			MagnifierWorkspace.EscapeKeyDown -= MagnifierWorkspace_EscapeKeyDown;
		}

		/// <summary>
		/// Applies the category selected in the tree to the current row. It adds the category to
		/// the lookup list if missing and stores it as a matched category, through the saved scores
		/// or the row's RawCategories. It then builds the hierarchy and shows it in the graphical
		/// workspace only. Selections that are not definitions are ignored.
		/// </summary>
		private void HierarchyTreeList_UseForHierarchyViewPressed(object sender, EventArgs e)
		{
			if (RawDataControl.CurrentRawData == null)
			{
				XtraMessageBox.Show("Can't apply category. No source selected", "Stop", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			HierarchyTreeListItem selectedDef = HierarchyTreeList.CurrentTreeListItem;
			if (selectedDef == null || selectedDef.ItemType != NodeType.Definition)
			{
				return;
			}
			RawData currentRawData = RawDataControl.CurrentRawData;
			List<CategoryScore> list = (List<CategoryScore>)DefinitionLookUp.Properties.DataSource;
			// The lookup's own list is changed in place, so SetDefinitionLookUp below can select
			// the new entry.
			if (list.All((CategoryScore pd) => pd.DefinitionId != selectedDef.RealId))
			{
				list.Add(new CategoryScore(DMController.DefinitionsInfo[selectedDef.RealId]));
			}
			BrivoRia.Storage.MsSqlStorage.Definition definitionNode;
			BaseCategorizer categorizer;
			CategorizationSettings settings;
			using (IDefinitionService service = ServiceFactory.CreateDefinitionService())
			{
				// The empty entry (Guid.Empty) is left out of the categories stored with the item.
				List<CategoryScore> matchedDefinitions = (from pd in list
				where pd.DefinitionId != Guid.Empty
				select pd).ToList<CategoryScore>();
				if (AnalyseSettings.Current.SaveMatchedCategories)
				{
					// The service returns the updated row, which replaces the grid's current row
					// before the hierarchy is built from it.
					RawDataControl.CurrentRawData = service.UpdateDefinitionScoreForItem(currentRawData.ProductItemId, selectedDef.RealId, 0, matchedDefinitions, decimal.Zero);
				}
				else
				{
					currentRawData.RawCategories.Add(new CategoryScore(DMController.DefinitionsInfo[selectedDef.RealId]));
					service.UpdateCategoryScoreForItems(new List<RawData>
					{
						currentRawData
					});
				}
			}
			definitionNode = new BrivoRia.Storage.MsSqlStorage.Definition
			{
				Description = null,
				Id = selectedDef.RealId,
				Name = selectedDef.Name,
				ParentId = new Guid?(selectedDef.RealParentId)
			};
			CurrentDefinition = definitionNode;
			categorizer = BaseCategorizer.CreateCategorizer();
			settings = new CategorizationSettings();
			IList<IHierarchyNode> hierarchy = categorizer.BuildHierarchy(definitionNode, RawDataControl.CurrentRawData.ProductItemId, RawDataControl.CurrentRawData.Data, settings, RawDataControl.CurrentRawData.PreferredDefinitionId, DMController.DefinitionsInfo, null);
			CurrentDefinition = definitionNode;
			SetDefinitionLookUp();
			HierarchyWorkspace.ShowHierarchy(hierarchy, CurrentDefinition);
		}

		/// <summary>
		/// After a drag and drop in the tree, the tree is rebuilt and the grid reloaded.
		/// </summary>
		private void HierarchyTreeList_DragDropProcess(object sender, EventArgs e)
		{
			CreateDefinitionTree();
			RawDataControl.RefreshData(false);
		}

		/// <summary>
		/// Invoke runs the refresh on the UI thread and waits for it; the timer restart then
		/// refills the lookup after the delay.
		/// </summary>
		private void HierarchyTreeList_OnRecalcHierarchy(object sender, EventArgs e)
		{
			RecalcHierarchy();
			base.Invoke(new MethodInvoker(delegate
			{
				RawDataControl.RefreshData(true);
				FillDefinitionLookUp();
				HierarchyTreeList.ReloadData();
			}));
			ResetLookUpTimer();
		}

		/// <summary>
		/// Makes the tree's selected definition the row's preferred category when it differs.
		/// IsDefinitionMatch becomes true when best and preferred are the same: with best A,
		/// choosing A gives true and choosing B gives false.
		/// </summary>
		private void HierarchyTreeList_OnSetPrefferedDefinition(object sender, EventArgs e)
		{
			HierarchyTreeListItem selectedDef = HierarchyTreeList.CurrentTreeListItem;
			RawData currentRawData = RawDataControl.CurrentRawData;
			if (selectedDef != null && selectedDef.ItemType == NodeType.Definition && currentRawData != null)
			{
				using (IDefinitionService service = ServiceFactory.CreateDefinitionService())
				{
                    if (currentRawData.PreferredDefinitionId != selectedDef.RealId)
                    {
                        service.SetPrefferedDefinition(currentRawData.ProductItemId, selectedDef.RealId);
                        currentRawData.PreferredDefinitionId = selectedDef.RealId;
                        currentRawData.PreferredDefinition = selectedDef.Name;
                        currentRawData.IsDefinitionMatch = (currentRawData.BestDefinitionId == currentRawData.PreferredDefinitionId);

                        RawDataControl.RefreshGrid();
                        RecalcHierarchy();
                    }
                }
			}
		}

		/// <summary>
		/// Saves the edited row text for its product item, then recalculates.
		/// </summary>
		private void RawDataControl_CurrentRawDataModified(object sender, EventArgs e)
		{
			RawData currentRawData = RawDataControl.CurrentRawData;
			using (IDataSourceService service = ServiceFactory.CreateDataSourceService())
			{
				service.UpdateProductItem(currentRawData.ProductItemId, currentRawData.Data, null, null, 0, 0);
			}
			RecalcHierarchy();
		}

		private void RawDataControl_GlobalOptionsChanged(object sender, EventArgs e)
		{
			xtraTabPageScoreStatistics.PageVisible = AnalyseSettings.Current.ShowAttributeScore;
		}

		/// <summary>
		/// Row changes refill the lookup through the debounce timer rather than at once.
		/// </summary>
		private void RawDataControl_CurrentRawDataChanged(object sender, EventArgs e)
		{
			ResetLookUpTimer();
		}

		/// <summary>
		/// Once the control loads, subscribes to workspace, DMController, grid, engine and timer
		/// events, then sets the tooltip and the statistics page visibility.
		/// </summary>
		private void HierarchyControl_Load(object sender, EventArgs e)
		{
			HierarchyWorkspace.HierachyChanged += HierarchyWorkspace_HierachyChanged;
			HierarchyWorkspace.QueryCurrentString += HierarchyWorkspace_QueryCurrentString;
			HierarchyWorkspace.QueryPropertyChanged += HierarchyWorkspace_QueryPropertyChanged;
			DMController.HierarchyChanged += DMController_HierarchyChanged;
			DMController.OnRecalcHierarchy += HierarchyTreeList_OnRecalcHierarchy;
			RawDataControl.CurrentRawDataChanged += RawDataControl_CurrentRawDataChanged;
			DMController.Engine.EngineStateChanged += Engine_EngineStateChanged;
			DMController.SourceChanged += DMFacade_SourceChanged;
			refreshLookupTimer.Tick += refreshLookupTimer_OnTick;
			SelectDefinitionToolTip.SetToolTip(HighlightDefinitionButton, "Select category in Hierarchy Tree");
			xtraTabPageScoreStatistics.PageVisible = AnalyseSettings.Current.ShowAttributeScore;
			RawDataControl.GlobalOptionsChanged += RawDataControl_GlobalOptionsChanged;
		}

		private void DMController_HierarchyChanged(object sender, EventArgs e)
		{
			this.InvokeAction(delegate
			{
				HierarchyTreeList.CreateDefinitionTree();
			});
		}

		/// <summary>
		/// Recalculates and refills the lookup at once, without the timer.
		/// </summary>
		private void RecalcDefinitionHierarchy()
		{
			RecalcHierarchy();
			FillDefinitionLookUp();
		}

		/// <summary>
		/// A new data source sends the grid back to its first page.
		/// </summary>
		private void DMFacade_SourceChanged(object sender, EventArgs e)
		{
			RawDataControl.SetFirstPage();
		}

		/// <summary>
		/// Marshals through wpfElementHost onto the UI thread. The workspace shows only while the
		/// engine is Awaiting and the processing label only while it IsBusy; any other state hides
		/// both.
		/// </summary>
		public void Engine_EngineStateChanged(object sender, EventArgs e)
		{
			wpfElementHost.Invoke(new MethodInvoker(delegate()
			{
				wpfElementHost.Visible = DMController.Engine.State == EngineState.Awaiting;
				ProcessingLabel.Visible = DMController.Engine.State == EngineState.IsBusy;
			}));
		}

		/// <summary>
		/// Debounces lookup refills so each call starts a 100 ms countdown again. A stopped timer
		/// is simply started. A running one is detached, disposed and replaced, so its pending tick
		/// never fires. Example: three row changes 50 ms apart give one refill, about 100 ms after
		/// the last.
		/// </summary>
		private void ResetLookUpTimer()
		{
			if (!refreshLookupTimer.Enabled)
			{
				refreshLookupTimer.Stop();
				refreshLookupTimer.Start();
				return;
			}
			if (refreshLookupTimer != null)
			{
				refreshLookupTimer.Tick -= refreshLookupTimer_OnTick;
				refreshLookupTimer.Dispose();
			}
			refreshLookupTimer = new Timer
			{
				Interval = 100
			};
			refreshLookupTimer.Stop();
			refreshLookupTimer.Tick += refreshLookupTimer_OnTick;
			refreshLookupTimer.Start();
		}

		/// <summary>
		/// Selects the shown definition in the tree; nothing happens when none is chosen.
		/// </summary>
		private void HighlightDefinitionButton_Click(object sender, EventArgs e)
		{
			if (CurrentDefinition != null)
			{
				HierarchyTreeList.SelectDefinition(CurrentDefinition.Id);
			}
		}

		private void MagnifierWorkspace_EscapeKeyDown(object sender, EventArgs e)
		{
			HierarchyWorkspace.UncheckMagnifier();
		}

		private void MagnifierWorkspace_Click(object sender, EventArgs e)
		{
			HierarchyWorkspace.UncheckMagnifier();
		}

		private void splitContainerControl2_Panel1_SizeChanged(object sender, EventArgs e)
		{
			HierarchyWorkspace.UpdateZoom();
		}

		/// <summary>
		/// Leaving the graphical page while the magnifier is on turns the magnifier off.
		/// </summary>
		private void xtraTabControlHierarhy_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			if (!xtraTabPageHierarhy.Visible && HierarchyWorkspace.IsMagnifierActivated)
			{
				UncheckMagnifier();
			}
		}

		/// <summary>
		/// Reloads grid data and the tree without rebuilding the hierarchy view.
		/// </summary>
		public override void ReloadData()
		{
			RawDataControl.RefreshData(false);
			HierarchyTreeList.ReloadData();
		}

		/// <summary>
		/// Detaches the lookup's display text handler when the screen closes.
		/// </summary>
		public override void Closing()
		{
			DefinitionLookUp.CustomDisplayText -= DefinitionLookUp_CustomDisplayText;
		}

		/// <summary>
		/// The paragraph view sends the clicked item as sender. This handler and the five after it
		/// ignore any other sender.
		/// </summary>
		private void HierarhyParagraphView_OnEditButtonPressed(object sender, EventArgs e)
		{
			HierarchyTreeListItem item = sender as HierarchyTreeListItem;
			if (item != null)
			{
				EditTreeHierarhyItem(item);
			}
		}

		private void HierarhyParagraphView_OnDeleteButtonPressed(object sender, EventArgs e)
		{
			HierarchyTreeListItem item = sender as HierarchyTreeListItem;
			if (item != null)
			{
				DeleteTreeHierarhyItem(item);
			}
		}

		private void HierarhyParagraphView_OnAddDefinitionButtonPressed(object sender, EventArgs e)
		{
			HierarchyTreeListItem item = sender as HierarchyTreeListItem;
			if (item != null)
			{
				AddTreeHierarhyItem(item, NodeType.Definition);
			}
		}

		private void HierarhyParagraphView_OnAddPropertyButtonPressed(object sender, EventArgs e)
		{
			HierarchyTreeListItem item = sender as HierarchyTreeListItem;
			if (item != null)
			{
				AddTreeHierarhyItem(item, NodeType.Property);
			}
		}

		private void HierarhyParagraphView_OnAddRegexpButtonPressed(object sender, EventArgs e)
		{
			HierarchyTreeListItem item = sender as HierarchyTreeListItem;
			if (item != null)
			{
				AddTreeHierarhyItem(item, NodeType.Regexp);
			}
		}

		private void HierarhyParagraphView_OnAddVocabularyWordButtonPressed(object sender, EventArgs e)
		{
			HierarchyTreeListItem item = sender as HierarchyTreeListItem;
			if (item != null)
			{
				AddTreeHierarhyItem(item, NodeType.VocabularyWord);
			}
		}

		/// <summary>
		/// Handles a user choice in the lookup by storing it as the row's preferred category and
		/// recalculating scores for that row only. It is ignored while the lookup is locked or when
		/// there is no row. The lock is held during the work, so lookup refills and selection
		/// changes reached from here return at once.
		/// </summary>
		private void DefinitionLookUp_EditValueChanged(object sender, EventArgs e)
		{
			if (IsDefinitionLookupLocked)
			{
				return;
			}
			if (RawDataControl.CurrentRawData == null)
			{
				return;
			}
			LockDefinitionLookup();
			try
			{
				// ItemIndex -1 means nothing is selected.
				CategoryScore cs = DefinitionLookUp.ItemIndex >= 0 ? ((List<CategoryScore>)DefinitionLookUp.Properties.DataSource)[DefinitionLookUp.ItemIndex] : null;
				// Choosing nothing or the empty entry clears CurrentDefinition; choosing a
				// category does not set it here.
				if (cs == null || cs.DefinitionId == Guid.Empty)
				{
					CurrentDefinition = null;
				}
				using (IDefinitionService service = ServiceFactory.CreateDefinitionService(false))
				{
					RawData currentRawData = RawDataControl.CurrentRawData;
					if (cs != null)
					{
						if (cs.DefinitionId != Guid.Empty)
						{
							currentRawData.PreferredDefinitionId = new Guid?(cs.DefinitionId);
							currentRawData.PreferredDefinition = cs.DefinitionName;
						}
						else
						{
							// The empty entry clears both the preferred id and the name; with no
							// selection, only the id is cleared.
							currentRawData.PreferredDefinitionId = null;
							currentRawData.PreferredDefinition = null;
						}
					}
					else
					{
						currentRawData.PreferredDefinitionId = null;
					}
					service.SetPrefferedDefinition(currentRawData.ProductItemId, currentRawData.PreferredDefinitionId);
					DMController.RuleFilter = HierarchyTreeList.GetRulesFilter(true);
					DMController.RecalculateScores(new RawDataCollection
					{
							RawDataControl.CurrentRawData
					}, AnalyseSettings.Current.HighlightMatchedText, false, true);
				}
			}
			finally
			{
				UnlockDefinitionLookup();
			}
		}

		/// <summary>
		/// Fills the unbound Remark (Score) column with the score as text, so ScorePercents 85
		/// gives "85%". The empty entry stays blank.
		/// </summary>
		private void DefinitionLookUp_GetNotInListValue(object sender, GetNotInListValueEventArgs e)
		{
			if (e.FieldName == "Remark")
			{
				CategoryScore item = ((List<CategoryScore>)DefinitionLookUp.Properties.DataSource)[e.RecordIndex];
				if (item != null && item != emptyProductDefinition)
				{
					e.Value = string.Format("{0}%", item.ScorePercents);
				}
			}
		}

		/// <summary>
		/// For a selected real category, the edit box shows its path plus its score, so score 72
		/// gives the path followed by " (72%)". With no selection or the empty id, the
		/// DisplayMember text stays.
		/// </summary>
		private void DefinitionLookUp_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
		{
			if (e.Value != null && DefinitionLookUp.ItemIndex >= 0 && (Guid)e.Value != Guid.Empty)
			{
				CategoryScore item = ((List<CategoryScore>)DefinitionLookUp.Properties.DataSource)[DefinitionLookUp.ItemIndex];
				e.DisplayText = string.Format("{0} ({1}%)", item.CategoryPath, item.ScorePercents);
			}
		}

		/// <summary>
		/// Stops the timer and refills the lookup unless both the session and the project differ
		/// from the recorded ones. In that case the timer keeps ticking until Activated or the
		/// session handler records the new ids.
		/// </summary>
		private void refreshLookupTimer_OnTick(object sender, EventArgs e)
		{
			if (!(previousSessionId != Session.Current.SessionId) || !(previouseProjectId != Session.Current.CurrentProject.Id))
			{
				refreshLookupTimer.Stop();
				FillDefinitionLookUp();
			}
		}

		/// <summary>
		/// Help page shown for this control.
		/// </summary>
		public string TopicId
		{
			get
			{
				return "treepage-view.html";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout, with the tree on the left. On the right, the grid sits above a header
		/// panel holding the highlight button and the lookup, which sits above the tab control with
		/// the graphical, paragraph and statistics pages. The lookup's value member is DefinitionId
		/// and its display member DefinitionName, which CustomDisplayText refines.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			splitContainerControl1 = new SplitContainerControl();
			HierarchyTreeList = new DefinitionHierarchyTreeControl();
			splitContainerControl2 = new SplitContainerControl();
			RawDataControl = new RawDataControl();
			xtraTabControlHierarhy = new XtraTabControl();
			xtraTabPageHierarhy = new XtraTabPage();
			ProcessingLabel = new LabelControl();
			wpfFillPanel = new System.Windows.Forms.Panel();
			xtraTabPageTreePageView = new XtraTabPage();
			HierarhyParagraphView = new HierarchyTreeControl();
			xtraTabPageScoreStatistics = new XtraTabPage();
			AttributeScoreStatisticsControl = new ScoreStatisticsControl();
			panelControl1 = new PanelControl();
			HighlightDefinitionButton = new Button();
			DefinitionLookUp = new LookUpEdit();
			BarManager = new BarManager(components);
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			labelControl2 = new LabelControl();
			Property = new GridColumn();
			Attribute = new GridColumn();
			SelectDefinitionToolTip = new ToolTip(components);
			splitContainerControl1.BeginInit();
			splitContainerControl1.SuspendLayout();
			splitContainerControl2.BeginInit();
			splitContainerControl2.SuspendLayout();
			xtraTabControlHierarhy.BeginInit();
			xtraTabControlHierarhy.SuspendLayout();
			xtraTabPageHierarhy.SuspendLayout();
			xtraTabPageTreePageView.SuspendLayout();
			xtraTabPageScoreStatistics.SuspendLayout();
			panelControl1.BeginInit();
			panelControl1.SuspendLayout();
			DefinitionLookUp.Properties.BeginInit();
			BarManager.BeginInit();
			base.SuspendLayout();
			splitContainerControl1.Dock = DockStyle.Fill;
			splitContainerControl1.Location = new Point(0, 0);
			splitContainerControl1.Name = "splitContainerControl1";
			splitContainerControl1.Panel1.Controls.Add(HierarchyTreeList);
			splitContainerControl1.Panel1.Text = "Panel1";
			splitContainerControl1.Panel2.Controls.Add(splitContainerControl2);
			splitContainerControl1.Panel2.Text = "Panel2";
			splitContainerControl1.Size = new Size(1310, 714);
			splitContainerControl1.SplitterPosition = 246;
			splitContainerControl1.TabIndex = 0;
			splitContainerControl1.Text = "splitContainerControl1";
			HierarchyTreeList.AllowMatch = true;
			HierarchyTreeList.Dock = DockStyle.Fill;
			HierarchyTreeList.FilterText = null;
			HierarchyTreeList.Location = new Point(0, 0);
			HierarchyTreeList.MinimumSize = new Size(150, 300);
			HierarchyTreeList.Name = "HierarchyTreeList";
			HierarchyTreeList.RecipientDefinition = new Guid("00000000-0000-0000-0000-000000000000");
			HierarchyTreeList.Size = new Size(246, 714);
			HierarchyTreeList.TabIndex = 0;
			HierarchyTreeList.OnUseForHierarchyViewPressed += HierarchyTreeList_UseForHierarchyViewPressed;
			HierarchyTreeList.OnDragDropProcess += HierarchyTreeList_DragDropProcess;
			HierarchyTreeList.OnSetPrefferedDefinition += HierarchyTreeList_OnSetPrefferedDefinition;
			splitContainerControl2.Dock = DockStyle.Fill;
			splitContainerControl2.Horizontal = false;
			splitContainerControl2.Location = new Point(0, 0);
			splitContainerControl2.Name = "splitContainerControl2";
			splitContainerControl2.Panel1.Controls.Add(RawDataControl);
			splitContainerControl2.Panel1.Text = "Panel1";
			splitContainerControl2.Panel2.Controls.Add(xtraTabControlHierarhy);
			splitContainerControl2.Panel2.Controls.Add(panelControl1);
			splitContainerControl2.Panel2.Text = "Panel2";
			splitContainerControl2.Size = new Size(1059, 714);
			splitContainerControl2.SplitterPosition = 284;
			splitContainerControl2.TabIndex = 0;
			splitContainerControl2.Text = "splitContainerControl2";
			RawDataControl.CurrentRawData = null;
			RawDataControl.Dock = DockStyle.Fill;
			RawDataControl.Location = new Point(0, 0);
			RawDataControl.Name = "RawDataControl";
			RawDataControl.Size = new Size(1059, 284);
			RawDataControl.TabIndex = 0;
			RawDataControl.CurrentRawDataModified += RawDataControl_CurrentRawDataModified;
			xtraTabControlHierarhy.Dock = DockStyle.Fill;
			xtraTabControlHierarhy.HeaderButtonsShowMode = TabButtonShowMode.Never;
			xtraTabControlHierarhy.HeaderLocation = TabHeaderLocation.Top;
			xtraTabControlHierarhy.HeaderOrientation = TabOrientation.Vertical;
			xtraTabControlHierarhy.Location = new Point(0, 29);
			xtraTabControlHierarhy.Name = "xtraTabControlHierarhy";
			xtraTabControlHierarhy.SelectedTabPage = xtraTabPageHierarhy;
			xtraTabControlHierarhy.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
			xtraTabControlHierarhy.Size = new Size(1059, 396);
			xtraTabControlHierarhy.TabIndex = 8;
			xtraTabControlHierarhy.TabPages.AddRange(new XtraTabPage[]
			{
				xtraTabPageHierarhy,
				xtraTabPageTreePageView,
				xtraTabPageScoreStatistics
			});
			xtraTabControlHierarhy.SelectedPageChanged += xtraTabControlHierarhy_SelectedPageChanged;
			xtraTabPageHierarhy.Controls.Add(ProcessingLabel);
			xtraTabPageHierarhy.Controls.Add(wpfFillPanel);
			xtraTabPageHierarhy.Name = "xtraTabPageHierarhy";
			xtraTabPageHierarhy.Size = new Size(1030, 390);
			xtraTabPageHierarhy.Text = "Tree Page View";
			ProcessingLabel.Appearance.Options.UseTextOptions = true;
			ProcessingLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			ProcessingLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			ProcessingLabel.AutoSizeMode = LabelAutoSizeMode.None;
			ProcessingLabel.Dock = DockStyle.Fill;
			ProcessingLabel.ImageAlignToText = ImageAlignToText.TopCenter;
			ProcessingLabel.Location = new Point(0, 0);
			ProcessingLabel.Name = "ProcessingLabel";
			ProcessingLabel.Size = new Size(1030, 390);
			ProcessingLabel.TabIndex = 3;
			ProcessingLabel.Text = "Processing.. Please wait";
			ProcessingLabel.Visible = false;
			wpfFillPanel.Dock = DockStyle.Fill;
			wpfFillPanel.Location = new Point(0, 0);
			wpfFillPanel.Name = "wpfFillPanel";
			wpfFillPanel.Size = new Size(1030, 390);
			wpfFillPanel.TabIndex = 6;
			xtraTabPageTreePageView.Controls.Add(HierarhyParagraphView);
			xtraTabPageTreePageView.Name = "xtraTabPageTreePageView";
			xtraTabPageTreePageView.Size = new Size(1030, 390);
			xtraTabPageTreePageView.Text = "Paragraph View";
			HierarhyParagraphView.Dock = DockStyle.Fill;
			HierarhyParagraphView.Location = new Point(0, 0);
			HierarhyParagraphView.Name = "HierarhyParagraphView";
			HierarhyParagraphView.Size = new Size(1030, 390);
			HierarhyParagraphView.TabIndex = 0;
			HierarhyParagraphView.HierarchyTree = HierarchyTreeList;
			HierarhyParagraphView.OnAddDefinitionButtonPressed += HierarhyParagraphView_OnAddDefinitionButtonPressed;
			HierarhyParagraphView.OnAddPropertyButtonPressed += HierarhyParagraphView_OnAddPropertyButtonPressed;
			HierarhyParagraphView.OnAddRegexpButtonPressed += HierarhyParagraphView_OnAddRegexpButtonPressed;
			HierarhyParagraphView.OnAddVocabularyWordButtonPressed += HierarhyParagraphView_OnAddVocabularyWordButtonPressed;
			HierarhyParagraphView.OnEditButtonPressed += HierarhyParagraphView_OnEditButtonPressed;
			HierarhyParagraphView.OnDeleteButtonPressed += HierarhyParagraphView_OnDeleteButtonPressed;
			xtraTabPageScoreStatistics.Controls.Add(AttributeScoreStatisticsControl);
			xtraTabPageScoreStatistics.Name = "xtraTabPageScoreStatistics";
			xtraTabPageScoreStatistics.Size = new Size(1030, 390);
			xtraTabPageScoreStatistics.Text = "Score Statistics";
			AttributeScoreStatisticsControl.Dock = DockStyle.Fill;
			AttributeScoreStatisticsControl.Location = new Point(0, 0);
			AttributeScoreStatisticsControl.Name = "AttributeScoreStatisticsControl";
			AttributeScoreStatisticsControl.Size = new Size(1030, 390);
			AttributeScoreStatisticsControl.TabIndex = 0;
			panelControl1.Controls.Add(HighlightDefinitionButton);
			panelControl1.Controls.Add(DefinitionLookUp);
			panelControl1.Controls.Add(labelControl2);
			panelControl1.Dock = DockStyle.Top;
			panelControl1.Location = new Point(0, 0);
			panelControl1.Name = "panelControl1";
			panelControl1.Size = new Size(1059, 29);
			panelControl1.TabIndex = 7;
			HighlightDefinitionButton.Cursor = Cursors.Hand;
			HighlightDefinitionButton.FlatAppearance.BorderSize = 0;
			HighlightDefinitionButton.FlatStyle = FlatStyle.Flat;
			HighlightDefinitionButton.Image = Resources.lamp_on_24;
			HighlightDefinitionButton.Location = new Point(5, 5);
			HighlightDefinitionButton.Name = "HighlightDefinitionButton";
			HighlightDefinitionButton.Size = new Size(23, 23);
			HighlightDefinitionButton.TabIndex = 5;
			HighlightDefinitionButton.UseVisualStyleBackColor = false;
			HighlightDefinitionButton.Click += HighlightDefinitionButton_Click;
			DefinitionLookUp.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
			DefinitionLookUp.Location = new Point(166, 8);
			DefinitionLookUp.MenuManager = BarManager;
			DefinitionLookUp.Name = "DefinitionLookUp";
			DefinitionLookUp.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			DefinitionLookUp.Properties.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo("CategoryPath", "Name"),
				new LookUpColumnInfo("Remark", "Score", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Descending),
				new LookUpColumnInfo("Weight", "Weight"),
				new LookUpColumnInfo("TotalCategoryWeight", "Total weight"),
				new LookUpColumnInfo("TotalAttributesCount", "Attributes count"),
				new LookUpColumnInfo("RequiredAttributesCount", "Required count")
			});
			DefinitionLookUp.Properties.DisplayMember = "DefinitionName";
			DefinitionLookUp.Properties.NullText = "";
			DefinitionLookUp.Properties.ShowFooter = false;
			DefinitionLookUp.Properties.ValueMember = "DefinitionId";
			DefinitionLookUp.Size = new Size(888, 20);
			DefinitionLookUp.TabIndex = 7;
			DefinitionLookUp.GetNotInListValue += DefinitionLookUp_GetNotInListValue;
			DefinitionLookUp.EditValueChanged += DefinitionLookUp_EditValueChanged;
			DefinitionLookUp.CustomDisplayText += DefinitionLookUp_CustomDisplayText;
			BarManager.DockControls.Add(barDockControlTop);
			BarManager.DockControls.Add(barDockControlBottom);
			BarManager.DockControls.Add(barDockControlLeft);
			BarManager.DockControls.Add(barDockControlRight);
			BarManager.Form = this;
			BarManager.MaxItemId = 5;
			BarManager.MdiMenuMergeStyle = BarMdiMenuMergeStyle.Never;
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlTop.Location = new Point(0, 0);
			barDockControlTop.Size = new Size(1310, 0);
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = DockStyle.Bottom;
			barDockControlBottom.Location = new Point(0, 714);
			barDockControlBottom.Size = new Size(1310, 0);
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = DockStyle.Left;
			barDockControlLeft.Location = new Point(0, 0);
			barDockControlLeft.Size = new Size(0, 714);
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = DockStyle.Right;
			barDockControlRight.Location = new Point(1310, 0);
			barDockControlRight.Size = new Size(0, 714);
			labelControl2.Location = new Point(30, 10);
			labelControl2.Name = "labelControl2";
			labelControl2.Size = new Size(130, 13);
			labelControl2.TabIndex = 6;
			labelControl2.Text = "Select Preferred Category:";
			Property.Name = "Property";
			Attribute.Name = "Attribute";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(splitContainerControl1);
			base.Controls.Add(barDockControlLeft);
			base.Controls.Add(barDockControlRight);
			base.Controls.Add(barDockControlBottom);
			base.Controls.Add(barDockControlTop);
			base.Name = "HierarchyControl";
			base.Size = new Size(1310, 714);
			base.Load += HierarchyControl_Load;
			splitContainerControl1.EndInit();
			splitContainerControl1.ResumeLayout(false);
			splitContainerControl2.EndInit();
			splitContainerControl2.ResumeLayout(false);
			xtraTabControlHierarhy.EndInit();
			xtraTabControlHierarhy.ResumeLayout(false);
			xtraTabPageHierarhy.ResumeLayout(false);
			xtraTabPageTreePageView.ResumeLayout(false);
			xtraTabPageScoreStatistics.ResumeLayout(false);
			panelControl1.EndInit();
			panelControl1.ResumeLayout(false);
			panelControl1.PerformLayout();
			DefinitionLookUp.Properties.EndInit();
			BarManager.EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
