using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.Hierarchy
{
	public partial class HierarchyTreeControl : BaseUserControl, IControlHelp
	{
		#region Private methods
		/// <summary>
		/// Fuzzy level starts at 0.8 (8 at scale 1), steps by 0.05 and caps at 1; suggested sources
		/// start with all four flags checked.
		/// </summary>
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
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			this.splitContainerControl3 = new DevExpress.XtraEditors.SplitContainerControl();
			this.treeListDefinition = new DevExpress.XtraTreeList.TreeList();
			this.treeListName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.cmsTreePageView = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAddDefinition = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAddProperty = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAddRegexp = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAddVocabularyWord = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiShowProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiShowAttributes = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiShowKeyWord = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiExpandAll = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiExpandNode = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiCollapseNode = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiCollapseAllButThis = new System.Windows.Forms.ToolStripMenuItem();
			this.CategoryMatchesGrid = new DevExpress.XtraTab.XtraTabControl();
			this.xtpRawData = new DevExpress.XtraTab.XtraTabPage();
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
			this.richEditRawData = new DevExpress.XtraRichEdit.RichEditControl();
			this.BarManager = new DevExpress.XtraBars.BarManager(this.components);
			this.ToolBar = new DevExpress.XtraBars.Bar();
			this.NewHierarchyItem = new DevExpress.XtraBars.BarSubItem();
			this.NewDefinition = new DevExpress.XtraBars.BarButtonItem();
			this.NewAttribute = new DevExpress.XtraBars.BarButtonItem();
			this.NewRegxp = new DevExpress.XtraBars.BarButtonItem();
			this.NewVocabularyWord = new DevExpress.XtraBars.BarButtonItem();
			this.EditHierarchyItem = new DevExpress.XtraBars.BarButtonItem();
			this.DeleteHierarchyItem = new DevExpress.XtraBars.BarButtonItem();
			this.bsiShowLevel = new DevExpress.XtraBars.BarSubItem();
			this.bbiShowProperties = new DevExpress.XtraBars.BarButtonItem();
			this.bbiShowAttributes = new DevExpress.XtraBars.BarButtonItem();
			this.bbiShowKeyWord = new DevExpress.XtraBars.BarButtonItem();
			this.bsiExpandCollapse = new DevExpress.XtraBars.BarSubItem();
			this.bbiExpandAll = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCollapseAll = new DevExpress.XtraBars.BarButtonItem();
			this.bbiExpandNode = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCollapseNode = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCollapseAllButThis = new DevExpress.XtraBars.BarButtonItem();
			this.bbiSave = new DevExpress.XtraBars.BarButtonItem();
			this.bsiShowData = new DevExpress.XtraBars.BarSubItem();
			this.bciRawData = new DevExpress.XtraBars.BarCheckItem();
			this.bciKeyWord = new DevExpress.XtraBars.BarCheckItem();
			this.bsiTextMessage = new DevExpress.XtraBars.BarStaticItem();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.CheckedComboBoxSuggestedSources = new DevExpress.XtraEditors.CheckedComboBoxEdit();
			this.CheckEditSuggestOnlyFromSelectedCategory = new DevExpress.XtraEditors.CheckEdit();
			this.SpinEditFuzzyLevel = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.SuggestionGrid = new DevExpress.XtraGrid.GridControl();
			this.SuggestionView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.SourceTextColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.SimilarRuleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.ProposedAttributeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.ProposedDefinitionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.AlreadyMatchedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.SimilarTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.StartPositionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.MatchedPosColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.xtpKeyWord = new DevExpress.XtraTab.XtraTabPage();
			this.xtpMatches = new DevExpress.XtraTab.XtraTabPage();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.MatchesGridControl = new DevExpress.XtraGrid.GridControl();
			this.CategoryMatchesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.CurrentRegexpColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CurrentStartPosColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CurrentAttributeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemHyperLinkEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.CurrentExpressionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CurrentAttributeTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CurrentRuleTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CurrentAttributeWeightColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.CrossedMatchesGrid = new DevExpress.XtraGrid.GridControl();
			this.CrossedMatchesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.CrossAttributeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.CrossRuleTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CrossAttributeWeightColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CrossExpressionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CrossAttributeTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CrossStartPositionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CrossRawTextColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.xtpGroupMatches = new DevExpress.XtraTab.XtraTabPage();
			this.GroupMatchGrid = new DevExpress.XtraGrid.GridControl();
			this.GroupMatchGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAttribute = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemHyperLinkEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.colRuleType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colWeight = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsRequired = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsExclude = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colExpression = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colText = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colStartPos = new DevExpress.XtraGrid.Columns.GridColumn();
			this.xtpFuzzySimilarWords = new DevExpress.XtraTab.XtraTabPage();
			this.FuzzySimilarWordsGrid = new DevExpress.XtraGrid.GridControl();
			this.FuzzySimilarWordsView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colFuzzyWord = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFuzzy = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFuzzyRuleName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemHyperLinkEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.colFuzzyAttributes = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFuzzyExpression = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFuzzyWordPosition = new DevExpress.XtraGrid.Columns.GridColumn();
			this.cmsRichEditRawData = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiChoiceRawText = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiChoiceKeyWords = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3)).BeginInit();
			this.splitContainerControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeListDefinition)).BeginInit();
			this.cmsTreePageView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CategoryMatchesGrid)).BeginInit();
			this.CategoryMatchesGrid.SuspendLayout();
			this.xtpRawData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
			this.groupControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BarManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
			this.groupControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CheckedComboBoxSuggestedSources.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CheckEditSuggestOnlyFromSelectedCategory.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SpinEditFuzzyLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SuggestionGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SuggestionView)).BeginInit();
			this.xtpMatches.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MatchesGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CategoryMatchesGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CrossedMatchesGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CrossedMatchesGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
			this.xtpGroupMatches.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GroupMatchGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupMatchGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).BeginInit();
			this.xtpFuzzySimilarWords.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.FuzzySimilarWordsGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FuzzySimilarWordsView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit4)).BeginInit();
			this.cmsRichEditRawData.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainerControl3
			// 
			this.splitContainerControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl3.Location = new System.Drawing.Point(0, 31);
			this.splitContainerControl3.Name = "splitContainerControl3";
			// 
			// splitContainerControl3.Panel1
			// 
			this.splitContainerControl3.Panel1.Controls.Add(this.treeListDefinition);
			this.splitContainerControl3.Panel1.Text = "Panel1";
			// 
			// splitContainerControl3.Panel2
			// 
			this.splitContainerControl3.Panel2.Controls.Add(this.CategoryMatchesGrid);
			this.splitContainerControl3.Panel2.Text = "Panel2";
			this.splitContainerControl3.Size = new System.Drawing.Size(1007, 410);
			this.splitContainerControl3.SplitterPosition = 246;
			this.splitContainerControl3.TabIndex = 4;
			this.splitContainerControl3.Text = "splitContainerControl3";
			// 
			// treeListDefinition
			// 
			this.treeListDefinition.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListName,
            this.treeListType,
            this.treeListColumn1});
			this.treeListDefinition.ContextMenuStrip = this.cmsTreePageView;
			this.treeListDefinition.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeListDefinition.Location = new System.Drawing.Point(0, 0);
			this.treeListDefinition.Name = "treeListDefinition";
			this.treeListDefinition.OptionsBehavior.AutoChangeParent = false;
			this.treeListDefinition.OptionsBehavior.DragNodes = true;
			this.treeListDefinition.OptionsBehavior.Editable = false;
			this.treeListDefinition.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListDefinition.Size = new System.Drawing.Size(246, 410);
			this.treeListDefinition.TabIndex = 1;
			this.treeListDefinition.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeListDefinition_NodeCellStyle);
			this.treeListDefinition.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.treeListDefinition_BeforeExpand);
			this.treeListDefinition.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.treeListDefinition_BeforeCollapse);
			this.treeListDefinition.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.treeListDefinition_BeforeFocusNode);
			this.treeListDefinition.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListDefinition_FocusedNodeChanged);
			this.treeListDefinition.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeListDefinition_DragDrop);
			this.treeListDefinition.DragOver += new System.Windows.Forms.DragEventHandler(this.treeListDefinition_DragOver);
			this.treeListDefinition.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeListDefinition_MouseDoubleClick);
			this.treeListDefinition.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeListDefinition_MouseDown);
			this.treeListDefinition.MouseLeave += new System.EventHandler(this.treeListDefinition_MouseLeave);
			this.treeListDefinition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeListDefinition_MouseUp);
			// 
			// treeListName
			// 
			this.treeListName.Caption = "Name";
			this.treeListName.FieldName = "Name";
			this.treeListName.Name = "treeListName";
			this.treeListName.Visible = true;
			this.treeListName.VisibleIndex = 0;
			this.treeListName.Width = 126;
			// 
			// treeListType
			// 
			this.treeListType.Caption = "Type";
			this.treeListType.FieldName = "ItemType";
			this.treeListType.Name = "treeListType";
			this.treeListType.Visible = true;
			this.treeListType.VisibleIndex = 1;
			this.treeListType.Width = 186;
			// 
			// treeListColumn1
			// 
			this.treeListColumn1.Caption = "Weight";
			this.treeListColumn1.FieldName = "Weight";
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.Visible = true;
			this.treeListColumn1.VisibleIndex = 2;
			this.treeListColumn1.Width = 66;
			// 
			// cmsTreePageView
			// 
			this.cmsTreePageView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAdd,
            this.tsmiEdit,
            this.tsmiDelete,
            this.toolStripSeparator1,
            this.tsmiShowProperties,
            this.tsmiShowAttributes,
            this.tsmiShowKeyWord,
            this.toolStripSeparator2,
            this.tsmiExpandAll,
            this.tsmiCollapseAll,
            this.tsmiExpandNode,
            this.tsmiCollapseNode,
            this.tsmiCollapseAllButThis});
			this.cmsTreePageView.Name = "contextMenuStrip1";
			this.cmsTreePageView.Size = new System.Drawing.Size(188, 258);
			this.cmsTreePageView.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTreePageView_Opening);
			// 
			// tsmiAdd
			// 
			this.tsmiAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddDefinition,
            this.tsmiAddProperty,
            this.tsmiAddRegexp,
            this.tsmiAddVocabularyWord});
			this.tsmiAdd.Image = global::BrivoRia.Properties.Resources.add2;
			this.tsmiAdd.Name = "tsmiAdd";
			this.tsmiAdd.Size = new System.Drawing.Size(187, 22);
			this.tsmiAdd.Text = "New";
			// 
			// tsmiAddDefinition
			// 
			this.tsmiAddDefinition.Image = global::BrivoRia.Properties.Resources.button_blue_alt_16;
			this.tsmiAddDefinition.Name = "tsmiAddDefinition";
			this.tsmiAddDefinition.Size = new System.Drawing.Size(172, 22);
			this.tsmiAddDefinition.Text = "Category";
			this.tsmiAddDefinition.Click += new System.EventHandler(this.tsmiAddDefinition_Click);
			// 
			// tsmiAddProperty
			// 
			this.tsmiAddProperty.Image = global::BrivoRia.Properties.Resources.button_green_alt_16;
			this.tsmiAddProperty.Name = "tsmiAddProperty";
			this.tsmiAddProperty.Size = new System.Drawing.Size(172, 22);
			this.tsmiAddProperty.Text = "Attribute";
			this.tsmiAddProperty.Click += new System.EventHandler(this.tsmiAddProperty_Click);
			// 
			// tsmiAddRegexp
			// 
			this.tsmiAddRegexp.Image = global::BrivoRia.Properties.Resources.ball_white_16;
			this.tsmiAddRegexp.Name = "tsmiAddRegexp";
			this.tsmiAddRegexp.Size = new System.Drawing.Size(172, 22);
			this.tsmiAddRegexp.Text = "Regular Expression";
			this.tsmiAddRegexp.Click += new System.EventHandler(this.tsmiAddRegexp_Click);
			// 
			// tsmiAddVocabularyWord
			// 
			this.tsmiAddVocabularyWord.Image = global::BrivoRia.Properties.Resources.ball_yellow_16;
			this.tsmiAddVocabularyWord.Name = "tsmiAddVocabularyWord";
			this.tsmiAddVocabularyWord.Size = new System.Drawing.Size(172, 22);
			this.tsmiAddVocabularyWord.Text = "Vocabulary Word";
			this.tsmiAddVocabularyWord.Click += new System.EventHandler(this.tsmiAddVocabularyWord_Click);
			// 
			// tsmiEdit
			// 
			this.tsmiEdit.Image = global::BrivoRia.Properties.Resources.edit1;
			this.tsmiEdit.Name = "tsmiEdit";
			this.tsmiEdit.Size = new System.Drawing.Size(187, 22);
			this.tsmiEdit.Text = "Edit";
			this.tsmiEdit.Click += new System.EventHandler(this.tsmiEdit_Click);
			// 
			// tsmiDelete
			// 
			this.tsmiDelete.Image = global::BrivoRia.Properties.Resources.delete2;
			this.tsmiDelete.Name = "tsmiDelete";
			this.tsmiDelete.Size = new System.Drawing.Size(187, 22);
			this.tsmiDelete.Text = "Delete";
			this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(184, 6);
			// 
			// tsmiShowProperties
			// 
			this.tsmiShowProperties.Name = "tsmiShowProperties";
			this.tsmiShowProperties.Size = new System.Drawing.Size(187, 22);
			this.tsmiShowProperties.Text = "Show Property Level";
			this.tsmiShowProperties.Click += new System.EventHandler(this.tsmiShowProperties_Click);
			// 
			// tsmiShowAttributes
			// 
			this.tsmiShowAttributes.Name = "tsmiShowAttributes";
			this.tsmiShowAttributes.Size = new System.Drawing.Size(187, 22);
			this.tsmiShowAttributes.Text = "Show Attribute Level";
			this.tsmiShowAttributes.Click += new System.EventHandler(this.tsmiShowAttributes_Click);
			// 
			// tsmiShowKeyWord
			// 
			this.tsmiShowKeyWord.Name = "tsmiShowKeyWord";
			this.tsmiShowKeyWord.Size = new System.Drawing.Size(187, 22);
			this.tsmiShowKeyWord.Text = "Show Key Word Level";
			this.tsmiShowKeyWord.Click += new System.EventHandler(this.tsmiShowKeyWord_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(184, 6);
			// 
			// tsmiExpandAll
			// 
			this.tsmiExpandAll.Name = "tsmiExpandAll";
			this.tsmiExpandAll.Size = new System.Drawing.Size(187, 22);
			this.tsmiExpandAll.Text = "Expand All";
			this.tsmiExpandAll.Click += new System.EventHandler(this.tsmiExpandAll_Click);
			// 
			// tsmiCollapseAll
			// 
			this.tsmiCollapseAll.Name = "tsmiCollapseAll";
			this.tsmiCollapseAll.Size = new System.Drawing.Size(187, 22);
			this.tsmiCollapseAll.Text = "Collapse All";
			this.tsmiCollapseAll.Click += new System.EventHandler(this.tsmiCollapseAll_Click);
			// 
			// tsmiExpandNode
			// 
			this.tsmiExpandNode.Name = "tsmiExpandNode";
			this.tsmiExpandNode.Size = new System.Drawing.Size(187, 22);
			this.tsmiExpandNode.Text = "Expand Node";
			this.tsmiExpandNode.Click += new System.EventHandler(this.tsmiExpandNode_Click);
			// 
			// tsmiCollapseNode
			// 
			this.tsmiCollapseNode.Name = "tsmiCollapseNode";
			this.tsmiCollapseNode.Size = new System.Drawing.Size(187, 22);
			this.tsmiCollapseNode.Text = "Collapse Node";
			this.tsmiCollapseNode.Click += new System.EventHandler(this.tsmiCollapseNode_Click);
			// 
			// tsmiCollapseAllButThis
			// 
			this.tsmiCollapseAllButThis.Name = "tsmiCollapseAllButThis";
			this.tsmiCollapseAllButThis.Size = new System.Drawing.Size(187, 22);
			this.tsmiCollapseAllButThis.Text = "Collapse All But This";
			this.tsmiCollapseAllButThis.Click += new System.EventHandler(this.tsmiCollapseAllButThis_Click);
			// 
			// CategoryMatchesGrid
			// 
			this.CategoryMatchesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CategoryMatchesGrid.Location = new System.Drawing.Point(0, 0);
			this.CategoryMatchesGrid.Name = "CategoryMatchesGrid";
			this.CategoryMatchesGrid.SelectedTabPage = this.xtpRawData;
			this.CategoryMatchesGrid.Size = new System.Drawing.Size(756, 410);
			this.CategoryMatchesGrid.TabIndex = 1;
			this.CategoryMatchesGrid.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtpRawData,
            this.xtpKeyWord,
            this.xtpMatches,
            this.xtpGroupMatches,
            this.xtpFuzzySimilarWords});
			this.CategoryMatchesGrid.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.ChoiceRawText_Click);
			// 
			// xtpRawData
			// 
			this.xtpRawData.Controls.Add(this.splitContainerControl1);
			this.xtpRawData.Name = "xtpRawData";
			this.xtpRawData.Size = new System.Drawing.Size(750, 382);
			this.xtpRawData.Text = "Raw Data";
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl1.Name = "splitContainerControl1";
			// 
			// splitContainerControl1.Panel1
			// 
			this.splitContainerControl1.Panel1.Controls.Add(this.groupControl4);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			// 
			// splitContainerControl1.Panel2
			// 
			this.splitContainerControl1.Panel2.Controls.Add(this.groupControl3);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.splitContainerControl1.Size = new System.Drawing.Size(750, 382);
			this.splitContainerControl1.SplitterPosition = 488;
			this.splitContainerControl1.TabIndex = 3;
			this.splitContainerControl1.Text = "splitContainerControl1";
			// 
			// groupControl4
			// 
			this.groupControl4.Controls.Add(this.richEditRawData);
			this.groupControl4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl4.Location = new System.Drawing.Point(0, 0);
			this.groupControl4.Name = "groupControl4";
			this.groupControl4.Size = new System.Drawing.Size(257, 382);
			this.groupControl4.TabIndex = 4;
			this.groupControl4.Text = "Source data";
			// 
			// richEditRawData
			// 
			this.richEditRawData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richEditRawData.EnableToolTips = true;
			this.richEditRawData.Location = new System.Drawing.Point(2, 21);
			this.richEditRawData.MenuManager = this.BarManager;
			this.richEditRawData.Name = "richEditRawData";
			this.richEditRawData.Options.Behavior.ShowPopupMenu = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
			this.richEditRawData.Options.Comments.ShowAllAuthors = true;
			this.richEditRawData.Options.Comments.Visibility = DevExpress.XtraRichEdit.RichEditCommentVisibility.Visible;
			this.richEditRawData.Options.CopyPaste.MaintainDocumentSectionSettings = false;
			this.richEditRawData.Options.Fields.UseCurrentCultureDateTimeFormat = false;
			this.richEditRawData.Options.MailMerge.KeepLastParagraph = false;
			this.richEditRawData.Size = new System.Drawing.Size(253, 359);
			this.richEditRawData.TabIndex = 4;
			// 
			// BarManager
			// 
			this.BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.ToolBar});
			this.BarManager.DockControls.Add(this.barDockControlTop);
			this.BarManager.DockControls.Add(this.barDockControlBottom);
			this.BarManager.DockControls.Add(this.barDockControlLeft);
			this.BarManager.DockControls.Add(this.barDockControlRight);
			this.BarManager.Form = this;
			this.BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.NewHierarchyItem,
            this.NewDefinition,
            this.NewAttribute,
            this.NewRegxp,
            this.NewVocabularyWord,
            this.bsiShowLevel,
            this.bsiExpandCollapse,
            this.bbiShowProperties,
            this.bbiShowAttributes,
            this.bbiShowKeyWord,
            this.bbiExpandAll,
            this.bbiCollapseAll,
            this.bbiExpandNode,
            this.bbiCollapseNode,
            this.bbiCollapseAllButThis,
            this.DeleteHierarchyItem,
            this.EditHierarchyItem,
            this.bbiSave,
            this.bsiShowData,
            this.bciRawData,
            this.bciKeyWord,
            this.bsiTextMessage,
            this.barButtonItem1});
			this.BarManager.MaxItemId = 24;
			this.BarManager.MdiMenuMergeStyle = DevExpress.XtraBars.BarMdiMenuMergeStyle.Never;
			// 
			// ToolBar
			// 
			this.ToolBar.BarName = "Tools";
			this.ToolBar.DockCol = 0;
			this.ToolBar.DockRow = 0;
			this.ToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.ToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.NewHierarchyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.EditHierarchyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeleteHierarchyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiShowLevel, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiExpandCollapse),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSave, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiShowData, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiTextMessage),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
			this.ToolBar.OptionsBar.AllowQuickCustomization = false;
			this.ToolBar.OptionsBar.DisableClose = true;
			this.ToolBar.OptionsBar.DisableCustomization = true;
			this.ToolBar.OptionsBar.DrawDragBorder = false;
			this.ToolBar.OptionsBar.UseWholeRow = true;
			this.ToolBar.Text = "Tools";
			// 
			// NewHierarchyItem
			// 
			this.NewHierarchyItem.Caption = "New";
			this.NewHierarchyItem.Glyph = global::BrivoRia.Properties.Resources.add2;
			this.NewHierarchyItem.Id = 0;
			this.NewHierarchyItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.NewDefinition),
            new DevExpress.XtraBars.LinkPersistInfo(this.NewAttribute),
            new DevExpress.XtraBars.LinkPersistInfo(this.NewRegxp),
            new DevExpress.XtraBars.LinkPersistInfo(this.NewVocabularyWord)});
			this.NewHierarchyItem.Name = "NewHierarchyItem";
			this.NewHierarchyItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			toolTipTitleItem1.Text = "Create new element";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.NewHierarchyItem.SuperTip = superToolTip1;
			// 
			// NewDefinition
			// 
			this.NewDefinition.Caption = "Category";
			this.NewDefinition.Glyph = global::BrivoRia.Properties.Resources.button_blue_alt_16;
			this.NewDefinition.Id = 3;
			this.NewDefinition.Name = "NewDefinition";
			toolTipTitleItem2.Text = "Category";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.NewDefinition.SuperTip = superToolTip2;
			this.NewDefinition.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiAddDefinition_Click);
			// 
			// NewAttribute
			// 
			this.NewAttribute.Caption = "Attribut";
			this.NewAttribute.Glyph = global::BrivoRia.Properties.Resources.button_green_alt_16;
			this.NewAttribute.Id = 4;
			this.NewAttribute.Name = "NewAttribute";
			this.NewAttribute.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiAddProperty_Click);
			// 
			// NewRegxp
			// 
			this.NewRegxp.Caption = "Regular Expression";
			this.NewRegxp.Glyph = global::BrivoRia.Properties.Resources.ball_white_16;
			this.NewRegxp.Id = 5;
			this.NewRegxp.Name = "NewRegxp";
			this.NewRegxp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiAddRegexp_Click);
			// 
			// NewVocabularyWord
			// 
			this.NewVocabularyWord.Caption = "Vocabulary Word";
			this.NewVocabularyWord.Glyph = global::BrivoRia.Properties.Resources.ball_yellow_16;
			this.NewVocabularyWord.Id = 6;
			this.NewVocabularyWord.Name = "NewVocabularyWord";
			this.NewVocabularyWord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiAddVocabularyWord_Click);
			// 
			// EditHierarchyItem
			// 
			this.EditHierarchyItem.Caption = "Edit";
			this.EditHierarchyItem.Glyph = global::BrivoRia.Properties.Resources.edit1;
			this.EditHierarchyItem.Id = 25;
			this.EditHierarchyItem.Name = "EditHierarchyItem";
			this.EditHierarchyItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.EditHierarchyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiEdit_Click);
			// 
			// DeleteHierarchyItem
			// 
			this.DeleteHierarchyItem.Caption = "Delete";
			this.DeleteHierarchyItem.Glyph = global::BrivoRia.Properties.Resources.delete2;
			this.DeleteHierarchyItem.Id = 24;
			this.DeleteHierarchyItem.Name = "DeleteHierarchyItem";
			this.DeleteHierarchyItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.DeleteHierarchyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiDelete_Click);
			// 
			// bsiShowLevel
			// 
			this.bsiShowLevel.Caption = "Show Level";
			this.bsiShowLevel.Id = 9;
			this.bsiShowLevel.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiShowProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiShowAttributes),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiShowKeyWord)});
			this.bsiShowLevel.Name = "bsiShowLevel";
			// 
			// bbiShowProperties
			// 
			this.bbiShowProperties.Caption = "Property Level";
			this.bbiShowProperties.Id = 15;
			this.bbiShowProperties.Name = "bbiShowProperties";
			this.bbiShowProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiShowProperties_Click);
			// 
			// bbiShowAttributes
			// 
			this.bbiShowAttributes.Caption = "Attribute Level";
			this.bbiShowAttributes.Id = 16;
			this.bbiShowAttributes.Name = "bbiShowAttributes";
			this.bbiShowAttributes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiShowAttributes_Click);
			// 
			// bbiShowKeyWord
			// 
			this.bbiShowKeyWord.Caption = "Key Word Level";
			this.bbiShowKeyWord.Id = 17;
			this.bbiShowKeyWord.Name = "bbiShowKeyWord";
			this.bbiShowKeyWord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiShowKeyWord_Click);
			// 
			// bsiExpandCollapse
			// 
			this.bsiExpandCollapse.Caption = "Expand/Collapse";
			this.bsiExpandCollapse.Id = 10;
			this.bsiExpandCollapse.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExpandAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCollapseAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExpandNode),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCollapseNode),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCollapseAllButThis)});
			this.bsiExpandCollapse.Name = "bsiExpandCollapse";
			// 
			// bbiExpandAll
			// 
			this.bbiExpandAll.Caption = "Expand All";
			this.bbiExpandAll.Id = 18;
			this.bbiExpandAll.Name = "bbiExpandAll";
			this.bbiExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiExpandAll_Click);
			// 
			// bbiCollapseAll
			// 
			this.bbiCollapseAll.Caption = "Collapse All";
			this.bbiCollapseAll.Id = 19;
			this.bbiCollapseAll.Name = "bbiCollapseAll";
			this.bbiCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiCollapseAll_Click);
			// 
			// bbiExpandNode
			// 
			this.bbiExpandNode.Caption = "Expand Node";
			this.bbiExpandNode.Id = 20;
			this.bbiExpandNode.Name = "bbiExpandNode";
			this.bbiExpandNode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiExpandNode_Click);
			// 
			// bbiCollapseNode
			// 
			this.bbiCollapseNode.Caption = "Collapse Node";
			this.bbiCollapseNode.Id = 21;
			this.bbiCollapseNode.Name = "bbiCollapseNode";
			this.bbiCollapseNode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiCollapseNode_Click);
			// 
			// bbiCollapseAllButThis
			// 
			this.bbiCollapseAllButThis.Caption = "Collapse All But This";
			this.bbiCollapseAllButThis.Id = 22;
			this.bbiCollapseAllButThis.Name = "bbiCollapseAllButThis";
			this.bbiCollapseAllButThis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tsmiCollapseAllButThis_Click);
			// 
			// bbiSave
			// 
			this.bbiSave.Caption = "Save";
			this.bbiSave.Id = 31;
			this.bbiSave.Name = "bbiSave";
			this.bbiSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.bbiSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.bbiSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSave_ItemClick);
			// 
			// bsiShowData
			// 
			this.bsiShowData.Caption = "Show Data";
			this.bsiShowData.Id = 19;
			this.bsiShowData.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bciRawData),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciKeyWord)});
			this.bsiShowData.Name = "bsiShowData";
			this.bsiShowData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// bciRawData
			// 
			this.bciRawData.Caption = "Show Raw Data";
			this.bciRawData.Id = 20;
			this.bciRawData.Name = "bciRawData";
			toolTipTitleItem3.Text = "Show key Raw Data. Editable.";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.bciRawData.SuperTip = superToolTip3;
			this.bciRawData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChoiceRawText_Click);
			// 
			// bciKeyWord
			// 
			this.bciKeyWord.Caption = "Show Key Word";
			this.bciKeyWord.Id = 21;
			this.bciKeyWord.Name = "bciKeyWord";
			toolTipTitleItem4.Text = "Show key word text. Not editable.";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Show key word text. Not editable.";
			toolTipTitleItem5.LeftIndent = 6;
			toolTipTitleItem5.Text = "Show key word text. Not editable.";
			superToolTip4.Items.Add(toolTipTitleItem4);
			superToolTip4.Items.Add(toolTipItem1);
			superToolTip4.Items.Add(toolTipTitleItem5);
			this.bciKeyWord.SuperTip = superToolTip4;
			this.bciKeyWord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChoiceRawText_Click);
			// 
			// bsiTextMessage
			// 
			this.bsiTextMessage.Caption = "Key Word - not editable";
			this.bsiTextMessage.Id = 22;
			this.bsiTextMessage.Name = "bsiTextMessage";
			this.bsiTextMessage.TextAlignment = System.Drawing.StringAlignment.Near;
			this.bsiTextMessage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.Caption = "Dictionary";
			this.barButtonItem1.Id = 23;
			this.barButtonItem1.Name = "barButtonItem1";
			this.barButtonItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(1007, 31);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 441);
			this.barDockControlBottom.Size = new System.Drawing.Size(1007, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 410);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(1007, 31);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 410);
			// 
			// groupControl3
			// 
			this.groupControl3.Controls.Add(this.panelControl1);
			this.groupControl3.Controls.Add(this.SuggestionGrid);
			this.groupControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl3.Location = new System.Drawing.Point(0, 0);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Size = new System.Drawing.Size(488, 382);
			this.groupControl3.TabIndex = 1;
			this.groupControl3.Text = "Suggestion";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.labelControl2);
			this.panelControl1.Controls.Add(this.CheckedComboBoxSuggestedSources);
			this.panelControl1.Controls.Add(this.CheckEditSuggestOnlyFromSelectedCategory);
			this.panelControl1.Controls.Add(this.SpinEditFuzzyLevel);
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(2, 21);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(484, 30);
			this.panelControl1.TabIndex = 2;
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(148, 8);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(95, 13);
			this.labelControl2.TabIndex = 4;
			this.labelControl2.Text = "Suggested sources:";
			// 
			// CheckedComboBoxSuggestedSources
			// 
			this.CheckedComboBoxSuggestedSources.EditValue = "1, 2, 4, 8";
			this.CheckedComboBoxSuggestedSources.Location = new System.Drawing.Point(249, 5);
			this.CheckedComboBoxSuggestedSources.MenuManager = this.BarManager;
			this.CheckedComboBoxSuggestedSources.Name = "CheckedComboBoxSuggestedSources";
			this.CheckedComboBoxSuggestedSources.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.CheckedComboBoxSuggestedSources.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem((short)1, "Acronym", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem((short)2, "Plurals", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem((short)4, "Remove Vowels", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem((short)8, "Single Abridgement", System.Windows.Forms.CheckState.Checked)});
			this.CheckedComboBoxSuggestedSources.Properties.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.CheckedComboBoxSuggestedSources_Properties_Closed);
			this.CheckedComboBoxSuggestedSources.Size = new System.Drawing.Size(85, 20);
			this.CheckedComboBoxSuggestedSources.TabIndex = 3;
			// 
			// CheckEditSuggestOnlyFromSelectedCategory
			// 
			this.CheckEditSuggestOnlyFromSelectedCategory.EditValue = true;
			this.CheckEditSuggestOnlyFromSelectedCategory.Location = new System.Drawing.Point(340, 5);
			this.CheckEditSuggestOnlyFromSelectedCategory.MenuManager = this.BarManager;
			this.CheckEditSuggestOnlyFromSelectedCategory.Name = "CheckEditSuggestOnlyFromSelectedCategory";
			this.CheckEditSuggestOnlyFromSelectedCategory.Properties.Caption = "From Selected Definition";
			this.CheckEditSuggestOnlyFromSelectedCategory.Size = new System.Drawing.Size(139, 19);
			this.CheckEditSuggestOnlyFromSelectedCategory.TabIndex = 2;
			this.CheckEditSuggestOnlyFromSelectedCategory.CheckedChanged += new System.EventHandler(this.CheckEditSuggestOnlyFromSelectedCategory_CheckedChanged);
			// 
			// SpinEditFuzzyLevel
			// 
			this.SpinEditFuzzyLevel.EditValue = new decimal(new int[] {
            8,
            0,
            0,
            65536});
			this.SpinEditFuzzyLevel.Location = new System.Drawing.Point(68, 5);
			this.SpinEditFuzzyLevel.MenuManager = this.BarManager;
			this.SpinEditFuzzyLevel.Name = "SpinEditFuzzyLevel";
			this.SpinEditFuzzyLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.SpinEditFuzzyLevel.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
			this.SpinEditFuzzyLevel.Properties.Mask.EditMask = "f";
			this.SpinEditFuzzyLevel.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.SpinEditFuzzyLevel.Size = new System.Drawing.Size(74, 20);
			this.SpinEditFuzzyLevel.TabIndex = 1;
			this.SpinEditFuzzyLevel.EditValueChanged += new System.EventHandler(this.SpinEditFuzzyLevel_EditValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(5, 8);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(57, 13);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Fuzzy level:";
			// 
			// SuggestionGrid
			// 
			this.SuggestionGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.SuggestionGrid.Cursor = System.Windows.Forms.Cursors.Default;
			this.SuggestionGrid.Location = new System.Drawing.Point(2, 52);
			this.SuggestionGrid.MainView = this.SuggestionView;
			this.SuggestionGrid.MenuManager = this.BarManager;
			this.SuggestionGrid.Name = "SuggestionGrid";
			this.SuggestionGrid.Size = new System.Drawing.Size(484, 330);
			this.SuggestionGrid.TabIndex = 1;
			this.SuggestionGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SuggestionView});
			// 
			// SuggestionView
			// 
			this.SuggestionView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.SourceTextColumn,
            this.SimilarRuleColumn,
            this.ProposedAttributeColumn,
            this.ProposedDefinitionColumn,
            this.AlreadyMatchedColumn,
            this.SimilarTypeColumn,
            this.StartPositionColumn,
            this.MatchedPosColumn});
			this.SuggestionView.GridControl = this.SuggestionGrid;
			this.SuggestionView.Name = "SuggestionView";
			this.SuggestionView.OptionsView.ShowGroupPanel = false;
			this.SuggestionView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.SuggestionView_FocusedRowChanged);
			// 
			// SourceTextColumn
			// 
			this.SourceTextColumn.Caption = "Source Text";
			this.SourceTextColumn.FieldName = "SourceText";
			this.SourceTextColumn.Name = "SourceTextColumn";
			this.SourceTextColumn.Visible = true;
			this.SourceTextColumn.VisibleIndex = 0;
			// 
			// SimilarRuleColumn
			// 
			this.SimilarRuleColumn.Caption = "Similar Rule";
			this.SimilarRuleColumn.FieldName = "SimilarRule";
			this.SimilarRuleColumn.Name = "SimilarRuleColumn";
			this.SimilarRuleColumn.Visible = true;
			this.SimilarRuleColumn.VisibleIndex = 1;
			// 
			// ProposedAttributeColumn
			// 
			this.ProposedAttributeColumn.Caption = "Proposed Attribute";
			this.ProposedAttributeColumn.FieldName = "ProposedAttribute";
			this.ProposedAttributeColumn.Name = "ProposedAttributeColumn";
			this.ProposedAttributeColumn.Visible = true;
			this.ProposedAttributeColumn.VisibleIndex = 2;
			// 
			// ProposedDefinitionColumn
			// 
			this.ProposedDefinitionColumn.Caption = "Proposed Definition";
			this.ProposedDefinitionColumn.FieldName = "ProposedCategory";
			this.ProposedDefinitionColumn.Name = "ProposedDefinitionColumn";
			this.ProposedDefinitionColumn.Visible = true;
			this.ProposedDefinitionColumn.VisibleIndex = 3;
			// 
			// AlreadyMatchedColumn
			// 
			this.AlreadyMatchedColumn.Caption = "Already Matched";
			this.AlreadyMatchedColumn.FieldName = "AlreadyMatched";
			this.AlreadyMatchedColumn.Name = "AlreadyMatchedColumn";
			this.AlreadyMatchedColumn.Visible = true;
			this.AlreadyMatchedColumn.VisibleIndex = 4;
			// 
			// SimilarTypeColumn
			// 
			this.SimilarTypeColumn.Caption = "Similar Type";
			this.SimilarTypeColumn.FieldName = "SimilarType";
			this.SimilarTypeColumn.Name = "SimilarTypeColumn";
			this.SimilarTypeColumn.Visible = true;
			this.SimilarTypeColumn.VisibleIndex = 5;
			// 
			// StartPositionColumn
			// 
			this.StartPositionColumn.Caption = "Pos";
			this.StartPositionColumn.FieldName = "StartPosition";
			this.StartPositionColumn.Name = "StartPositionColumn";
			this.StartPositionColumn.Visible = true;
			this.StartPositionColumn.VisibleIndex = 6;
			// 
			// MatchedPosColumn
			// 
			this.MatchedPosColumn.Caption = "Matched Pos";
			this.MatchedPosColumn.FieldName = "MatchedPos";
			this.MatchedPosColumn.Name = "MatchedPosColumn";
			// 
			// xtpKeyWord
			// 
			this.xtpKeyWord.Name = "xtpKeyWord";
			this.xtpKeyWord.PageVisible = false;
			this.xtpKeyWord.Size = new System.Drawing.Size(750, 382);
			this.xtpKeyWord.Text = "Key Word Text";
			// 
			// xtpMatches
			// 
			this.xtpMatches.Controls.Add(this.splitContainer2);
			this.xtpMatches.Name = "xtpMatches";
			this.xtpMatches.Size = new System.Drawing.Size(750, 382);
			this.xtpMatches.Text = "Attributes list";
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.groupControl1);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.groupControl2);
			this.splitContainer2.Size = new System.Drawing.Size(750, 382);
			this.splitContainer2.SplitterDistance = 391;
			this.splitContainer2.TabIndex = 1;
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.MatchesGridControl);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(391, 382);
			this.groupControl1.TabIndex = 3;
			this.groupControl1.Text = "Applied list";
			// 
			// MatchesGridControl
			// 
			this.MatchesGridControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.MatchesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MatchesGridControl.Location = new System.Drawing.Point(2, 21);
			this.MatchesGridControl.MainView = this.CategoryMatchesGridView;
			this.MatchesGridControl.Name = "MatchesGridControl";
			this.MatchesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEdit3});
			this.MatchesGridControl.Size = new System.Drawing.Size(387, 359);
			this.MatchesGridControl.TabIndex = 2;
			this.MatchesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.CategoryMatchesGridView});
			// 
			// CategoryMatchesGridView
			// 
			this.CategoryMatchesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.CurrentRegexpColumn,
            this.CurrentStartPosColumn,
            this.CurrentAttributeColumn,
            this.CurrentExpressionColumn,
            this.CurrentAttributeTypeColumn,
            this.CurrentRuleTypeColumn,
            this.CurrentAttributeWeightColumn});
			this.CategoryMatchesGridView.GridControl = this.MatchesGridControl;
			this.CategoryMatchesGridView.Name = "CategoryMatchesGridView";
			this.CategoryMatchesGridView.OptionsBehavior.Editable = false;
			this.CategoryMatchesGridView.OptionsView.ShowGroupPanel = false;
			this.CategoryMatchesGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.CurrentRegexpColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.CurrentStartPosColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.CategoryMatchesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.CategoryMatchesGridView_FocusedRowChanged);
			this.CategoryMatchesGridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.CategoryMatchesGridView_FocusedColumnChanged);
			this.CategoryMatchesGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CategoryMatchesGridView_MouseUp);
			// 
			// CurrentRegexpColumn
			// 
			this.CurrentRegexpColumn.Caption = "Raw text";
			this.CurrentRegexpColumn.FieldName = "Regexp";
			this.CurrentRegexpColumn.Name = "CurrentRegexpColumn";
			this.CurrentRegexpColumn.OptionsColumn.AllowFocus = false;
			this.CurrentRegexpColumn.Visible = true;
			this.CurrentRegexpColumn.VisibleIndex = 0;
			this.CurrentRegexpColumn.Width = 38;
			// 
			// CurrentStartPosColumn
			// 
			this.CurrentStartPosColumn.Caption = "Start position";
			this.CurrentStartPosColumn.FieldName = "StartPos";
			this.CurrentStartPosColumn.Name = "CurrentStartPosColumn";
			this.CurrentStartPosColumn.OptionsColumn.AllowFocus = false;
			this.CurrentStartPosColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
			this.CurrentStartPosColumn.Visible = true;
			this.CurrentStartPosColumn.VisibleIndex = 1;
			this.CurrentStartPosColumn.Width = 30;
			// 
			// CurrentAttributeColumn
			// 
			this.CurrentAttributeColumn.Caption = "Attribute";
			this.CurrentAttributeColumn.ColumnEdit = this.repositoryItemHyperLinkEdit3;
			this.CurrentAttributeColumn.FieldName = "Rule.PropertyName";
			this.CurrentAttributeColumn.Name = "CurrentAttributeColumn";
			this.CurrentAttributeColumn.Visible = true;
			this.CurrentAttributeColumn.VisibleIndex = 2;
			this.CurrentAttributeColumn.Width = 43;
			// 
			// repositoryItemHyperLinkEdit3
			// 
			this.repositoryItemHyperLinkEdit3.AutoHeight = false;
			this.repositoryItemHyperLinkEdit3.Name = "repositoryItemHyperLinkEdit3";
			// 
			// CurrentExpressionColumn
			// 
			this.CurrentExpressionColumn.Caption = "Vocabulary";
			this.CurrentExpressionColumn.ColumnEdit = this.repositoryItemHyperLinkEdit3;
			this.CurrentExpressionColumn.FieldName = "Rule.Expression";
			this.CurrentExpressionColumn.Name = "CurrentExpressionColumn";
			this.CurrentExpressionColumn.Visible = true;
			this.CurrentExpressionColumn.VisibleIndex = 6;
			this.CurrentExpressionColumn.Width = 59;
			// 
			// CurrentAttributeTypeColumn
			// 
			this.CurrentAttributeTypeColumn.Caption = "Attribute type";
			this.CurrentAttributeTypeColumn.FieldName = "RuleType";
			this.CurrentAttributeTypeColumn.Name = "CurrentAttributeTypeColumn";
			this.CurrentAttributeTypeColumn.Visible = true;
			this.CurrentAttributeTypeColumn.VisibleIndex = 3;
			this.CurrentAttributeTypeColumn.Width = 43;
			// 
			// CurrentRuleTypeColumn
			// 
			this.CurrentRuleTypeColumn.Caption = "Rule type";
			this.CurrentRuleTypeColumn.FieldName = "Rule.Type";
			this.CurrentRuleTypeColumn.Name = "CurrentRuleTypeColumn";
			this.CurrentRuleTypeColumn.Visible = true;
			this.CurrentRuleTypeColumn.VisibleIndex = 5;
			this.CurrentRuleTypeColumn.Width = 49;
			// 
			// CurrentAttributeWeightColumn
			// 
			this.CurrentAttributeWeightColumn.Caption = "Weight";
			this.CurrentAttributeWeightColumn.FieldName = "Rule.PropertyWeight";
			this.CurrentAttributeWeightColumn.Name = "CurrentAttributeWeightColumn";
			this.CurrentAttributeWeightColumn.Visible = true;
			this.CurrentAttributeWeightColumn.VisibleIndex = 4;
			this.CurrentAttributeWeightColumn.Width = 31;
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.CrossedMatchesGrid);
			this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl2.Location = new System.Drawing.Point(0, 0);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(355, 382);
			this.groupControl2.TabIndex = 4;
			this.groupControl2.Text = "Multiple attribute relationship";
			// 
			// CrossedMatchesGrid
			// 
			this.CrossedMatchesGrid.Cursor = System.Windows.Forms.Cursors.Default;
			this.CrossedMatchesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CrossedMatchesGrid.Location = new System.Drawing.Point(2, 21);
			this.CrossedMatchesGrid.MainView = this.CrossedMatchesGridView;
			this.CrossedMatchesGrid.Name = "CrossedMatchesGrid";
			this.CrossedMatchesGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEdit1});
			this.CrossedMatchesGrid.Size = new System.Drawing.Size(351, 359);
			this.CrossedMatchesGrid.TabIndex = 3;
			this.CrossedMatchesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.CrossedMatchesGridView});
			// 
			// CrossedMatchesGridView
			// 
			this.CrossedMatchesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.CrossAttributeColumn,
            this.CrossRuleTypeColumn,
            this.CrossAttributeWeightColumn,
            this.CrossExpressionColumn,
            this.CrossAttributeTypeColumn,
            this.CrossStartPositionColumn,
            this.CrossRawTextColumn});
			this.CrossedMatchesGridView.GridControl = this.CrossedMatchesGrid;
			this.CrossedMatchesGridView.Name = "CrossedMatchesGridView";
			this.CrossedMatchesGridView.OptionsBehavior.Editable = false;
			this.CrossedMatchesGridView.OptionsCustomization.AllowGroup = false;
			this.CrossedMatchesGridView.OptionsDetail.EnableMasterViewMode = false;
			this.CrossedMatchesGridView.OptionsFilter.AllowColumnMRUFilterList = false;
			this.CrossedMatchesGridView.OptionsFilter.AllowMRUFilterList = false;
			this.CrossedMatchesGridView.OptionsFilter.UseNewCustomFilterDialog = true;
			this.CrossedMatchesGridView.OptionsSelection.MultiSelect = true;
			this.CrossedMatchesGridView.OptionsView.ShowAutoFilterRow = true;
			this.CrossedMatchesGridView.OptionsView.ShowGroupPanel = false;
			this.CrossedMatchesGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.CrossStartPositionColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.CrossedMatchesGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.CrossedMatchesGridView_RowStyle);
			this.CrossedMatchesGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CrossedMatchesGridView_MouseUp);
			// 
			// CrossAttributeColumn
			// 
			this.CrossAttributeColumn.Caption = "Attribute";
			this.CrossAttributeColumn.ColumnEdit = this.repositoryItemHyperLinkEdit1;
			this.CrossAttributeColumn.FieldName = "Rule.PropertyName";
			this.CrossAttributeColumn.Name = "CrossAttributeColumn";
			this.CrossAttributeColumn.Visible = true;
			this.CrossAttributeColumn.VisibleIndex = 2;
			this.CrossAttributeColumn.Width = 43;
			// 
			// repositoryItemHyperLinkEdit1
			// 
			this.repositoryItemHyperLinkEdit1.AutoHeight = false;
			this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
			// 
			// CrossRuleTypeColumn
			// 
			this.CrossRuleTypeColumn.Caption = "Rule type";
			this.CrossRuleTypeColumn.FieldName = "Rule.Type";
			this.CrossRuleTypeColumn.Name = "CrossRuleTypeColumn";
			this.CrossRuleTypeColumn.OptionsColumn.AllowEdit = false;
			this.CrossRuleTypeColumn.Visible = true;
			this.CrossRuleTypeColumn.VisibleIndex = 5;
			this.CrossRuleTypeColumn.Width = 48;
			// 
			// CrossAttributeWeightColumn
			// 
			this.CrossAttributeWeightColumn.Caption = "Weight";
			this.CrossAttributeWeightColumn.FieldName = "Rule.PropertyWeight";
			this.CrossAttributeWeightColumn.Name = "CrossAttributeWeightColumn";
			this.CrossAttributeWeightColumn.OptionsColumn.AllowEdit = false;
			this.CrossAttributeWeightColumn.Visible = true;
			this.CrossAttributeWeightColumn.VisibleIndex = 4;
			this.CrossAttributeWeightColumn.Width = 30;
			// 
			// CrossExpressionColumn
			// 
			this.CrossExpressionColumn.Caption = "Vocabulary";
			this.CrossExpressionColumn.ColumnEdit = this.repositoryItemHyperLinkEdit1;
			this.CrossExpressionColumn.FieldName = "Rule.Expression";
			this.CrossExpressionColumn.Name = "CrossExpressionColumn";
			this.CrossExpressionColumn.Visible = true;
			this.CrossExpressionColumn.VisibleIndex = 6;
			this.CrossExpressionColumn.Width = 48;
			// 
			// CrossAttributeTypeColumn
			// 
			this.CrossAttributeTypeColumn.Caption = "Attribute type";
			this.CrossAttributeTypeColumn.FieldName = "RuleType";
			this.CrossAttributeTypeColumn.Name = "CrossAttributeTypeColumn";
			this.CrossAttributeTypeColumn.Visible = true;
			this.CrossAttributeTypeColumn.VisibleIndex = 3;
			this.CrossAttributeTypeColumn.Width = 32;
			// 
			// CrossStartPositionColumn
			// 
			this.CrossStartPositionColumn.Caption = "Start Position";
			this.CrossStartPositionColumn.FieldName = "StartPos";
			this.CrossStartPositionColumn.Name = "CrossStartPositionColumn";
			this.CrossStartPositionColumn.Visible = true;
			this.CrossStartPositionColumn.VisibleIndex = 1;
			this.CrossStartPositionColumn.Width = 30;
			// 
			// CrossRawTextColumn
			// 
			this.CrossRawTextColumn.Caption = "Raw text";
			this.CrossRawTextColumn.FieldName = "Regexp";
			this.CrossRawTextColumn.Name = "CrossRawTextColumn";
			this.CrossRawTextColumn.Visible = true;
			this.CrossRawTextColumn.VisibleIndex = 0;
			this.CrossRawTextColumn.Width = 32;
			// 
			// xtpGroupMatches
			// 
			this.xtpGroupMatches.Controls.Add(this.GroupMatchGrid);
			this.xtpGroupMatches.Name = "xtpGroupMatches";
			this.xtpGroupMatches.Size = new System.Drawing.Size(750, 382);
			this.xtpGroupMatches.Text = "All Matches";
			// 
			// GroupMatchGrid
			// 
			this.GroupMatchGrid.AllowDrop = true;
			this.GroupMatchGrid.Cursor = System.Windows.Forms.Cursors.Default;
			this.GroupMatchGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GroupMatchGrid.Location = new System.Drawing.Point(0, 0);
			this.GroupMatchGrid.MainView = this.GroupMatchGridView;
			this.GroupMatchGrid.Name = "GroupMatchGrid";
			this.GroupMatchGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEdit2});
			this.GroupMatchGrid.Size = new System.Drawing.Size(750, 382);
			this.GroupMatchGrid.TabIndex = 3;
			this.GroupMatchGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GroupMatchGridView});
			// 
			// GroupMatchGridView
			// 
			this.GroupMatchGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCategory,
            this.colAttribute,
            this.colRuleType,
            this.colWeight,
            this.colIsRequired,
            this.colIsExclude,
            this.colExpression,
            this.colText,
            this.colStartPos});
			this.GroupMatchGridView.GridControl = this.GroupMatchGrid;
			this.GroupMatchGridView.Name = "GroupMatchGridView";
			this.GroupMatchGridView.OptionsBehavior.Editable = false;
			this.GroupMatchGridView.OptionsDetail.EnableMasterViewMode = false;
			this.GroupMatchGridView.OptionsFilter.AllowColumnMRUFilterList = false;
			this.GroupMatchGridView.OptionsFilter.AllowMRUFilterList = false;
			this.GroupMatchGridView.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GroupMatchGridView.OptionsSelection.MultiSelect = true;
			this.GroupMatchGridView.OptionsView.ShowAutoFilterRow = true;
			this.GroupMatchGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GroupMatchGridView_MouseUp);
			// 
			// colCategory
			// 
			this.colCategory.Caption = "Category";
			this.colCategory.FieldName = "Rule.DefinitionName";
			this.colCategory.Name = "colCategory";
			this.colCategory.OptionsColumn.AllowFocus = false;
			this.colCategory.OptionsColumn.ReadOnly = true;
			this.colCategory.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
			this.colCategory.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
			this.colCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.colCategory.Visible = true;
			this.colCategory.VisibleIndex = 0;
			this.colCategory.Width = 61;
			// 
			// colAttribute
			// 
			this.colAttribute.Caption = "Attribute";
			this.colAttribute.ColumnEdit = this.repositoryItemHyperLinkEdit2;
			this.colAttribute.FieldName = "Rule.PropertyName";
			this.colAttribute.Name = "colAttribute";
			this.colAttribute.OptionsColumn.ReadOnly = true;
			this.colAttribute.Visible = true;
			this.colAttribute.VisibleIndex = 1;
			this.colAttribute.Width = 61;
			// 
			// repositoryItemHyperLinkEdit2
			// 
			this.repositoryItemHyperLinkEdit2.AutoHeight = false;
			this.repositoryItemHyperLinkEdit2.Name = "repositoryItemHyperLinkEdit2";
			// 
			// colRuleType
			// 
			this.colRuleType.Caption = "Rule type";
			this.colRuleType.FieldName = "Rule.Type";
			this.colRuleType.Name = "colRuleType";
			this.colRuleType.OptionsColumn.AllowEdit = false;
			this.colRuleType.OptionsColumn.ReadOnly = true;
			this.colRuleType.Visible = true;
			this.colRuleType.VisibleIndex = 2;
			this.colRuleType.Width = 40;
			// 
			// colWeight
			// 
			this.colWeight.Caption = "Weight";
			this.colWeight.FieldName = "Rule.PropertyWeight";
			this.colWeight.Name = "colWeight";
			this.colWeight.OptionsColumn.AllowEdit = false;
			this.colWeight.OptionsColumn.ReadOnly = true;
			this.colWeight.Visible = true;
			this.colWeight.VisibleIndex = 4;
			this.colWeight.Width = 40;
			// 
			// colIsRequired
			// 
			this.colIsRequired.Caption = "IsRequired";
			this.colIsRequired.FieldName = "Rule.IsRequired";
			this.colIsRequired.Name = "colIsRequired";
			this.colIsRequired.OptionsColumn.ReadOnly = true;
			this.colIsRequired.Visible = true;
			this.colIsRequired.VisibleIndex = 6;
			this.colIsRequired.Width = 40;
			// 
			// colIsExclude
			// 
			this.colIsExclude.Caption = "IsExclude";
			this.colIsExclude.FieldName = "Rule.IsExclude";
			this.colIsExclude.Name = "colIsExclude";
			this.colIsExclude.OptionsColumn.ReadOnly = true;
			this.colIsExclude.Visible = true;
			this.colIsExclude.VisibleIndex = 7;
			this.colIsExclude.Width = 36;
			// 
			// colExpression
			// 
			this.colExpression.Caption = "Expression";
			this.colExpression.ColumnEdit = this.repositoryItemHyperLinkEdit2;
			this.colExpression.FieldName = "Rule.Expression";
			this.colExpression.Name = "colExpression";
			this.colExpression.OptionsColumn.ReadOnly = true;
			this.colExpression.Visible = true;
			this.colExpression.VisibleIndex = 8;
			this.colExpression.Width = 100;
			// 
			// colText
			// 
			this.colText.Caption = "Text";
			this.colText.FieldName = "Regexp";
			this.colText.Name = "colText";
			this.colText.OptionsColumn.ReadOnly = true;
			this.colText.Visible = true;
			this.colText.VisibleIndex = 3;
			// 
			// colStartPos
			// 
			this.colStartPos.Caption = "StartPos";
			this.colStartPos.FieldName = "StartPos";
			this.colStartPos.Name = "colStartPos";
			this.colStartPos.OptionsColumn.ReadOnly = true;
			this.colStartPos.Visible = true;
			this.colStartPos.VisibleIndex = 5;
			// 
			// xtpFuzzySimilarWords
			// 
			this.xtpFuzzySimilarWords.Controls.Add(this.FuzzySimilarWordsGrid);
			this.xtpFuzzySimilarWords.Name = "xtpFuzzySimilarWords";
			this.xtpFuzzySimilarWords.Size = new System.Drawing.Size(750, 382);
			this.xtpFuzzySimilarWords.Text = "Fuzzy Similar";
			// 
			// FuzzySimilarWordsGrid
			// 
			this.FuzzySimilarWordsGrid.AllowDrop = true;
			this.FuzzySimilarWordsGrid.Cursor = System.Windows.Forms.Cursors.Default;
			this.FuzzySimilarWordsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FuzzySimilarWordsGrid.Location = new System.Drawing.Point(0, 0);
			this.FuzzySimilarWordsGrid.MainView = this.FuzzySimilarWordsView;
			this.FuzzySimilarWordsGrid.Name = "FuzzySimilarWordsGrid";
			this.FuzzySimilarWordsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEdit4});
			this.FuzzySimilarWordsGrid.Size = new System.Drawing.Size(750, 382);
			this.FuzzySimilarWordsGrid.TabIndex = 4;
			this.FuzzySimilarWordsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.FuzzySimilarWordsView});
			this.FuzzySimilarWordsGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.FuzzySimilarWordsGrid_DragOver);
			this.FuzzySimilarWordsGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FuzzySimilarWordsGrid_MouseUp);
			// 
			// FuzzySimilarWordsView
			// 
			this.FuzzySimilarWordsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFuzzyWord,
            this.colFuzzy,
            this.colFuzzyRuleName,
            this.colFuzzyAttributes,
            this.colFuzzyExpression,
            this.colFuzzyWordPosition});
			this.FuzzySimilarWordsView.GridControl = this.FuzzySimilarWordsGrid;
			this.FuzzySimilarWordsView.Name = "FuzzySimilarWordsView";
			this.FuzzySimilarWordsView.OptionsBehavior.Editable = false;
			this.FuzzySimilarWordsView.OptionsDetail.EnableMasterViewMode = false;
			this.FuzzySimilarWordsView.OptionsFilter.AllowColumnMRUFilterList = false;
			this.FuzzySimilarWordsView.OptionsFilter.AllowMRUFilterList = false;
			this.FuzzySimilarWordsView.OptionsFilter.UseNewCustomFilterDialog = true;
			this.FuzzySimilarWordsView.OptionsSelection.MultiSelect = true;
			this.FuzzySimilarWordsView.OptionsView.ShowAutoFilterRow = true;
			this.FuzzySimilarWordsView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colFuzzyWordPosition, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.FuzzySimilarWordsView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.FuzzySimilarWordsView_RowStyle);
			this.FuzzySimilarWordsView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FuzzySimilarWordsView_MouseDown);
			this.FuzzySimilarWordsView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FuzzySimilarWordsView_MouseMove);
			// 
			// colFuzzyWord
			// 
			this.colFuzzyWord.Caption = "Word";
			this.colFuzzyWord.FieldName = "Word";
			this.colFuzzyWord.Name = "colFuzzyWord";
			this.colFuzzyWord.OptionsColumn.AllowFocus = false;
			this.colFuzzyWord.OptionsColumn.ReadOnly = true;
			this.colFuzzyWord.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
			this.colFuzzyWord.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.False;
			this.colFuzzyWord.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.colFuzzyWord.Visible = true;
			this.colFuzzyWord.VisibleIndex = 0;
			this.colFuzzyWord.Width = 61;
			// 
			// colFuzzy
			// 
			this.colFuzzy.Caption = "Fuzzy score";
			this.colFuzzy.FieldName = "Fuzzy";
			this.colFuzzy.Name = "colFuzzy";
			this.colFuzzy.OptionsColumn.AllowEdit = false;
			this.colFuzzy.OptionsColumn.ReadOnly = true;
			this.colFuzzy.Visible = true;
			this.colFuzzy.VisibleIndex = 1;
			this.colFuzzy.Width = 40;
			// 
			// colFuzzyRuleName
			// 
			this.colFuzzyRuleName.Caption = "Rule Name";
			this.colFuzzyRuleName.ColumnEdit = this.repositoryItemHyperLinkEdit4;
			this.colFuzzyRuleName.FieldName = "RuleName";
			this.colFuzzyRuleName.Name = "colFuzzyRuleName";
			this.colFuzzyRuleName.OptionsColumn.AllowEdit = false;
			this.colFuzzyRuleName.OptionsColumn.ReadOnly = true;
			this.colFuzzyRuleName.Visible = true;
			this.colFuzzyRuleName.VisibleIndex = 3;
			this.colFuzzyRuleName.Width = 40;
			// 
			// repositoryItemHyperLinkEdit4
			// 
			this.repositoryItemHyperLinkEdit4.AutoHeight = false;
			this.repositoryItemHyperLinkEdit4.Name = "repositoryItemHyperLinkEdit4";
			// 
			// colFuzzyAttributes
			// 
			this.colFuzzyAttributes.Caption = "Attributes";
			this.colFuzzyAttributes.ColumnEdit = this.repositoryItemHyperLinkEdit4;
			this.colFuzzyAttributes.FieldName = "Attributes";
			this.colFuzzyAttributes.Name = "colFuzzyAttributes";
			this.colFuzzyAttributes.OptionsColumn.ReadOnly = true;
			this.colFuzzyAttributes.Visible = true;
			this.colFuzzyAttributes.VisibleIndex = 4;
			this.colFuzzyAttributes.Width = 61;
			// 
			// colFuzzyExpression
			// 
			this.colFuzzyExpression.Caption = "Rule expression";
			this.colFuzzyExpression.FieldName = "Expression";
			this.colFuzzyExpression.Name = "colFuzzyExpression";
			this.colFuzzyExpression.OptionsColumn.ReadOnly = true;
			this.colFuzzyExpression.Visible = true;
			this.colFuzzyExpression.VisibleIndex = 5;
			this.colFuzzyExpression.Width = 40;
			// 
			// colFuzzyWordPosition
			// 
			this.colFuzzyWordPosition.Caption = "Word position";
			this.colFuzzyWordPosition.FieldName = "WordPosition";
			this.colFuzzyWordPosition.Name = "colFuzzyWordPosition";
			this.colFuzzyWordPosition.OptionsColumn.ReadOnly = true;
			this.colFuzzyWordPosition.Visible = true;
			this.colFuzzyWordPosition.VisibleIndex = 2;
			this.colFuzzyWordPosition.Width = 36;
			// 
			// cmsRichEditRawData
			// 
			this.cmsRichEditRawData.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiChoiceRawText,
            this.tsmiChoiceKeyWords});
			this.cmsRichEditRawData.Name = "cmsRichEditRawData";
			this.cmsRichEditRawData.Size = new System.Drawing.Size(163, 48);
			// 
			// tsmiChoiceRawText
			// 
			this.tsmiChoiceRawText.Checked = true;
			this.tsmiChoiceRawText.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmiChoiceRawText.Name = "tsmiChoiceRawText";
			this.tsmiChoiceRawText.Size = new System.Drawing.Size(162, 22);
			this.tsmiChoiceRawText.Text = "Show Raw Text";
			this.tsmiChoiceRawText.Click += new System.EventHandler(this.ChoiceRawText_Click);
			// 
			// tsmiChoiceKeyWords
			// 
			this.tsmiChoiceKeyWords.Name = "tsmiChoiceKeyWords";
			this.tsmiChoiceKeyWords.Size = new System.Drawing.Size(162, 22);
			this.tsmiChoiceKeyWords.Text = "Show Key Words";
			this.tsmiChoiceKeyWords.Click += new System.EventHandler(this.ChoiceRawText_Click);
			// 
			// HierarchyTreeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerControl3);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "HierarchyTreeControl";
			this.Size = new System.Drawing.Size(1007, 441);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3)).EndInit();
			this.splitContainerControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeListDefinition)).EndInit();
			this.cmsTreePageView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.CategoryMatchesGrid)).EndInit();
			this.CategoryMatchesGrid.ResumeLayout(false);
			this.xtpRawData.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
			this.groupControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.BarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
			this.groupControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.CheckedComboBoxSuggestedSources.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CheckEditSuggestOnlyFromSelectedCategory.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SpinEditFuzzyLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SuggestionGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SuggestionView)).EndInit();
			this.xtpMatches.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MatchesGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CategoryMatchesGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.CrossedMatchesGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CrossedMatchesGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
			this.xtpGroupMatches.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GroupMatchGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupMatchGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit2)).EndInit();
			this.xtpFuzzySimilarWords.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.FuzzySimilarWordsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FuzzySimilarWordsView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit4)).EndInit();
			this.cmsRichEditRawData.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
