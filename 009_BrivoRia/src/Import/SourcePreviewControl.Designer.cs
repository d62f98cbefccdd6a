using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using BrivoRia.Core.Collections;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Enumerators;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Utils;
using BrivoRia.Utils;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace BrivoRia.Import
{
    public class SourcePreviewControl : XtraUserControl
    {
        private IContainer components;
        private GroupControl groupControl1;
        private ContextMenuStrip ContextMenu;
        private ToolStripMenuItem MenuSearch;
        private ToolStripMenuItem MenuSearchWholeRow;
        private DevExpress.XtraBars.BarEditItem replaceTo;
        private DevExpress.XtraBars.BarButtonItem MenuReplaceWith;
        private DevExpress.XtraBars.BarEditItem replaceFrom;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem MenuShowColumns;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarEditItem TextToReplaceTextEdit;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarEditItem ReplaceForTextEdit;
        private RepositoryItemTextEdit ReplaceToTextEdit;
        private DevExpress.XtraBars.BarButtonItem ReplaceAllButton;
        private DevExpress.XtraBars.Ribbon.RibbonControl Ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage MainRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ActionGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ReplacementGroup;
        private DevExpress.XtraBars.BarButtonItem ShowAllColumnsButton;
        private DevExpress.XtraBars.BarEditItem ReplaceWhatTextEdit;
        private RepositoryItemTextEdit ReplaceTextEdit;
        private RepositoryItemTextEdit repositoryItemTextEdit6;
        private DevExpress.XtraBars.BarButtonItem ReplaceWhiteSpacesButton;
        private DevExpress.XtraBars.BarButtonItem ReplaceButtonItem;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraGrid.GridControl Grid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private RepositoryItemRichTextEdit ColouredRichTextEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView MainView;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup MatchingSettingsGroup;
        private RepositoryItemCheckEdit UseNumericDataCheckBox;
        private DevExpress.XtraBars.BarEditItem MatchingSettingsComboBox;
        private RepositoryItemCheckedComboBoxEdit WordSeparatorsComboBox;

        public SourcePreviewControl()
        {
            InitializeComponent();
        }

        public event EventHandler ShowAllColumnsButtonPressed;

        [Browsable(false)]
        public Color ItemDefinitionColor { get; set; }
        [Browsable(false)]
        public Color RequiredAttributeColor { get; set; }
        [Browsable(false)]
        public Color ScoringAttributeColor { get; set; }
        [Category("View Apperance")]
        public Color ToMatchColor { get; set; }

        public DataSource Source { get; set; }

        public bool ShowAllColumns
        {
            get { return MenuShowColumns.Down; }
            set { MenuShowColumns.Down = value; }
        }

        public Color HighlightColor { get; set; }

        public void AddColumns()
        {
            Grid.ViewCollection.Add(gridView2);
            Grid.MainView = gridView2;
            gridView2.GridControl = Grid;
            gridView2.Columns.Clear();

            for (int i = 0; i != Source.Fields.Count; i++)
            {
                var gridColumn = gridView2.Columns.Add();
                gridColumn.Caption = Source.Fields[i].FieldName;
                gridColumn.FieldName = Source.Fields[i].FieldName;
                gridColumn.Visible = false;
            }

            Grid.DataSource = Source.Data;

            MainView.PopulateColumns(Source.Data);
        }

        public void HighlightColumns(string selectedColumn, List<string> itemDefenitionColumns, List<string> requiredColumns, List<string> scoringColumns, List<string> toMatchColumns)
        {
            for (int i = 0; i != gridView2.Columns.Count; i++)
            {
                gridView2.Columns[i].AppearanceCell.BackColor = Color.White;
            }

            itemDefenitionColumns.ForEach(name => HighlightColumn(name, ItemDefinitionColor));
            requiredColumns.ForEach(name => HighlightColumn(name, RequiredAttributeColor));
            scoringColumns.ForEach(name => HighlightColumn(name, ScoringAttributeColor));
            toMatchColumns.ForEach(name => HighlightColumn(name, ToMatchColor));

            HighlightColumn(selectedColumn, HighlightColor);
        }

        private void HighlightColumn(string colName, Color color)
        {
            if (string.IsNullOrEmpty(colName))
            {
                return;
            }

            for (int i = 0; i != gridView2.Columns.Count; i++)
            {
                if (gridView2.Columns[i].FieldName.Equals(colName))
                {
                    gridView2.Columns[i].AppearanceCell.BackColor = color;
                }
            }
        }

        private void MenuSearch_Click(object sender, EventArgs e)
        {
            Google.Search(MainView, false);
        }

        private void MenuSearchWholeRow_Click(object sender, EventArgs e)
        {
            Google.Search(MainView, true);
        }

        public void RefreshData()
        {
            MainView.RefreshData();
        }

        public void ShowColumns(ImportField focusedField, ImportFieldCollection listField)
        {
            if (gridView2.Columns.Count == 0) return;

            using (new WaitCursor())
            {
                for (int i = 0; i != gridView2.Columns.Count; i++)
                {
                    var column = gridView2.Columns[i];

                    var showColumns = ShowAllColumns
                        ? true
                        : listField[i] == focusedField ||
                          listField[i].ItemDefinition ||
                          listField[i].ItemName && Source.IsToMatch ||
                          listField[i].IsHyperlink ||
                          listField[i].IsCustom ||
                          listField[i].IsPictureLink ||
                          listField[i].TextForRowMatching ||
                          listField[i].IsValueColumn ||
                          listField[i].TitleForRawMatching ||
                          listField[i].AttributesForRawMatching ||
                          listField[i].DescriptionForRawMatching ||
                          listField[i].RequiredAttribute || 
                          listField[i].ScoringAttribute ||
                          listField[i].IsDynamicAttribute ||
                          listField[i].IsDynamicValue;

                    column.Visible = showColumns;
                }
            }
        }

        public void SaveSettings()
        {
            var comboBoxEdit = (RepositoryItemCheckedComboBoxEdit) MatchingSettingsComboBox.Edit;
            foreach (CheckedListBoxItem item in comboBoxEdit.Items)
            {
                var command = (MatchingSettingType) item.Value;
                var state = item.CheckState == CheckState.Checked;

                switch (command)
                {
                    case MatchingSettingType.ExcludePunctuation:
                        MatchingSettings.Current.ExcludePunctuation = state;
                        break;

                    case MatchingSettingType.ExcludeMath: 
                        MatchingSettings.Current.ExcludeMath = state;
                        break;
                    
                    case MatchingSettingType.ExcludeBrackets:
                        MatchingSettings.Current.ExcludeBrackets = state;
                        break;

                    case MatchingSettingType.ExcludeQuotes:
                        MatchingSettings.Current.ExcludeQuotes = state;
                        break;

                    case MatchingSettingType.ExcludeSymbols:
                        MatchingSettings.Current.ExcludeSimbols = state;
                        break;

                    default:
                        break;
                }
            }
            MatchingSettings.Current.Save();
        }

        private void OnShowAllColumnsButtonPressed()
        {
            if (ShowAllColumnsButtonPressed != null) ShowAllColumnsButtonPressed(this, EventArgs.Empty);
        }

        private void MenuShowColumns_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OnShowAllColumnsButtonPressed();
        }

        private void MenuReplaceWith_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ReplaceWhatTextEdit.EditValue == null || string.IsNullOrEmpty(ReplaceWhatTextEdit.EditValue.ToString())) return;

            using (new WaitCursor())
            {
                if (gridView2.Columns.Count == 0) return;

                foreach (DataRow row in Source.Data.Rows)
                {
                    for (int i = 0; i != gridView2.Columns.Count; i++)
                    {
                        if (!gridView2.Columns[i].Visible) continue;

                        row[i] = row[i].ToString().Replace(ReplaceWhatTextEdit.EditValue as string, ReplaceForTextEdit.EditValue as string ?? string.Empty);
                    }
                }
            }
        }

        private void replaceFrom_EditValueChanged(object sender, EventArgs e)
        {
            this.SetMenuStates();
        }

        private void SetMenuStates()
        {
            MenuReplaceWith.Enabled = !string.IsNullOrEmpty(replaceFrom.EditValue as string);
        }
        
        private void SourcePreviewControl_Load(object sender, EventArgs e)
        {
            SetMenuStates();

            var comboBoxEdit = (RepositoryItemCheckedComboBoxEdit) MatchingSettingsComboBox.Edit;

            comboBoxEdit.Items.Clear();
            comboBoxEdit.Items.Add(MatchingSettingType.ExcludePunctuation, MatchingSettingType.ExcludePunctuation.GetDescription(), MatchingSettings.Current.ExcludePunctuation ? CheckState.Checked : CheckState.Unchecked, true);
            comboBoxEdit.Items.Add(MatchingSettingType.ExcludeMath, MatchingSettingType.ExcludeMath.GetDescription(), MatchingSettings.Current.ExcludeMath ? CheckState.Checked : CheckState.Unchecked, true);
            comboBoxEdit.Items.Add(MatchingSettingType.ExcludeBrackets, MatchingSettingType.ExcludeBrackets.GetDescription(), MatchingSettings.Current.ExcludeBrackets ? CheckState.Checked : CheckState.Unchecked, true);
            comboBoxEdit.Items.Add(MatchingSettingType.ExcludeQuotes, MatchingSettingType.ExcludeQuotes.GetDescription(), MatchingSettings.Current.ExcludeQuotes ? CheckState.Checked : CheckState.Unchecked, true);
            comboBoxEdit.Items.Add(MatchingSettingType.ExcludeSymbols, MatchingSettingType.ExcludeSymbols.GetDescription(), MatchingSettings.Current.ExcludeSimbols ? CheckState.Checked : CheckState.Unchecked, true);

            MatchingSettingsComboBox.EditValue = string.Join(",", comboBoxEdit.Items.Cast<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value.ToString()));
        }

        private void MenuReplaceDuplicateSpaces_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (new WaitCursor())
            {
                var regex = new Regex(@"\s\s+");

                if (gridView2.Columns.Count == 0) return;

                foreach (DataRow row in Source.Data.Rows)
                {
                    for (int i = 0; i != gridView2.Columns.Count; i++)
                    {
                        if (!gridView2.Columns[i].Visible) continue;

                        string cellText = row[i] as string;

                        if (string.IsNullOrEmpty(cellText)) continue;

                        cellText = regex.Replace(cellText, " ");
                        row[i] = cellText.Trim();
                    }
                }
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSearchWholeRow = new System.Windows.Forms.ToolStripMenuItem();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.Grid = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColouredRichTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.MainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.replaceTo = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.MenuReplaceWith = new DevExpress.XtraBars.BarButtonItem();
            this.replaceFrom = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.MenuShowColumns = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.TextToReplaceTextEdit = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.ReplaceForTextEdit = new DevExpress.XtraBars.BarEditItem();
            this.ReplaceToTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ReplaceAllButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.Ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ShowAllColumnsButton = new DevExpress.XtraBars.BarButtonItem();
            this.ReplaceWhatTextEdit = new DevExpress.XtraBars.BarEditItem();
            this.ReplaceTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ReplaceWhiteSpacesButton = new DevExpress.XtraBars.BarButtonItem();
            this.ReplaceButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.MatchingSettingsComboBox = new DevExpress.XtraBars.BarEditItem();
            this.WordSeparatorsComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.MainRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ActionGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ReplacementGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.MatchingSettingsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemTextEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.UseNumericDataCheckBox = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColouredRichTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReplaceToTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReplaceTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordSeparatorsComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseNumericDataCheckBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ContextMenu
            // 
            this.ContextMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSearch,
            this.MenuSearchWholeRow});
            this.ContextMenu.Name = "ContextMenu";
            this.ContextMenu.Size = new System.Drawing.Size(200, 56);
            // 
            // MenuSearch
            // 
            this.MenuSearch.Image = Properties.Resources.GoogleSearch;
            this.MenuSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuSearch.ImageTransparentColor = System.Drawing.Color.White;
            this.MenuSearch.Name = "MenuSearch";
            this.MenuSearch.Size = new System.Drawing.Size(199, 26);
            this.MenuSearch.Text = "Search";
            this.MenuSearch.Click += new System.EventHandler(this.MenuSearch_Click);
            // 
            // MenuSearchWholeRow
            // 
            this.MenuSearchWholeRow.Image = Properties.Resources.GoogleSearch;
            this.MenuSearchWholeRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuSearchWholeRow.ImageTransparentColor = System.Drawing.Color.White;
            this.MenuSearchWholeRow.Name = "MenuSearchWholeRow";
            this.MenuSearchWholeRow.Size = new System.Drawing.Size(199, 26);
            this.MenuSearchWholeRow.Text = "Search whole row";
            this.MenuSearchWholeRow.Click += new System.EventHandler(this.MenuSearchWholeRow_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.Grid);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 54);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(1005, 314);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "Preview";
            // 
            // Grid
            // 
            this.Grid.ContextMenuStrip = this.ContextMenu;
            this.Grid.Cursor = System.Windows.Forms.Cursors.Default;
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid.Location = new System.Drawing.Point(2, 21);
            this.Grid.MainView = this.gridView2;
            this.Grid.Name = "Grid";
            this.Grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ColouredRichTextEdit});
            this.Grid.Size = new System.Drawing.Size(1001, 291);
            this.Grid.TabIndex = 1;
            this.Grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2,
            this.MainView});
            // 
            // gridView2
            // 
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.GridControl = this.Grid;
            this.gridView2.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsFilter.AllowFilterEditor = false;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            // 
            // ColouredRichTextEdit
            // 
            this.ColouredRichTextEdit.AcceptsTab = true;
            this.ColouredRichTextEdit.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this.ColouredRichTextEdit.Name = "ColouredRichTextEdit";
            this.ColouredRichTextEdit.ShowCaretInReadOnly = false;
            // 
            // MainView
            // 
            this.MainView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.MainView.GridControl = this.Grid;
            this.MainView.Name = "MainView";
            this.MainView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.MainView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.MainView.OptionsBehavior.Editable = false;
            this.MainView.OptionsFilter.AllowFilterEditor = false;
            // 
            // replaceTo
            // 
            this.replaceTo.Caption = "with";
            this.replaceTo.Edit = this.repositoryItemTextEdit2;
            this.replaceTo.Id = 6;
            this.replaceTo.Name = "replaceTo";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // MenuReplaceWith
            // 
            this.MenuReplaceWith.Caption = "Replace";
            this.MenuReplaceWith.Id = 3;
            this.MenuReplaceWith.Name = "MenuReplaceWith";
            this.MenuReplaceWith.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuReplaceWith_ItemClick);
            // 
            // replaceFrom
            // 
            this.replaceFrom.Edit = this.repositoryItemTextEdit1;
            this.replaceFrom.Id = 4;
            this.replaceFrom.Name = "replaceFrom";
            this.replaceFrom.EditValueChanged += new System.EventHandler(this.replaceFrom_EditValueChanged);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // MenuShowColumns
            // 
            this.MenuShowColumns.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.MenuShowColumns.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.MenuShowColumns.Caption = "Show all columns";
            this.MenuShowColumns.Id = 1;
            this.MenuShowColumns.Name = "MenuShowColumns";
            this.MenuShowColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuShowColumns_ItemClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem1.Caption = "Replace:";
            this.barStaticItem1.Id = 11;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // TextToReplaceTextEdit
            // 
            this.TextToReplaceTextEdit.Caption = "barEditItem1";
            this.TextToReplaceTextEdit.Edit = this.repositoryItemTextEdit3;
            this.TextToReplaceTextEdit.Id = 12;
            this.TextToReplaceTextEdit.Name = "TextToReplaceTextEdit";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem2.Caption = "With:";
            this.barStaticItem2.Id = 13;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ReplaceForTextEdit
            // 
            this.ReplaceForTextEdit.Caption = "With:";
            this.ReplaceForTextEdit.Edit = this.ReplaceToTextEdit;
            this.ReplaceForTextEdit.Id = 14;
            this.ReplaceForTextEdit.Name = "ReplaceForTextEdit";
            // 
            // ReplaceToTextEdit
            // 
            this.ReplaceToTextEdit.AutoHeight = false;
            this.ReplaceToTextEdit.Name = "ReplaceToTextEdit";
            // 
            // ReplaceAllButton
            // 
            this.ReplaceAllButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ReplaceAllButton.Caption = "     Go    ";
            this.ReplaceAllButton.Id = 15;
            this.ReplaceAllButton.Name = "ReplaceAllButton";
            toolTipTitleItem1.Text = "Replace the text";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Replace the text entered in field \"Replace\" by new value from field \"With\"";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.ReplaceAllButton.SuperTip = superToolTip1;
            this.ReplaceAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuReplaceWith_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1005, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 368);
            this.barDockControlBottom.Size = new System.Drawing.Size(1005, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 368);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1005, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 368);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.MenuShowColumns,
            this.barStaticItem1,
            this.TextToReplaceTextEdit,
            this.barStaticItem2,
            this.ReplaceForTextEdit,
            this.ReplaceAllButton});
            this.barManager.MaxItemId = 16;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3,
            this.ReplaceToTextEdit});
            // 
            // Ribbon
            // 
            this.Ribbon.ExpandCollapseItem.Id = 0;
            this.Ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.Ribbon.ExpandCollapseItem,
            this.ShowAllColumnsButton,
            this.ReplaceWhatTextEdit,
            this.ReplaceWhiteSpacesButton,
            this.ReplaceButtonItem,
            this.barEditItem1,
            this.MatchingSettingsComboBox});
            this.Ribbon.Location = new System.Drawing.Point(0, 0);
            this.Ribbon.MaxItemId = 44;
            this.Ribbon.Name = "Ribbon";
            this.Ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.MainRibbonPage});
            this.Ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ReplaceTextEdit,
            this.repositoryItemTextEdit6,
            this.UseNumericDataCheckBox,
            this.WordSeparatorsComboBox});
            this.Ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.OfficeUniversal;
            this.Ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.Ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.Ribbon.ShowToolbarCustomizeItem = false;
            this.Ribbon.Size = new System.Drawing.Size(1005, 54);
            this.Ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // ShowAllColumnsButton
            // 
            this.ShowAllColumnsButton.Caption = "Show All Columns";
            this.ShowAllColumnsButton.Id = 2;
            this.ShowAllColumnsButton.Name = "ShowAllColumnsButton";
            this.ShowAllColumnsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuShowColumns_ItemClick);
            // 
            // ReplaceWhatTextEdit
            // 
            this.ReplaceWhatTextEdit.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.ReplaceWhatTextEdit.Caption = "Replace:";
            this.ReplaceWhatTextEdit.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ReplaceWhatTextEdit.Edit = this.ReplaceTextEdit;
            this.ReplaceWhatTextEdit.Id = 7;
            this.ReplaceWhatTextEdit.Name = "ReplaceWhatTextEdit";
            // 
            // ReplaceTextEdit
            // 
            this.ReplaceTextEdit.AutoHeight = false;
            this.ReplaceTextEdit.Name = "ReplaceTextEdit";
            // 
            // ReplaceWhiteSpacesButton
            // 
            this.ReplaceWhiteSpacesButton.Caption = "Remove duplicate spaces";
            this.ReplaceWhiteSpacesButton.Id = 10;
            this.ReplaceWhiteSpacesButton.Name = "ReplaceWhiteSpacesButton";
            this.ReplaceWhiteSpacesButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuReplaceDuplicateSpaces_ItemClick);
            // 
            // ReplaceButtonItem
            // 
            this.ReplaceButtonItem.Caption = "Go";
            this.ReplaceButtonItem.Id = 11;
            this.ReplaceButtonItem.Name = "ReplaceButtonItem";
            this.ReplaceButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuReplaceWith_ItemClick);
            // 
            // barEditItem1
            // 
            this.barEditItem1.Edit = null;
            this.barEditItem1.Id = 43;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // MatchingSettingsComboBox
            // 
            this.MatchingSettingsComboBox.Caption = "Select word separators";
            this.MatchingSettingsComboBox.Edit = this.WordSeparatorsComboBox;
            this.MatchingSettingsComboBox.Id = 42;
            this.MatchingSettingsComboBox.Name = "MatchingSettingsComboBox";
            this.MatchingSettingsComboBox.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // WordSeparatorsComboBox
            // 
            this.WordSeparatorsComboBox.AllowMultiSelect = true;
            this.WordSeparatorsComboBox.AutoHeight = false;
            this.WordSeparatorsComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.WordSeparatorsComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Whitespace"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Punctuation ( . , ! ? : ; - )"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Math ( + - * / )"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Brackets ( () {} [] <> )"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Quotes ( \" ' )"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Symbols ( @ # $ % ^ ~ )")});
            this.WordSeparatorsComboBox.Name = "WordSeparatorsComboBox";
            this.WordSeparatorsComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // MainRibbonPage
            // 
            this.MainRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ActionGroup,
            this.ReplacementGroup,
            this.MatchingSettingsGroup});
            this.MainRibbonPage.Name = "MainRibbonPage";
            this.MainRibbonPage.Text = "Main";
            // 
            // ActionGroup
            // 
            this.ActionGroup.ItemLinks.Add(this.ShowAllColumnsButton);
            this.ActionGroup.Name = "ActionGroup";
            this.ActionGroup.Text = "Actions";
            // 
            // ReplacementGroup
            // 
            this.ReplacementGroup.ItemLinks.Add(this.ReplaceWhatTextEdit);
            this.ReplacementGroup.ItemLinks.Add(this.ReplaceForTextEdit);
            this.ReplacementGroup.ItemLinks.Add(this.ReplaceButtonItem);
            this.ReplacementGroup.ItemLinks.Add(this.ReplaceWhiteSpacesButton, true);
            this.ReplacementGroup.Name = "ReplacementGroup";
            this.ReplacementGroup.Text = "Replacement";
            // 
            // MatchingSettingsGroup
            // 
            this.MatchingSettingsGroup.ItemLinks.Add(this.MatchingSettingsComboBox);
            this.MatchingSettingsGroup.Name = "MatchingSettingsGroup";
            this.MatchingSettingsGroup.Text = "Matching Settings";
            // 
            // repositoryItemTextEdit6
            // 
            this.repositoryItemTextEdit6.AutoHeight = false;
            this.repositoryItemTextEdit6.Name = "repositoryItemTextEdit6";
            // 
            // UseNumericDataCheckBox
            // 
            this.UseNumericDataCheckBox.Name = "UseNumericDataCheckBox";
            // 
            // SourcePreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.Ribbon);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SourcePreviewControl";
            this.Size = new System.Drawing.Size(1005, 368);
            this.Load += new System.EventHandler(this.SourcePreviewControl_Load);
            this.ContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColouredRichTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReplaceToTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReplaceTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordSeparatorsComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseNumericDataCheckBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
