/*
 * Shows standardization output in a paged DevExpress grid, either as the latest result or as a
 * standard picked from the docked history panel, and offers export, compression, range analysis
 * and sending to Match Definition. Loading runs through the engine in two steps. A finished
 * "Processing output" task reaches EngineNotification, which calls ReloadData. The history control
 * then raises StandardChanged, and ReloadStandards queues a table reload whose "Reload table with
 * standardization results" completion fills the grid in ReloadStandardizationTableInvoker and
 * SetData. Initialize must run before Activated, because Activated clears the column picker that
 * Initialize fetches. CurrentStandardId and the history control's LoadedStandardId decide whether
 * the grid is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GardeLio.DataMatch;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Compressor;
using BrivoRia.Controls;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Licensing;
using BrivoRia.Core.Settings;
using BrivoRia.Dialogs;
using BrivoRia.Engine;
using BrivoRia.Engine.Tasks;
using BrivoRia.ProcessingEngine.Tasks;
using BrivoRia.Properties;
using BrivoRia.Storage.Extensions;
using BrivoRia.Utils;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.Output
{
	public partial class StandardizationControl : PagingGrid, IEngineNotified, IControlHelp
	{
		private const string RegistryKey = "Software\\GardeLio\\Product Match\\Standardization Control";

		/// <summary>
		/// Guards the one-time assignment of export tags in Initialize.
		/// </summary>
		private bool isInitialized;

		/// <summary>
		/// Set by the first Activated call and cleared by OnSessionChanged, so the one-time reset
		/// runs again for each new session; until it is set, ShowStandatdization does nothing.
		/// </summary>
		private bool isActivated;

		/// <summary>
		/// The checked combo behind EditVisibleColumn, fetched in Initialize; its item values are
		/// grid field names, which SetData fills and the Closed handler reads.
		/// </summary>
		private RepositoryItemCheckedComboBoxEdit comboBox;

		private OutputTable _outputResult;

		private int validRowCount;

		/// <summary>
		/// Task data of the last range analysis; MainView_RowCellStyle reads its CellStates, and
		/// while it is null no cell is coloured.
		/// </summary>
		private StandardDeviationAnalysisTaskData m_stdDevData;

		/// <summary>
		/// Kept between queuing the reload task and its completion notification, which reads the
		/// loaded table back from it.
		/// </summary>
		private ReloadStandardizationTableTaskData m_standardizationTableData;

		/// <summary>
		/// Count per field name shown as the column footer summary through
		/// MainView_CustomSummaryExists; replaced by the loaded table's Outcome.
		/// </summary>
		private Dictionary<string, int> SumStandardization = new Dictionary<string, int>();

		/// <summary>
		/// True shows the latest result with both side panels hidden; false shows the history and
		/// info panels.
		/// </summary>
		private bool currentResultMode = true;

		private IContainer components;

		private BarManager barManager1;

		private Bar ToolBar;

		private BarDockControl barDockControlTop;

		private BarDockControl barDockControlBottom;

		private BarDockControl barDockControlLeft;

		private BarDockControl barDockControlRight;

		private GridControl Grid;

		private GridView MainView;

		private BarSubItem MenuExport;

		private BarButtonItem MenuExportExcel;

		private BarButtonItem MenuExportExcel2007;

		private BarButtonItem MenuExportAccess;

		private BarButtonItem MenuExportAccess2007;

		private BarButtonItem MenuExportDBase;

		private BarButtonItem MenuExportSqlServer;

		private BarButtonItem MenuExportMySql;

		private BarButtonItem MenuExportOdbc;

		private BarButtonItem MenuExportXml;

		private BarButtonItem MenuExportCsv;

		private BarButtonItem MenuExportTextFile;

		private ContextMenuStrip MainContextMenu;

		private ToolStripMenuItem MenuSearch;

		private ToolStripMenuItem MenuSearchWholeRow;

		private BarButtonItem MenuCompression;

		private BarButtonItem MenuUnCompression;

		private BarButtonItem RecalculateButton;

		private BarEditItem EditVisibleColumn;

		private RepositoryItemCheckedComboBoxEdit SelectVisibleColumnComboBoxEdit;

		private DockManager dockManager;

		private DockPanel StandardHistoryPanel;

		private ControlContainer dockPanel1_Container;

		private StandardHistoryControl StandardHistoryControl;

		private RepositoryItemCheckEdit repositoryItemCheckEdit1;

		private BarButtonItem ReloadButton;

		private DockPanel StandardInfoPanel;

		private ControlContainer controlContainer1;

		private StandardizationInfoControl StandardInfoControl;

		private BarSubItem MenuSendToDefinitionMatch;

		private BarButtonItem CurrentStandardSetButton;

		private BarButtonItem SelectedStandardSetsButton;

		private BarButtonItem btnStdDevAnalysis;

		private BarButtonItem FilteredStandardSetButton;

		private BarButtonItem MenuExportJSON;

		public bool CurrentResultMode
		{
			get
			{
				return currentResultMode;
			}
			set
			{
				currentResultMode = value;
				// Re-applies panel visibility and the grid's enabled state for the new mode.
				ShowStandatdization();
			}
		}

		public string TopicId => "standardization.html";

		private OutputTable OutputResult
		{
			get
			{
				return _outputResult;
			}
			set
			{
				_outputResult = value;
				// The range-analysis button follows whichever table was assigned last, enabled
				// only when it carries a data table.
				btnStdDevAnalysis.Enabled = _outputResult?.DataTableOutput != null;
			}
		}

		/// <summary>
		/// Id of the standard loaded as the latest result; it is set only while
		/// LoadLastStandardization is true and stays null before that.
		/// </summary>
		private Guid? CurrentStandardId { get; set; }

		public StandardizationControl()
		{
			InitializeComponent();
			OutputResult = new OutputTable();
			DMController.SessionChanged += OnSessionChanged;
			DMController.OnStdDevAnalysis += StdDevAnalysisFinishedEventHandler;
			OutputSettings.Current.UseDescriptionColumnOptionChanged += Current_UseDescriptionColumnOptionChanged;
			OutputResult = new OutputTable();
			StandardHistoryControl.LastFormatRemoved += OnLastFormatRemoved;
		}

		private void Current_UseDescriptionColumnOptionChanged(object sender, UseDescriptionColumnChangedEventArgs e)
		{
			// Turning the option off needs no column choice.
			if (!e.UseDescriptionColumn)
				return;
			// The user picks the current format's columns for the Detailed Description and their
			// order; only OK stores the choice.
			Guid formatId = DMController.CurrentFormat.Id;
			using (IOutputColumnService outputColumnService = ServiceFactory.CreateOutputColumnService(true))
			using (IDefinitionService definitionService = ServiceFactory.CreateDefinitionService(true))
			using (var dialog = new SelectColumnsForDescriptionDialog())
			{
				dialog.OutputColumnsForDescription = outputColumnService.GetOutputColumnsForDescription(formatId, false, OutputColumnType.AttributeColumn);
				// Item-category columns are offered down to the deepest nesting level; the saved
				// list holds the attribute columns followed by the category columns.
				dialog.ItemCategoryColumns = outputColumnService.GetItemCategoryColumns(formatId, definitionService.GetMaxNestingLevel());
				if (dialog.ShowDialog() == DialogResult.OK)
					outputColumnService.SaveOutputColumnsForDescription(formatId, dialog.OutputColumnsForDescription.Concat(dialog.ItemCategoryColumns).ToList());
			}
		}

		/// <summary>
		/// Each toolbar item is registered under its Name, which is the string RefreshCommandState
		/// later receives.
		/// </summary>
		public override void Initialize(IMasterView masterView)
		{
			if (!isInitialized)
			{
				SetTagsToMenuExport();
				isInitialized = false;
			}
			masterView.RegisterUICommand(new UICommand(MenuExport.Name, MenuExport, (IView)this));
			masterView.RegisterUICommand(new UICommand(MenuCompression.Name, MenuCompression, (IView)this));
			masterView.RegisterUICommand(new UICommand(MenuUnCompression.Name, MenuUnCompression, (IView)this));
			masterView.RegisterUICommand(new UICommand(ReloadButton.Name, ReloadButton, (IView)this));
			masterView.RegisterUICommand(new UICommand(RecalculateButton.Name, RecalculateButton, (IView)this));
			masterView.RegisterUICommand(new UICommand(MenuSendToDefinitionMatch.Name, MenuSendToDefinitionMatch, (IView)this));
			MainView.PopulateColumns();
			MainView.OptionsView.GroupFooterShowMode = GroupFooterShowMode.VisibleAlways;
			comboBox = (RepositoryItemCheckedComboBoxEdit)EditVisibleColumn.Edit;
		}

		/// <summary>
		/// MenuExportItemClick casts each item's Tag back to SourceDb, so an export item left
		/// without a tag would fail on unboxing.
		/// </summary>
		private void SetTagsToMenuExport()
		{
			MenuExportAccess.Tag = SourceDb.Access;
			MenuExportAccess2007.Tag = SourceDb.Access2007;
			MenuExportCsv.Tag = SourceDb.CSV;
			MenuExportDBase.Tag = SourceDb.DBase;
			MenuExportExcel.Tag = SourceDb.Excel;
			MenuExportExcel2007.Tag = SourceDb.Excel2007;
			MenuExportMySql.Tag = SourceDb.Mysql;
			MenuExportOdbc.Tag = SourceDb.Odbc;
			MenuExportSqlServer.Tag = SourceDb.SqlServer;
			MenuExportTextFile.Tag = SourceDb.CSV;
			MenuExportXml.Tag = SourceDb.XML;
			MenuExportJSON.Tag = SourceDb.JSON;
		}

		/// <summary>
		/// Starts from None and only adds Disabled, so a command stays enabled unless some check
		/// below applies.
		/// </summary>
		public override void RefreshCommandState(string commandName, out CommandFlag flag)
		{
			flag = CommandFlag.None;
			switch (commandName)
			{
			case "MenuExport":
				// The cast assumes the grid is bound to a DataTable, which is how
				// ReloadStandardizationTableInvoker binds it.
				if (Grid.DataSource == null || ((DataTable)Grid.DataSource).Rows.Count == 0 || !Grid.Enabled)
					flag |= CommandFlag.Disabled;
				break;
			case "MenuTag":
				if (MainView.RowCount == 0 || !Grid.Enabled)
					flag |= CommandFlag.Disabled;
				break;
			case "MenuCompression":
				if (!Grid.Enabled)
					flag |= CommandFlag.Disabled;
				break;
			case "MenuUnCompression":
				if (DMController.Storage.CompressOptions.Count == 0 || !Grid.Enabled)
					flag |= CommandFlag.Disabled;
				break;
			case "MenuSendToDefinitionMatch":
				// Sending stays possible while either a table is shown or history entries are
				// selected.
				if (Grid.DataSource == null && StandardHistoryControl.SelectedStandards == null)
					flag |= CommandFlag.Disabled;
				break;
			}
			// Reload needs at least one saved standard in either mode; in history mode Recalculate
			// is never offered.
			if (CurrentResultMode)
			{
				if (commandName == ReloadButton.Name && StandardHistoryControl.SavedStandardsCount == 0)
				{
					flag |= CommandFlag.Disabled;
				}
			}
			else
			{
				if (commandName == RecalculateButton.Name)
				{
					flag |= CommandFlag.Disabled;
				}
				else if (commandName == ReloadButton.Name && StandardHistoryControl.SavedStandardsCount == 0)
				{
					flag |= CommandFlag.Disabled;
				}
			}
		}

		public override void Activated()
		{
			// When the controller marks the output as stale, the old grid and counts are dropped
			// and processing starts; the result arrives later through EngineNotification.
			if (DMController.NeedProcessOutput)
			{
				Grid.DataSource = null;
				SumStandardization = new Dictionary<string, int>();
				DMController.ProcessOutput();
			}
			// Runs once per session: resets the info panel, activates both child controls and
			// clears the grid and its columns.
			if (!isActivated)
			{
				StandardInfoControl.CurrentStandardInfo = null;
				StandardHistoryControl.Activated();
				StandardInfoControl.Activated();
				ClearStandards();
				isActivated = true;
			}
		}

		/// <summary>
		/// Only clears local state; the table itself comes back through the history control's
		/// StandardChanged event and ReloadStandards.
		/// </summary>
		public override void ReloadData()
		{
			Grid.DataSource = null;
			SumStandardization.Clear();
			StandardHistoryControl.ReloadData();
		}

		public override void Closing()
		{
		}

		private void StandardizationControl_Load(object sender, EventArgs e)
		{
		}

		private void MenuExportItemClick(object sender, ItemClickEventArgs e)
		{
			// A limited trial blocks every export routed here; the CSV item uses its own handler.
			if (Registration.LimitedTrial)
			{
				XtraMessageBox.Show("Limited trial does not allow to export data.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				SourceDb sourceDb = (SourceDb)e.Item.Tag;
				string connectionString = DMController.GetConnectionString(sourceDb, true);
				// An empty connection string stops the export before any table is built.
				if (!string.IsNullOrEmpty(connectionString))
				{
					if (Grid.DataSource is DataTable dataTable)
					{
						DataTable exportTable = new DataTable();
						// Only visible columns are exported, in on-screen order; for example,
						// visible C at index 0 and A at index 1 with B hidden give the columns C,
						// A.
						foreach (GridColumn item in (from c in MainView.Columns
							where c.Visible
							orderby c.VisibleIndex
							select c).ToList())
						{
							exportTable.Columns.Add(item.FieldName, dataTable.Columns[item.FieldName].DataType);
						}
						// Copies every row of the bound table, whatever grid filter is active.
						foreach (DataRow row in dataTable.Rows)
						{
							DataRow dataRow = exportTable.NewRow();
							foreach (DataColumn column in exportTable.Columns)
							{
								object cellValue = row[column.ColumnName];
								// For Excel 2007 output, the control characters U+001B to U+001F
								// are removed from non-empty strings, because the XML inside such
								// files cannot hold them.
								if (column.DataType == typeof(string) && sourceDb == SourceDb.Excel2007 && !string.IsNullOrEmpty(cellValue as string))
								{
									cellValue = (cellValue as string).Replace("\u001F", null).Replace("\u001D", null).Replace("\u001E", null).Replace("\u001C", null)
										.Replace("\u001B", null);
								}
								dataRow[column.ColumnName] = cellValue;
							}
							exportTable.Rows.Add(dataRow);
						}
						using (ExportDialog exportDialog = new ExportDialog())
						{
							if (exportDialog.ShowDialog() == DialogResult.OK)
							{
								// The XML export writes the table under its name.
								exportTable.TableName = exportDialog.TableName;
								DMController.Export(sourceDb, connectionString, exportDialog.TableName, exportTable);
							}
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Exports the bound table as it is, hidden columns included, with no table name.
		/// </summary>
		private void MenuExportCsv_ItemClick(object sender, ItemClickEventArgs e)
		{
			SourceDb sourceDb = (SourceDb)e.Item.Tag;
			string connectionString = DMController.GetConnectionString(sourceDb, true);
			if (!string.IsNullOrEmpty(connectionString))
			{
				DMController.Export(sourceDb, connectionString, null, Grid.DataSource as DataTable);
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

		private void MainView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
		{
			// Shows a 1-based row number, so handle 0 shows "1"; negative handles, such as group
			// rows, stay blank.
			e.Info.DisplayText = ((e.RowHandle >= 0) ? (e.RowHandle + 1).ToString() : string.Empty);
		}

		private void MenuCompression_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The dialog edits copies of the controller's options, so Cancel leaves them
			// unchanged.
			using (EditCompressionDialog editCompressionDialog = new EditCompressionDialog())
			{
				List<string> columns = (from DataColumn column in (IEnumerable)OutputResult.DataTableOutput.Columns
					select column.Caption).ToList();
				editCompressionDialog.DataSource = OutputResult.DataTableOutput;
				editCompressionDialog.Columns = columns;
				editCompressionDialog.CompressingColumns = new Dictionary<string, CompressTypes>(DMController.Storage.CompressOptions);
				editCompressionDialog.CountLettersForColumns = new Dictionary<string, int>(DMController.Storage.CountLettersForColumns);
				if (editCompressionDialog.ShowDialog() == DialogResult.OK)
				{
					DMController.Storage.CompressOptions = new Dictionary<string, CompressTypes>(editCompressionDialog.CompressingColumns);
					DMController.Storage.CountLettersForColumns = editCompressionDialog.CountLettersForColumns;
					// OK stores the new options and a snapshot of the current output table before
					// compression starts on the engine.
					DMController.Storage.CompressedData = OutputResult.DataTableOutput.Copy();
					DMController.Compress();
				}
			}
		}

		private void MenuUnCompression_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Clears both option maps; the grid is not reloaded here.
			DMController.Storage.CompressOptions.Clear();
			DMController.Storage.CountLettersForColumns.Clear();
		}

		private void MenuSendToDefinitionMatch_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (Grid.DataSource != null)
			{
				// Uses CurrentStandardId, which stays null until a latest result has been loaded.
				DMController.SendToDefinitionMatch(Grid.DataSource as DataTable, StandardInfoControl.CurrentStandardInfo, CurrentStandardId);
			}
		}

		private void RecalculateButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			Grid.DataSource = null;
			SumStandardization.Clear();
			// Setting the flag forces processing even when the controller reports nothing to do.
			DMController.NeedProcessOutput = true;
			DMController.ProcessOutput();
		}

		private void SelectVisibleColumnComboBoxEdit_Closed(object sender, ClosedEventArgs e)
		{
			// Each checked item makes the column with that field name visible; "Source Id" never
			// appears in the list, so it stays hidden.
			for (int i = 0; i < comboBox.Items.Count; i++)
			{
				bool visible = comboBox.Items[i].CheckState == CheckState.Checked;
				MainView.Columns[comboBox.Items[i].Value.ToString()].Visible = visible;
			}
		}

		private void StandardHistoryControl_StandardSelected(object sender, EventArgs e)
		{
			// The grid is enabled when no standard is selected, nothing is loaded yet, the loaded
			// standard is the selected one, or the latest result is being loaded; for example,
			// with A loaded and B selected it is disabled until B is reloaded.
			Grid.Enabled = (this.StandardHistoryControl.CurrentStandard == null || !this.StandardHistoryControl.LoadedStandardId.HasValue || !(this.StandardHistoryControl.LoadedStandardId != this.StandardHistoryControl.CurrentStandard.StandardId)) || this.StandardHistoryControl.LoadLastStandardization;
			StandardInfoControl.CurrentStandardInfo = this.StandardHistoryControl.CurrentStandard?.StandardInfo;
			// A selection without standard info leaves nothing to show.
			if (StandardInfoControl.CurrentStandardInfo == null)
			{
				Grid.DataSource = null;
				Grid.Enabled = false;
			}
			StandardInfoControl.ReloadData();
		}

		private void StandardHistoryControl_StandardChanged(object sender, EventArgs e)
		{
			ReloadStandards();
		}

		private void ReloadButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			// In result mode the flag makes the history control load the latest standardization;
			// in history mode the selected standard is reloaded.
			if (CurrentResultMode)
			{
				StandardHistoryControl.LoadLastStandardization = true;
				ReloadData();
			}
			else
				ReloadStandards();
		}

		private void MainView_CustomSummaryExists(object sender, CustomSummaryExistEventArgs e)
		{
			GridColumnSummaryItem gridColumnSummaryItem = e.Item as GridColumnSummaryItem;
			// Only column summaries whose field has a stored count get custom text; other summary
			// items keep their defaults.
			if (gridColumnSummaryItem != null && SumStandardization != null && SumStandardization.ContainsKey(gridColumnSummaryItem.FieldName))
			{
				gridColumnSummaryItem.SetSummary(SummaryItemType.Custom, SumStandardization[gridColumnSummaryItem.FieldName].ToString());
			}
		}

		public void EngineNotification(EngineNotification notification)
		{
			// Notifications of other tasks are ignored.
			if (notification.TaskName != "Processing output" && notification.TaskName != "Compressing" && notification.TaskName != "Data filtering" && notification.TaskName != "Reload table with standardization results")
			{
				return;
			}
			// Re-enters itself on the UI thread and blocks the engine thread until it finishes.
			if (base.InvokeRequired)
			{
				Invoke((MethodInvoker)delegate
				{
					EngineNotification(notification);
				});
				return;
			}
			// Only completed tasks act; a completed "Compressing" or "Data filtering" task changes
			// nothing here.
			switch (notification.TaskState)
			{
			case TaskState.Executed:
				if (!(notification.TaskName == "Compressing"))
				{
					if (notification.TaskName == "Processing output")
					{
						// Marks the reload as the latest result and drops the previous grouping
						// and filter before the table is fetched again.
						StandardHistoryControl.LoadLastStandardization = true;
						ClearFilter();
						ReloadData();
					}
					else if (notification.TaskName == "Reload table with standardization results")
					{
						ReloadStandardizationTableInvoker();
					}
				}
				break;
			}
		}

		/// <summary>
		/// Removes grouping, filter and selection left over from the previous table.
		/// </summary>
		private void ClearFilter()
		{
			MainView.ClearGrouping();
			MainView.ActiveFilter.Clear();
			MainView.ClearSelection();
		}

		private void ShowStandatdization()
		{
			if (isActivated)
			{
				// In result mode the grid is enabled only when a latest result is known and the
				// history control has not loaded some other standard.
				if (CurrentResultMode)
				{
					StandardHistoryPanel.Visibility = DockVisibility.Hidden;
					StandardInfoPanel.Visibility = DockVisibility.Hidden;
					Grid.Enabled = CurrentStandardId.HasValue;
					if (this.StandardHistoryControl.CurrentStandard != null && this.StandardHistoryControl.LoadedStandardId.HasValue && this.StandardHistoryControl.LoadedStandardId != CurrentStandardId)
					{
						Grid.Enabled = false;
					}
				}
				else
				{
					// In history mode the grid is enabled only when the loaded standard is the one
					// selected.
					StandardHistoryPanel.Visibility = DockVisibility.Visible;
					StandardInfoPanel.Visibility = DockVisibility.Visible;
					Grid.Enabled = this.StandardHistoryControl.LoadedStandardId.HasValue;
					if (this.StandardHistoryControl.CurrentStandard != null && this.StandardHistoryControl.LoadedStandardId.HasValue && this.StandardHistoryControl.LoadedStandardId != this.StandardHistoryControl.CurrentStandard.StandardId)
					{
						Grid.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Runs after columns are populated from a new table: aligns text left, builds a custom
		/// group summary per column shown in that column's group footer, copies it as the column's
		/// footer summary, and rebuilds the picker.
		/// </summary>
		private void SetData()
		{
			comboBox.Items.Clear();
			foreach (GridColumn item in MainView.Columns)
			{
				item.AppearanceCell.Options.UseTextOptions = true;
				item.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
				GridGroupSummaryItem summaryItem = new GridGroupSummaryItem
				{
					FieldName = item.ToString(),
					SummaryType = SummaryItemType.Custom,
					ShowInGroupColumnFooter = item
				};
				item.SummaryItem.Assign(summaryItem);
				item.SummaryItem.Tag = "Count";
				MainView.GroupSummary.Add(summaryItem);
				// "Source Id" is hidden and kept out of the picker, so the user cannot show it.
				if (item.FieldName != "Source Id")
				{
					comboBox.Items.Add(item.FieldName, item.ToString(), CheckState.Checked, true);
				}
				else
				{
					item.Visible = false;
				}
				if (item.FieldName == "Data Source")
				{
					item.Caption = "Data Source";
				}
			}
			// The picker's value becomes the comma-joined field names of all checked items, which
			// marks every listed column as visible.
			EditVisibleColumn.EditValue = string.Join(",", (from i in comboBox.Items.Cast<CheckedListBoxItem>()
				where i.CheckState == CheckState.Checked
				select i.Value.ToString()).ToArray());
			MainView.RefreshData();
		}

		private void ClearStandards()
		{
			SumStandardization.Clear();
			comboBox.Items.Clear();
			SumStandardization.Clear();
			// Removing the columns lets the next PopulateColumns build them from the new table's
			// schema.
			MainView.Columns.Clear();
			Grid.DataSource = null;
			Grid.RefreshDataSource();
		}

		private void ReloadStandards()
		{
			// The grid stays empty while the engine reloads, and stays empty when nothing is
			// selected.
			ClearStandards();
			if (this.StandardHistoryControl.CurrentStandard != null)
			{
				m_standardizationTableData = new ReloadStandardizationTableTaskData(this.StandardHistoryControl.CurrentStandard.StandardId);
				DMController.Engine.ReloadStandardizationTable(m_standardizationTableData);
			}
		}

		/// <summary>
		/// Completes ReloadStandards on the UI thread and assumes the history control still has a
		/// current standard.
		/// </summary>
		private void ReloadStandardizationTableInvoker()
		{
			OutputResult = m_standardizationTableData.StandardizationTable;
			SumStandardization = OutputResult.Outcome;
			Grid.DataSource = OutputResult.DataTableOutput;
			MainView.PopulateColumns(MainView.DataSource);
			// CurrentStandardId follows only loads of the latest result, while LoadedStandardId
			// follows every load.
			if (StandardHistoryControl.LoadLastStandardization)
			{
				CurrentStandardId = StandardHistoryControl.CurrentStandard.StandardId;
			}
			StandardHistoryControl.LoadedStandardId = StandardHistoryControl.CurrentStandard.StandardId;
			StandardHistoryControl.Refresh();
			StandardInfoControl.CurrentStandardInfo = StandardHistoryControl.CurrentStandard.StandardInfo;
			StandardInfoControl.ReloadData();
			SetData();
			Grid.Enabled = true;
			// Resetting the flag keeps later history selections from replacing CurrentStandardId.
			StandardHistoryControl.LoadLastStandardization = false;
		}

		private void CurrentStandardSetButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Copies the category-level multi-source option into the global match options before
			// sending.
			GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.UseMultiDataSourceMatch = CategorySpecificMatchSettings.Current.UseMultiDataSourceMatch;
			if (Grid.DataSource != null)
			{
				// Sends with Guid.Empty when no standard is selected.
				DMController.SendToDefinitionMatch(Grid.DataSource as DataTable, StandardInfoControl.CurrentStandardInfo, this.StandardHistoryControl.CurrentStandard?.StandardId ?? Guid.Empty);
			}
			else
			{
				XtraMessageBox.Show(this, "No loaded standard for send to Match Definition.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void SelectedStandardSetsButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.UseMultiDataSourceMatch = CategorySpecificMatchSettings.Current.UseMultiDataSourceMatch;
			// Sends the standards ticked in the history panel, with their descriptions, rather
			// than the grid table.
			if (this.StandardHistoryControl.SelectedStandards != null && this.StandardHistoryControl.SelectedStandards.Count > 0)
			{
				DMController.SendToDefinitionMatches(this.StandardHistoryControl.SelectedStandards, this.StandardHistoryControl.SelectedStandardsDescriptions);
			}
			else
			{
				XtraMessageBox.Show(this, "You must select at least one of the standardization results from the Results History tab.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void FilteredStandardSetButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.UseMultiDataSourceMatch = CategorySpecificMatchSettings.Current.UseMultiDataSourceMatch;
			if (Grid.DataSource != null)
			{
				DataTable data = Grid.DataSource as DataTable;
				ColumnView columnView = Grid.MainView as ColumnView;
				// With an active, enabled filter, the grid criteria are turned into a DataView row
				// filter, and only the matching rows of the underlying table are sent.
				if (columnView.ActiveFilter != null && columnView.ActiveFilterEnabled && !string.IsNullOrEmpty(columnView.ActiveFilter.Expression))
				{
					data = new DataView(((DataView)columnView.DataSource).Table)
					{
						RowFilter = CriteriaToWhereClauseHelper.GetDataSetWhere(columnView.ActiveFilterCriteria)
					}.ToTable();
				}
				DMController.SendToDefinitionMatch(data, StandardInfoControl.CurrentStandardInfo, this.StandardHistoryControl.CurrentStandard?.StandardId ?? Guid.Empty);
			}
			else
			{
				XtraMessageBox.Show(this, "No loaded standard for send to Match Definition.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void btnStdDevAnalysis_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Needs at least three rows; with fewer, the click does nothing.
			if (OutputResult.DataTableOutput.Rows.Count > 2)
			{
				if (!OutputSettings.Current.AllowCustomizeStandardDeviationFactors)
				{
					// Uses the dialog's default factors unless the settings allow custom ones; the
					// task data is kept so the finished analysis can colour cells.
					m_stdDevData = new StandardDeviationAnalysisTaskData(OutputResult.DataTableOutput, StdDevAnalysisDialog.DefaultMinFactor, StdDevAnalysisDialog.DefaultMaxFactor);
					DMController.Engine.StandardDeviationAnalysisTask(m_stdDevData);
				}
				else
				{
					using (StdDevAnalysisDialog stdDevAnalysisDialog = new StdDevAnalysisDialog())
					{
						if (stdDevAnalysisDialog.ShowDialog() == DialogResult.OK)
						{
							m_stdDevData = new StandardDeviationAnalysisTaskData(OutputResult.DataTableOutput, stdDevAnalysisDialog.MinFactor, stdDevAnalysisDialog.MaxFactor);
							DMController.Engine.StandardDeviationAnalysisTask(m_stdDevData);
						}
					}
				}
			}
		}

		/// <summary>
		/// Repaints the rows once the range analysis has filled its cell states; may be raised on
		/// the engine thread.
		/// </summary>
		private void StdDevAnalysisFinishedEventHandler(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				// BeginInvoke queues the repaint without blocking the engine thread.
				BeginInvoke(new MethodInvoker(() => StdDevAnalysisFinishedEventHandler(sender, e)));
				return;
			}
			MainView.LayoutChanged();
		}

		/// <summary>
		/// Colours each cell by the state recorded for its row and column in the last analysis.
		/// </summary>
		private void MainView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			if (m_stdDevData == null || MainView.GetDataRow(e.RowHandle) == null)
			{
				return;
			}
			// Matches by DataRow reference, so rows from a table loaded after the analysis find no
			// states and keep their normal look.
			Dictionary<DataColumn, DeviationCellState> rowCellStates = m_stdDevData.CellStates.Where((KeyValuePair<DataRow, Dictionary<DataColumn, DeviationCellState>> p) => p.Key == MainView.GetDataRow(e.RowHandle)).Select((KeyValuePair<DataRow, Dictionary<DataColumn, DeviationCellState>> p) => p.Value).FirstOrDefault();
			if (rowCellStates == null)
			{
				return;
			}
			switch (rowCellStates.Where((KeyValuePair<DataColumn, DeviationCellState> p) => p.Key.ColumnName == e.Column.FieldName).Select((KeyValuePair<DataColumn, DeviationCellState> p) => p.Value).FirstOrDefault())
			{
			// Each state paints a gradient from BackColor to BackColor2.
			case DeviationCellState.Good:
				e.Appearance.BackColor = Color.GreenYellow;
				e.Appearance.BackColor2 = Color.Green;
				break;
			case DeviationCellState.NotBad:
				e.Appearance.BackColor = Color.LightGoldenrodYellow;
				e.Appearance.BackColor2 = Color.Yellow;
				break;
			case DeviationCellState.Bad:
				e.Appearance.BackColor = Color.PaleVioletRed;
				e.Appearance.BackColor2 = Color.Red;
				break;
			default:
				throw new ArgumentOutOfRangeException();
			case DeviationCellState.NotApplicable:
				break;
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
		/// Builds the toolbar, export submenu, dock panels, grid and context menu, and wires their
		/// handlers; several export targets are created but set never to show.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			SuperToolTip exportSuperToolTip = new SuperToolTip();
			ToolTipTitleItem exportToolTipTitle = new ToolTipTitleItem();
			SuperToolTip compressionSuperToolTip = new SuperToolTip();
			ToolTipTitleItem compressionToolTipTitle = new ToolTipTitleItem();
			SuperToolTip unCompressionSuperToolTip = new SuperToolTip();
			ToolTipTitleItem unCompressionToolTipTitle = new ToolTipTitleItem();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(StandardizationControl));
			SuperToolTip recalculateSuperToolTip = new SuperToolTip();
			ToolTipTitleItem recalculateToolTipTitle = new ToolTipTitleItem();
			ToolTipItem recalculateToolTipItem = new ToolTipItem();
			SuperToolTip reloadSuperToolTip = new SuperToolTip();
			ToolTipTitleItem reloadToolTipTitle = new ToolTipTitleItem();
			ToolTipItem reloadToolTipItem = new ToolTipItem();
			SerializableAppearanceObject columnsButtonAppearance = new SerializableAppearanceObject();
			SuperToolTip columnsSuperToolTip = new SuperToolTip();
			ToolTipTitleItem columnsToolTipTitle = new ToolTipTitleItem();
			SuperToolTip stdDevSuperToolTip = new SuperToolTip();
			ToolTipTitleItem stdDevToolTipTitle = new ToolTipTitleItem();
			ToolTipItem stdDevToolTipItem = new ToolTipItem();
			barManager1 = new BarManager(components);
			ToolBar = new Bar();
			MenuExport = new BarSubItem();
			MenuExportExcel = new BarButtonItem();
			MenuExportExcel2007 = new BarButtonItem();
			MenuExportAccess = new BarButtonItem();
			MenuExportAccess2007 = new BarButtonItem();
			MenuExportSqlServer = new BarButtonItem();
			MenuExportMySql = new BarButtonItem();
			MenuExportOdbc = new BarButtonItem();
			MenuExportDBase = new BarButtonItem();
			MenuExportXml = new BarButtonItem();
			MenuExportCsv = new BarButtonItem();
			MenuExportTextFile = new BarButtonItem();
			MenuCompression = new BarButtonItem();
			MenuUnCompression = new BarButtonItem();
			MenuSendToDefinitionMatch = new BarSubItem();
			CurrentStandardSetButton = new BarButtonItem();
			SelectedStandardSetsButton = new BarButtonItem();
			FilteredStandardSetButton = new BarButtonItem();
			RecalculateButton = new BarButtonItem();
			ReloadButton = new BarButtonItem();
			EditVisibleColumn = new BarEditItem();
			SelectVisibleColumnComboBoxEdit = new RepositoryItemCheckedComboBoxEdit();
			btnStdDevAnalysis = new BarButtonItem();
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
			dockManager = new DockManager(components);
			StandardHistoryPanel = new DockPanel();
			dockPanel1_Container = new ControlContainer();
			StandardHistoryControl = new StandardHistoryControl();
			StandardInfoPanel = new DockPanel();
			controlContainer1 = new ControlContainer();
			StandardInfoControl = new StandardizationInfoControl();
			Grid = new GridControl();
			MainContextMenu = new ContextMenuStrip(components);
			MenuSearch = new ToolStripMenuItem();
			MenuSearchWholeRow = new ToolStripMenuItem();
			MainView = new GridView();
			MenuExportJSON = new BarButtonItem();
			((ISupportInitialize)barManager1).BeginInit();
			((ISupportInitialize)SelectVisibleColumnComboBoxEdit).BeginInit();
			((ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
			((ISupportInitialize)dockManager).BeginInit();
			StandardHistoryPanel.SuspendLayout();
			dockPanel1_Container.SuspendLayout();
			StandardInfoPanel.SuspendLayout();
			controlContainer1.SuspendLayout();
			((ISupportInitialize)Grid).BeginInit();
			MainContextMenu.SuspendLayout();
			((ISupportInitialize)MainView).BeginInit();
			SuspendLayout();
			barManager1.Bars.AddRange(new Bar[]
			{
				ToolBar
			});
			barManager1.DockControls.Add(barDockControlTop);
			barManager1.DockControls.Add(barDockControlBottom);
			barManager1.DockControls.Add(barDockControlLeft);
			barManager1.DockControls.Add(barDockControlRight);
			barManager1.Form = this;
			barManager1.Items.AddRange(new BarItem[]
			{
				MenuExport,
				MenuExportExcel,
				MenuExportExcel2007,
				MenuExportAccess,
				MenuExportAccess2007,
				MenuExportDBase,
				MenuExportSqlServer,
				MenuExportMySql,
				MenuExportOdbc,
				MenuExportXml,
				MenuExportCsv,
				MenuExportTextFile,
				MenuCompression,
				MenuUnCompression,
				RecalculateButton,
				EditVisibleColumn,
				ReloadButton,
				MenuSendToDefinitionMatch,
				CurrentStandardSetButton,
				SelectedStandardSetsButton,
				btnStdDevAnalysis,
				FilteredStandardSetButton,
				MenuExportJSON
			});
			barManager1.MaxItemId = 29;
			barManager1.RepositoryItems.AddRange(new RepositoryItem[]
			{
				SelectVisibleColumnComboBoxEdit,
				repositoryItemCheckEdit1
			});
			ToolBar.BarName = "Tools";
			ToolBar.DockCol = 0;
			ToolBar.DockRow = 0;
			ToolBar.DockStyle = BarDockStyle.Top;
			ToolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, MenuExport, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, MenuCompression, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, MenuUnCompression, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(MenuSendToDefinitionMatch, true),
				new LinkPersistInfo(RecalculateButton, true),
				new LinkPersistInfo(ReloadButton),
				new LinkPersistInfo(EditVisibleColumn, true),
				new LinkPersistInfo(btnStdDevAnalysis)
			});
			ToolBar.OptionsBar.AllowQuickCustomization = false;
			ToolBar.OptionsBar.DisableClose = true;
			ToolBar.OptionsBar.DisableCustomization = true;
			ToolBar.OptionsBar.DrawDragBorder = false;
			ToolBar.OptionsBar.UseWholeRow = true;
			ToolBar.Text = "Tools";
			MenuExport.Caption = "Export";
			MenuExport.Glyph = Resources.export;
			MenuExport.Id = 1;
			MenuExport.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(MenuExportExcel),
				new LinkPersistInfo(MenuExportExcel2007),
				new LinkPersistInfo(MenuExportAccess, true),
				new LinkPersistInfo(MenuExportAccess2007),
				new LinkPersistInfo(MenuExportSqlServer),
				new LinkPersistInfo(MenuExportMySql),
				new LinkPersistInfo(MenuExportOdbc),
				new LinkPersistInfo(MenuExportDBase),
				new LinkPersistInfo(MenuExportXml, true),
				new LinkPersistInfo(MenuExportCsv),
				new LinkPersistInfo(MenuExportTextFile),
				new LinkPersistInfo(MenuExportJSON, true)
			});
			MenuExport.Name = "MenuExport";
			exportToolTipTitle.Text = "Export standardization result";
			exportSuperToolTip.Items.Add(exportToolTipTitle);
			MenuExport.SuperTip = exportSuperToolTip;
			MenuExportExcel.Caption = "Excel";
			MenuExportExcel.Id = 2;
			MenuExportExcel.Name = "MenuExportExcel";
			MenuExportExcel.ItemClick += MenuExportItemClick;
			MenuExportExcel2007.Caption = "Excel 2007";
			MenuExportExcel2007.Id = 3;
			MenuExportExcel2007.Name = "MenuExportExcel2007";
			MenuExportExcel2007.ItemClick += MenuExportItemClick;
			MenuExportAccess.Caption = "Access";
			MenuExportAccess.Id = 4;
			MenuExportAccess.Name = "MenuExportAccess";
			MenuExportAccess.Visibility = BarItemVisibility.Never;
			MenuExportAccess.ItemClick += MenuExportItemClick;
			MenuExportAccess2007.Caption = "Access 2007";
			MenuExportAccess2007.Id = 5;
			MenuExportAccess2007.Name = "MenuExportAccess2007";
			MenuExportAccess2007.Visibility = BarItemVisibility.Never;
			MenuExportAccess2007.ItemClick += MenuExportItemClick;
			MenuExportSqlServer.Caption = "MS SQL";
			MenuExportSqlServer.Id = 7;
			MenuExportSqlServer.Name = "MenuExportSqlServer";
			MenuExportSqlServer.ItemClick += MenuExportItemClick;
			MenuExportMySql.Caption = "MySql";
			MenuExportMySql.Id = 8;
			MenuExportMySql.Name = "MenuExportMySql";
			MenuExportMySql.Visibility = BarItemVisibility.Never;
			MenuExportMySql.ItemClick += MenuExportItemClick;
			MenuExportOdbc.Caption = "ODBC";
			MenuExportOdbc.Id = 9;
			MenuExportOdbc.Name = "MenuExportOdbc";
			MenuExportOdbc.Visibility = BarItemVisibility.Never;
			MenuExportOdbc.ItemClick += MenuExportItemClick;
			MenuExportDBase.Caption = "DBASE";
			MenuExportDBase.Id = 6;
			MenuExportDBase.Name = "MenuExportDBase";
			MenuExportDBase.Visibility = BarItemVisibility.Never;
			MenuExportDBase.ItemClick += MenuExportItemClick;
			MenuExportXml.Caption = "XML";
			MenuExportXml.Id = 10;
			MenuExportXml.Name = "MenuExportXml";
			MenuExportXml.ItemClick += MenuExportItemClick;
			MenuExportCsv.Caption = "CSV";
			MenuExportCsv.Id = 11;
			MenuExportCsv.Name = "MenuExportCsv";
			MenuExportCsv.ItemClick += MenuExportCsv_ItemClick;
			MenuExportTextFile.Caption = "Fixed Width Text File";
			MenuExportTextFile.Id = 12;
			MenuExportTextFile.Name = "MenuExportTextFile";
			MenuExportTextFile.Visibility = BarItemVisibility.Never;
			MenuExportTextFile.ItemClick += MenuExportItemClick;
			MenuCompression.Caption = "Compression";
			MenuCompression.Glyph = Resources.pack;
			MenuCompression.Id = 13;
			MenuCompression.Name = "MenuCompression";
			compressionToolTipTitle.Text = "Set compression to column(s)";
			compressionSuperToolTip.Items.Add(compressionToolTipTitle);
			MenuCompression.SuperTip = compressionSuperToolTip;
			MenuCompression.ItemClick += MenuCompression_ItemClick;
			MenuUnCompression.Caption = "UnCompression";
			MenuUnCompression.Glyph = Resources.unpack;
			MenuUnCompression.Id = 14;
			MenuUnCompression.Name = "MenuUnCompression";
			unCompressionToolTipTitle.Text = "Clear compression";
			unCompressionSuperToolTip.Items.Add(unCompressionToolTipTitle);
			MenuUnCompression.SuperTip = unCompressionSuperToolTip;
			MenuUnCompression.ItemClick += MenuUnCompression_ItemClick;
			MenuSendToDefinitionMatch.Caption = "Send To Match Definition";
			MenuSendToDefinitionMatch.Glyph = Resources.apply;
			MenuSendToDefinitionMatch.Id = 22;
			MenuSendToDefinitionMatch.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(CurrentStandardSetButton),
				new LinkPersistInfo(SelectedStandardSetsButton),
				new LinkPersistInfo(FilteredStandardSetButton)
			});
			MenuSendToDefinitionMatch.Name = "MenuSendToDefinitionMatch";
			MenuSendToDefinitionMatch.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			CurrentStandardSetButton.Caption = "Current Standard Set";
			CurrentStandardSetButton.Glyph = Resources.SendCurrent_16X16;
			CurrentStandardSetButton.Id = 23;
			CurrentStandardSetButton.Name = "CurrentStandardSetButton";
			CurrentStandardSetButton.ItemClick += CurrentStandardSetButton_ItemClick;
			SelectedStandardSetsButton.Caption = "Selected Standard Sets";
			SelectedStandardSetsButton.Glyph = Resources.SendSeveral_16X16;
			SelectedStandardSetsButton.Id = 24;
			SelectedStandardSetsButton.Name = "SelectedStandardSetsButton";
			SelectedStandardSetsButton.ItemClick += SelectedStandardSetsButton_ItemClick;
			FilteredStandardSetButton.Caption = "Filtered Standard Set";
			FilteredStandardSetButton.Glyph = (Image)componentResourceManager.GetObject("FilteredStandardSetButton.Glyph");
			FilteredStandardSetButton.Id = 27;
			FilteredStandardSetButton.LargeGlyph = (Image)componentResourceManager.GetObject("FilteredStandardSetButton.LargeGlyph");
			FilteredStandardSetButton.Name = "FilteredStandardSetButton";
			FilteredStandardSetButton.ItemClick += FilteredStandardSetButton_ItemClick;
			RecalculateButton.Caption = "Recalculate";
			RecalculateButton.Glyph = Resources.refresh;
			RecalculateButton.Id = 17;
			RecalculateButton.Name = "RecalculateButton";
			RecalculateButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			recalculateToolTipTitle.Text = "Refresh";
			recalculateToolTipItem.LeftIndent = 6;
			recalculateToolTipItem.Text = "Recalculate current format";
			recalculateSuperToolTip.Items.Add(recalculateToolTipTitle);
			recalculateSuperToolTip.Items.Add(recalculateToolTipItem);
			RecalculateButton.SuperTip = recalculateSuperToolTip;
			RecalculateButton.ItemClick += RecalculateButton_ItemClick;
			ReloadButton.Caption = "Reload";
			ReloadButton.Glyph = Resources.reload_alt;
			ReloadButton.Id = 21;
			ReloadButton.Name = "ReloadButton";
			ReloadButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			reloadToolTipTitle.Text = "Load data";
			reloadToolTipItem.LeftIndent = 6;
			reloadToolTipItem.Text = "Reload selected history";
			reloadSuperToolTip.Items.Add(reloadToolTipTitle);
			reloadSuperToolTip.Items.Add(reloadToolTipItem);
			ReloadButton.SuperTip = reloadSuperToolTip;
			ReloadButton.ItemClick += ReloadButton_ItemClick;
			EditVisibleColumn.Caption = "Select visible columns";
			EditVisibleColumn.Edit = SelectVisibleColumnComboBoxEdit;
			EditVisibleColumn.Id = 18;
			EditVisibleColumn.Name = "EditVisibleColumn";
			EditVisibleColumn.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			SelectVisibleColumnComboBoxEdit.AutoHeight = false;
			columnsToolTipTitle.Text = "Select columns";
			columnsSuperToolTip.Items.Add(columnsToolTipTitle);
			SelectVisibleColumnComboBoxEdit.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), columnsButtonAppearance, "", null, columnsSuperToolTip, true)
			});
			SelectVisibleColumnComboBoxEdit.Name = "SelectVisibleColumnComboBoxEdit";
			SelectVisibleColumnComboBoxEdit.Closed += SelectVisibleColumnComboBoxEdit_Closed;
			btnStdDevAnalysis.Caption = "Range Analysis";
			btnStdDevAnalysis.Glyph = (Image)componentResourceManager.GetObject("btnStdDevAnalysis.Glyph");
			btnStdDevAnalysis.Id = 26;
			btnStdDevAnalysis.Name = "btnStdDevAnalysis";
			stdDevToolTipTitle.Text = "Range Analysis";
			stdDevToolTipItem.Appearance.Image = (Image)componentResourceManager.GetObject("resource.Image");
			stdDevToolTipItem.Appearance.Options.UseImage = true;
			stdDevToolTipItem.Image = (Image)componentResourceManager.GetObject("toolTipItem3.Image");
			stdDevToolTipItem.LeftIndent = 6;
			stdDevToolTipItem.Text = componentResourceManager.GetString("toolTipItem3.Text");
			stdDevSuperToolTip.Items.Add(stdDevToolTipTitle);
			stdDevSuperToolTip.Items.Add(stdDevToolTipItem);
			btnStdDevAnalysis.SuperTip = stdDevSuperToolTip;
			btnStdDevAnalysis.ItemClick += btnStdDevAnalysis_ItemClick;
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlTop.Location = new Point(0, 0);
			barDockControlTop.Size = new Size(1190, 47);
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = DockStyle.Bottom;
			barDockControlBottom.Location = new Point(0, 658);
			barDockControlBottom.Size = new Size(1190, 0);
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = DockStyle.Left;
			barDockControlLeft.Location = new Point(0, 47);
			barDockControlLeft.Size = new Size(0, 611);
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = DockStyle.Right;
			barDockControlRight.Location = new Point(1190, 47);
			barDockControlRight.Size = new Size(0, 611);
			repositoryItemCheckEdit1.AutoHeight = false;
			repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			dockManager.Form = this;
			dockManager.MenuManager = barManager1;
			dockManager.RootPanels.AddRange(new DockPanel[]
			{
				StandardHistoryPanel,
				StandardInfoPanel
			});
			dockManager.TopZIndexControls.AddRange(new string[]
			{
				"DevExpress.XtraBars.BarDockControl",
				"DevExpress.XtraBars.StandaloneBarDockControl",
				"System.Windows.Forms.StatusBar",
				"System.Windows.Forms.MenuStrip",
				"System.Windows.Forms.StatusStrip",
				"DevExpress.XtraBars.Ribbon.RibbonStatusBar",
				"DevExpress.XtraBars.Ribbon.RibbonControl",
				"DevExpress.XtraBars.Navigation.OfficeNavigationBar",
				"DevExpress.XtraBars.Navigation.TileNavPane"
			});
			StandardHistoryPanel.Controls.Add(dockPanel1_Container);
			StandardHistoryPanel.Dock = DockingStyle.Right;
			StandardHistoryPanel.ID = new Guid("784e67c6-5ca8-4175-ab48-473cb12665d2");
			StandardHistoryPanel.Location = new Point(923, 47);
			StandardHistoryPanel.Name = "StandardHistoryPanel";
			StandardHistoryPanel.Options.AllowDockAsTabbedDocument = false;
			StandardHistoryPanel.Options.AllowDockBottom = false;
			StandardHistoryPanel.Options.AllowDockFill = false;
			StandardHistoryPanel.Options.AllowDockTop = false;
			StandardHistoryPanel.Options.AllowFloating = false;
			StandardHistoryPanel.Options.FloatOnDblClick = false;
			StandardHistoryPanel.Options.ShowCloseButton = false;
			StandardHistoryPanel.Options.ShowMaximizeButton = false;
			StandardHistoryPanel.OriginalSize = new Size(267, 200);
			StandardHistoryPanel.Size = new Size(267, 611);
			StandardHistoryPanel.Text = "Standardization History";
			dockPanel1_Container.Controls.Add(StandardHistoryControl);
			dockPanel1_Container.Location = new Point(5, 23);
			dockPanel1_Container.Name = "dockPanel1_Container";
			dockPanel1_Container.Size = new Size(258, 584);
			dockPanel1_Container.TabIndex = 0;
			StandardHistoryControl.Dock = DockStyle.Fill;
			StandardHistoryControl.LoadedStandardId = null;
			StandardHistoryControl.LoadLastStandardization = false;
			StandardHistoryControl.Location = new Point(0, 0);
			StandardHistoryControl.Name = "StandardHistoryControl";
			StandardHistoryControl.Size = new Size(258, 584);
			StandardHistoryControl.TabIndex = 0;
			StandardHistoryControl.StandardChanged += StandardHistoryControl_StandardChanged;
			StandardHistoryControl.StandardSelected += StandardHistoryControl_StandardSelected;
			StandardInfoPanel.Controls.Add(controlContainer1);
			StandardInfoPanel.Dock = DockingStyle.Right;
			StandardInfoPanel.ID = new Guid("013640b5-063a-4107-8e17-2f4232978587");
			StandardInfoPanel.Location = new Point(604, 47);
			StandardInfoPanel.Name = "StandardInfoPanel";
			StandardInfoPanel.OriginalSize = new Size(319, 200);
			StandardInfoPanel.Size = new Size(319, 611);
			StandardInfoPanel.Text = "Standard Info";
			controlContainer1.Controls.Add(StandardInfoControl);
			controlContainer1.Location = new Point(5, 23);
			controlContainer1.Name = "controlContainer1";
			controlContainer1.Size = new Size(310, 584);
			controlContainer1.TabIndex = 0;
			StandardInfoControl.CurrentStandardInfo = null;
			StandardInfoControl.Dock = DockStyle.Fill;
			StandardInfoControl.Location = new Point(0, 0);
			StandardInfoControl.Name = "StandardInfoControl";
			StandardInfoControl.Size = new Size(310, 584);
			StandardInfoControl.TabIndex = 0;
			Grid.ContextMenuStrip = MainContextMenu;
			Grid.Cursor = Cursors.Default;
			Grid.Dock = DockStyle.Fill;
			Grid.Location = new Point(0, 47);
			Grid.MainView = MainView;
			Grid.Name = "Grid";
			Grid.Size = new Size(604, 611);
			Grid.TabIndex = 4;
			Grid.ViewCollection.AddRange(new BaseView[]
			{
				MainView
			});
			MainContextMenu.BackgroundImageLayout = ImageLayout.None;
			MainContextMenu.Items.AddRange(new ToolStripItem[]
			{
				MenuSearch,
				MenuSearchWholeRow
			});
			MainContextMenu.Name = "MainContextMenu";
			MainContextMenu.Size = new Size(200, 56);
			MenuSearch.Image = Resources.GoogleSearch;
			MenuSearch.ImageScaling = ToolStripItemImageScaling.None;
			MenuSearch.ImageTransparentColor = Color.White;
			MenuSearch.Name = "MenuSearch";
			MenuSearch.Size = new Size(199, 26);
			MenuSearch.Text = "Search";
			MenuSearch.Click += MenuSearch_Click;
			MenuSearchWholeRow.Image = Resources.GoogleSearch;
			MenuSearchWholeRow.ImageScaling = ToolStripItemImageScaling.None;
			MenuSearchWholeRow.ImageTransparentColor = Color.White;
			MenuSearchWholeRow.Name = "MenuSearchWholeRow";
			MenuSearchWholeRow.Size = new Size(199, 26);
			MenuSearchWholeRow.Text = "Search whole row";
			MenuSearchWholeRow.Click += MenuSearchWholeRow_Click;
			MainView.GridControl = Grid;
			MainView.IndicatorWidth = 50;
			MainView.Name = "MainView";
			MainView.OptionsMenu.ShowGroupSummaryEditorItem = true;
			MainView.OptionsView.ColumnAutoWidth = false;
			MainView.OptionsView.ShowAutoFilterRow = true;
			MainView.OptionsView.ShowFooter = true;
			MainView.CustomDrawRowIndicator += MainView_CustomDrawRowIndicator;
			MainView.RowCellStyle += MainView_RowCellStyle;
			MainView.CustomSummaryExists += MainView_CustomSummaryExists;
			MenuExportJSON.Caption = "JSON";
			MenuExportJSON.Id = 28;
			MenuExportJSON.Name = "MenuExportJSON";
			MenuExportJSON.ItemClick += MenuExportItemClick;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(Grid);
			Controls.Add(StandardInfoPanel);
			Controls.Add(StandardHistoryPanel);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Name = "StandardizationControl";
			Size = new Size(1190, 658);
			Load += StandardizationControl_Load;
			((ISupportInitialize)barManager1).EndInit();
			((ISupportInitialize)SelectVisibleColumnComboBoxEdit).EndInit();
			((ISupportInitialize)repositoryItemCheckEdit1).EndInit();
			((ISupportInitialize)dockManager).EndInit();
			StandardHistoryPanel.ResumeLayout(false);
			dockPanel1_Container.ResumeLayout(false);
			StandardInfoPanel.ResumeLayout(false);
			controlContainer1.ResumeLayout(false);
			((ISupportInitialize)Grid).EndInit();
			MainContextMenu.ResumeLayout(false);
			((ISupportInitialize)MainView).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private void OnSessionChanged(object sender, Guid sessionId)
		{
			// While inactive the event is ignored, since the next Activated call resets everything
			// anyway.
			if (!isActivated)
			{
				return;
			}
			// Clearing the flag makes Activated run its one-time reset again for the new session.
			isActivated = false;
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)Activated);
			}
			else
			{
				Activated();
			}
		}

		private void OnLastFormatRemoved(object sender, EventArgs e)
		{
			// Clears the shown table when the history control reports its last format removed.
			Grid.DataSource = null;
		}

		/// <summary>
		/// String names matching the cases in RefreshCommandState and the Name of each registered
		/// toolbar item.
		/// </summary>
		private static class UICommands
		{
			public const string MenuExport = "MenuExport";

			public const string MenuUnCompression = "MenuUnCompression";

			public const string MenuCompression = "MenuCompression";

			public const string MenuSendToDefinitionMatch = "MenuSendToDefinitionMatch";

			public const string MenuTag = "MenuTag";
		}
	}
}
