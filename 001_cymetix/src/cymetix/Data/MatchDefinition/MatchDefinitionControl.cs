/*
 * Provides a WinForms editor for setting how records from a master data source and further data
 * sources are matched, and for starting that matching. All state hangs off Project: its
 * FormatOutputFieldsMapper feeds one grid tab per match definition, and page index i is kept equal
 * to definition index i by building, adding and removing pages in step with the mapper. The first
 * matching tab edits field mappings, fuzzy levels and category filters. The second edits
 * per-category attribute settings of the project's MIMatcher and saves them through
 * IOutputColumnService. Matching itself runs in the host through the OnDoMatch and OnDoMIMatch
 * events. Project must be set, or Activated called, before most handlers run, since they
 * dereference Project without checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GardeLio.DataMatch.MatchDefinition;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.GalbeRelMatching;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Settings;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Paint;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using cymetix;
using cymetix.Data;
using cymetix.Data.Format;
using cymetix.Data.MatchControl;
using cymetix.FuzzyDups;
using cymetix.GridModified;
using cymetix.XtraGridHelper;
using ProductMatch.Common.UI;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;
using ProductMatch.Common.UI.UIHelpers;

namespace cymetix.Data.MatchDefinition
{
    /// <summary>
    /// Holds one Project at a time and rebuilds its definition pages from the mapper whenever the
    /// project, its data sources or the category selection change. MatchingTypeTabControl page 0 is
    /// general field matching. Any other page is category-specific attribute matching, and
    /// MatchBarButton_ItemClick and UpdateTopPanedButtonsVisibility branch on that.
    /// </summary>
    public class MatchDefinitionControl : BaseUserControl, IControlHelp
    {
        #region fields

        /// <summary>
        /// Statistics from the last StatsDone call. setTooltipsOnStatsGridViewColumns reads it to
        /// tell duplicate-count and match-count columns apart, so that method must only run after a
        /// StatsDone.
        /// </summary>
        private MatchStats matchStats;
        /// <summary>
        /// Set by the first Activated call that finds a current session project. From then on
        /// Activated only reloads the standardization history instead of disposing the project and
        /// creating a new one.
        /// </summary>
        private bool isActivated;
        /// <summary>
        /// Header column being renamed. definitionGridView_DoubleClick sets it and headerEdit_Leave
        /// reads its caption, so the edit box is only shown after this has been assigned.
        /// </summary>
        private GridColumn activeCol;
        /// <summary>
        /// Keeps BindControls from rebuilding the category tree on every bind. It is reset to false
        /// whenever the project has no master data source, so the tree is built again once a master
        /// with category fields appears.
        /// </summary>
        private bool hierarchyHasMade;
        /// <summary>
        /// Arguments of the last CellValueChanging in the attribute grid. Together with
        /// editingFinished, this lets RefreshEditingMatchingAttributeValue copy an edit the grid
        /// has not yet committed into its row object.
        /// </summary>
        private CellValueChangedEventArgs editingCellEventArgs;
        /// <summary>
        /// Prefix test used when deciding removals: any master output field whose name starts with
        /// this text is never reported for removal, whatever categories are selected.
        /// </summary>
        private const string itemCategoryCaption = "Item Category";
        private DataMatch.Project project;
        /// <summary>
        /// Page index whose grid ActiveDefinitionGridView returns. RefreshGridSelectionControl
        /// passes it to the mapper through SetActiveDefinition, so it must stay a valid page index.
        /// </summary>
        private int activeDefinitionIndex;
        /// <summary>
        /// Kept in a field so onApplyTypedMatchKeys can read the chosen key list after the modal
        /// dialog raises OnApply.
        /// </summary>
        private MatchingKeysEditForm matchingKeysEditForm;
        /// <summary>
        /// Data source renamed by the last header edit. It stays as it was when the edited caption
        /// matched no data source name.
        /// </summary>
        private DMDataSource editingDataSource;
        /// <summary>
        /// One editor shared by every definition grid. It is moved over the double-clicked column
        /// header to rename that column and, when the caption matches, the data source behind it.
        /// </summary>
        private TextEdit headerEdit = new TextEdit();
        /// <summary>
        /// Exposed as MatchDefinitionSources.
        /// </summary>
        private List<DMDataSource> matchDefinitionSources = new List<DMDataSource>();
        /// <summary>
        /// Overwritten with the column names of the selected categories each time
        /// GetFieldNamesToRemove or RefreshAttributesList runs.
        /// </summary>
        private List<string> columnNamesForSelectedCategories = new List<string>();
        /// <summary>
        /// True while no attribute-grid edit is pending. CellValueChanging sets it to false and
        /// CellValueChanged sets it back to true.
        /// </summary>
        private bool editingFinished = true;
        /// <summary>
        /// Output field names exempt from removal when the category filter decides which master
        /// fields to disable.
        /// </summary>
        private string[] systemFields = new string[] { "Item Name", "Description", "Number of categories", "Score", "Matched", "Detailed Description" };

        /// <summary>
        /// Container disposed in Dispose. The remaining fields are the controls built and wired in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolTipController toolTipController;
        private DevExpress.XtraBars.BarManager BarManager;
        private Bar bar1;
        private BarButtonItem MatchBarButton;
        private Bar bar3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem AutoTypeButtonItem;
        private BarButtonItem AutoMapButtonItem;
        private BarButtonItem MatchKeysButton;
        private BarButtonItem AddDefinitionButton;
        private BarButtonItem RemoveDefinitionButton;
        private BarButtonItem RemoveDataSourceButton;
        private BarEditItem dataSourceToRemoveEdit;
        private RepositoryItemComboBox dataSourceToRemoveComboBox;
        private DockManager dockManager1;
        private DockPanel StandardHistoryPanel;
        private ControlContainer dockPanel1_Container;
        private StandardHistoryControlForMD standardHistoryControlForMD;
        private DockPanel StandardInfoPanel;
        private ControlContainer controlContainer1;
        private StandardizationInfoControlForMD standardizationInfoControlForMD;
        private BarButtonItem AddDataSourcesButton;
        private XtraTabControl MatchingTypeTabControl;
        private XtraTabPage GardeLioMatchingTab;
        private SplitContainerControl splitContainerControl1;
        private XtraTabControl DefinitionTabControl;
        private XtraTabPage xtraTabPage3;
        private GridControl definitionGridControl;
        private XtraGridModified definitionGridView;
        private GridSelectionControl gridSelectionControl;
        private RepositoryItemTrackBar repositoryItemTrackBar1;
        private PanelControl panelControl3;
        private PanelControl panelControl5;
        private TrackBarControl autoMapTrackBarControl;
        private PanelControl panelControl4;
        private ShowCategoryHierarhyControl ShowCategoryHierarhyFilter;
        private GroupControl statsGroupControl;
        private GridControl statsGridControl;
        private XtraGridModified statsGridView;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private CheckEdit customCheckEdit;
        private CheckEdit indexModeCheckEdit;
        private CheckEdit useMasterDataSetCheckEdit;
        private CheckEdit taxonomyCheckEdit;
        private CheckEdit findDuplicatesWithinDifferentTablesCheckEdit;
        private CheckEdit excludeWhereNotAllColscheckEdit;
        private GroupControl fuzzyLevelGroupControl;
        private PanelControl optionsPanelControl;
        private PanelControl rightPanelControl;
        private LabelControl labelControl4;
        private LabelControl slowLabelControl;
        private SpinEdit fastCandidateSpinEdit;
        private TrackBarControl fastCandidateLevelTrackBarControl;
        private LabelControl mediumLabelControl;
        private LabelControl fastLabelControl;
        private PanelControl leftPanelControl;
        private LabelControl labelControl1;
        private LabelControl leftFuzzyLabelControl;
        private SpinEdit fuzzySpinEdit;
        private LabelControl rightFuzzyLabelControl;
        private TrackBarControl fuzyLevelTrackBarControl;
        private PanelControl topPanelControl;
        private CheckEdit advancedCheckEdit;
        private XtraTabPage GalbeRelMatchingTab;
        private GridView gridView1;
        private GridView gridView2;
        private GridView gridView3;
        private GridView gridView4;
        private GridControl AttributeSettingsGridControl;
        private GridView AttributeSettingsGridView;
        private GridColumn ColumnAttributeCategory;
        private GridColumn ColumnAttributeName;
        private GridColumn ColumnAttributeType;
        private GridColumn ColumnAttributeScore;
        private GridColumn ColumnAttributeTreshold;
        private GridColumn ColumnAttributeRequired;
        private GridColumn ColumnAttributeIgnoreEmpty;
        private RepositoryItemComboBox AttributeTypeComboBox;
        private RepositoryItemImageComboBox AttributeTypeImageComboBox;
        private BarEditItem CategorySelectorBarEdit;
        private RepositoryItemImageComboBox CategorySelectorComboBoxEdit;
        private GridColumn ColumnAttributeProducts;
        private RepositoryItemCheckEdit IsAttributeRequiredCheckEdit;
        private RepositoryItemCheckEdit IsIgnoreEmptyValuesCheckEdit;
        private BarButtonItem ImportAttributeCharacteristicsBarEdit;

        #endregion

        #region ctor

        /// <summary>
        /// InitializeComponent must run first because every later line touches its controls.
        /// Taxonomy, custom, auto-type, match-keys and import buttons start hidden.
        /// SelectedCategoriesNames starts empty, so the general Match button refuses to run until
        /// the category filter reports a selection.
        /// </summary>
        public MatchDefinitionControl()
        {
            InitializeComponent();
            taxonomyCheckEdit.Visible = false;
            
            MiscRoutines.SetGridFont(statsGridView, new Font(statsGridControl.Font.Name, statsGridControl.Font.Size));                  
            
            customCheckEdit.Visible = false;            
            // On a session project change, the current Project is disposed and replaced with an
            // empty one. Going through the Project setter rebinds the page. Unlike
            // CreateNewProject, no DMDataSource is created here.
            BrivoRia.Core.Entities.Security.Session.Current.ProjectChanged += delegate(object sender, BrivoRia.Core.Entities.Security.ProjectChangedEventArgs args)
                                                                                       {
                                                                                           if(Project != null)
                                                                                               Project.Dispose();
                                                                                           Project = new DataMatch.Project();
                                                                                       };

            AutoTypeButtonItem.Visibility = BarItemVisibility.Never;
            MatchKeysButton.Visibility = BarItemVisibility.Never;
            ImportAttributeCharacteristicsBarEdit.Visibility = BarItemVisibility.Never;

            this.editingDataSource = null;
            SelectedCategoriesNames = new List<string>();
            CategorySelectorBarEdit.Width = 500;
            ShowCategoryHierarhyFilter.ShowCheckBoxes = true;
            // Whenever the global multi-data-source option changes, the Transfer flag of the
            // "Source Id" and "Data Source" fields is brought in line with it.
            GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.UseMultiDataSourceMatchChanged +=
                new EventHandler(EnableDisableSystemFieldsTransferState);
        }

        #endregion

        #region dlg

        /// <summary>
        /// Payload of ProjectChangedOnMatchDefinition: the project the host is asked to work on.
        /// </summary>
        public class ProjectChangedEventArgs : EventArgs
        {
            public DataMatch.Project Project;
        };

        /// <summary>
        /// Signature of the host handler that runs category-specific matching with the project's
        /// MIMatcher.
        /// </summary>
        public delegate void DoMIMatchDelegate(GalbeRelMatcher miMatcher);

        /// <summary>
        /// Signature of the host handler for general matching. MatchBarButton_ItemClick passes the
        /// taxonomy flag, a null completion callback, false for calledFromWizard, and the selected
        /// category names.
        /// </summary>
        public delegate ResultIndexer DoMatchDelegate(bool matchTaxonomy, cymetix.Data.MatchControl.MatchControl.MatchDoneDelegate onMatchDone, bool calledFromWizard, List<string> selectedCategoriesNames);

        /// <summary>
        /// Raised only by the Add Data Sources button, with the current Project.
        /// </summary>
        public event EventHandler<ProjectChangedEventArgs> ProjectChangedOnMatchDefinition;

        /// <summary>
        /// Клиент формы может обработать и удалить совпадения, обработав это событие 
        /// </summary>
        public event DoMatchDelegate OnDoMatch;

        /// <summary>
        /// Raised by the Match button on the category-specific tab, with the project's MIMatcher,
        /// after the chosen category has been copied into it.
        /// </summary>
        public event DoMIMatchDelegate OnDoMIMatch;

        /// <summary>
        /// Raises ProjectChangedOnMatchDefinition synchronously. AddDataSourcesButton_ItemClick
        /// compares the project's data source count before and after this call, so sources a
        /// handler adds here are what trigger the category reload.
        /// </summary>
        private void OnProjectChanged(DataMatch.Project project)
        {
            if (ProjectChangedOnMatchDefinition != null)
            {
                ProjectChangedEventArgs arg = new ProjectChangedEventArgs { Project = project};
                ProjectChangedOnMatchDefinition(this, arg);
            }
        }
        #endregion

        #region top panel accesors

        /// <summary>
        /// Mirrors the "Show advanced options" check box, which decides whether the advanced
        /// columns and the right-hand fast-algorithm panel are shown.
        /// </summary>
        private bool advancedOptions
        {
            get { return advancedCheckEdit.Checked; }
        }

        /// <summary>
        /// Assigning a non-null project refreshes its mapper, rebinds every control and definition
        /// page, then makes definition 0 active and selects its tab. Assigning null only stores the
        /// value and leaves the controls as they were.
        /// </summary>
        public DataMatch.Project Project
        {
            get { return project; }
            set
            {
                project = value;
                if (project != null)
                {
                    project.FormatOutputFieldsMapper.Refresh();
                    BindControls();
                    project.FormatOutputFieldsMapper.SetActiveDefinition(0);
                    DefinitionTabControl.SelectedTabPageIndex = 0;
                }
            }
        }

        /// <summary>
        /// Reads the taxonomy check box. The constructor hides that box, so this stays at the value
        /// BindControls copied from Project.MatchTaxonomy.
        /// </summary>
        private bool matchTaxonomy
        {
            get { return taxonomyCheckEdit.Checked; }
        }
        #endregion

        #region active match definition

        /// <summary>
        /// Plain wrapper over activeDefinitionIndex. AddNewDefinition writes the field directly.
        /// </summary>
        private int ActiveDefinitionIndex
        {
            get { return activeDefinitionIndex; }
            set { activeDefinitionIndex = value; }
        }

        /// <summary>
        /// Returns null when ActiveDefinitionIndex is outside the current pages, for example while
        /// no pages exist, so callers check it before use.
        /// </summary>
        private XtraGridModified ActiveDefinitionGridView
        {
            get { return getGridFromPage(ActiveDefinitionIndex); }
        }

        /// <summary>
        /// Maps the auto-map track bar (50 to 100 in InitializeComponent) onto a steep curve:
        /// value/100 raised to the power 3.5. So 75 gives about 0.365, 50 about 0.088 and 100 gives
        /// 1.0.
        /// </summary>
        private double autoMapThreshold
        {
            get { return Math.Pow((((double)autoMapTrackBarControl.Value) / 100), 3.5); }
        }

        /// <summary>
        /// Set by ReloadStandards only when the history control asks to load the last
        /// standardization.
        /// </summary>
        private Guid? CurrentStandardId { get; set; }

        /// <summary>
        /// Определения сопоставления
        /// </summary>
        public List<DMDataSource> MatchDefinitionSources
        {
            get { return matchDefinitionSources; }
        }

        /// <summary>
        /// Selected categories in filter
        /// </summary>
        public List<string> SelectedCategoriesNames
        {
            get; set;
        }

        private string _categoryForGalbeRelMathcing =
            string.Empty;

        /// <summary>
        /// The setter passes the category on to Project.MIMatcher when both exist. Otherwise the
        /// value is only stored and reaches the matcher on the next assignment, which
        /// MatchBarButton_ItemClick makes before matching.
        /// </summary>
        public string CategoryForGalbeRelMathcing
        {
            get
            {
                return this._categoryForGalbeRelMathcing;
            }
            set
            {
                this._categoryForGalbeRelMathcing = value;
                if (this.Project != null && this.Project.MIMatcher != null)
                {
                    this.Project.MIMatcher.CategoryForMatching = this._categoryForGalbeRelMathcing;
                }
            }
        }

        #endregion

        #region utils

        /// <summary>
        /// Shows of hides definition columns starting from the next after MasterOnthis  column
        /// <param name="toShow">True to show</param>
        /// </summary>
        private void showHideColumnAtNextPosition(int colIndex, ref int visibleIndex, bool toShow)
        {
            // Applies one column index to every definition page. visibleIndex is passed by
            // reference and advanced by each shown column, so successive calls place columns one
            // after another. A page with fewer columns than colIndex is skipped.
            for (int idx = 0; idx < DefinitionTabControl.TabPages.Count; idx++)
            {
                XtraGridModified gridView = getGridFromPage(idx);
                if (colIndex < gridView.Columns.Count)
                {
                    if (toShow)
                    {
                        // The index is read back from the grid rather than incremented directly,
                        // so the next column follows wherever the grid actually placed this one.
                        gridView.Columns[colIndex].VisibleIndex = visibleIndex;
                        visibleIndex = gridView.Columns[colIndex].VisibleIndex + 1;
                    }
                    else
                        gridView.Columns[colIndex].Visible = false;
                }
            }
        }
        
        /// <summary>
        /// Expects each page's first control to be a GridControl whose first view is an
        /// XtraGridModified, as addGrid builds it. It returns null for a page index out of range or
        /// a view of another type.
        /// </summary>
        private XtraGridModified getGridFromPage(int pageIndex)
        {
            XtraGridModified gridView = null;
            if (pageIndex >= 0 && pageIndex < DefinitionTabControl.TabPages.Count)
                gridView = ((GridControl)DefinitionTabControl.TabPages[pageIndex].Controls[0]).Views[0] as XtraGridModified;
            return gridView;
        }

        /// <summary>
        /// Show hide internal advanced options
        /// </summary>
        /// <param name="toShow">True, to show</param>
        private void showHideAdvancedoptions(bool toShow, int definitionIndex)
        {
            // The right panel follows the check box itself, not toShow. Calling the resize handler
            // then splits the group's width between the two panels, or gives it all to the left
            // one.
            rightPanelControl.Visible = advancedOptions;
            fuzzyLevelGroupControl_Resize(this.advancedCheckEdit, new EventArgs());

            // Laying out starts at visible position 3. Column 3, Transfer and Fuzzy are always
            // shown. Cross-column, fuzzy level, algorithm, master-on-this and columns 12 and 13
            // are then appended or hidden together according to toShow.
            int iCol = 3;
            showHideColumnAtNextPosition(3, ref iCol, true);
            showHideColumnAtNextPosition((int)StaticFields.ToTransfer, ref iCol, true);
            showHideColumnAtNextPosition((int)StaticFields.Fuzzy, ref iCol, true);

            showHideColumnAtNextPosition((int)StaticFields.CrossColumn, ref iCol, toShow);
            showHideColumnAtNextPosition((int)StaticFields.FuzzyLevel, ref iCol, toShow);
            showHideColumnAtNextPosition((int)StaticFields.Algo, ref iCol, toShow);
            showHideColumnAtNextPosition((int)StaticFields.MasterOnThis, ref iCol, toShow);
            showHideColumnAtNextPosition(12, ref iCol, toShow);
            showHideColumnAtNextPosition(13, ref iCol, toShow);


            // Mapping columns begin at StaticFieldsCount, one per non-master data source, and are
            // placed at visible positions 1, 2 and so on. With two other sources, columns
            // StaticFieldsCount and StaticFieldsCount+1 get positions 1 and 2. Only the grid of
            // definitionIndex is reordered here.
            int iStaticFieldsCount = Project.FormatOutputFieldsMapper.StaticFieldsCount;
            XtraGridModified gridView = getGridFromPage(definitionIndex);
            if(gridView != null)
                for (int idx = 0; idx < Project.FormatOutputFieldsMapper.NonMasterDataSources.Count; idx++)
                {
                    iCol = idx + iStaticFieldsCount;
                    gridView.Columns[iCol].VisibleIndex = idx + 1;
                }                    
            // The master-record restriction box is shown only together with the advanced options.
            useMasterDataSetCheckEdit.Visible = toShow;
            
            // Reattaches the selection strip to the active grid and recomputes its disabled rows
            // after the columns have moved.
            this.RefreshGridSelectionControl();
        }

        /// <summary>
        /// Column index is cast to StaticFields. Any index with no case, which includes every
        /// per-source mapping column at StaticFieldsCount and above, gets the mapping tooltip from
        /// the default branch.
        /// </summary>
        private void setTooltipsOnDefinitionGridColumns(GridView gridView)
        {
            for (int iCol = 0; iCol < gridView.Columns.Count; iCol++)
            {
                string tooltip = "";
                switch ((StaticFields)iCol)
                {
                    case StaticFields.Name:
                        tooltip = "";
                        break;
                    case StaticFields.PrimaryKey:
                        tooltip = "";
                        break;
                    case StaticFields.ExactMatch:
                        tooltip = "Check which fields you would like to match exactly.";
                        break;
                    case StaticFields.ToTransfer:
                        tooltip = "Check the fields that should be transferred to the end data set, not matched.";
                        break;
                    case StaticFields.Fuzzy:
                        tooltip = "Check the fields that should be fuzzy matched.";
                        break;
                    case StaticFields.CrossColumn:
                        tooltip = "Select the fields you would like to match across all columns.";
                        break;
                    case StaticFields.Algo:
                        tooltip = "Different algorithms are available for fuzzy matching. For more details please see help.";
                        break;
                    case StaticFields.FuzzyLevel:
                        tooltip = "Sets the minimum acceptable match percentage for this field. 0 = no minimum match applied.";
                        break;
                    case StaticFields.MasterOnThis:
                        tooltip = "Check to assign the master based on this field (defaults descending) so if selected on a date field the most recent date will be assigned as the master. This effects which records survive if you choose to remove duplicates.";
                        break;
                    case StaticFields.Order:
                        tooltip = "This relates to the \"Master on this field\" selection, which defaults to descending order. Checking this box will change the master record assignment to ascending order (Oldest date or smallest number/text will get the master record assigned within a group of duplicate). This effects which records survive if you choose to remove duplicates.";
                        break;
                    default:
                        tooltip = "Each table will give a selection box, mapping the master table's field to the other tables fields.";
                        break;
                }
                gridView.Columns[iCol].ToolTip = tooltip;
            }


        }

        /// <summary>
        /// Each column is first tested as a per-definition duplicate or match column, and its
        /// tooltip names the definition 1-based, so defIndex 0 reads "Match definition: 1". Only
        /// the remaining columns fall through to the fixed names. A column none of these recognise
        /// gets an empty tooltip.
        /// </summary>
        private void setTooltipsOnStatsGridViewColumns()
        {
            for (int iCol = 0; iCol < statsGridView.Columns.Count; iCol++)
            {
                string tooltip = "";
                int defIndex;
                if (matchStats.IsColDuplicate(iCol, out defIndex))
                    tooltip = "Number of duplicate records within the table. Match definition: " + (defIndex + 1).ToString();
                else if (matchStats.IsColMatching(iCol, out defIndex))
                    tooltip = "Number of matching records between the tables. Match definition: " + (defIndex + 1).ToString();
                else
                    switch ((MatchStats.StaticFieldNames)iCol)
                    {
                        case MatchStats.StaticFieldNames.SourceName:
                            tooltip = "";
                            break;
                        case MatchStats.StaticFieldNames.Distinct:
                            tooltip = "Number of distinct records";
                            break;
                        case MatchStats.StaticFieldNames.Masters:
                            tooltip = "Number of master records within the table";
                            break;
                        case MatchStats.StaticFieldNames.MatchingTotal:
                            tooltip = "Number of matching records between the tables.";
                            break;
                        case MatchStats.StaticFieldNames.DuplicateTotal:
                            tooltip = "Number of duplicate records within the table.";
                            break;
                    }
                statsGridView.Columns[iCol].ToolTip = tooltip;
            }
        }
        #endregion

        #region BeginInit/ EndInit
        
        /// <summary>
        /// Begins batch initialisation of the definition grid view laid out in InitializeComponent.
        /// It pairs with EndInitGrids.
        /// </summary>
        private void BeginInitGrids()
        {
            definitionGridView.BeginInit();
        }

        private void EndInitGrids()
        {
            definitionGridView.EndInit();
        }
        #endregion

        #region shared drawing code
        /// <summary>
        /// Bind all internal controlls to Project
        /// </summary>
        public void BindControls()
        {
            // Binding order matters. Category-based disabled attributes are set before the
            // formatters are refreshed, pages are rebuilt from the refreshed mapper, and only then
            // are the option boxes copied from the project. The category tree is built last and
            // only once per master data source.
            if (Project != null)
            {
                Project.SetDisabledAttributesForDataFormatters(this.GetFieldNamesToRemove(this.SelectedCategoriesNames));
                Project.RefreshDataFormatters();
                findDuplicatesWithinDifferentTablesCheckEdit.Visible = Project.DataSourceCount > 1;

                // Without a master data source there is nothing to match or map, so the buttons
                // are disabled and the attribute grid and category selector are cleared.
                if (Project.GetMasterDataSource() != null)
                {
                    MatchBarButton.Enabled = true;
                    AutoMapButtonItem.Enabled = Project.DataSourceCount > 1;
                    ImportAttributeCharacteristicsBarEdit.Enabled = true;
                }
                else
                {
                    this.AttributeSettingsGridControl.DataSource = null;
                    MatchBarButton.Enabled = false;
                    AutoMapButtonItem.Enabled = false;
                    ImportAttributeCharacteristicsBarEdit.Enabled = false;
                    CategorySelectorComboBoxEdit.Items.Clear();
                }

                // create new match-definition pages
                recreateDefinitionPages();
               
                // Page grids have just been rebuilt, so the Transfer flags of the system fields
                // are reapplied and redrawn.
                this.EnableDisableSystemFieldsTransferState(null, EventArgs.Empty);

                excludeWhereNotAllColscheckEdit.Checked = Project.ExcludeRecordsWhereAnyFieldHasMatchScoreZero;
                taxonomyCheckEdit.Checked = Project.MatchTaxonomy;
                findDuplicatesWithinDifferentTablesCheckEdit.Checked = Project.FindDuplicatesWithinDifferentTablesOnly;
                useMasterDataSetCheckEdit.Checked = project.MasterRecordAssignment.RestrictToMasterDataSource;
                // FuzzyLevel is a fraction and the track bar holds percent: 0.6 becomes 60. The
                // value is only assigned when it differs, so no redundant EditValueChanged reaches
                // the project.
                int newPosition = (int)Math.Round(Project.FuzzyLevel * 100);
                if (newPosition != this.fuzyLevelTrackBarControl.Value)
                    this.fuzyLevelTrackBarControl.Value = newPosition;
                // Same percent conversion for the fast candidate level, rounding halves away from
                // zero. 0.65 becomes 65 on a bar whose range InitializeComponent sets to 30 to
                // 100.
                this.fastCandidateLevelTrackBarControl.Value =
                    (int)
                    Math.Round(Project.FastCandidateLevel * 100, 0,
                               MidpointRounding.AwayFromZero);

                RemoveDataSourceButton.Enabled = Project.DataSourceCount > 0;
                CategorySelectorBarEdit.Visibility = BarItemVisibility.Never;

                var masterDataSource = this.Project.GetMasterDataSource();

                // Without a master, the category filter is disabled and the tree is marked for
                // rebuild, and the bind ends here.
                if(masterDataSource == null)
                {
                    this.ShowCategoryHierarhyFilter.Enabled = false;
                    this.hierarchyHasMade = false;
                    return;
                }

                // Category columns are found by scanning output field names in order for "Item
                // Category 1", then "Item Category 2", and so on. Each match maps its level number
                // to the field's index. For fields ["Name", "Item Category 1", "Item Category 2"]
                // the map becomes {1:1, 2:2}. A level is only found after the one before it.
                if (!this.hierarchyHasMade)
                {
                    byte i = 1;
                    Dictionary<int, List<string>> categories = new Dictionary<int, List<string>>();
                    Dictionary<int, int> categoriesIndex = new Dictionary<int, int>();
                    for (int j = 0; j < masterDataSource.DataFormatter.Fields.RecordCount; j++)
                    {
                        if (masterDataSource.DataFormatter.Fields[j].Name == "Item Category " + i)
                        {
                            categoriesIndex.Add(i, j);
                            categories.Add(i, new List<string>());
                            i++;
                        }
                    }
                    // The selection handler is detached while the new tree is assigned and
                    // attached once afterwards, so repeated binds never subscribe it twice.
                    if (categories.Count > 0)
                    {
                        this.ShowCategoryHierarhyFilter.Enabled = true;
                        ShowCategoryHierarhyFilter.SelectionChanged -= new EventHandler<DefinitionChangedEventArgs>(ShowCategoryHierarhyFilter_SelectionChanged);
                        ShowCategoryHierarhyFilter.DataSource = MakeHierarchy(categoriesIndex, masterDataSource);
                        ShowCategoryHierarhyFilter.SelectionChanged += new EventHandler<DefinitionChangedEventArgs>(ShowCategoryHierarhyFilter_SelectionChanged);

                        this.hierarchyHasMade = true;
                    }
                }

                
            }
            else
            {
                // No project at all: the attribute grid is cleared and the match, map and import
                // buttons are disabled.
                this.AttributeSettingsGridControl.DataSource = null;
                MatchBarButton.Enabled = false;
                AutoMapButtonItem.Enabled = false;
                ImportAttributeCharacteristicsBarEdit.Enabled = false;
            }            
        }

        /// <summary>
        /// Sets Transfer on the master's "Source Id" and "Data Source" output fields to the global
        /// multi-data-source flag, then refreshes every definition grid so the change shows.
        /// Without a master formatter or output list it does nothing.
        /// </summary>
        public void EnableDisableSystemFieldsTransferState(object sender, EventArgs e)
        {
            if (Project != null)
            {
                var masterDataSource = Project.GetMasterDataSource();
                if(masterDataSource != null && masterDataSource.DataFormatter != null)
                {
                    Fields ff = masterDataSource.DataFormatter.OutputFieldsList;
                    if(ff != null)
                    {
                        for (int i = 0; i < ff.RecordCount; i++)
                            if (ff[i].Name == "Source Id" ||
                                ff[i].Name == "Data Source")
                            {
                                ff[i].ToTransfer = GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.MultiDataSourceMatch;
                                
                            }
                        for (int i = 0; i < DefinitionTabControl.TabPages.Count; i++)
                        {
                            XtraGridModified gv = getGridFromPage(i);
                            if (gv != null)
                                gv.RefreshData();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the category tree for the filter from the master's input records. The root and a
        /// "Non-categorized" node are numbered 0 and 1. Each record walks down one level per
        /// category column, creating or reusing child nodes keyed by the trimmed value. Each node's
        /// Position ends up counting the records whose path reaches it.
        /// </summary>
        private IHierarchyNode MakeHierarchy(Dictionary<int, int> categoriesIndex, DMDataSource masterDataSource)
        {
            int nodeId = 0;
            IHierarchyNode root = new DefinitionNode(nodeId++, "Root");
            root.UiParentNodeId = -1;
            var notCategorized = new DefinitionNode(nodeId++, "Non-categorized");
            notCategorized.Parent = root;
            notCategorized.Position = 0;
            notCategorized.UiParentNodeId = -2;

            // Every visited node gets exactly one increment per record. Take categories "A" then
            // "B": the root is incremented at level 1, A at level 2 and B after the loop. A record
            // with an empty first category adds one to "Non-categorized" and then one to the root,
            // so the root counts every record.
            for (int i = 0; i < masterDataSource.InputData.RecordCount; i++)
            {
                IHierarchyNode currentNode = root;
                for (int j = 1; j <= categoriesIndex.Count; j++)
                {
                    string currentCategory = masterDataSource.InputData.GetData(i, categoriesIndex[j]) as string;
                    // An empty value stops the walk at this level. Only an empty first level also
                    // counts the record as non-categorized.
                    if (string.IsNullOrEmpty(currentCategory))
                    {
                        if (j == 1)
                        {
                            notCategorized.Position++;
                        }
                        break;
                    }

                    ((DefinitionNode)currentNode).Position++;

                    // Values are trimmed before lookup, so " Shoes" and "Shoes" share a node.
                    currentCategory = currentCategory.Trim();
                    if (!currentNode.ChildNodes.ContainsKey(currentCategory))
                    {
                        DefinitionNode node = new DefinitionNode(currentCategory) { Position = 0 };
                        node.Parent = currentNode;
                        currentNode = node;
                    }
                    else
                    {
                        currentNode = currentNode.ChildNodes[currentCategory];
                    }
                }

                ((DefinitionNode)currentNode).Position++;
            }

            // Returned node is the root with the value 0 that nodeId started from.
            return root;
        }

        /// <summary>
        /// Flattens the tree in post-order: children are appended before their parent, in the key
        /// order of each SortedDictionary. For root children {A: {A1}, B} the list becomes A1, A,
        /// B.
        /// </summary>
        private void ConvertHierarchyToPlainList(SortedDictionary<string, IHierarchyNode> hierarchyNodes, List<IHierarchyNode> nodesList)
        {
            foreach (var node in hierarchyNodes.Values)
            {
                if (node.ChildNodes.Count > 0)
                    this.ConvertHierarchyToPlainList(node.ChildNodes, nodesList);
                nodesList.Add(node);
            }
        }

        #endregion drawing scenarios

        #region helper methods
        /// <summary>
        /// Рисует страницы, соответствующие секциям сопоставления
        /// </summary>
        private void recreateDefinitionPages()
        {
            // Drops every existing page and adds one per match definition in the mapper, so page
            // index i always shows definition i.
            removeDefinitionPages();
            for (int i = 0; i < Project.FormatOutputFieldsMapper.MatchDefinitionsCount; i++)
            {
                addDefinitionPage(i);
            }
        }

        /// <summary>
        /// Configures a freshly created grid for definition definitionIndex. It returns early when
        /// the control has no XtraGridModified view.
        /// </summary>
        private void initGrid(GridControl gridControl, int definitionIndex)
        {
            if (gridControl.Views.Count == 0)
                return;

            XtraGridModified gridView = gridControl.Views[0] as XtraGridModified;
            if (gridView == null)
                return;
            // Handlers are attached per grid, so every definition page shares the same edit, draw,
            // header-rename and mouse logic.
            gridView.CustomDrawColumnHeader += XtraGridHelper.MiscRoutines.GridView_CustomDrawColumnHeader;
            DataGridColumnsHelper.DisableColumnsDropOut(gridView);
            gridView.BeginInit();
            gridView.OptionsCustomization.AllowGroup = false;
            gridView.OptionsCustomization.AllowSort = false;
            gridView.OptionsView.ColumnAutoWidth = false;
            gridView.OptionsView.ShowGroupPanel = false;

            gridView.CellValueChanged += new CellValueChangedEventHandler(definitionGridView_CellValueChanged);
            gridView.CellValueChanging += new CellValueChangedEventHandler(gridView_CellValueChanging);
            gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(gridView_ShowingEditor);
            gridView.CustomDrawCell += new RowCellCustomDrawEventHandler(gridView_CustomDrawCell);
            
            gridView.DoubleClick += new EventHandler(definitionGridView_DoubleClick);
            gridView.MouseUp += new MouseEventHandler(definitionGridView_MouseUp);

            // The shared header editor is hidden and re-parented to the definition tab control,
            // with its top offset 30 pixels below the designer grid.
            headerEdit.Hide();
            headerEdit.Parent = definitionGridControl;
            headerEdit.BorderStyle = BorderStyles.NoBorder;
            headerEdit.Leave += new EventHandler(headerEdit_Leave);
            headerEdit.KeyDown += new KeyEventHandler(headerEdit_KeyDown);
            headerEdit.Parent = this.DefinitionTabControl;
            headerEdit.Top = definitionGridControl.Top + 30;

            // DataSource and columns are cleared before binding so the columns are regenerated
            // from the mapper. The column indexes used below rely on that order matching
            // StaticFields. With no columns generated, the method stops here.
            gridControl.DataSource = null;
            gridView.Columns.Clear();
            gridControl.DataSource = new VirtualListDynamic(Project.FormatOutputFieldsMapper);
            if (gridView.Columns.Count == 0)
                return;

            // The hierarchy column follows the taxonomy option.
            gridView.Columns[(int)StaticFields.HierarchyIndex].Visible = matchTaxonomy;
            setTooltipsOnDefinitionGridColumns(gridView);
            XtraGridHelper.MiscRoutines.ConvertBooleanColumnsToCheckBoxes(gridView);

            // Fuzzy level is edited as a whole-number spin value, matching the percent scale used
            // elsewhere in this control.
            XtraGridHelper.MiscRoutines.SetColumnAsSpinEdit(gridView, (int)StaticFields.FuzzyLevel, false);
            RepositoryItemSpinEdit spinRepository =
                gridView.Columns[(int)StaticFields.FuzzyLevel].ColumnEdit as RepositoryItemSpinEdit;
            spinRepository.IsFloatValue = false;

            
            // Header colours depend on the definition index, so each page's matching columns are
            // tinted differently.
            MultipleMatchDefinitions.GridHeaderColors colors = MultipleMatchDefinitions.GetDefinitionColor(definitionIndex);

            Color mainColor = colors.BackColor;
            Color outlineColor = colors.BackColor;
            Color foreColor = colors.ForeColor;
            XtraGridHelper.MiscRoutines.SetColumnHeaderColors(gridView, (int)StaticFields.ToTransfer, mainColor, outlineColor, foreColor);
            XtraGridHelper.MiscRoutines.SetColumnHeaderColors(gridView, (int)StaticFields.Fuzzy, mainColor, outlineColor, foreColor);
            XtraGridHelper.MiscRoutines.SetColumnHeaderColors(gridView, (int)StaticFields.CrossColumn, mainColor, outlineColor, foreColor);

            XtraGridHelper.MiscRoutines.SetColumnHeaderColors(gridView, (int)StaticFields.FuzzyLevel, mainColor, outlineColor, foreColor);
            XtraGridHelper.MiscRoutines.SetColumnHeaderColors(gridView, (int)StaticFields.Algo, mainColor, outlineColor, foreColor);
            XtraGridHelper.MiscRoutines.SetColumnHeaderColors(gridView, (int)StaticFields.MasterOnThis, mainColor, outlineColor, foreColor);

            gridView.Columns[(int)StaticFields.FuzzyLevel].OptionsColumn.ReadOnly = false;
            gridView.Columns[(int)StaticFields.FuzzyLevel].OptionsColumn.AllowEdit = true;

            gridView.Columns[(int)StaticFields.HierarchyIndex].DisplayFormat.FormatType = FormatType.Numeric;
            gridView.Columns[(int)StaticFields.HierarchyIndex].DisplayFormat.FormatString = "n0";
            gridView.Columns[(int)StaticFields.Name].OptionsColumn.ReadOnly = false;
            gridView.Columns[(int)StaticFields.Name].OptionsColumn.AllowEdit = false;

            // Exact-match, master-on-this and columns 1, 7 and 14 start hidden. The
            // showHideAdvancedoptions call that follows may bring master-on-this back when
            // advanced options are on.
            gridView.Columns[(int)StaticFields.ExactMatch].Visible = false;
            gridView.Columns[1].Visible = false;
            gridView.Columns[7].Visible = false;
            gridView.Columns[(int)StaticFields.MasterOnThis].Visible = false;
            gridView.Columns[14].Visible = false;
            
            showHideAdvancedoptions(advancedOptions, definitionIndex);
            populateCombos(gridControl);

            gridView.BestFitColumns();

            // Every per-source mapping column gets a fixed width of 135 after the best fit.
            int iStaticFieldsCount = Project.FormatOutputFieldsMapper.StaticFieldsCount;
            for (int idx = 0; idx < Project.FormatOutputFieldsMapper.NonMasterDataSources.Count; idx++)
            {
                int iCol = idx + iStaticFieldsCount;
                gridView.Columns[iCol].Width = 135;
            }


            // Column 0 is captioned with the master's name, and mapping column
            // StaticFieldsCount+idx with Project[idx+1]. This assumes the project keeps its master
            // at index 0 and the other sources in NonMasterDataSources order after it.
            if(Project.DataSourceCount > 0)
            {
                int iCol = 0;
                gridView.Columns[iCol].Caption = this.Project.GetMasterDataSource().Name;
                for (int idx = 0; idx < Project.FormatOutputFieldsMapper.NonMasterDataSources.Count; idx++)
                {
                    iCol = idx + iStaticFieldsCount;
                    gridView.Columns[iCol].Caption = Project[idx + 1].Name;
                }
            }


            gridView.Columns[(int)StaticFields.CrossColumn].Width = 90;
            gridView.Columns[(int)StaticFields.FuzzyLevel].Width = 95;
            gridView.Columns[12].Width = 130;
            gridView.Columns[(int)StaticFields.MasterOnThis].Width = 100;
            gridView.Columns[13].Width = 80;
            
            gridView.EndInit();
        }

        /// <summary>
        /// Enter commits the header rename the same way leaving the editor does.
        /// </summary>
        private void headerEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                headerEdit_Leave(sender, e);
        }

        /// <summary>
        /// Populate combobox options for repository items after grid has been initialized
        /// </summary>
        /// <param name="gridControl"></param>
        private void populateCombos(GridControl gridControl)
        {
            // Fills the algorithm drop-down and one field drop-down per non-master data source. It
            // must run after columns exist, because it assigns ColumnEdit by column index.
            RepositoryItemComboBox repItemAlgoTypes = new RepositoryItemComboBox();
            XtraGridModified gridView = gridControl.Views[0] as XtraGridModified;
            if (!gridControl.RepositoryItems.Contains(repItemAlgoTypes))
                gridControl.RepositoryItems.Add(repItemAlgoTypes);
            repItemAlgoTypes.Items.Clear();
            gridView.Columns[(int)StaticFields.Algo].ColumnEdit = repItemAlgoTypes;

            // Integers from 0 up to the number of enum members are cast to AlgoTypes, so items
            // appear in numeric order. Only None, JaroWinkler, SoundEx and Numeric are ever added.
            for (int i = 0; i < Enum.GetValues(typeof(Field.AlgoTypes)).Length; i++) // guaranteing the order of AlgoTypes
            {
                switch ((Field.AlgoTypes)i)
                {
                    case Field.AlgoTypes.None:
                        repItemAlgoTypes.Items.Add(Field.AlgoType2String(Field.AlgoTypes.None));
                        break;
                    case Field.AlgoTypes.JaroWinkler:
                        repItemAlgoTypes.Items.Add(Field.AlgoType2String(Field.AlgoTypes.JaroWinkler));
                        break;
                    case Field.AlgoTypes.SoundEx:
                        repItemAlgoTypes.Items.Add(Field.AlgoType2String(Field.AlgoTypes.SoundEx));
                        break;
                    case Field.AlgoTypes.Numeric:
                        repItemAlgoTypes.Items.Add(Field.AlgoType2String(Field.AlgoTypes.Numeric));
                        break;
                }
            }

            // Each source's drop-down starts with the no-match entry, followed by that source's
            // output field names. A duplicated name appears once.
            for (int i = 0; i < Project.FormatOutputFieldsMapper.NonMasterDataSources.Count; i++)
            {
                RepositoryItemComboBox repItemFields = new RepositoryItemComboBox();
                gridControl.RepositoryItems.Add(repItemFields);
                int iCol = i + Project.FormatOutputFieldsMapper.StaticFieldsCount;
                gridView.Columns[iCol].ColumnEdit = repItemFields;

                DMDataSource dataSource = Project.FormatOutputFieldsMapper.NonMasterDataSources[i];
                repItemFields.Items.Add(FormatOutputFieldsMapper.noMatch);
                for (int j = 0; j < dataSource.DataFormatter.OutputFieldsList.RecordCount; j++)
                {
                    Field field = dataSource.DataFormatter.OutputFieldsList[j];
                    if (repItemFields.Items.IndexOf(field.Name) == -1)
                    {
                        repItemFields.Items.Add(field.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Clear statistics
        /// </summary>
        public void ClearStats()
        {
            // Unbinds the statistics grid and drops its columns. The matchStats field is left as
            // it was.
            statsGridControl.DataSource = null;
            statsGridView.Columns.Clear();            
            statsGridView.RefreshData();
        }

        /// <summary>
        /// Report matching statistics
        /// <param name="matchStats">Matching statistics</param>
        /// </summary>
        public void StatsDone(MatchStats matchStats)
        {
            // The stored stats are needed by the tooltip pass. Columns are cleared before binding
            // so they are regenerated from the new stats.
            this.matchStats = matchStats;
            statsGridControl.DataSource = null;
            statsGridView.Columns.Clear();
            statsGridControl.DataSource = new VirtualListDynamic(matchStats);
            
            setTooltipsOnStatsGridViewColumns();
            statsGridView.BestFitColumns();
        }

        #endregion
 
        #region Event handlers

        /// <summary>
        /// Pages are titled "Match Definition 1", "Match Definition 2" and so on by position.
        /// Removal is allowed only while more than one page exists.
        /// </summary>
        private void renumberDefinitionPages()
        {
            for (int i = 0; i < DefinitionTabControl.TabPages.Count; i++)
            {
                DefinitionTabControl.TabPages[i].Text = "Match Definition " + (i + 1);
            }

            RemoveDefinitionButton.Enabled = DefinitionTabControl.TabPages.Count > 1;
            AddDefinitionButton.Enabled = DefinitionTabControl.TabPages.Count > 0;
        }

        /// <summary>
        /// Page name uses the 1-based index. The grid is built and laid out, then the new page is
        /// selected, then renumbering runs, so every page title matches its position.
        /// </summary>
        private void addDefinitionPage(int definitionIndex)
        {
            XtraTabPage newPage = new XtraTabPage {Name = "definitionXtraTabPage" + (definitionIndex+1)};
            DefinitionTabControl.TabPages.Add(newPage);
            addGrid(newPage, definitionIndex);
            showHideAdvancedoptions(advancedOptions, definitionIndex);
            DefinitionTabControl.SelectedTabPage = newPage;
            newPage.VisibleChanged += new EventHandler(xtraTabPage1_VisibleChanged);
            renumberDefinitionPages();
        }

        /// <summary>
        /// Removes definition page
        /// </summary>
        /// <param name="index"></param>
        private void removeDefinitionPage(int index)
        {
            // The grid is unbound, detached and disposed before its page is removed. Selection
            // then moves to the page that took this index, or to the new last page. When no pages
            // remain, the selected index becomes -1.
            XtraGridModified xtraGrid = getGridFromPage(index);
            if (xtraGrid != null)
            {
                GridControl gridControl = xtraGrid.GridControl;
                gridControl.DataSource = null;
                DefinitionTabControl.TabPages[index].Controls.Clear();
                gridControl.Dispose();
                DefinitionTabControl.TabPages.RemoveAt(index);
                renumberDefinitionPages();
                this.DefinitionTabControl.SelectedTabPageIndex =
                    Math.Min(index, this.DefinitionTabControl.TabPages.Count - 1);                
            }
        }

        /// <summary>
        /// Removes from the last page to the first so the remaining indexes stay valid. Nothing is
        /// removed while Project is null.
        /// </summary>
        private void removeDefinitionPages()
        {
            if (Project != null)
            {
                for (int idx = DefinitionTabControl.TabPages.Count - 1; idx >= 0; idx--)
                    removeDefinitionPage(idx);
            }
        }

        /// <summary>
        /// Public way for the host to tear down every definition grid, for example before the
        /// project changes.
        /// </summary>
        public void UnbindAllGrids()
        {
            removeDefinitionPages();
        }

        /// <summary>
        /// Each page gets its own GridControl and XtraGridModified. A GUID name keeps view names
        /// distinct across pages.
        /// </summary>
        private void addGrid(XtraTabPage xtraTabPage1, int definitionIndex)
        {
            GridControl gridControl = new GridControl();
            xtraTabPage1.Controls.Add(gridControl);
            gridControl.Dock = DockStyle.Fill;
            XtraGridModified xtraGridModified = new XtraGridModified(gridControl);
            gridControl.ViewCollection.Add(xtraGridModified);
            gridControl.MainView = xtraGridModified;
            xtraGridModified.Name = Guid.NewGuid().ToString();
            xtraGridModified.Appearance.HeaderPanel.TextOptions.WordWrap = WordWrap.NoWrap;
            xtraGridModified.OptionsView.ShowGroupPanel = false;
            initGrid(gridControl, definitionIndex);
        } 

        /// <summary>
        /// Applies the chosen typed keys to the mapper as match definitions, rebuilds every page to
        /// show them, and selects the first.
        /// </summary>
        private void onApplyTypedMatchKeys()
        {
            if (matchingKeysEditForm != null)
            {
                matchingKeysEditForm.ChoosenTypedMatchKeyList.ApplyMatchDefinitions(Project.FormatOutputFieldsMapper);
                recreateDefinitionPages();
                DefinitionTabControl.SelectedTabPageIndex = 0;
            }
        }

        /// <summary>
        /// Offers a fixed set of typed match keys, checks them against the project's mapper, and
        /// shows them in a modal dialog whose Apply rebuilds the definitions.
        /// </summary>
        private void createAndShowKeysForm()
        {
            matchingKeysEditForm = new MatchingKeysEditForm();
            matchingKeysEditForm.OnApply += onApplyTypedMatchKeys;
            AllTypedMatchKeyList allKeyListPrime = new AllTypedMatchKeyList();
            allKeyListPrime.AddFuzzyLastNameAndFuzzyCompanyAndFuzzyZipCode();
            allKeyListPrime.AddFuzzyLastNameAndFuzzyStreet();
            allKeyListPrime.AddFuzzyCityAndFuzzyStreetAndStreetNumber();
            allKeyListPrime.AddFuzzyCompanyAndFuzzyStreet();
            allKeyListPrime.AddZipAndFuzzyStreetAndStreetNumber();
            allKeyListPrime.AddFuzzyCompanyAndZip();

            TypedMatchKeys typedMatchKey = new TypedMatchKeys();
            // Level given to every key entry added with true. Entries added with false get 0.
            const float t = 60;

            typedMatchKey.Add(FieldFormatMapper.SpecTypes.LastName, true, t);
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.City, true, t);
            allKeyListPrime.Add(typedMatchKey);

            typedMatchKey = new TypedMatchKeys();
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.City, true, t);
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.Street, true, t);
            allKeyListPrime.Add(typedMatchKey);

            typedMatchKey = new TypedMatchKeys();
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.LastName, true, t);
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.Company, true, t);
            allKeyListPrime.Add(typedMatchKey);

            typedMatchKey = new TypedMatchKeys();
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.Company, false, 0);
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.Company, true, t);
            allKeyListPrime.Add(typedMatchKey);

            typedMatchKey = new TypedMatchKeys();
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.Zip, false, 0);
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.Zip, true, t);
            allKeyListPrime.Add(typedMatchKey);

            typedMatchKey = new TypedMatchKeys();
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.Telephone, false, 0);
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.Telephone, true, t);
            allKeyListPrime.Add(typedMatchKey);

            typedMatchKey = new TypedMatchKeys();
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.FirstName, false, 0);
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.FirstName, true, t);
            allKeyListPrime.Add(typedMatchKey);

            typedMatchKey = new TypedMatchKeys();
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.LastName, false, 0);
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.LastName, true, t);
            allKeyListPrime.Add(typedMatchKey);

            typedMatchKey = new TypedMatchKeys();
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.MiddleName, false, 0);
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.MiddleName, true, t);
            allKeyListPrime.Add(typedMatchKey);

            typedMatchKey = new TypedMatchKeys();
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.Gender, false, 0);
            allKeyListPrime.Add(typedMatchKey);

            typedMatchKey = new TypedMatchKeys();
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.Email, false, 0);
            typedMatchKey.Add(FieldFormatMapper.SpecTypes.Email, true, t);
            allKeyListPrime.Add(typedMatchKey);

            // Keys are associated with the mapper's fields and checked against the active
            // definition before the dialog shows them.
            allKeyListPrime.AssociateFields(Project.FormatOutputFieldsMapper);
            allKeyListPrime.CheckIfCanApplyOnActiveMatchDefinitionAndMemorizeResult(
                Project.FormatOutputFieldsMapper);

            matchingKeysEditForm.AllTypedMatchKeysList = allKeyListPrime;

            ChoosenTypedMatchKeyList choosenTypedMatchKeyList = new ChoosenTypedMatchKeyList();
            matchingKeysEditForm.ChoosenTypedMatchKeyList = choosenTypedMatchKeyList;
            matchingKeysEditForm.ShowDialog();
        }

        /// <summary>
        /// Disposes any current project, installs a fresh one through the setter (which rebinds the
        /// page), then creates a DMDataSource with the new project. The instance is not kept here.
        /// </summary>
        private void CreateNewProject()
        {
            if (Project != null) Project.Dispose();
            Project = new DataMatch.Project();
            new DMDataSource(Project);
        }

        /// <summary>
        /// Every edit is written into the mapper while it is still in progress, except for the
        /// hierarchy column. The grid is refreshed so dependent cells redraw, unless the edit is in
        /// the fuzzy level column.
        /// </summary>
        private void gridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            XtraGridModified gridView = sender as XtraGridModified;
            if (e.Column.AbsoluteIndex != (int)StaticFields.HierarchyIndex)
            {
                Project.FormatOutputFieldsMapper.SetData(e.Value, e.RowHandle, e.Column.ColumnHandle);
                if (e.Column.AbsoluteIndex != (int)StaticFields.FuzzyLevel)
                    gridView.RefreshData();
            }
        }


        /// <summary>
        /// Redraws the whole grid after a committed edit.
        /// </summary>
        private void definitionGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            (sender as XtraGridModified).RefreshData();
        }

        //if the row doesn't contain required fields, draw it gray
        void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Painting rules are applied in order and later ones win. Red marks a missing required
            // mapping, yellow an unmapped transfer field, grey a mapped field that is unchecked,
            // dark grey the system fields, and the mixed-types colour any row whose columns
            // disagree in type.
            if (Project.FormatOutputFieldsMapper.MasterDataSource != null)
            {
                Type rowType;
                // Int32.MinValue is DevExpress's invalid row handle, so header and other non-row
                // draws skip the per-field rules.
                if (e.RowHandle != Int32.MinValue)
                {
                    bool isTransferChecked = false;
                    Field field = Project.FormatOutputFieldsMapper[e.RowHandle];
                    // The exact-match column turns red when the mapper has no selected fields.
                    if (e.Column.AbsoluteIndex == (int) StaticFields.ExactMatch)
                    {
                        //specify that we didn't want to extract transfer check boxes from mapper     
                        Project.FormatOutputFieldsMapper.MasterDataSource.InputGardeLioReader.Fields.
                            ExtractFieldsForRead(false);
                        isTransferChecked = Project.FormatOutputFieldsMapper.SelectedCount == 0;
                    }
                    else if (e.Column.AbsoluteIndex == (int) StaticFields.HierarchyIndex)
                    {
                        // A hierarchy index of -1 is drawn as an empty cell.
                        if ((int) Project.FormatOutputFieldsMapper.GetData(e.RowHandle, (int) StaticFields.HierarchyIndex) ==
                            -1)
                        {
                            e.DisplayText = "";
                        }
                    }
                    else if (e.Column.AbsoluteIndex == (int) StaticFields.Name)
                    {
                        // Sub-formatted fields are indented by four spaces, empty extra fields
                        // drawn blank, and all other field names drawn bold.
                        if (field is SubFormattedField)
                        {
                            String indentStr = "    ";
                            if (!e.DisplayText.StartsWith(indentStr))
                                e.DisplayText = indentStr + e.DisplayText;
                        }
                        else if (field is EmptyExtraField)
                            e.DisplayText = "";
                        else
                            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                    else
                    {
                        // Only the per-source mapping columns, and only real mapper rows, get the
                        // mapping checks.
                        int iFieldIndex = e.Column.AbsoluteIndex - Project.FormatOutputFieldsMapper.StaticFieldsCount;
                        if(iFieldIndex >= 0 && iFieldIndex < Project.FormatOutputFieldsMapper.NonMasterDataSources.Count)
                        {
                            if(e.RowHandle < Project.FormatOutputFieldsMapper.ActualRecordCount)
                            {
                                string fieldName = (string)Project.FormatOutputFieldsMapper.GetData(e.RowHandle, e.Column.AbsoluteIndex);

                                // check that required fields are not empty
                                // проверяем, что поля, отмеченные как обязательные, не пустые
                                isTransferChecked = field.Selected && string.IsNullOrEmpty(fieldName);
                                // A field that is selected but has no mapped name here is flagged
                                // red and labelled "Select Matching Field".
                                if(isTransferChecked)
                                {
                                    e.DisplayText = "Select Matching Field";
                                }
                                else if (field.ToTransfer && string.IsNullOrEmpty(fieldName))
                                {
                                    e.DisplayText = FormatOutputFieldsMapper.noMatch;
                                    e.Appearance.BackColor = Color.Yellow;
                                    e.Appearance.ForeColor = Color.DarkGreen;
                                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                                }
                                else if (!field.Checked && !string.IsNullOrEmpty(fieldName))
                                {
                                    e.Appearance.BackColor = Color.LightGray;
                                    e.Appearance.ForeColor = Color.DarkGray;
                                }
                            }                            
                        }
                    }

                    // isTransferChecked flags both the empty exact-match case and a missing
                    // required mapping.
                    if (isTransferChecked)
                    {
                        e.Appearance.BackColor = Color.Red;
                        e.Appearance.ForeColor = Color.White;
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }

                    // "Data Source" and "Source Id" rows are always shown dark grey with white
                    // bold text, matching their disabled state in editing and selection.
                    if (field != null)
                    {
                        if (field.Name == "Data Source" ||
                            field.Name == "Source Id")
                        {
                            e.Appearance.BackColor = Color.DarkGray;
                            e.Appearance.ForeColor = Color.White;
                            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                        }
                    }
                }

                // Applied last, so a row whose columns disagree in type shows the mixed-types
                // colour over any earlier colouring.
                if (!Project.FormatOutputFieldsMapper.AreAllTypesInRowSame(e.RowHandle, out rowType))
                {
                    e.Appearance.BackColor = GridLegendControl.DiffTypesColor;
                    e.Appearance.ForeColor = Color.White;
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Makes the last statistics row bold.
        /// </summary>
        void statsGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if(e.RowHandle == statsGridView.RowCount - 1)
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }    
        }

        /// <summary>
        /// Blocks editing any cell of the "Data Source" and "Source Id" rows. Their Transfer flag
        /// is driven only by EnableDisableSystemFieldsTransferState.
        /// </summary>
        void gridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView != null)
            {
                int iFocusedRowHandle = gridView.FocusedRowHandle;
                int rowsToShow = Project.FormatOutputFieldsMapper.MasterDataSource.DataFormatter.OutputFieldsList.RecordCount;
                if (iFocusedRowHandle != Int32.MinValue && iFocusedRowHandle < rowsToShow)
                {
                    Field field = Project.FormatOutputFieldsMapper[iFocusedRowHandle];
                    if (field != null)
                    {
                        if (field.Name == "Data Source" ||
                            field.Name == "Source Id")
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Stores the bar position as a fraction (70 becomes 0.7), then mirrors it into the spin
        /// box. Each side only writes to the other when the values differ, which stops the two
        /// handlers from bouncing updates back and forth.
        /// </summary>
        private void fuzyLevelTrackBarControl_EditValueChanged(object sender, EventArgs e)
        {
            if (Project != null)
            {
                Project.FuzzyLevel = ((float)fuzyLevelTrackBarControl.Value / 100);
            if (fuzzySpinEdit.Value != fuzyLevelTrackBarControl.Value)
                fuzzySpinEdit.Value = fuzyLevelTrackBarControl.Value;
            }
        }

        /// <summary>
        /// Same percent-to-fraction sync for the fast candidate level. The project value is only
        /// written when it changes.
        /// </summary>
        private void fastCandidateLevelTrackBarControl_EditValueChanged(object sender, EventArgs e)
        {
            if (Project != null)
            {
                float pos = ((float)fastCandidateLevelTrackBarControl.Value / 100);
                if (this.Project.FastCandidateLevel != pos)
                    this.Project.FastCandidateLevel = pos;
                if (fastCandidateSpinEdit.Value != fastCandidateLevelTrackBarControl.Value)
                    fastCandidateSpinEdit.Value = fastCandidateLevelTrackBarControl.Value;
            }
        }

        #endregion        

        #region ribbon buttons

        /// <summary>
        /// Asks for confirmation unless the mapper's settings are empty. It then clears the pages,
        /// auto-types the project, rebinds and makes definition 0 active, showing a wait cursor
        /// meanwhile.
        /// </summary>
        private void AutoTypeButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if(Project.FormatOutputFieldsMapper.AreSettingsEmpty() ||
                XtraMessageBox.Show("This action will clear all fields' settings and match definitions, do you want to continue?" ,
                "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Application.DoEvents();
                Cursor originalCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                removeDefinitionPages();
                Project.AutoType();
                BindControls();
                ActiveDefinitionIndex = 0;
                DefinitionTabControl.SelectedTabPageIndex = 0;
                gridSelectionControl.GridView = ActiveDefinitionGridView;
                Cursor.Current = originalCursor;
            }
        }

        /// <summary>
        /// On the general tab matching needs at least one selected category and is handed to the
        /// host. On the other tab the category chosen in the bar is pushed into the matcher first,
        /// and nothing happens without a project, matcher and handler.
        /// </summary>
        private void MatchBarButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.MatchingTypeTabControl.SelectedTabPageIndex == 0)
            {
                if (this.SelectedCategoriesNames.Count == 0)
                {
                    MessageBox.Show("Please select a category for matching!", "Input data error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                if(OnDoMatch != null)
                {
                    // The multi-data-source option is settled just before matching starts.
                    GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.SetUseMultiDataSourceMatchOnMatch();
                    OnDoMatch(matchTaxonomy, null, false, this.SelectedCategoriesNames);
                }
            }
            else if (OnDoMIMatch != null && Project != null && Project.MIMatcher != null)
            {
                string selectedCategory = this.CategorySelectorBarEdit.EditValue as string;
                if (selectedCategory != null)
                {
                    this.CategoryForGalbeRelMathcing = selectedCategory;
                }
                
                this.OnDoMIMatch(Project.MIMatcher);
            }
        }

        /// <summary>
        /// Asks before re-mapping when anything is already mapped, then maps using the curved
        /// autoMapThreshold. BindControls runs even when the user declines.
        /// </summary>
        private void AutoMapButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            bool isOkToReMap = true;
            if (Project.IsAnythingMapped())
            {
                isOkToReMap = XtraMessageBox.Show("This action will re-map all fields, do you want to continue?"
                                                  , "Warning", MessageBoxButtons.YesNo
                                                  , MessageBoxIcon.Warning) == DialogResult.Yes;
            }
            if (isOkToReMap)
            {
                Application.DoEvents();
                Cursor originalCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                Project.AutoMap(autoMapThreshold);

                if (this.ActiveDefinitionGridView != null)
                    this.ActiveDefinitionGridView.RefreshData();
                Cursor.Current = originalCursor;
            }
            BindControls();
        }

        private void MatchKeysButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            createAndShowKeysForm();
        }

        private void AddDefinitionButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.AddNewDefinition();
        }

        /// <summary>
        /// The definition is added to the mapper and made current there before its page is built,
        /// so the new page at the last index shows the new definition.
        /// </summary>
        public void AddNewDefinition()
        {
            Project.FormatOutputFieldsMapper.AddMatchDefinition();
            Project.FormatOutputFieldsMapper.NextMatchDefinition();
            addDefinitionPage(Project.FormatOutputFieldsMapper.MatchDefinitionsCount - 1);
            activeDefinitionIndex = Project.FormatOutputFieldsMapper.MatchDefinitionsCount - 1;
        }

        /// <summary>
        /// Only the selected definition is removed, and only while more than one exists. The mapper
        /// entry goes first so the remaining pages still line up with the definitions.
        /// </summary>
        private void RemoveDefinitionButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show("Do you want to remove the current definition?", "Warning"
                , MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                int tabPageIndex = DefinitionTabControl.SelectedTabPageIndex;
                if (Project.FormatOutputFieldsMapper.MatchDefinitionsCount > 1)
                {
                    Project.FormatOutputFieldsMapper.RemoveMatchDefinition(tabPageIndex);
                    removeDefinitionPage(tabPageIndex);
                }
            }
        }

        /// <summary>
        /// Spin box side of the fuzzy-level sync: 45 becomes 0.45, and the bar follows only when it
        /// differs.
        /// </summary>
        private void fuzzySpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (Project != null)
            {
                Project.FuzzyLevel = ((float)(float)fuzzySpinEdit.Value / 100);
                if (fuzzySpinEdit.Value != fuzyLevelTrackBarControl.Value)
                    fuzyLevelTrackBarControl.Value = Convert.ToInt32(fuzzySpinEdit.Value);
            }
        }

        /// <summary>
        /// Spin box side of the fast-candidate sync.
        /// </summary>
        private void fastCandidateSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (Project != null)
            {
                Project.FastCandidateLevel = ((float)(float)fastCandidateSpinEdit.Value / 100);
                if (fastCandidateSpinEdit.Value != fastCandidateLevelTrackBarControl.Value)
                    fastCandidateLevelTrackBarControl.Value = Convert.ToInt32(fastCandidateSpinEdit.Value);
            }
        }

        /// <summary>
        /// Copies the "exclude records where any field has match = 0" choice into the project.
        /// </summary>
        private void excludeWhereNotAllColscheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (Project != null)
                Project.ExcludeRecordsWhereAnyFieldHasMatchScoreZero = this.excludeWhereNotAllColscheckEdit.Checked;
        }

        /// <summary>
        /// Checked selects file-based index mode, unchecked memory mode.
        /// </summary>
        private void reduceMemoryCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (Project != null)
                Project.IndexMode = indexModeCheckEdit.Checked
                    ? StringSlices.Modes.File
                    : StringSlices.Modes.Memory;
        }

        /// <summary>
        /// Copies the restriction of master records to the master data source into the project.
        /// </summary>
        private void useMasterDataSetCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (Project != null)
                Project.MasterRecordAssignment.RestrictToMasterDataSource = useMasterDataSetCheckEdit.Checked;
        }

        /// <summary>
        /// Only the designer definition grid's hierarchy column is toggled here, placed after the
        /// cross-column column with width 100. Taxonomy matching also disables the
        /// between-tables-only option.
        /// </summary>
        private void taxonomyCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (Project != null)
                Project.MatchTaxonomy = taxonomyCheckEdit.Checked;
            if (definitionGridView.Columns.Count > 0)
            {
                definitionGridView.Columns[(int) StaticFields.HierarchyIndex].Visible = matchTaxonomy;
                if (matchTaxonomy)
                    definitionGridView.Columns[(int) StaticFields.HierarchyIndex].VisibleIndex =
                        definitionGridView.Columns[(int) StaticFields.CrossColumn].VisibleIndex + 1;
                definitionGridView.Columns[(int) StaticFields.HierarchyIndex].Width = 100;
            }
            findDuplicatesWithinDifferentTablesCheckEdit.Enabled = !matchTaxonomy;
        }
        #endregion

        #region top panel events

        /// <summary>
        /// Re-lays out the columns of the active definition page.
        /// </summary>
        private void advancedCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            showHideAdvancedoptions(advancedOptions, ActiveDefinitionIndex);
        }

        /// <summary>
        /// While between-tables-only is on, the custom option is disabled.
        /// </summary>
        private void findDuplicatesWithinDifferentTablesCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (project != null)
            {
                Project.FindDuplicatesWithinDifferentTablesOnly = findDuplicatesWithinDifferentTablesCheckEdit.Checked;
                customCheckEdit.Enabled = !findDuplicatesWithinDifferentTablesCheckEdit.Checked;
                if (findDuplicatesWithinDifferentTablesCheckEdit.Checked)
                    customCheckEdit.Enabled = false;
            }
        }

        /// <summary>
        /// The custom option and between-tables-only exclude each other: checking custom clears and
        /// disables the other.
        /// </summary>
        private void customCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (project != null)
            {
                findDuplicatesWithinDifferentTablesCheckEdit.Enabled = !customCheckEdit.Checked;
                if (customCheckEdit.Checked)
                    findDuplicatesWithinDifferentTablesCheckEdit.Checked = false;
            }
        }

        /// <summary>
        /// With the right panel shown, the left panel takes half the combined width. For widths 240
        /// and 241 that gives 240 (481/2 in integer division). Otherwise it fills the whole options
        /// panel.
        /// </summary>
        private void fuzzyLevelGroupControl_Resize(object sender, EventArgs e)
        {
            if (this.rightPanelControl.Visible)
            {
                int totalWidth = leftPanelControl.Width + rightPanelControl.Width;
                this.leftPanelControl.Width = totalWidth / 2;

                return;
            }

            this.leftPanelControl.Width = this.optionsPanelControl.Width;
        }

        /// <summary>
        /// Keeps "Medium" halfway between the "Slow" and "Fast" labels. Lefts of 13 and 191 put it
        /// at 102.
        /// </summary>
        private void rightPanelControl_Resize(object sender, EventArgs e)
        {
            int middleX = (int)((this.slowLabelControl.Left + this.fastLabelControl.Left) / 2.0);
            this.mediumLabelControl.Left = middleX;
        }
        #endregion

        #region other events        

        /// <summary>
        /// Showing a page makes it the active definition, never below 0, and reattaches the
        /// selection strip to its grid.
        /// </summary>
        private void xtraTabPage1_VisibleChanged(object sender, EventArgs e)
        {
            if((sender as XtraTabPage).PageVisible)
            {
                ActiveDefinitionIndex = DefinitionTabControl.SelectedTabPageIndex;
                if (ActiveDefinitionIndex < 0)
                    ActiveDefinitionIndex = 0;
                RefreshGridSelectionControl();
            }
        }

        #endregion
        
        #region IControl implementaion

        public override void Initialize(IMasterView masterView)
        {
            
        }

        /// <summary>
        /// Everything is disabled without a project. Otherwise only the remove-definition command
        /// can be disabled, when one definition or fewer remains.
        /// </summary>
        public override void RefreshCommandState(string commandName, out BrivoRia.Core.Entities.CommandFlag flag)
        {
            flag = CommandFlag.None;
            if(Project == null)
            {
                flag = CommandFlag.Disabled;
                return;
            }
            if (commandName == RemoveDefinitionButton.Name)
            {
                if (Project.FormatOutputFieldsMapper.MatchDefinitionsCount <= 1)
                    flag = CommandFlag.Disabled;
            }
            else if (commandName == RemoveDefinitionButton.Name)
            {
                if (Project.FormatOutputFieldsMapper.MatchDefinitionsCount <= 1)
                    flag = CommandFlag.Disabled;
            }
            else if (commandName == RemoveDefinitionButton.Name)
            {
                if (DefinitionTabControl.TabPages.Count == 0)
                    flag = CommandFlag.Disabled;
            }
        }

        /// <summary>
        /// Runs only when the history control has a current standard. The id is kept as
        /// CurrentStandardId only when the control asked to load the last standardization, and that
        /// request is then cleared, so it applies once.
        /// </summary>
        private void ReloadStandards()
        {
            if (this.standardHistoryControlForMD.CurrentStandard != null)
                using (IOutputColumnService outputColumnService = ServiceFactory.CreateOutputColumnService(false))
                {
                    if (this.standardHistoryControlForMD.LoadLastStandardization)
                    {
                        CurrentStandardId = this.standardHistoryControlForMD.CurrentStandard.StandardId;
                    }

                    this.standardHistoryControlForMD.LoadedStandardId = this.standardHistoryControlForMD.CurrentStandard.StandardId;
                    this.standardHistoryControlForMD.Refresh(); 

                    this.standardizationInfoControlForMD.CurrentStandardInfo = this.standardHistoryControlForMD.CurrentStandard.StandardInfo;
                    this.standardizationInfoControlForMD.ReloadData();

                    this.standardHistoryControlForMD.LoadLastStandardization = false;
                }            
        }

        public override void ReloadData()
        {
            this.standardHistoryControlForMD.ReloadData();
        }

        /// <summary>
        /// Does nothing while the session has no current project, and stays unactivated so a later
        /// call does the full setup. The first real activation loads data, creates a fresh project
        /// and activates both standard panels. Later ones only reload the history.
        /// </summary>
        public override void Activated()
        {
            if (Session.Current.CurrentProject == null)
            {
                return;
            }

            if (!isActivated)
            {
                ReloadData();
                CreateNewProject();
                standardHistoryControlForMD.Activated();
                standardizationInfoControlForMD.Activated();            
                isActivated = true;
            }
            else
            {
                standardHistoryControlForMD.ReloadData();
            }
        }

        /// <summary>
        /// Rebuilds the category-specific tab from the matcher: category list, attribute type
        /// items, matcher input data for those categories, and the attribute grid. The grid is
        /// unbound first so it rebinds to the new list.
        /// </summary>
        public void ReloadDataForGalbeRelMatching()
        {
            this.CategorySelectorComboBoxEdit.Items.Clear();

            if (Project.MIMatcher != null)
            {
                var attributeBinder = new MatchingAttributesBinder(this.Project.MIMatcher);
                this.AttributeTypeImageComboBox.Items.AddEnum(typeof(MatchingFieldType));

                var categoryNames = Project.MIMatcher.MatchingCategoriesNames;
                foreach (string categoryName in categoryNames)
                {
                    ImageComboBoxItem item = new ImageComboBoxItem(categoryName);
                    this.CategorySelectorComboBoxEdit.Items.Add(item);
                }

                Project.MIMatcher.FillInputDataForCategories(categoryNames);
                this.AttributeSettingsGridControl.DataSource = null;
                this.AttributeSettingsGridControl.DataSource = attributeBinder.MatchingAttributes;
            }
        }

        /// <summary>
        /// Auto Map is shown only for general matching. The category selector and attribute import
        /// are shown only for category-specific matching.
        /// </summary>
        private void UpdateTopPanedButtonsVisibility(bool isGalbeRelMathcing)
        {
            this.AutoMapButtonItem.Visibility = isGalbeRelMathcing
                ? DevExpress.XtraBars.BarItemVisibility.Never
                : BarItemVisibility.Always;
            this.CategorySelectorBarEdit.Visibility = isGalbeRelMathcing
                ? DevExpress.XtraBars.BarItemVisibility.Always
                : BarItemVisibility.Never;
            this.ImportAttributeCharacteristicsBarEdit.Visibility = isGalbeRelMathcing
                ? DevExpress.XtraBars.BarItemVisibility.Always
                : BarItemVisibility.Never;
        }

        /// <summary>
        /// Disposes the project on close. The null goes through the setter, which then only stores
        /// it.
        /// </summary>
        public override void Closing()
        {
            if(Project != null)
            {
                Project.Dispose();
                Project = null;
            }
        }
        #endregion

        /// <summary>
        /// Lists every data source in a dialog and removes the ones chosen. Choices are collected
        /// before anything is removed, so the dialog's indexes still point at the right sources.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var removeDataSourceForm = new RemoveDataSourceDialog())
            {
                for (int i = 0; i < Project.DataSourceCount; i++)
                {
                    removeDataSourceForm.dataSources.Add(
                        new RemoveDataSourceDialog.DataSourceItem()
                        {
                            DataSourceId = i,
                            IsSelected = false,
                            DataSourceName = this.Project[i].Name,
                            ShortDescription = this.Project[i].ShortDescription
                        });
                }

                if (removeDataSourceForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                List<DMDataSource> sourcesToRemove = new List<DMDataSource>();

                foreach (RemoveDataSourceDialog.DataSourceItem source in removeDataSourceForm.dataSources)
                {
                    if (source.IsSelected)
                        sourcesToRemove.Add(Project[source.DataSourceId]);
                }

                foreach (DMDataSource source in sourcesToRemove)
                {
                    // When the master is removed and another source exists, the first remaining
                    // source becomes master. Its mapped names are cleared, since they pointed at
                    // the old master's fields. The old master's id is set to -1 and the new one's
                    // to 0.
                    if (Project.GetMasterDataSource() == source)
                    {
                        var newMasterDataSources = this.Project.GetNonMasterDataSources(null);
                        if (newMasterDataSources.Count > 0)
                        {
                            DMDataSource newMaster = newMasterDataSources[0];
                            source.InputGardeLioReader.DataSourceId = -1;
                            for (int i = 0; i < newMaster.DataFormatter.OutputFieldsList.RecordCount; i++)
                                newMaster.DataFormatter.OutputFieldsList[i].MappedFieldName = "";
                            newMaster.InputGardeLioReader.DataSourceId = 0;

                            Project.Remove(source);
                            Project.SetMasterDataSource(newMasterDataSources[0]);
                            Project.RefreshDataFormatters();
                        }
                        else
                            Project.Remove(source);
                    }
                    else
                        Project.Remove(source);
                }

                // Removing sources may change whether multi-data-source matching is possible, so
                // the global flag is recomputed before rebinding.
                GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.CanUseMultiDataSourceMatch = Project.CanUseMultiDataSourceMatch();

                this.BindControls();
                // With no master left, the project's removal callback is raised after the page has
                // been rebound.
                if (Project.GetMasterDataSource() == null)
                {
                    this.DoOnMasterDataSourceRemoved();
                }
            }
        }

        /// <summary>
        /// Invokes the project's OnMasterDataSourceRemoved delegate when one is set.
        /// </summary>
        private void DoOnMasterDataSourceRemoved()
        {
            if (this.Project.OnMasterDataSourceRemoved != null)
            {
                this.Project.OnMasterDataSourceRemoved();
            }
        }

        /// <summary>
        /// A double click on a column header opens the shared editor over it with the current
        /// caption. The box is 10 pixels narrower and 3 shorter than the header, and its top sits 3
        /// pixels lower.
        /// </summary>
        private void definitionGridView_DoubleClick(object sender, EventArgs e)
        {
            var ee = e as DXMouseEventArgs;

            var gridView = sender as GridView;
            var info = gridView.CalcHitInfo(ee.Location);

            if (info.InColumn)
            {
                var viewInfo = gridView.GetViewInfo() as GridViewInfo;
                var colInfo = viewInfo.ColumnsInfo[info.Column];
                var rect = colInfo.Bounds;

                rect.Width -= 10;
                rect.Height -= 3;
                rect.Y += 3;

                headerEdit.SetBounds(rect.X, rect.Y, rect.Width, rect.Height);
                headerEdit.EditValue = info.Column.Caption;
                headerEdit.Enabled = true;
                headerEdit.Show();
                headerEdit.Focus();

                activeCol = info.Column;
            }
        }

        private void MatchDefinitionControl_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Renames the first data source whose name equals the column's old caption, then sets the
        /// new caption and hides the editor. The caption changes even when no data source matched.
        /// </summary>
        private void headerEdit_Leave(object sender, EventArgs e)
        {
            //try to find the edited data source among the ones set as sources for match
            for(int i = 0; i < Project.DataSourceCount; i++)
                if(Project[i].Name == activeCol.Caption)
                {
                    this.editingDataSource = Project[i];
                    editingDataSource.Name = headerEdit.Text;
                    break;
                }

            activeCol.Caption = headerEdit.Text;

            headerEdit.Hide();
        }

        /// <summary>
        /// A left click inside a header's caption area clears the header's pressed state and marks
        /// the event handled, so the view does not run its own header-click handling.
        /// </summary>
        private void definitionGridView_MouseUp(object sender, MouseEventArgs e)
        {
            var ee = e as DXMouseEventArgs;

            var gridView = sender as GridView;
            var info = gridView.CalcHitInfo(ee.Location);

            if (info.InColumn)
            {
                var viewInfo = gridView.GetViewInfo() as GridViewInfo;
                if ((e.Button & MouseButtons.Left) != 0)
                {
                    var columnInfo = viewInfo.ColumnsInfo[info.Column];
                    var rect = columnInfo.CaptionRect;

                    if (rect.Contains(new Point(e.X, e.Y)))
                    {
                        viewInfo.SelectionInfo.ClearPressedInfo();
                        ee.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// A changed standard reloads the standards shown in both panels.
        /// </summary>
        private void standardHistoryControlForMD_StandardChanged(object sender, EventArgs e)
        {
            this.ReloadStandards();
        }

        /// <summary>
        /// Shows the selected standard's info, or clears the info panel when nothing is selected.
        /// </summary>
        private void standardHistoryControlForMD_StandardSelected(object sender, EventArgs e)
        {
            if (this.standardHistoryControlForMD.CurrentStandard != null)
            {
                this.standardizationInfoControlForMD.CurrentStandardInfo =
                    this.standardHistoryControlForMD.CurrentStandard.StandardInfo;
            }
            else
            {
                this.standardizationInfoControlForMD.CurrentStandardInfo = null;
            }
            this.standardizationInfoControlForMD.ReloadData();
        }

        /// <summary>
        /// Button visibility follows the matching tab. Reloading category data is optional because
        /// it refills the matcher's input.
        /// </summary>
        public void UpdateCategoryFilterForMiMatch(bool needToReloadData)
        {
            this.UpdateTopPanedButtonsVisibility(this.MatchingTypeTabControl.SelectedTabPageIndex != 0);

            if (needToReloadData)
            {
                this.ReloadDataForGalbeRelMatching();
            }
        }

        /// <summary>
        /// Returns true only when a project exists and has zero data sources, which is how
        /// AddDataSourcesButton_ItemClick detects an empty project.
        /// </summary>
        public bool IsProjectContainsAnyDataSource()
        {
            return this.Project != null && this.Project.DataSourceCount == 0;
        }

        /// <summary>
        /// Category data is reloaded only when the project had no data sources before the host
        /// handled the event and has some afterwards.
        /// </summary>
        private void AddDataSourcesButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            bool containsDataSourcesBefore = this.IsProjectContainsAnyDataSource();

            this.OnProjectChanged(Project);

            bool containsDataSourcesAfterInvoke = this.IsProjectContainsAnyDataSource();

            bool needReloadCategories = containsDataSourcesBefore && !containsDataSourcesAfterInvoke;
            this.UpdateCategoryFilterForMiMatch(needReloadCategories);
        }

        public List<Guid> SelectedStandards
        {
            get
            {
                return this.standardHistoryControlForMD.SelectedStandards;
            }
        }

        public Dictionary<Guid, StandardizationHistoryInfo> SelectedStandardsDescriptions
        {
            get
            {
                return this.standardHistoryControlForMD.SelectedStandardsDescriptions;
            }
        }

        /// <summary>
        /// Pushes an attribute-grid edit the grid has not yet committed into its row object, for
        /// use just before matching. Score and threshold text is parsed as a double and ignored
        /// when invalid, so "75" sets Score to 75. Booleans go to the required or ignore-empty
        /// flags by column name.
        /// </summary>
        public void RefreshEditingMatchingAttributeValue(GalbeRelMatcher miMatcher)
        {
            if (!this.editingFinished)
            {
                if (miMatcher != null && this.editingCellEventArgs != null)
                {
                    MatchingAttribute rowObject = this.AttributeSettingsGridView.GetRow(this.editingCellEventArgs.RowHandle) as MatchingAttribute;
                    if (rowObject != null)
                    {
                        string newValue = this.editingCellEventArgs.Value as string;
                        var isChecked = this.editingCellEventArgs.Value as bool?;
                        if (!string.IsNullOrEmpty(newValue))
                        {
                            if (this.editingCellEventArgs.Column.Name == "ColumnAttributeScore")
                            {
                                double parsedValue = 0;
                                if (BrivoRia.BusinessLayer.Helper.DoubleHelper.TryParse(newValue, out parsedValue))
                                {
                                    rowObject.Score = parsedValue;
                                }
                            }
                            else if (this.editingCellEventArgs.Column.Name == "ColumnAttributeTreshold")
                            {
                                double parsedValue = 0;
                                if (BrivoRia.BusinessLayer.Helper.DoubleHelper.TryParse(newValue, out parsedValue))
                                {
                                    rowObject.Treshold = parsedValue;
                                }
                            }
                        }

                        if (isChecked.HasValue)
                        {
                            if(this.editingCellEventArgs.Column.Name == "ColumnAttributeRequired")
                            {
                                rowObject.IsRequired = isChecked.Value;
                            }
                            else if (this.editingCellEventArgs.Column.Name == "ColumnAttributeIgnoreEmpty")
                            {
                                rowObject.IgnoreEmptyValues = isChecked.Value;
                            }
                        }
                    }
                }
            }
        }

        #region IControlHelp implementation
        public string TopicId
        {
            get
            {
                return "match-definition.html";
            }
        }
        #endregion

        /// <summary>
        /// A new category selection rebinds the whole control, which disables master fields outside
        /// those categories, and then refreshes the selection strip.
        /// </summary>
        private void ShowCategoryHierarhyFilter_SelectionChanged(object sender, DefinitionChangedEventArgs e)
        {
            this.SelectedCategoriesNames = e.SelectedCategoryNames;

            BindControls();
            RefreshGridSelectionControl();
        }

        /// <summary>
        /// The mapper's active definition must match the shown page before the grid refreshes and
        /// the selection strip reads it.
        /// </summary>
        private void RefreshGridSelectionControl()
        {
            if (Project != null && Project.FormatOutputFieldsMapper != null)
            {
                Project.FormatOutputFieldsMapper.SetActiveDefinition(ActiveDefinitionIndex);
                if (ActiveDefinitionGridView != null)
                {
                    ActiveDefinitionGridView.RefreshData();
                    gridSelectionControl.GridView = ActiveDefinitionGridView;
                    PrepareDisabledRowIndexes(gridSelectionControl.DisabledRowIndexes);
                }
            }
        }

        /// <summary>
        /// Refills the given set in place, so the selection control keeps its reference. It adds
        /// the row index of each "Data Source" and "Source Id" field, which cannot be selected.
        /// </summary>
        void PrepareDisabledRowIndexes(HashSet<int> disabledIndexes)
        {
            disabledIndexes.Clear();
            DMDataSource DS = Project.FormatOutputFieldsMapper.MasterDataSource;
            
            if (DS != null)
            {                
                int nRecords =DS.DataFormatter.OutputFieldsList.RecordCount;
                for (int idx = 0; idx < nRecords; idx++)
                {
                    var field = Project.FormatOutputFieldsMapper[idx];
                    if (field != null)
                    {
                        if (field.Name == "Data Source" ||
                            field.Name == "Source Id")
                        {
                            disabledIndexes.Add(idx);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like GetFieldNamesToRemove, but disables the master's out-of-category output fields
        /// directly instead of returning their names.
        /// </summary>
        private void RefreshAttributesList(List<string> definitionNames)
        {
            var masterDataSource = Project.GetMasterDataSource();
            if (masterDataSource == null)
            {
                return;
            }

            List<Field> removingFields = new List<Field>();
            List<Field> availableFields = new List<Field>();
            List<string> existingNameFields = new List<string>();
            List<string> newNameFields = new List<string>();

            // Without kept standard history, the master takes the OutputStandardId of the
            // project's last data source. With three sources that is Project[2]'s id.
            if (!OutputSettings.Current.KeepStandardHistory)
            {
                masterDataSource.OutputStandardId = this.Project.DataSourceCount > 0
                                                    ? this.Project[this.Project.DataSourceCount - 1].OutputStandardId
                                                    : Guid.Empty;
            }

            // The union of the output columns for every selected category found in the service's
            // mapping. Names absent from the mapping add nothing.
            using (IOutputColumnService outputColumnService = ServiceFactory.CreateOutputColumnService(true))
            {
                //get from db list of column names based on selected categories by user
                Dictionary<string, HashSet<string>> columnsByCategory = outputColumnService.GetStandardizationColumnsByCategory(masterDataSource.OutputStandardId);
                HashSet<string> columnNames = new HashSet<string>();
                foreach (string definitionName in definitionNames)
                {
                    if (columnsByCategory.ContainsKey(definitionName))
                        columnNames.UnionWith(columnsByCategory[definitionName]);
                }

                newNameFields.AddRange(columnNames);

            }//using

            //fill lists removingFields and existingNameFields
            //removingFields - fields to remove
            //existingNameFields - fields names, which won't be removed
            for (int i = 0; i < masterDataSource.DataFormatter.OutputFieldsList.RecordCount; i++)
            {
                // A field is marked for removal when it is outside that union, not a system field
                // and not an "Item Category" field. Fields inside the union are recorded as
                // existing.
                if (!newNameFields.Contains(masterDataSource.DataFormatter.OutputFieldsList[i].Name))
                {
                    if (!systemFields.Contains(masterDataSource.DataFormatter.OutputFieldsList[i].Name) &&
                        !(masterDataSource.DataFormatter.OutputFieldsList[i].Name.StartsWith(itemCategoryCaption)))
                    {
                        removingFields.Add(masterDataSource.DataFormatter.OutputFieldsList[i]);
                    }
                }
                else
                {
                    existingNameFields.Add(masterDataSource.DataFormatter.OutputFieldsList[i].Name);
                }
            }

            var dataFormatter = masterDataSource.DataFormatter;
            var fieldMapperList = dataFormatter.FieldFormatMappersList;
            //add or remove fields based on lists above
            foreach (string name in newNameFields)
            {
                if (!existingNameFields.Contains(name))
                {
                    var mapper = fieldMapperList[name];

                    Field fieldData;

                    if(mapper == null)
                    {
                        fieldData = new Field {Name = name};
                    }
                    else
                    {
                        fieldData = new CommonField(mapper);
                        ((CommonField) fieldData).InputData = dataFormatter.InputData;
                        fieldData.Name = dataFormatter != null
                                             ? DataFormatter.ChangeNameForOutputFieldIfNeeded(name)
                                             : name;
                    }

                    availableFields.Add(fieldData);
                }
            }

            // Fields are disabled by looking them up by name in the master's output list, not
            // removed from it.
            foreach (var field in removingFields)
            {
                Field dataSourceField = masterDataSource.DataFormatter.OutputFieldsList[field.Name];

                if (dataSourceField != null)
                    dataSourceField.Enabled = false;
            }

            this.columnNamesForSelectedCategories = newNameFields;
        }

        /// <summary>
        /// Returns the names of master output fields that lie outside the columns of the selected
        /// categories, skipping system and category fields. With selection ["Shoes"] mapping to
        /// {"Size", "Color"} and fields ["Item Name", "Size", "Weight", "Item Category 1"], the
        /// result is ["Weight"]. An empty selection returns every other field.
        /// </summary>
        private List<string> GetFieldNamesToRemove(List<string> definitionNames)
        {
            var fieldsToRemove = new List<string>();
            var masterDataSource = Project.GetMasterDataSource();
            if (masterDataSource == null)
            {
                return fieldsToRemove;
            }

            List<Field> removingFields = new List<Field>();
            List<Field> availableFields = new List<Field>();
            List<string> existingNameFields = new List<string>();
            List<string> newNameFields = new List<string>();

            // Same OutputStandardId update as in RefreshAttributesList. Calling this method can
            // change the master's standard id.
            if (!OutputSettings.Current.KeepStandardHistory)
            {
                masterDataSource.OutputStandardId = this.Project.DataSourceCount > 0
                                                    ? this.Project[this.Project.DataSourceCount - 1].OutputStandardId
                                                    : Guid.Empty;
            }

            using (IOutputColumnService outputColumnService = ServiceFactory.CreateOutputColumnService(true))
            {
                //get from db list of column names based on selected categories by user
                Dictionary<string, HashSet<string>> columnsByCategory = outputColumnService.GetStandardizationColumnsByCategory(masterDataSource.OutputStandardId);
                HashSet<string> columnNames = new HashSet<string>();
                // Only categories present in the service's mapping contribute columns. Duplicates
                // collapse in the HashSet.
                foreach (string definitionName in definitionNames)
                {
                    if (columnsByCategory.ContainsKey(definitionName))
                        columnNames.UnionWith(columnsByCategory[definitionName]);
                }

                newNameFields.AddRange(columnNames);

            }//using

            //fill lists removingFields and existingNameFields
            //removingFields - fields to remove
            //existingNameFields - fields names, which won't be removed
            for (int i = 0; i < masterDataSource.DataFormatter.OutputFieldsList.RecordCount; i++)
            {
                // Same three-way test: in the category columns, otherwise exempt by system name or
                // "Item Category" prefix, otherwise reported.
                if (!newNameFields.Contains(masterDataSource.DataFormatter.OutputFieldsList[i].Name))
                {
                    if (!systemFields.Contains(masterDataSource.DataFormatter.OutputFieldsList[i].Name) &&
                        !(masterDataSource.DataFormatter.OutputFieldsList[i].Name.StartsWith(itemCategoryCaption)))
                    {
                        removingFields.Add(masterDataSource.DataFormatter.OutputFieldsList[i]);
                    }
                }
                else
                {
                    existingNameFields.Add(masterDataSource.DataFormatter.OutputFieldsList[i].Name);
                }
            }

            var dataFormatter = masterDataSource.DataFormatter;
            var fieldMapperList = dataFormatter.FieldFormatMappersList;
            //add or remove fields based on lists above
            foreach (string name in newNameFields)
            {
                if (!existingNameFields.Contains(name))
                {
                    var mapper = fieldMapperList[name];

                    Field fieldData;

                    if (mapper == null)
                    {
                        fieldData = new Field { Name = name };
                    }
                    else
                    {
                        fieldData = new CommonField(mapper);
                        ((CommonField)fieldData).InputData = dataFormatter.InputData;
                        fieldData.Name = dataFormatter != null
                                             ? DataFormatter.ChangeNameForOutputFieldIfNeeded(name)
                                             : name;
                    }

                    availableFields.Add(fieldData);
                }
            }

            // Only names are returned. The master's fields themselves are not touched here.
            foreach (var field in removingFields)
            {
                fieldsToRemove.Add(field.Name);
            }

            this.columnNamesForSelectedCategories = newNameFields;

            return fieldsToRemove;
        }

        /// <summary>
        /// A page whose TabIndex is non-zero switches the bar to category-specific buttons.
        /// </summary>
        private void MatchingTypeTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            this.UpdateTopPanedButtonsVisibility(e.Page.TabIndex != 0);
        }

        private void CategorySelectorBarEdit_EditValueChanged(object sender, EventArgs e)
        {
            string selectedCategory = this.CategorySelectorBarEdit.EditValue as string;
            if (selectedCategory != null)
            {
                this.CategoryForGalbeRelMathcing = selectedCategory;
            }
        }

        /// <summary>
        /// Every committed attribute row is saved straight away for its own category.
        /// </summary>
        private void AttributeSettingsGridView_RowUpdated(object sender, RowObjectEventArgs e)
        {
            MatchingAttribute matchingItem = e.Row as MatchingAttribute;
            if (matchingItem != null)
            {
                using (IOutputColumnService service = ServiceFactory.CreateOutputColumnService(true))
                {
                    service.UpdateAttributesForCategory(matchingItem.CategoryName, new List<MatchingAttribute>() { matchingItem });
                }
            }
        }

        /// <summary>
        /// Marks an attribute edit as pending and keeps its arguments for
        /// RefreshEditingMatchingAttributeValue.
        /// </summary>
        private void AttributeSettingsGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            this.editingFinished = false;
            this.editingCellEventArgs = e;
        }

        /// <summary>
        /// Commit finished, so no pending edit remains to apply.
        /// </summary>
        private void AttributeSettingsGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            this.editingFinished = true;
        }
        #region repositoryItem events


        private void IsIgnoreEmptyValuesCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refuses to turn on ignore-empty for an attribute that is required.
        /// </summary>
        private void IsIgnoreEmptyValuesCheckEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            MatchingAttribute item = this.AttributeSettingsGridView.GetRow(this.AttributeSettingsGridView.FocusedRowHandle) as MatchingAttribute;
            if (item != null)
            {
                bool? newValue = e.NewValue as bool?;
                if (newValue != null && newValue.Value == true && item.IsRequired)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Turning on required clears ignore-empty in both the grid cell and the row object. With
        /// the handler above, these editors never leave both flags on.
        /// </summary>
        private void IsAttributeRequiredCheckEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            MatchingAttribute item = this.AttributeSettingsGridView.GetRow(this.AttributeSettingsGridView.FocusedRowHandle) as MatchingAttribute;
            if (item != null)
            {
                bool? newValue = e.NewValue as bool?;
                if (newValue != null && newValue.Value == true && item.IgnoreEmptyValues)
                {
                    this.AttributeSettingsGridView.SetRowCellValue(this.AttributeSettingsGridView.FocusedRowHandle,
                                                                   this.ColumnAttributeIgnoreEmpty, false);
                    item.IgnoreEmptyValues = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Copies score, threshold, required and ignore-empty from source to destination attributes
        /// that share a category and name. Where a key repeats within a list, only its first item
        /// takes part. Destination items without a source match stay unchanged.
        /// </summary>
        private void CopyMatchingAttributesFromSourceListToDestination(
            List<MatchingAttribute> source,
            List<MatchingAttribute> destination)
        {
            Dictionary<Tuple<string, string>, MatchingAttribute> sourceDictionary =
                new Dictionary<Tuple<string, string>, MatchingAttribute>();

            Dictionary<Tuple<string, string>, MatchingAttribute> destinationDictionary =
               new Dictionary<Tuple<string, string>, MatchingAttribute>();

            // Duplicate keys are skipped, so the first attribute with a given category and name is
            // kept.
            foreach (var item in source)
            {
                var key = new Tuple<string, string>(item.CategoryName, item.Name);
                if (sourceDictionary.ContainsKey(key) == false)
                {
                    sourceDictionary.Add(key, item);
                }
            }

            foreach (var item in destination)
            {
                var key = new Tuple<string, string>(item.CategoryName, item.Name);
                if (destinationDictionary.ContainsKey(key) == false)
                {
                    destinationDictionary.Add(key, item);
                }
            }

            // The destination dictionary holds the destination objects themselves, so the updates
            // reach the caller's list.
            foreach (var item in destinationDictionary)
            {
                if (sourceDictionary.ContainsKey(item.Key) == true)
                {
                    var sourceItem = sourceDictionary[item.Key];
                    var destinationItem = destinationDictionary[item.Key];

                    destinationItem.Score = sourceItem.Score;
                    destinationItem.Treshold = sourceItem.Treshold;
                    destinationItem.IsRequired = sourceItem.IsRequired;
                    destinationItem.IgnoreEmptyValues = sourceItem.IgnoreEmptyValues;
                }
            }
        }

        /// <summary>
        /// Needs a master data source and a matcher. It loads stored characteristics for the
        /// master's standard, copies them onto the matcher's current attributes, saves them per
        /// category, and rebinds the attribute grid.
        /// </summary>
        private void ImportAttributeCharacteristicsBarEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            DMDataSource dataSource = this.Project.GetMasterDataSource();
            if (dataSource != null && this.Project.MIMatcher != null)
            {
                using (IOutputColumnService service = ServiceFactory.CreateOutputColumnService(true))
                {
                    List<MatchingAttribute> attributesFromDb =
                        service.ImportAttributeCharacteristicsForMatching(dataSource.OutputStandardId);

                    // Flattens every category's attributes into one list of the same objects the
                    // matcher holds.
                    List<MatchingAttribute> currentSelectedAttributes =
                        this.Project.MIMatcher.MatchingCategories.Values.SelectMany(c => c.Attributes).ToList();

                    this.CopyMatchingAttributesFromSourceListToDestination(attributesFromDb, currentSelectedAttributes);

                    // Groups attributes by category so each category is saved with one service
                    // call.
                    Dictionary<string, List<MatchingAttribute>> categoriesDictionary =
                        new Dictionary<string, List<MatchingAttribute>>();
                    foreach (var attribute in currentSelectedAttributes)
                    {
                        if (categoriesDictionary.ContainsKey(attribute.CategoryName) == false)
                        {
                            categoriesDictionary.Add(attribute.CategoryName, new List<MatchingAttribute>());
                        }
                        categoriesDictionary[attribute.CategoryName].Add(attribute);
                    }

                    foreach (var item in categoriesDictionary)
                    {
                        service.UpdateAttributesForCategory(item.Key, item.Value);
                    }

                    // A new binder is built and the grid unbound first, so the updated values are
                    // shown.
                    var attributeBinder = new MatchingAttributesBinder(this.Project.MIMatcher);
                    this.AttributeSettingsGridControl.DataSource = null;
                    this.AttributeSettingsGridControl.DataSource = attributeBinder.MatchingAttributes; 
                }
            }

        }

        #region designer

        /// <summary>
        /// Disposes the component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires every static control. The fast bar ranges from 30 to 100 with 50 as
        /// default. The fuzzy bar has a maximum of 100 and defaults to 50. The auto-map bar ranges
        /// from 50 to 100 with 75 as default. The attribute grid is sorted by category, then
        /// product count descending, with score, count and required summaries per group.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchDefinitionControl));
            this.toolTipController = new ToolTipController();
            this.statsGroupControl = new GroupControl();
            this.statsGridControl = new GridControl();
            this.statsGridView = new XtraGridModified();
            this.fuzzyLevelGroupControl = new GroupControl();
            this.optionsPanelControl = new PanelControl();
            this.rightPanelControl = new PanelControl();
            this.labelControl4 = new LabelControl();
            this.slowLabelControl = new LabelControl();
            this.fastCandidateSpinEdit = new SpinEdit();
            this.fastCandidateLevelTrackBarControl = new TrackBarControl();
            this.mediumLabelControl = new LabelControl();
            this.fastLabelControl = new LabelControl();
            this.leftPanelControl = new PanelControl();
            this.labelControl1 = new LabelControl();
            this.leftFuzzyLabelControl = new LabelControl();
            this.fuzzySpinEdit = new SpinEdit();
            this.rightFuzzyLabelControl = new LabelControl();
            this.fuzyLevelTrackBarControl = new TrackBarControl();
            this.topPanelControl = new PanelControl();
            this.advancedCheckEdit = new CheckEdit();
            this.BarManager = new DevExpress.XtraBars.BarManager();
            this.bar1 = new Bar();
            this.MatchBarButton = new BarButtonItem();
            this.AutoTypeButtonItem = new BarButtonItem();
            this.AutoMapButtonItem = new BarButtonItem();
            this.MatchKeysButton = new BarButtonItem();
            this.AddDefinitionButton = new BarButtonItem();
            this.RemoveDefinitionButton = new BarButtonItem();
            this.AddDataSourcesButton = new BarButtonItem();
            this.RemoveDataSourceButton = new BarButtonItem();
            this.ImportAttributeCharacteristicsBarEdit = new BarButtonItem();
            this.CategorySelectorBarEdit = new BarEditItem();
            this.CategorySelectorComboBoxEdit = new RepositoryItemImageComboBox();
            this.bar3 = new Bar();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.dockManager1 = new DockManager();
            this.StandardHistoryPanel = new DockPanel();
            this.dockPanel1_Container = new ControlContainer();
            this.standardHistoryControlForMD = new StandardHistoryControlForMD();
            this.StandardInfoPanel = new DockPanel();
            this.controlContainer1 = new ControlContainer();
            this.standardizationInfoControlForMD = new StandardizationInfoControlForMD();
            this.dataSourceToRemoveEdit = new BarEditItem();
            this.dataSourceToRemoveComboBox = new RepositoryItemComboBox();
            this.gridView1 = new GridView();
            this.gridView2 = new GridView();
            this.gridView3 = new GridView();
            this.gridView4 = new GridView();
            this.MatchingTypeTabControl = new XtraTabControl();
            this.GardeLioMatchingTab = new XtraTabPage();
            this.splitContainerControl1 = new SplitContainerControl();
            this.DefinitionTabControl = new XtraTabControl();
            this.xtraTabPage3 = new XtraTabPage();
            this.definitionGridControl = new GridControl();
            this.definitionGridView = new XtraGridModified();
            this.gridSelectionControl = new GridSelectionControl();
            this.repositoryItemTrackBar1 = new RepositoryItemTrackBar();
            this.panelControl3 = new PanelControl();
            this.panelControl5 = new PanelControl();
            this.autoMapTrackBarControl = new TrackBarControl();
            this.panelControl4 = new PanelControl();
            this.ShowCategoryHierarhyFilter = new ShowCategoryHierarhyControl();
            this.panelControl1 = new PanelControl();
            this.panelControl2 = new PanelControl();
            this.customCheckEdit = new CheckEdit();
            this.indexModeCheckEdit = new CheckEdit();
            this.useMasterDataSetCheckEdit = new CheckEdit();
            this.taxonomyCheckEdit = new CheckEdit();
            this.findDuplicatesWithinDifferentTablesCheckEdit = new CheckEdit();
            this.excludeWhereNotAllColscheckEdit = new CheckEdit();
            this.GalbeRelMatchingTab = new XtraTabPage();
            this.AttributeSettingsGridControl = new GridControl();
            this.AttributeSettingsGridView = new GridView();
            this.ColumnAttributeCategory = new GridColumn();
            this.ColumnAttributeName = new GridColumn();
            this.ColumnAttributeProducts = new GridColumn();
            this.ColumnAttributeType = new GridColumn();
            this.AttributeTypeImageComboBox = new RepositoryItemImageComboBox();
            this.ColumnAttributeScore = new GridColumn();
            this.ColumnAttributeTreshold = new GridColumn();
            this.ColumnAttributeRequired = new GridColumn();
            this.IsAttributeRequiredCheckEdit = new RepositoryItemCheckEdit();
            this.ColumnAttributeIgnoreEmpty = new GridColumn();
            this.IsIgnoreEmptyValuesCheckEdit = new RepositoryItemCheckEdit();
            this.AttributeTypeComboBox = new RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.statsGroupControl)).BeginInit();
            this.statsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fuzzyLevelGroupControl)).BeginInit();
            this.fuzzyLevelGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionsPanelControl)).BeginInit();
            this.optionsPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanelControl)).BeginInit();
            this.rightPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fastCandidateSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fastCandidateLevelTrackBarControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fastCandidateLevelTrackBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelControl)).BeginInit();
            this.leftPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fuzzySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fuzyLevelTrackBarControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fuzyLevelTrackBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanelControl)).BeginInit();
            this.topPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategorySelectorComboBoxEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.StandardHistoryPanel.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.StandardInfoPanel.SuspendLayout();
            this.controlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceToRemoveComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MatchingTypeTabControl)).BeginInit();
            this.MatchingTypeTabControl.SuspendLayout();
            this.GardeLioMatchingTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DefinitionTabControl)).BeginInit();
            this.DefinitionTabControl.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.definitionGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.definitionGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoMapTrackBarControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoMapTrackBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexModeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useMasterDataSetCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxonomyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findDuplicatesWithinDifferentTablesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.excludeWhereNotAllColscheckEdit.Properties)).BeginInit();
            this.GalbeRelMatchingTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeSettingsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeSettingsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeTypeImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsAttributeRequiredCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsIgnoreEmptyValuesCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeTypeComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // statsGroupControl
            // 
            this.statsGroupControl.Controls.Add(this.statsGridControl);
            this.statsGroupControl.Dock = DockStyle.Fill;
            this.statsGroupControl.Location = new Point(0, 0);
            this.statsGroupControl.Name = "statsGroupControl";
            this.statsGroupControl.Size = new Size(733, 144);
            this.statsGroupControl.TabIndex = 6;
            this.statsGroupControl.Text = "Matching Statistics";
            // 
            // statsGridControl
            // 
            this.statsGridControl.Dock = DockStyle.Fill;
            this.statsGridControl.Location = new Point(2, 20);
            this.statsGridControl.MainView = this.statsGridView;
            this.statsGridControl.Name = "statsGridControl";
            this.statsGridControl.Size = new Size(729, 122);
            this.statsGridControl.TabIndex = 5;
            this.statsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.statsGridView});
            // 
            // statsGridView
            // 
            this.statsGridView.GridControl = this.statsGridControl;
            this.statsGridView.GridSelectionControl = null;
            this.statsGridView.Name = "statsGridView";
            this.statsGridView.OptionsCustomization.AllowGroup = false;
            this.statsGridView.OptionsCustomization.AllowSort = false;
            this.statsGridView.OptionsView.ColumnAutoWidth = false;
            this.statsGridView.OptionsView.ShowGroupPanel = false;
            // 
            // fuzzyLevelGroupControl
            // 
            this.fuzzyLevelGroupControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.fuzzyLevelGroupControl.Controls.Add(this.optionsPanelControl);
            this.fuzzyLevelGroupControl.Controls.Add(this.topPanelControl);
            this.fuzzyLevelGroupControl.Location = new Point(244, 7);
            this.fuzzyLevelGroupControl.Name = "fuzzyLevelGroupControl";
            this.fuzzyLevelGroupControl.Size = new Size(485, 125);
            this.fuzzyLevelGroupControl.TabIndex = 5;
            this.fuzzyLevelGroupControl.Text = "Fuzzy level";
            // 
            // optionsPanelControl
            // 
            this.optionsPanelControl.BorderStyle = BorderStyles.NoBorder;
            this.optionsPanelControl.Controls.Add(this.rightPanelControl);
            this.optionsPanelControl.Controls.Add(this.leftPanelControl);
            this.optionsPanelControl.Dock = DockStyle.Fill;
            this.optionsPanelControl.Location = new Point(2, 44);
            this.optionsPanelControl.Name = "optionsPanelControl";
            this.optionsPanelControl.Size = new Size(481, 79);
            this.optionsPanelControl.TabIndex = 10;
            // 
            // rightPanelControl
            // 
            this.rightPanelControl.BorderStyle = BorderStyles.NoBorder;
            this.rightPanelControl.Controls.Add(this.labelControl4);
            this.rightPanelControl.Controls.Add(this.slowLabelControl);
            this.rightPanelControl.Controls.Add(this.fastCandidateSpinEdit);
            this.rightPanelControl.Controls.Add(this.fastCandidateLevelTrackBarControl);
            this.rightPanelControl.Controls.Add(this.mediumLabelControl);
            this.rightPanelControl.Controls.Add(this.fastLabelControl);
            this.rightPanelControl.Dock = DockStyle.Fill;
            this.rightPanelControl.Location = new Point(240, 0);
            this.rightPanelControl.Name = "rightPanelControl";
            this.rightPanelControl.Size = new Size(241, 79);
            this.rightPanelControl.TabIndex = 8;
            this.rightPanelControl.Visible = false;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new Point(13, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(104, 13);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "Fast Algorithm  Level:";
            // 
            // slowLabelControl
            // 
            this.slowLabelControl.Location = new Point(13, 65);
            this.slowLabelControl.Name = "slowLabelControl";
            this.slowLabelControl.Size = new Size(22, 13);
            this.slowLabelControl.TabIndex = 4;
            this.slowLabelControl.Text = "Slow";
            // 
            // fastCandidateSpinEdit
            // 
            this.fastCandidateSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.fastCandidateSpinEdit.Location = new Point(162, 1);
            this.fastCandidateSpinEdit.Name = "fastCandidateSpinEdit";
            this.fastCandidateSpinEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.fastCandidateSpinEdit.Properties.IsFloatValue = false;
            this.fastCandidateSpinEdit.Properties.Mask.EditMask = "N00";
            this.fastCandidateSpinEdit.Size = new Size(60, 20);
            this.fastCandidateSpinEdit.TabIndex = 5;
            // 
            // fastCandidateLevelTrackBarControl
            // 
            this.fastCandidateLevelTrackBarControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.fastCandidateLevelTrackBarControl.EditValue = 50;
            this.fastCandidateLevelTrackBarControl.Location = new Point(3, 21);
            this.fastCandidateLevelTrackBarControl.Name = "fastCandidateLevelTrackBarControl";
            this.fastCandidateLevelTrackBarControl.Properties.Appearance.Options.UseFont = true;
            this.fastCandidateLevelTrackBarControl.Properties.Appearance.Options.UseTextOptions = true;
            this.fastCandidateLevelTrackBarControl.Properties.LargeChange = 10;
            this.fastCandidateLevelTrackBarControl.Properties.Maximum = 100;
            this.fastCandidateLevelTrackBarControl.Properties.Minimum = 30;
            this.fastCandidateLevelTrackBarControl.Properties.TickFrequency = 2;
            this.fastCandidateLevelTrackBarControl.Size = new Size(217, 45);
            this.fastCandidateLevelTrackBarControl.TabIndex = 3;
            this.fastCandidateLevelTrackBarControl.ToolTip = resources.GetString("fastCandidateLevelTrackBarControl.ToolTip");
            this.fastCandidateLevelTrackBarControl.Value = 50;
            // 
            // mediumLabelControl
            // 
            this.mediumLabelControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.mediumLabelControl.Location = new Point(121, 65);
            this.mediumLabelControl.Name = "mediumLabelControl";
            this.mediumLabelControl.Size = new Size(36, 13);
            this.mediumLabelControl.TabIndex = 4;
            this.mediumLabelControl.Text = "Medium";
            // 
            // fastLabelControl
            // 
            this.fastLabelControl.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.fastLabelControl.Location = new Point(191, 65);
            this.fastLabelControl.Name = "fastLabelControl";
            this.fastLabelControl.Size = new Size(21, 13);
            this.fastLabelControl.TabIndex = 4;
            this.fastLabelControl.Text = "Fast";
            // 
            // leftPanelControl
            // 
            this.leftPanelControl.BorderStyle = BorderStyles.NoBorder;
            this.leftPanelControl.Controls.Add(this.labelControl1);
            this.leftPanelControl.Controls.Add(this.leftFuzzyLabelControl);
            this.leftPanelControl.Controls.Add(this.fuzzySpinEdit);
            this.leftPanelControl.Controls.Add(this.rightFuzzyLabelControl);
            this.leftPanelControl.Controls.Add(this.fuzyLevelTrackBarControl);
            this.leftPanelControl.Dock = DockStyle.Left;
            this.leftPanelControl.Location = new Point(0, 0);
            this.leftPanelControl.Name = "leftPanelControl";
            this.leftPanelControl.Size = new Size(240, 79);
            this.leftPanelControl.TabIndex = 7;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(13, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(134, 13);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Minimum Match Percentage:";
            // 
            // leftFuzzyLabelControl
            // 
            this.leftFuzzyLabelControl.Location = new Point(13, 65);
            this.leftFuzzyLabelControl.Name = "leftFuzzyLabelControl";
            this.leftFuzzyLabelControl.Size = new Size(67, 13);
            this.leftFuzzyLabelControl.TabIndex = 4;
            this.leftFuzzyLabelControl.Text = "More Matches";
            // 
            // fuzzySpinEdit
            // 
            this.fuzzySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.fuzzySpinEdit.Location = new Point(166, 1);
            this.fuzzySpinEdit.Name = "fuzzySpinEdit";
            this.fuzzySpinEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.fuzzySpinEdit.Properties.IsFloatValue = false;
            this.fuzzySpinEdit.Properties.Mask.EditMask = "N00";
            this.fuzzySpinEdit.Size = new Size(60, 20);
            this.fuzzySpinEdit.TabIndex = 5;
            // 
            // rightFuzzyLabelControl
            // 
            this.rightFuzzyLabelControl.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.rightFuzzyLabelControl.Location = new Point(169, 65);
            this.rightFuzzyLabelControl.Name = "rightFuzzyLabelControl";
            this.rightFuzzyLabelControl.Size = new Size(64, 13);
            this.rightFuzzyLabelControl.TabIndex = 4;
            this.rightFuzzyLabelControl.Text = "Less Matches";
            // 
            // fuzyLevelTrackBarControl
            // 
            this.fuzyLevelTrackBarControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.fuzyLevelTrackBarControl.EditValue = 50;
            this.fuzyLevelTrackBarControl.Location = new Point(3, 21);
            this.fuzyLevelTrackBarControl.Name = "fuzyLevelTrackBarControl";
            this.fuzyLevelTrackBarControl.Properties.Appearance.Options.UseFont = true;
            this.fuzyLevelTrackBarControl.Properties.Appearance.Options.UseTextOptions = true;
            this.fuzyLevelTrackBarControl.Properties.LargeChange = 10;
            this.fuzyLevelTrackBarControl.Properties.Maximum = 100;
            this.fuzyLevelTrackBarControl.Properties.TickFrequency = 2;
            this.fuzyLevelTrackBarControl.Size = new Size(234, 45);
            this.fuzyLevelTrackBarControl.TabIndex = 3;
            this.fuzyLevelTrackBarControl.ToolTip = "Used for fuzzy matching";
            this.fuzyLevelTrackBarControl.Value = 50;
            // 
            // topPanelControl
            // 
            this.topPanelControl.Controls.Add(this.advancedCheckEdit);
            this.topPanelControl.Dock = DockStyle.Top;
            this.topPanelControl.Location = new Point(2, 20);
            this.topPanelControl.Name = "topPanelControl";
            this.topPanelControl.Size = new Size(481, 24);
            this.topPanelControl.TabIndex = 12;
            // 
            // advancedCheckEdit
            // 
            this.advancedCheckEdit.Dock = DockStyle.Left;
            this.advancedCheckEdit.Location = new Point(2, 2);
            this.advancedCheckEdit.Name = "advancedCheckEdit";
            this.advancedCheckEdit.Properties.Caption = "Show advanced options";
            this.advancedCheckEdit.Size = new Size(235, 20);
            this.advancedCheckEdit.TabIndex = 9;
            this.advancedCheckEdit.CheckedChanged += new EventHandler(this.advancedCheckEdit_CheckedChanged);
            // 
            // BarManager
            // 
            this.BarManager.Bars.AddRange(new Bar[] {
            this.bar1,
            this.bar3});
            this.BarManager.DockControls.Add(this.barDockControlTop);
            this.BarManager.DockControls.Add(this.barDockControlBottom);
            this.BarManager.DockControls.Add(this.barDockControlLeft);
            this.BarManager.DockControls.Add(this.barDockControlRight);
            this.BarManager.DockManager = this.dockManager1;
            this.BarManager.Form = this;
            this.BarManager.Items.AddRange(new BarItem[] {
            this.MatchBarButton,
            this.AutoTypeButtonItem,
            this.AutoMapButtonItem,
            this.MatchKeysButton,
            this.AddDefinitionButton,
            this.RemoveDefinitionButton,
            this.RemoveDataSourceButton,
            this.dataSourceToRemoveEdit,
            this.AddDataSourcesButton,
            this.CategorySelectorBarEdit,
            this.ImportAttributeCharacteristicsBarEdit});
            this.BarManager.MaxItemId = 11;
            this.BarManager.RepositoryItems.AddRange(new RepositoryItem[] {
            this.dataSourceToRemoveComboBox,
            this.CategorySelectorComboBoxEdit});
            this.BarManager.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.FloatLocation = new Point(303, 104);
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.MatchBarButton),
            new LinkPersistInfo(this.AutoTypeButtonItem, true),
            new LinkPersistInfo(this.AutoMapButtonItem),
            new LinkPersistInfo(this.MatchKeysButton),
            new LinkPersistInfo(this.AddDefinitionButton, true),
            new LinkPersistInfo(this.RemoveDefinitionButton),
            new LinkPersistInfo(this.AddDataSourcesButton, true),
            new LinkPersistInfo(this.RemoveDataSourceButton),
            new LinkPersistInfo(this.ImportAttributeCharacteristicsBarEdit, true),
            new LinkPersistInfo(this.CategorySelectorBarEdit, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // MatchBarButton
            // 
            this.MatchBarButton.Caption = "Match";
            this.MatchBarButton.Glyph = GardeLio.DataMatch.Properties.Resources.configure_32_321;
            this.MatchBarButton.Id = 0;
            this.MatchBarButton.Name = "MatchBarButton";
            this.MatchBarButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.MatchBarButton.ItemClick += new ItemClickEventHandler(this.MatchBarButton_ItemClick);
            // 
            // AutoTypeButtonItem
            // 
            this.AutoTypeButtonItem.Caption = "Auto Type";
            this.AutoTypeButtonItem.Glyph = GardeLio.DataMatch.Properties.Resources.contentautoarrange_32x32_green1;
            this.AutoTypeButtonItem.Id = 1;
            this.AutoTypeButtonItem.Name = "AutoTypeButtonItem";
            this.AutoTypeButtonItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.AutoTypeButtonItem.ItemClick += new ItemClickEventHandler(this.AutoTypeButtonItem_ItemClick);
            // 
            // AutoMapButtonItem
            // 
            this.AutoMapButtonItem.Caption = "Auto Map";
            this.AutoMapButtonItem.Glyph = GardeLio.DataMatch.Properties.Resources.group_32x32_green2;
            this.AutoMapButtonItem.Id = 2;
            this.AutoMapButtonItem.Name = "AutoMapButtonItem";
            this.AutoMapButtonItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.AutoMapButtonItem.ItemClick += new ItemClickEventHandler(this.AutoMapButtonItem_ItemClick);
            // 
            // MatchKeysButton
            // 
            this.MatchKeysButton.Caption = "Match Keys";
            this.MatchKeysButton.Glyph = GardeLio.DataMatch.Properties.Resources.wizard_32x32;
            this.MatchKeysButton.Id = 3;
            this.MatchKeysButton.Name = "MatchKeysButton";
            this.MatchKeysButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.MatchKeysButton.ItemClick += new ItemClickEventHandler(this.MatchKeysButton_ItemClick);
            // 
            // AddDefinitionButton
            // 
            this.AddDefinitionButton.Caption = "Add Definition";
            this.AddDefinitionButton.Glyph = GardeLio.DataMatch.Properties.Resources.add2;
            this.AddDefinitionButton.Id = 4;
            this.AddDefinitionButton.Name = "AddDefinitionButton";
            this.AddDefinitionButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.AddDefinitionButton.ItemClick += new ItemClickEventHandler(this.AddDefinitionButton_ItemClick);
            // 
            // RemoveDefinitionButton
            // 
            this.RemoveDefinitionButton.Caption = "Remove Definition";
            this.RemoveDefinitionButton.Glyph = GardeLio.DataMatch.Properties.Resources.substract2;
            this.RemoveDefinitionButton.Id = 5;
            this.RemoveDefinitionButton.Name = "RemoveDefinitionButton";
            this.RemoveDefinitionButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.RemoveDefinitionButton.ItemClick += new ItemClickEventHandler(this.RemoveDefinitionButton_ItemClick);
            // 
            // AddDataSourcesButton
            // 
            this.AddDataSourcesButton.Caption = "Add Data Sources";
            this.AddDataSourcesButton.Glyph = GardeLio.DataMatch.Properties.Resources.add2;
            this.AddDataSourcesButton.Id = 8;
            this.AddDataSourcesButton.Name = "AddDataSourcesButton";
            this.AddDataSourcesButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.AddDataSourcesButton.ItemClick += new ItemClickEventHandler(this.AddDataSourcesButton_ItemClick);
            // 
            // RemoveDataSourceButton
            // 
            this.RemoveDataSourceButton.Caption = "Remove Datasource";
            this.RemoveDataSourceButton.Glyph = GardeLio.DataMatch.Properties.Resources.delete;
            this.RemoveDataSourceButton.Id = 6;
            this.RemoveDataSourceButton.Name = "RemoveDataSourceButton";
            this.RemoveDataSourceButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.RemoveDataSourceButton.ItemClick += new ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // ImportAttributeCharacteristicsBarEdit
            // 
            this.ImportAttributeCharacteristicsBarEdit.Caption = "Import Attribute Characteristics";
            this.ImportAttributeCharacteristicsBarEdit.Glyph = GardeLio.DataMatch.Properties.Resources.forward_32x32;
            this.ImportAttributeCharacteristicsBarEdit.Id = 10;
            this.ImportAttributeCharacteristicsBarEdit.Name = "ImportAttributeCharacteristicsBarEdit";
            this.ImportAttributeCharacteristicsBarEdit.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.ImportAttributeCharacteristicsBarEdit.ItemClick += new ItemClickEventHandler(this.ImportAttributeCharacteristicsBarEdit_ItemClick);
            // 
            // CategorySelectorBarEdit
            // 
            this.CategorySelectorBarEdit.Caption = "Select Category:";
            this.CategorySelectorBarEdit.Edit = this.CategorySelectorComboBoxEdit;
            this.CategorySelectorBarEdit.EditWidth = 162;
            this.CategorySelectorBarEdit.Id = 9;
            this.CategorySelectorBarEdit.Name = "CategorySelectorBarEdit";
            this.CategorySelectorBarEdit.PaintStyle = BarItemPaintStyle.Caption;
            this.CategorySelectorBarEdit.EditValueChanged += new EventHandler(this.CategorySelectorBarEdit_EditValueChanged);
            // 
            // CategorySelectorComboBoxEdit
            // 
            this.CategorySelectorComboBoxEdit.AutoHeight = false;
            this.CategorySelectorComboBoxEdit.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.CategorySelectorComboBoxEdit.Name = "CategorySelectorComboBoxEdit";
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(1216, 47);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 638);
            this.barDockControlBottom.Size = new Size(1216, 23);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 47);
            this.barDockControlLeft.Size = new Size(0, 591);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(1216, 47);
            this.barDockControlRight.Size = new Size(0, 591);
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.MenuManager = this.BarManager;
            this.dockManager1.RootPanels.AddRange(new DockPanel[] {
            this.StandardHistoryPanel,
            this.StandardInfoPanel});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane"});
            // 
            // StandardHistoryPanel
            // 
            this.StandardHistoryPanel.Controls.Add(this.dockPanel1_Container);
            this.StandardHistoryPanel.Dock = DockingStyle.Right;
            this.StandardHistoryPanel.ID = new Guid("d610270d-d396-4995-b722-d4e724585f68");
            this.StandardHistoryPanel.Location = new Point(974, 47);
            this.StandardHistoryPanel.Name = "StandardHistoryPanel";
            this.StandardHistoryPanel.Options.AllowDockAsTabbedDocument = false;
            this.StandardHistoryPanel.Options.AllowDockBottom = false;
            this.StandardHistoryPanel.Options.AllowDockFill = false;
            this.StandardHistoryPanel.Options.AllowDockTop = false;
            this.StandardHistoryPanel.Options.AllowFloating = false;
            this.StandardHistoryPanel.Options.FloatOnDblClick = false;
            this.StandardHistoryPanel.Options.ShowCloseButton = false;
            this.StandardHistoryPanel.Options.ShowMaximizeButton = false;
            this.StandardHistoryPanel.OriginalSize = new Size(242, 200);
            this.StandardHistoryPanel.Size = new Size(242, 591);
            this.StandardHistoryPanel.Text = "Standardization History";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.standardHistoryControlForMD);
            this.dockPanel1_Container.Location = new Point(5, 23);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new Size(233, 564);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // standardHistoryControlForMD
            // 
            this.standardHistoryControlForMD.Dock = DockStyle.Fill;
            this.standardHistoryControlForMD.LoadedStandardId = null;
            this.standardHistoryControlForMD.LoadLastStandardization = false;
            this.standardHistoryControlForMD.Location = new Point(0, 0);
            this.standardHistoryControlForMD.Name = "standardHistoryControlForMD";
            this.standardHistoryControlForMD.Size = new Size(233, 564);
            this.standardHistoryControlForMD.TabIndex = 0;
            this.standardHistoryControlForMD.StandardChanged += new EventHandler(this.standardHistoryControlForMD_StandardChanged);
            this.standardHistoryControlForMD.StandardSelected += new EventHandler(this.standardHistoryControlForMD_StandardSelected);
            // 
            // StandardInfoPanel
            // 
            this.StandardInfoPanel.Controls.Add(this.controlContainer1);
            this.StandardInfoPanel.Dock = DockingStyle.Right;
            this.StandardInfoPanel.ID = new Guid("e4aee74b-1f8c-42fc-b49d-a1edc708bef9");
            this.StandardInfoPanel.Location = new Point(739, 47);
            this.StandardInfoPanel.Name = "StandardInfoPanel";
            this.StandardInfoPanel.OriginalSize = new Size(235, 200);
            this.StandardInfoPanel.Size = new Size(235, 591);
            this.StandardInfoPanel.Text = "Standard Info";
            // 
            // controlContainer1
            // 
            this.controlContainer1.Controls.Add(this.standardizationInfoControlForMD);
            this.controlContainer1.Location = new Point(5, 23);
            this.controlContainer1.Name = "controlContainer1";
            this.controlContainer1.Size = new Size(226, 564);
            this.controlContainer1.TabIndex = 0;
            // 
            // standardizationInfoControlForMD
            // 
            this.standardizationInfoControlForMD.CurrentStandardInfo = null;
            this.standardizationInfoControlForMD.Dock = DockStyle.Fill;
            this.standardizationInfoControlForMD.Location = new Point(0, 0);
            this.standardizationInfoControlForMD.Name = "standardizationInfoControlForMD";
            this.standardizationInfoControlForMD.Size = new Size(226, 564);
            this.standardizationInfoControlForMD.TabIndex = 0;
            // 
            // dataSourceToRemoveEdit
            // 
            this.dataSourceToRemoveEdit.Caption = "dataSourceToRemoveEdit";
            this.dataSourceToRemoveEdit.Edit = this.dataSourceToRemoveComboBox;
            this.dataSourceToRemoveEdit.Id = 7;
            this.dataSourceToRemoveEdit.Name = "dataSourceToRemoveEdit";
            // 
            // dataSourceToRemoveComboBox
            // 
            this.dataSourceToRemoveComboBox.AutoHeight = false;
            this.dataSourceToRemoveComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.dataSourceToRemoveComboBox.Name = "dataSourceToRemoveComboBox";
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // gridView2
            // 
            this.gridView2.Name = "gridView2";
            // 
            // gridView3
            // 
            this.gridView3.Name = "gridView3";
            // 
            // gridView4
            // 
            this.gridView4.Name = "gridView4";
            // 
            // MatchingTypeTabControl
            // 
            this.MatchingTypeTabControl.Dock = DockStyle.Fill;
            this.MatchingTypeTabControl.Location = new Point(0, 47);
            this.MatchingTypeTabControl.Name = "MatchingTypeTabControl";
            this.MatchingTypeTabControl.SelectedTabPage = this.GardeLioMatchingTab;
            this.MatchingTypeTabControl.Size = new Size(739, 591);
            this.MatchingTypeTabControl.TabIndex = 14;
            this.MatchingTypeTabControl.TabPages.AddRange(new XtraTabPage[] {
            this.GardeLioMatchingTab,
            this.GalbeRelMatchingTab});
            this.MatchingTypeTabControl.SelectedPageChanged += new TabPageChangedEventHandler(this.MatchingTypeTabControl_SelectedPageChanged);
            // 
            // GardeLioMatchingTab
            // 
            this.GardeLioMatchingTab.Controls.Add(this.splitContainerControl1);
            this.GardeLioMatchingTab.Controls.Add(this.panelControl1);
            this.GardeLioMatchingTab.Name = "GardeLioMatchingTab";
            this.GardeLioMatchingTab.Size = new Size(733, 563);
            this.GardeLioMatchingTab.Text = "General Matching";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = SplitFixedPanel.None;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new Point(0, 135);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.DefinitionTabControl);
            this.splitContainerControl1.Panel1.Controls.Add(this.gridSelectionControl);
            this.splitContainerControl1.Panel1.Controls.Add(this.panelControl3);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.statsGroupControl);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new Size(733, 428);
            this.splitContainerControl1.SplitterPosition = 279;
            this.splitContainerControl1.TabIndex = 9;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // DefinitionTabControl
            // 
            this.DefinitionTabControl.Dock = DockStyle.Fill;
            this.DefinitionTabControl.Location = new Point(0, 28);
            this.DefinitionTabControl.Name = "DefinitionTabControl";
            this.DefinitionTabControl.SelectedTabPage = this.xtraTabPage3;
            this.DefinitionTabControl.Size = new Size(733, 226);
            this.DefinitionTabControl.TabIndex = 7;
            this.DefinitionTabControl.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPage3});
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.definitionGridControl);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new Size(727, 198);
            this.xtraTabPage3.Text = "Match Definition 1";
            // 
            // definitionGridControl
            // 
            this.definitionGridControl.Cursor = Cursors.Default;
            this.definitionGridControl.Dock = DockStyle.Fill;
            this.definitionGridControl.Location = new Point(0, 0);
            this.definitionGridControl.MainView = this.definitionGridView;
            this.definitionGridControl.Name = "definitionGridControl";
            this.definitionGridControl.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemTrackBar1});
            this.definitionGridControl.Size = new Size(727, 198);
            this.definitionGridControl.TabIndex = 4;
            this.definitionGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.definitionGridView});
            // 
            // definitionGridView
            // 
            this.definitionGridView.GridControl = this.definitionGridControl;
            this.definitionGridView.GridSelectionControl = this.gridSelectionControl;
            this.definitionGridView.Name = "definitionGridView";
            this.definitionGridView.OptionsSelection.MultiSelect = true;
            this.definitionGridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            this.definitionGridView.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DefaultBoolean.True;
            this.definitionGridView.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DefaultBoolean.True;
            // 
            // gridSelectionControl
            // 
            this.gridSelectionControl.ColumnsMapper = ((List<int>)(resources.GetObject("gridSelectionControl.ColumnsMapper")));
            this.gridSelectionControl.Dock = DockStyle.Bottom;
            this.gridSelectionControl.GridView = this.definitionGridView;
            this.gridSelectionControl.Location = new Point(0, 254);
            this.gridSelectionControl.Name = "gridSelectionControl";
            this.gridSelectionControl.Size = new Size(733, 25);
            this.gridSelectionControl.TabIndex = 5;
            // 
            // repositoryItemTrackBar1
            // 
            this.repositoryItemTrackBar1.Name = "repositoryItemTrackBar1";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.panelControl5);
            this.panelControl3.Controls.Add(this.panelControl4);
            this.panelControl3.Dock = DockStyle.Top;
            this.panelControl3.Location = new Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new Size(733, 28);
            this.panelControl3.TabIndex = 8;
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.autoMapTrackBarControl);
            this.panelControl5.Dock = DockStyle.Fill;
            this.panelControl5.Location = new Point(400, 2);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new Size(331, 24);
            this.panelControl5.TabIndex = 12;
            // 
            // autoMapTrackBarControl
            // 
            this.autoMapTrackBarControl.Dock = DockStyle.Fill;
            this.autoMapTrackBarControl.EditValue = 75;
            this.autoMapTrackBarControl.Location = new Point(2, 2);
            this.autoMapTrackBarControl.Name = "autoMapTrackBarControl";
            this.autoMapTrackBarControl.Properties.Appearance.Options.UseFont = true;
            this.autoMapTrackBarControl.Properties.Appearance.Options.UseTextOptions = true;
            this.autoMapTrackBarControl.Properties.AutoSize = false;
            this.autoMapTrackBarControl.Properties.LargeChange = 10;
            this.autoMapTrackBarControl.Properties.Maximum = 100;
            this.autoMapTrackBarControl.Properties.Minimum = 50;
            this.autoMapTrackBarControl.Properties.TickFrequency = 2;
            this.autoMapTrackBarControl.Size = new Size(327, 20);
            this.autoMapTrackBarControl.TabIndex = 11;
            this.autoMapTrackBarControl.ToolTip = "Level for Auto Map based on names similarity";
            this.autoMapTrackBarControl.Value = 75;
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.ShowCategoryHierarhyFilter);
            this.panelControl4.Dock = DockStyle.Left;
            this.panelControl4.Location = new Point(2, 2);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new Size(398, 24);
            this.panelControl4.TabIndex = 11;
            // 
            // ShowCategoryHierarhyFilter
            // 
            this.ShowCategoryHierarhyFilter.DataSource = null;
            this.ShowCategoryHierarhyFilter.Dock = DockStyle.Fill;
            this.ShowCategoryHierarhyFilter.Location = new Point(2, 2);
            this.ShowCategoryHierarhyFilter.Name = "ShowCategoryHierarhyFilter";
            this.ShowCategoryHierarhyFilter.ShowCheckBoxes = false;
            this.ShowCategoryHierarhyFilter.Size = new Size(394, 20);
            this.ShowCategoryHierarhyFilter.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.fuzzyLevelGroupControl);
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Location = new Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(733, 135);
            this.panelControl1.TabIndex = 8;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.customCheckEdit);
            this.panelControl2.Controls.Add(this.indexModeCheckEdit);
            this.panelControl2.Controls.Add(this.useMasterDataSetCheckEdit);
            this.panelControl2.Controls.Add(this.taxonomyCheckEdit);
            this.panelControl2.Controls.Add(this.findDuplicatesWithinDifferentTablesCheckEdit);
            this.panelControl2.Controls.Add(this.excludeWhereNotAllColscheckEdit);
            this.panelControl2.Location = new Point(3, 7);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(239, 125);
            this.panelControl2.TabIndex = 9;
            // 
            // customCheckEdit
            // 
            this.customCheckEdit.Dock = DockStyle.Top;
            this.customCheckEdit.Location = new Point(2, 113);
            this.customCheckEdit.Name = "customCheckEdit";
            this.customCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.customCheckEdit.Properties.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.customCheckEdit.Properties.AutoHeight = false;
            this.customCheckEdit.Properties.Caption = "...";
            this.customCheckEdit.Size = new Size(235, 17);
            this.customCheckEdit.TabIndex = 6;
            this.customCheckEdit.ToolTip = "Check to find matches only between tables. Ignore duplicates within tables.";
            this.customCheckEdit.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // indexModeCheckEdit
            // 
            this.indexModeCheckEdit.Dock = DockStyle.Top;
            this.indexModeCheckEdit.Location = new Point(2, 96);
            this.indexModeCheckEdit.Name = "indexModeCheckEdit";
            this.indexModeCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.indexModeCheckEdit.Properties.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.indexModeCheckEdit.Properties.AutoHeight = false;
            this.indexModeCheckEdit.Properties.Caption = "Low memory mode (slower)";
            this.indexModeCheckEdit.Size = new Size(235, 17);
            this.indexModeCheckEdit.TabIndex = 6;
            this.indexModeCheckEdit.ToolTip = "Check to find matches only between tables. Ignore duplicates within tables.";
            this.indexModeCheckEdit.ToolTipIconType = ToolTipIconType.Hand;
            this.indexModeCheckEdit.Visible = false;
            // 
            // useMasterDataSetCheckEdit
            // 
            this.useMasterDataSetCheckEdit.Dock = DockStyle.Top;
            this.useMasterDataSetCheckEdit.Location = new Point(2, 66);
            this.useMasterDataSetCheckEdit.Name = "useMasterDataSetCheckEdit";
            this.useMasterDataSetCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.useMasterDataSetCheckEdit.Properties.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.useMasterDataSetCheckEdit.Properties.Caption = "Master record can be choosen only from the project's master data source";
            this.useMasterDataSetCheckEdit.Size = new Size(235, 30);
            this.useMasterDataSetCheckEdit.TabIndex = 8;
            this.useMasterDataSetCheckEdit.Visible = false;
            // 
            // taxonomyCheckEdit
            // 
            this.taxonomyCheckEdit.Dock = DockStyle.Top;
            this.taxonomyCheckEdit.Location = new Point(2, 49);
            this.taxonomyCheckEdit.Name = "taxonomyCheckEdit";
            this.taxonomyCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.taxonomyCheckEdit.Properties.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.taxonomyCheckEdit.Properties.AutoHeight = false;
            this.taxonomyCheckEdit.Properties.Caption = "Match Taxonomy";
            this.taxonomyCheckEdit.Size = new Size(235, 17);
            this.taxonomyCheckEdit.TabIndex = 7;
            this.taxonomyCheckEdit.ToolTip = "Check to find matches only between tables. Ignore duplicates within tables.";
            this.taxonomyCheckEdit.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // findDuplicatesWithinDifferentTablesCheckEdit
            // 
            this.findDuplicatesWithinDifferentTablesCheckEdit.Dock = DockStyle.Top;
            this.findDuplicatesWithinDifferentTablesCheckEdit.Location = new Point(2, 32);
            this.findDuplicatesWithinDifferentTablesCheckEdit.Name = "findDuplicatesWithinDifferentTablesCheckEdit";
            this.findDuplicatesWithinDifferentTablesCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.findDuplicatesWithinDifferentTablesCheckEdit.Properties.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.findDuplicatesWithinDifferentTablesCheckEdit.Properties.AutoHeight = false;
            this.findDuplicatesWithinDifferentTablesCheckEdit.Properties.Caption = "Find matches between tables only";
            this.findDuplicatesWithinDifferentTablesCheckEdit.Size = new Size(235, 17);
            this.findDuplicatesWithinDifferentTablesCheckEdit.TabIndex = 6;
            this.findDuplicatesWithinDifferentTablesCheckEdit.ToolTip = "Check to find matches only between tables. Ignore duplicates within tables.";
            this.findDuplicatesWithinDifferentTablesCheckEdit.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // excludeWhereNotAllColscheckEdit
            // 
            this.excludeWhereNotAllColscheckEdit.Dock = DockStyle.Top;
            this.excludeWhereNotAllColscheckEdit.Location = new Point(2, 2);
            this.excludeWhereNotAllColscheckEdit.Name = "excludeWhereNotAllColscheckEdit";
            this.excludeWhereNotAllColscheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.excludeWhereNotAllColscheckEdit.Properties.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.excludeWhereNotAllColscheckEdit.Properties.AutoHeight = false;
            this.excludeWhereNotAllColscheckEdit.Properties.Caption = "Exclude records where any field has   match = 0 (recommended)";
            this.excludeWhereNotAllColscheckEdit.Size = new Size(235, 30);
            this.excludeWhereNotAllColscheckEdit.TabIndex = 6;
            this.excludeWhereNotAllColscheckEdit.ToolTip = "Check to exclude records with 0% match an any individual field";
            this.excludeWhereNotAllColscheckEdit.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // GalbeRelMatchingTab
            // 
            this.GalbeRelMatchingTab.Controls.Add(this.AttributeSettingsGridControl);
            this.GalbeRelMatchingTab.Name = "GalbeRelMatchingTab";
            this.GalbeRelMatchingTab.Size = new Size(733, 563);
            this.GalbeRelMatchingTab.Text = "Category Specific Matching";
            // 
            // AttributeSettingsGridControl
            // 
            this.AttributeSettingsGridControl.Cursor = Cursors.Default;
            this.AttributeSettingsGridControl.Dock = DockStyle.Fill;
            this.AttributeSettingsGridControl.Location = new Point(0, 0);
            this.AttributeSettingsGridControl.MainView = this.AttributeSettingsGridView;
            this.AttributeSettingsGridControl.MenuManager = this.BarManager;
            this.AttributeSettingsGridControl.Name = "AttributeSettingsGridControl";
            this.AttributeSettingsGridControl.RepositoryItems.AddRange(new RepositoryItem[] {
            this.AttributeTypeComboBox,
            this.AttributeTypeImageComboBox,
            this.IsAttributeRequiredCheckEdit,
            this.IsIgnoreEmptyValuesCheckEdit});
            this.AttributeSettingsGridControl.Size = new Size(733, 563);
            this.AttributeSettingsGridControl.TabIndex = 0;
            this.AttributeSettingsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.AttributeSettingsGridView});
            // 
            // AttributeSettingsGridView
            // 
            this.AttributeSettingsGridView.Columns.AddRange(new GridColumn[] {
            this.ColumnAttributeCategory,
            this.ColumnAttributeName,
            this.ColumnAttributeProducts,
            this.ColumnAttributeType,
            this.ColumnAttributeScore,
            this.ColumnAttributeTreshold,
            this.ColumnAttributeRequired,
            this.ColumnAttributeIgnoreEmpty});
            this.AttributeSettingsGridView.GridControl = this.AttributeSettingsGridControl;
            this.AttributeSettingsGridView.GroupCount = 1;
            this.AttributeSettingsGridView.GroupSummary.AddRange(new GridSummaryItem[] {
            new GridGroupSummaryItem(SummaryItemType.Sum, "Score", null, "(Total Score = {0}"),
            new GridGroupSummaryItem(SummaryItemType.Count, "Name", null, "Attributes = {0}"),
            new GridGroupSummaryItem(SummaryItemType.Sum, "IsRequired", null, "Required Attributes = {0})")});
            this.AttributeSettingsGridView.Name = "AttributeSettingsGridView";
            this.AttributeSettingsGridView.OptionsView.ShowGroupPanel = false;
            this.AttributeSettingsGridView.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.ColumnAttributeCategory, ColumnSortOrder.Ascending),
            new GridColumnSortInfo(this.ColumnAttributeProducts, ColumnSortOrder.Descending)});
            this.AttributeSettingsGridView.CellValueChanged += new CellValueChangedEventHandler(this.AttributeSettingsGridView_CellValueChanged);
            this.AttributeSettingsGridView.CellValueChanging += new CellValueChangedEventHandler(this.AttributeSettingsGridView_CellValueChanging);
            this.AttributeSettingsGridView.RowUpdated += new RowObjectEventHandler(this.AttributeSettingsGridView_RowUpdated);
            // 
            // ColumnAttributeCategory
            // 
            this.ColumnAttributeCategory.Caption = "Category";
            this.ColumnAttributeCategory.FieldName = "CategoryName";
            this.ColumnAttributeCategory.Name = "ColumnAttributeCategory";
            this.ColumnAttributeCategory.Visible = true;
            this.ColumnAttributeCategory.VisibleIndex = 0;
            // 
            // ColumnAttributeName
            // 
            this.ColumnAttributeName.Caption = "Attribute Name";
            this.ColumnAttributeName.FieldName = "Name";
            this.ColumnAttributeName.Name = "ColumnAttributeName";
            this.ColumnAttributeName.OptionsColumn.AllowEdit = false;
            this.ColumnAttributeName.OptionsColumn.ReadOnly = true;
            this.ColumnAttributeName.Visible = true;
            this.ColumnAttributeName.VisibleIndex = 0;
            // 
            // ColumnAttributeProducts
            // 
            this.ColumnAttributeProducts.Caption = "Product Count";
            this.ColumnAttributeProducts.FieldName = "ProductCount";
            this.ColumnAttributeProducts.Name = "ColumnAttributeProducts";
            this.ColumnAttributeProducts.OptionsColumn.AllowEdit = false;
            this.ColumnAttributeProducts.OptionsColumn.ReadOnly = true;
            this.ColumnAttributeProducts.Visible = true;
            this.ColumnAttributeProducts.VisibleIndex = 1;
            // 
            // ColumnAttributeType
            // 
            this.ColumnAttributeType.Caption = "Type";
            this.ColumnAttributeType.ColumnEdit = this.AttributeTypeImageComboBox;
            this.ColumnAttributeType.FieldName = "Type";
            this.ColumnAttributeType.Name = "ColumnAttributeType";
            this.ColumnAttributeType.Visible = true;
            this.ColumnAttributeType.VisibleIndex = 2;
            // 
            // AttributeTypeImageComboBox
            // 
            this.AttributeTypeImageComboBox.AutoHeight = false;
            this.AttributeTypeImageComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.AttributeTypeImageComboBox.Name = "AttributeTypeImageComboBox";
            // 
            // ColumnAttributeScore
            // 
            this.ColumnAttributeScore.Caption = "Score, %";
            this.ColumnAttributeScore.FieldName = "Score";
            this.ColumnAttributeScore.Name = "ColumnAttributeScore";
            this.ColumnAttributeScore.Visible = true;
            this.ColumnAttributeScore.VisibleIndex = 3;
            // 
            // ColumnAttributeTreshold
            // 
            this.ColumnAttributeTreshold.Caption = "Numeric Treshold, %";
            this.ColumnAttributeTreshold.FieldName = "Treshold";
            this.ColumnAttributeTreshold.Name = "ColumnAttributeTreshold";
            this.ColumnAttributeTreshold.Visible = true;
            this.ColumnAttributeTreshold.VisibleIndex = 4;
            // 
            // ColumnAttributeRequired
            // 
            this.ColumnAttributeRequired.Caption = "Required?";
            this.ColumnAttributeRequired.ColumnEdit = this.IsAttributeRequiredCheckEdit;
            this.ColumnAttributeRequired.FieldName = "IsRequired";
            this.ColumnAttributeRequired.Name = "ColumnAttributeRequired";
            this.ColumnAttributeRequired.Visible = true;
            this.ColumnAttributeRequired.VisibleIndex = 5;
            // 
            // IsAttributeRequiredCheckEdit
            // 
            this.IsAttributeRequiredCheckEdit.AutoHeight = false;
            this.IsAttributeRequiredCheckEdit.Name = "IsAttributeRequiredCheckEdit";
            this.IsAttributeRequiredCheckEdit.EditValueChanging += new ChangingEventHandler(this.IsAttributeRequiredCheckEdit_EditValueChanging);
            // 
            // ColumnAttributeIgnoreEmpty
            // 
            this.ColumnAttributeIgnoreEmpty.Caption = "Ignore Empty Values?";
            this.ColumnAttributeIgnoreEmpty.ColumnEdit = this.IsIgnoreEmptyValuesCheckEdit;
            this.ColumnAttributeIgnoreEmpty.FieldName = "IgnoreEmptyValues";
            this.ColumnAttributeIgnoreEmpty.Name = "ColumnAttributeIgnoreEmpty";
            this.ColumnAttributeIgnoreEmpty.Visible = true;
            this.ColumnAttributeIgnoreEmpty.VisibleIndex = 6;
            // 
            // IsIgnoreEmptyValuesCheckEdit
            // 
            this.IsIgnoreEmptyValuesCheckEdit.AutoHeight = false;
            this.IsIgnoreEmptyValuesCheckEdit.Name = "IsIgnoreEmptyValuesCheckEdit";
            this.IsIgnoreEmptyValuesCheckEdit.CheckedChanged += new EventHandler(this.IsIgnoreEmptyValuesCheckEdit_CheckedChanged);
            this.IsIgnoreEmptyValuesCheckEdit.EditValueChanging += new ChangingEventHandler(this.IsIgnoreEmptyValuesCheckEdit_EditValueChanging);
            // 
            // AttributeTypeComboBox
            // 
            this.AttributeTypeComboBox.AutoHeight = false;
            this.AttributeTypeComboBox.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.AttributeTypeComboBox.Name = "AttributeTypeComboBox";
            // 
            // MatchDefinitionControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.MatchingTypeTabControl);
            this.Controls.Add(this.StandardInfoPanel);
            this.Controls.Add(this.StandardHistoryPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MatchDefinitionControl";
            this.Size = new Size(1216, 661);
            this.Load += new EventHandler(this.MatchDefinitionControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.statsGroupControl)).EndInit();
            this.statsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fuzzyLevelGroupControl)).EndInit();
            this.fuzzyLevelGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionsPanelControl)).EndInit();
            this.optionsPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanelControl)).EndInit();
            this.rightPanelControl.ResumeLayout(false);
            this.rightPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fastCandidateSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fastCandidateLevelTrackBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fastCandidateLevelTrackBarControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelControl)).EndInit();
            this.leftPanelControl.ResumeLayout(false);
            this.leftPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fuzzySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fuzyLevelTrackBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fuzyLevelTrackBarControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanelControl)).EndInit();
            this.topPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advancedCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CategorySelectorComboBoxEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.StandardHistoryPanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.StandardInfoPanel.ResumeLayout(false);
            this.controlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceToRemoveComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MatchingTypeTabControl)).EndInit();
            this.MatchingTypeTabControl.ResumeLayout(false);
            this.GardeLioMatchingTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DefinitionTabControl)).EndInit();
            this.DefinitionTabControl.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.definitionGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.definitionGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoMapTrackBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoMapTrackBarControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.customCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexModeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useMasterDataSetCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxonomyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findDuplicatesWithinDifferentTablesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.excludeWhereNotAllColscheckEdit.Properties)).EndInit();
            this.GalbeRelMatchingTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AttributeSettingsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeSettingsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeTypeImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsAttributeRequiredCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsIgnoreEmptyValuesCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeTypeComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
