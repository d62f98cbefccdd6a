/*
 * Shows the current project's master-data tables in a grid and runs the import, rename, delete,
 * view and hierarchy actions on them. The toolbar buttons are registered as commands with the
 * master view. Their enabled state depends on SelectedMasterData, which is non-null only when
 * exactly one row is selected. Each change (import, delete, rename) goes through a data-source
 * service or DMController, and the grid is then rebuilt by ReloadData. The isActivated flag makes
 * the grid load once per activation. A session change or a finished import task forces a reload.
 */
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Engine;
using BrivoRia.Engine.Tasks;
using BrivoRia.Hierarchy;
using BrivoRia.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using ProductMatch.Common;
using ProductMatch.Common.UI;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrivoRia.Import
{
	public class MasterDataControl : BaseUserControl, IEngineNotified, IControlHelp
	{
		/// <summary>
		/// True once the grid has been loaded for the current session. The SessionChanged handler
		/// clears it so that the next Activated call reloads the grid.
		/// </summary>
		private bool isActivated = false;

		private System.ComponentModel.IContainer components;

		private DevExpress.XtraGrid.GridControl MasterDataGrid;

		private DevExpress.XtraGrid.Views.Grid.GridView MasterDataGridView;

		private DevExpress.XtraGrid.Columns.GridColumn TableNameColumn;

		private DevExpress.XtraGrid.Columns.GridColumn CreatedByColumn;

		private DevExpress.XtraGrid.Columns.GridColumn CreateDateColumn;

		private DevExpress.XtraBars.BarDockControl barDockControlRight;

		private DevExpress.XtraBars.BarSubItem MenuImportSource;

		private DevExpress.XtraBars.BarDockControl barDockControl4;

		private DevExpress.XtraBars.BarDockControl barDockControl5;

		private DevExpress.XtraBars.BarDockControl barDockControl3;

		private DevExpress.XtraBars.BarDockControl barDockControl2;

		private DevExpress.XtraBars.BarManager BarManager;

		private DevExpress.XtraBars.Bar bar1;

		private DevExpress.XtraBars.BarSubItem ImportMasterDataButton;

		private DevExpress.XtraBars.BarButtonItem MenuExcel;

		private DevExpress.XtraBars.BarButtonItem MenuExcel2007;

		private DevExpress.XtraBars.BarButtonItem MenuFixedWidthTextFile;

		private DevExpress.XtraBars.BarButtonItem MenuCSV;

		private DevExpress.XtraBars.BarButtonItem MenuAccess;

		private DevExpress.XtraBars.BarButtonItem MenuDBase;

		private DevExpress.XtraBars.BarButtonItem MenuMsSql;

		private DevExpress.XtraBars.BarButtonItem MenuMySql;

		private DevExpress.XtraBars.BarButtonItem MenuOdbc;

		private DevExpress.XtraBars.BarButtonItem MenuOleDB;

		private DevExpress.XtraBars.BarButtonItem MenuMasterExcel;

		private DevExpress.XtraBars.BarButtonItem MenuMasterAccess;

		private DevExpress.XtraBars.BarButtonItem MenuMasterFixedWidthTextFile;

		private DevExpress.XtraBars.BarButtonItem MenuMasterCSV;

		private DevExpress.XtraBars.BarButtonItem MenuMasterDBase;

		private DevExpress.XtraBars.BarButtonItem MenuMasterMsSql;

		private DevExpress.XtraBars.BarButtonItem MenuMasterMySql;

		private DevExpress.XtraBars.BarButtonItem MenuMasterOdbc;

		private DevExpress.XtraBars.BarButtonItem MenuMasterOleDB;

		private DevExpress.XtraBars.BarButtonItem MenuMasterExcel2007;

		private DevExpress.XtraBars.BarButtonItem AutoGenerateHierarchyButton;

		private DevExpress.XtraBars.BarButtonItem ImportMatchingDataButton;

		private DevExpress.XtraBars.BarButtonItem DeleteButton;

		private DevExpress.XtraBars.BarButtonItem ViewMasterTableButton;

		/// <summary>
		/// Returns the focused row only when exactly one row is selected. With no rows, or with two
		/// or more, it returns null, which disables Delete, View and Generate.
		/// </summary>
		public MasterDataListItem SelectedMasterData
		{
			get
			{
				MasterDataListItem result = null;
				if (this.MasterDataGridView.GetSelectedRows() != null && this.MasterDataGridView.GetSelectedRows().Length == 1)
				{
					result = (this.MasterDataGridView.GetFocusedRow() as MasterDataListItem);
				}
				return result;
			}
		}

		public MasterDataControl()
		{
			this.InitializeComponent();
			// Runs only if the control was already loaded. The flag is cleared first because
			// Activated reloads only while isActivated is false. Invoke moves the call to the UI
			// thread when the event is raised from another thread.
			DMController.SessionChanged += delegate(object sender, Guid args)
			{
				if (this.isActivated)
				{
					this.isActivated = false;
					if (base.InvokeRequired)
					{
						base.Invoke(new MethodInvoker(this.Activated));
						return;
					}
					this.Activated();
				}
			};
		}

		/// <summary>
		/// Registers the four toolbar items under their control names, which RefreshCommandState
		/// later compares against.
		/// </summary>
		public override void Initialize(IMasterView masterView)
		{
			masterView.RegisterUICommand(new UICommand(this.ImportMasterDataButton.Name, this.ImportMasterDataButton, this));
			masterView.RegisterUICommand(new UICommand(this.AutoGenerateHierarchyButton.Name, this.AutoGenerateHierarchyButton, this));
			masterView.RegisterUICommand(new UICommand(this.DeleteButton.Name, this.DeleteButton, this));
			masterView.RegisterUICommand(new UICommand(this.ViewMasterTableButton.Name, this.ViewMasterTableButton, this));
		}

		/// <summary>
		/// Starts from None and disables Delete, View or Generate only when SelectedMasterData is
		/// null. For example, selecting two rows gives a null selection, so "DeleteButton" is
		/// Disabled. Any other command name, including the import menu, stays None.
		/// </summary>
		public override void RefreshCommandState(string commandName, out CommandFlag flag)
		{
			flag = CommandFlag.None;
			if (commandName == this.DeleteButton.Name)
			{
				if (this.SelectedMasterData == null)
				{
					flag = CommandFlag.Disabled;
					return;
				}
			}
			else
			{
				if (commandName == this.ViewMasterTableButton.Name)
				{
					if (this.SelectedMasterData == null)
					{
						flag = CommandFlag.Disabled;
						return;
					}
				}
				else
				{
					if (commandName == this.AutoGenerateHierarchyButton.Name && this.SelectedMasterData == null)
					{
						flag = CommandFlag.Disabled;
					}
				}
			}
		}

		/// <summary>
		/// Does nothing when no project is open. Otherwise it replaces the grid's DataSource with a
		/// freshly fetched list, so row handles and focus from before the call no longer hold.
		/// </summary>
		public override void ReloadData()
		{
			if (Session.Current.CurrentProject == null)
			{
				return;
			}
			using (IDataSourceService dataSourceService = ServiceFactory.CreateDataSourceService(false))
			{
				List<MasterDataListItem> allMasterData = dataSourceService.GetAllMasterData();
				this.MasterDataGrid.DataSource = allMasterData;
			}
		}

		/// <summary>
		/// If no project is open, the flag stays false, so a later activation tries again.
		/// </summary>
		public override void Activated()
		{
			if (Session.Current.CurrentProject == null)
			{
				return;
			}
			if (!this.isActivated)
			{
				this.ReloadData();
				this.isActivated = true;
			}
		}

		public override void Closing()
		{
		}

		/// <summary>
		/// Matches the task by its exact name string. Both Executed and Canceled trigger a reload,
		/// so rows written before a cancel still appear. Other states are ignored.
		/// </summary>
		public void EngineNotification(EngineNotification notification)
		{
			if (notification.TaskName == "Import master data")
			{
				if (notification.TaskState == TaskState.Executed || notification.TaskState == TaskState.Canceled)
				{
					this.ReloadData();
				}
			}
		}

		/// <summary>
		/// Tags must exist before any import item is clicked, because the click handler unboxes Tag
		/// as a SourceDb.
		/// </summary>
		private void MasterDataControl_Load(object sender, EventArgs e)
		{
			this.SetTagsToMenuImport();
		}

		private void ImportMasterData_ItemClick(object sender, ItemClickEventArgs e)
		{
			// An item whose Tag was never set would fail this unboxing cast.
			SourceDb sourceDb = (SourceDb)e.Item.Tag;
			// The grid is reloaded only when the import reports success.
			if (DMController.ImportMasterData(sourceDb))
			{
				this.ReloadData();
			}
		}

		private void MasterDataGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// Only edits to the name column are written back, keyed by the row's Id. Edits to
			// other columns are not sent to the service.
			if (e.Column == this.TableNameColumn)
			{
				using (IDataSourceService dataSourceService = ServiceFactory.CreateDataSourceService(true))
				{
					MasterDataListItem masterDataListItem = (MasterDataListItem)this.MasterDataGridView.GetRow(e.RowHandle);
					dataSourceService.UpdateMasterData(masterDataListItem.Id, (string)e.Value);
				}
			}
		}

		private void MasterDataGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Only the Generate button is toggled here. Delete and View depend on
			// RefreshCommandState.
			this.AutoGenerateHierarchyButton.Enabled = (this.SelectedMasterData != null);
		}

		private void AutoGenerateHierarchyButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.SelectedMasterData != null)
			{
				// The dialog is built for the selected table's Id. Its hierarchy is merged only
				// when the user confirms with OK.
				using (AutoGenerateHierarchyDialog autoGenerateHierarchyDialog = new AutoGenerateHierarchyDialog(this.SelectedMasterData.Id))
				{
					if (autoGenerateHierarchyDialog.ShowDialog() != DialogResult.OK)
					{
						return;
					}
					DMController.MergeHierarchy(autoGenerateHierarchyDialog.GetHierarchy());
				}
			}
		}

		private void DeleteButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Deletion needs both a single selection and a Yes answer. The reload happens inside
			// the same service scope, just after the removal.
			if (this.SelectedMasterData != null && MessageBox.Show(this, "Are you really want to delete selected master data?", "Master Data", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				using (IDataSourceService dataSourceService = ServiceFactory.CreateDataSourceService(true))
				{
					dataSourceService.RemoveMasterData(this.SelectedMasterData.Id);
					this.ReloadData();
				}
			}
		}

		private void SetTagsToMenuImport()
		{
			// Each chained assignment gives the import item and its matching master item the same
			// SourceDb value.
			this.MenuAccess.Tag = (this.MenuMasterAccess.Tag = SourceDb.Access);
			this.MenuCSV.Tag = (this.MenuMasterCSV.Tag = SourceDb.CSV);
			this.MenuDBase.Tag = (this.MenuMasterDBase.Tag = SourceDb.DBase);
			this.MenuExcel.Tag = (this.MenuMasterExcel.Tag = SourceDb.Excel);
			this.MenuExcel2007.Tag = (this.MenuMasterExcel2007.Tag = SourceDb.Excel2007);
			this.MenuFixedWidthTextFile.Tag = (this.MenuMasterFixedWidthTextFile.Tag = SourceDb.FixedWidthTextFile);
			this.MenuMySql.Tag = (this.MenuMasterMySql.Tag = SourceDb.Mysql);
			this.MenuOdbc.Tag = (this.MenuMasterOdbc.Tag = SourceDb.Odbc);
			this.MenuMsSql.Tag = (this.MenuMasterMsSql.Tag = SourceDb.SqlServer);
			this.MenuOleDB.Tag = (this.MenuMasterOleDB.Tag = SourceDb.OleUniversal);
		}

		private void ViewMasterData()
		{
			MasterTable masterTable;
			// The previous cursor is saved so the finally block can restore it and close the wait
			// form, even if fetching the table throws.
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				SplashScreenManager.ShowDefaultWaitForm(null, null);
				using (IDataSourceService dataSourceService = ServiceFactory.CreateDataSourceService(true))
				{
					masterTable = dataSourceService.GetMasterTable(this.SelectedMasterData.Id);
				}
			}
			finally
			{
				Cursor.Current = current;
				SplashScreenManager.CloseDefaultWaitForm();
			}
			// A missing table ends the method quietly, after the wait form has already closed.
			if (masterTable == null)
			{
				return;
			}
			// The table's fields and rows are wrapped as a view-only master source for the field
			// selector.
			BrivoRia.Core.DataStorage.DataSource source = new BrivoRia.Core.DataStorage.DataSource
			{
				OnlyView = true,
				IsMaster = true,
				Fields = masterTable.Fields,
				Data = masterTable.Datas
			};
			// The stored name, which a rename in the grid may have changed, is kept on update.
			source.Data.TableName = masterTable.TableName;
			using (ImportSourceFieldSelector importSourceFieldSelector = new ImportSourceFieldSelector())
			{
				importSourceFieldSelector.Source = source;
				// When the user confirms, the selector's edited Source is saved against the
				// table's Id.
				if (importSourceFieldSelector.ShowDialog() == DialogResult.OK)
				{
					using (ServiceFactory.CreateDataSourceService(true))
					{
						DMController.UpdateMasterData(masterTable.Id, importSourceFieldSelector.Source);
					}
				}
			}
		}

		/// <summary>
		/// The help page name reported through IControlHelp.
		/// </summary>
		public string TopicId
		{
			get
			{
				return "master-da.html";
			}
		}

		private void ViewMasterTableButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.ViewMasterData();
		}

		/// <summary>
		/// Disposing components also disposes the BarManager, which was created with that
		/// container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the grid, binding its three columns by FieldName to TableName, CreatedBy and
		/// CreateDate. It also builds the single Tools bar, which links the import submenu and the
		/// Generate, Delete and View buttons. Several import items are hidden with
		/// Visibility.Never.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.MasterDataGrid = new DevExpress.XtraGrid.GridControl();
			this.MasterDataGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.TableNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CreatedByColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CreateDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.MenuImportSource = new DevExpress.XtraBars.BarSubItem();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.BarManager = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.ImportMasterDataButton = new DevExpress.XtraBars.BarSubItem();
			this.MenuExcel = new DevExpress.XtraBars.BarButtonItem();
			this.MenuExcel2007 = new DevExpress.XtraBars.BarButtonItem();
			this.MenuFixedWidthTextFile = new DevExpress.XtraBars.BarButtonItem();
			this.MenuCSV = new DevExpress.XtraBars.BarButtonItem();
			this.MenuAccess = new DevExpress.XtraBars.BarButtonItem();
			this.MenuDBase = new DevExpress.XtraBars.BarButtonItem();
			this.MenuMsSql = new DevExpress.XtraBars.BarButtonItem();
			this.MenuMySql = new DevExpress.XtraBars.BarButtonItem();
			this.MenuOdbc = new DevExpress.XtraBars.BarButtonItem();
			this.MenuOleDB = new DevExpress.XtraBars.BarButtonItem();
			this.AutoGenerateHierarchyButton = new DevExpress.XtraBars.BarButtonItem();
			this.DeleteButton = new DevExpress.XtraBars.BarButtonItem();
			this.ViewMasterTableButton = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
			this.MenuMasterExcel = new DevExpress.XtraBars.BarButtonItem();
			this.MenuMasterAccess = new DevExpress.XtraBars.BarButtonItem();
			this.MenuMasterFixedWidthTextFile = new DevExpress.XtraBars.BarButtonItem();
			this.MenuMasterCSV = new DevExpress.XtraBars.BarButtonItem();
			this.MenuMasterDBase = new DevExpress.XtraBars.BarButtonItem();
			this.MenuMasterMsSql = new DevExpress.XtraBars.BarButtonItem();
			this.MenuMasterMySql = new DevExpress.XtraBars.BarButtonItem();
			this.MenuMasterOdbc = new DevExpress.XtraBars.BarButtonItem();
			this.MenuMasterOleDB = new DevExpress.XtraBars.BarButtonItem();
			this.MenuMasterExcel2007 = new DevExpress.XtraBars.BarButtonItem();
			this.ImportMatchingDataButton = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)this.MasterDataGrid).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.MasterDataGridView).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.BarManager).BeginInit();
			base.SuspendLayout();
			this.MasterDataGrid.Cursor = Cursors.Default;
			this.MasterDataGrid.Dock = DockStyle.Fill;
			this.MasterDataGrid.Location = new System.Drawing.Point(0, 47);
			this.MasterDataGrid.MainView = this.MasterDataGridView;
			this.MasterDataGrid.Name = "MasterDataGrid";
			this.MasterDataGrid.Size = new System.Drawing.Size(888, 548);
			this.MasterDataGrid.TabIndex = 5;
			this.MasterDataGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
			{
				this.MasterDataGridView
			});
			this.MasterDataGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]
			{
				this.TableNameColumn,
				this.CreatedByColumn,
				this.CreateDateColumn
			});
			this.MasterDataGridView.GridControl = this.MasterDataGrid;
			this.MasterDataGridView.Name = "MasterDataGridView";
			this.MasterDataGridView.OptionsView.ShowGroupPanel = false;
			this.MasterDataGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.MasterDataGridView_FocusedRowChanged);
			this.MasterDataGridView.CellValueChanged += new CellValueChangedEventHandler(this.MasterDataGridView_CellValueChanged);
			this.TableNameColumn.Caption = "Datasource Name";
			this.TableNameColumn.FieldName = "TableName";
			this.TableNameColumn.Name = "TableNameColumn";
			this.TableNameColumn.Visible = true;
			this.TableNameColumn.VisibleIndex = 0;
			this.TableNameColumn.Width = 168;
			this.CreatedByColumn.Caption = "Created by";
			this.CreatedByColumn.FieldName = "CreatedBy";
			this.CreatedByColumn.Name = "CreatedByColumn";
			this.CreatedByColumn.Visible = true;
			this.CreatedByColumn.VisibleIndex = 1;
			this.CreatedByColumn.Width = 168;
			this.CreateDateColumn.Caption = "Create date";
			this.CreateDateColumn.FieldName = "CreateDate";
			this.CreateDateColumn.Name = "CreateDateColumn";
			this.CreateDateColumn.Visible = true;
			this.CreateDateColumn.VisibleIndex = 2;
			this.CreateDateColumn.Width = 168;
			this.MenuImportSource.Caption = "Import Table";
			this.MenuImportSource.Glyph = Resources.add1;
			this.MenuImportSource.Id = 4;
			this.MenuImportSource.Name = "MenuImportSource";
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(888, 47);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 548);
			this.BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[]
			{
				this.bar1
			});
			this.BarManager.DockControls.Add(this.barDockControl2);
			this.BarManager.DockControls.Add(this.barDockControl3);
			this.BarManager.DockControls.Add(this.barDockControl4);
			this.BarManager.DockControls.Add(this.barDockControl5);
			this.BarManager.Form = this;
			this.BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[]
			{
				this.MenuExcel,
				this.MenuAccess,
				this.MenuFixedWidthTextFile,
				this.MenuCSV,
				this.MenuDBase,
				this.MenuMsSql,
				this.MenuMySql,
				this.MenuOdbc,
				this.MenuOleDB,
				this.ImportMasterDataButton,
				this.MenuMasterExcel,
				this.MenuMasterAccess,
				this.MenuMasterFixedWidthTextFile,
				this.MenuMasterCSV,
				this.MenuMasterDBase,
				this.MenuMasterMsSql,
				this.MenuMasterMySql,
				this.MenuMasterOdbc,
				this.MenuMasterOleDB,
				this.MenuExcel2007,
				this.MenuMasterExcel2007,
				this.AutoGenerateHierarchyButton,
				this.ImportMatchingDataButton,
				this.DeleteButton,
				this.ViewMasterTableButton
			});
			this.BarManager.MaxItemId = 16;
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.ImportMasterDataButton, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
				new DevExpress.XtraBars.LinkPersistInfo(this.AutoGenerateHierarchyButton),
				new DevExpress.XtraBars.LinkPersistInfo(this.DeleteButton),
				new DevExpress.XtraBars.LinkPersistInfo(this.ViewMasterTableButton)
			});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Tools";
			this.ImportMasterDataButton.Caption = "Import Master Data";
			this.ImportMasterDataButton.Glyph = Resources.import;
			this.ImportMasterDataButton.Id = 4;
			this.ImportMasterDataButton.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(this.MenuExcel),
				new DevExpress.XtraBars.LinkPersistInfo(this.MenuExcel2007),
				new DevExpress.XtraBars.LinkPersistInfo(this.MenuFixedWidthTextFile, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.MenuCSV),
				new DevExpress.XtraBars.LinkPersistInfo(this.MenuAccess, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.MenuDBase),
				new DevExpress.XtraBars.LinkPersistInfo(this.MenuMsSql),
				new DevExpress.XtraBars.LinkPersistInfo(this.MenuMySql),
				new DevExpress.XtraBars.LinkPersistInfo(this.MenuOdbc, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.MenuOleDB)
			});
			this.ImportMasterDataButton.Name = "ImportMasterDataButton";
			this.MenuExcel.Caption = "Excel";
			this.MenuExcel.Id = 6;
			this.MenuExcel.Name = "MenuExcel";
			this.MenuExcel.ItemClick += new ItemClickEventHandler(this.ImportMasterData_ItemClick);
			this.MenuExcel2007.Caption = "Excel 2007";
			this.MenuExcel2007.Id = 10;
			this.MenuExcel2007.Name = "MenuExcel2007";
			this.MenuExcel2007.ItemClick += new ItemClickEventHandler(this.ImportMasterData_ItemClick);
			this.MenuFixedWidthTextFile.Caption = "Fixed Width Text File";
			this.MenuFixedWidthTextFile.Id = 13;
			this.MenuFixedWidthTextFile.Name = "MenuFixedWidthTextFile";
			this.MenuFixedWidthTextFile.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.MenuFixedWidthTextFile.ItemClick += new ItemClickEventHandler(this.ImportMasterData_ItemClick);
			this.MenuCSV.Caption = "CSV";
			this.MenuCSV.Id = 12;
			this.MenuCSV.Name = "MenuCSV";
			this.MenuCSV.ItemClick += new ItemClickEventHandler(this.ImportMasterData_ItemClick);
			this.MenuAccess.Caption = "Access";
			this.MenuAccess.Id = 10;
			this.MenuAccess.Name = "MenuAccess";
			this.MenuAccess.ItemClick += new ItemClickEventHandler(this.ImportMasterData_ItemClick);
			this.MenuAccess.ItemDoubleClick += new ItemClickEventHandler(this.ImportMasterData_ItemClick);
			this.MenuDBase.Caption = "DBase";
			this.MenuDBase.Id = 11;
			this.MenuDBase.Name = "MenuDBase";
			this.MenuDBase.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.MenuMsSql.Caption = "MS SQL";
			this.MenuMsSql.Id = 7;
			this.MenuMsSql.Name = "MenuMsSql";
			this.MenuMsSql.ItemClick += new ItemClickEventHandler(this.ImportMasterData_ItemClick);
			this.MenuMySql.Caption = "MySql";
			this.MenuMySql.Id = 8;
			this.MenuMySql.Name = "MenuMySql";
			this.MenuMySql.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.MenuOdbc.Caption = "ODBC";
			this.MenuOdbc.Id = 9;
			this.MenuOdbc.Name = "MenuOdbc";
			this.MenuOdbc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.MenuOdbc.ItemClick += new ItemClickEventHandler(this.ImportMasterData_ItemClick);
			this.MenuOleDB.Caption = "Ole DB";
			this.MenuOleDB.Id = 14;
			this.MenuOleDB.Name = "MenuOleDB";
			this.MenuOleDB.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.MenuOleDB.ItemClick += new ItemClickEventHandler(this.ImportMasterData_ItemClick);
			this.AutoGenerateHierarchyButton.Caption = "Generate a hierarchy";
			this.AutoGenerateHierarchyButton.Enabled = false;
			this.AutoGenerateHierarchyButton.Glyph = Resources.configure_32_32;
			this.AutoGenerateHierarchyButton.Id = 12;
			this.AutoGenerateHierarchyButton.Name = "AutoGenerateHierarchyButton";
			this.AutoGenerateHierarchyButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.AutoGenerateHierarchyButton.ItemClick += new ItemClickEventHandler(this.AutoGenerateHierarchyButton_ItemClick);
			this.DeleteButton.Caption = "Delete";
			this.DeleteButton.Enabled = false;
			this.DeleteButton.Glyph = Resources.delete;
			this.DeleteButton.Id = 14;
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.DeleteButton.ItemClick += new ItemClickEventHandler(this.DeleteButton_ItemClick);
			this.ViewMasterTableButton.Caption = "View Master Table";
			this.ViewMasterTableButton.Glyph = Resources.table;
			this.ViewMasterTableButton.Id = 15;
			this.ViewMasterTableButton.Name = "ViewMasterTableButton";
			this.ViewMasterTableButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.ViewMasterTableButton.ItemClick += new ItemClickEventHandler(this.ViewMasterTableButton_ItemClick);
			this.barDockControl2.CausesValidation = false;
			this.barDockControl2.Dock = DockStyle.Top;
			this.barDockControl2.Location = new System.Drawing.Point(0, 0);
			this.barDockControl2.Size = new System.Drawing.Size(888, 47);
			this.barDockControl3.CausesValidation = false;
			this.barDockControl3.Dock = DockStyle.Bottom;
			this.barDockControl3.Location = new System.Drawing.Point(0, 595);
			this.barDockControl3.Size = new System.Drawing.Size(888, 0);
			this.barDockControl4.CausesValidation = false;
			this.barDockControl4.Dock = DockStyle.Left;
			this.barDockControl4.Location = new System.Drawing.Point(0, 47);
			this.barDockControl4.Size = new System.Drawing.Size(0, 548);
			this.barDockControl5.CausesValidation = false;
			this.barDockControl5.Dock = DockStyle.Right;
			this.barDockControl5.Location = new System.Drawing.Point(888, 47);
			this.barDockControl5.Size = new System.Drawing.Size(0, 548);
			this.MenuMasterExcel.Caption = "Excel";
			this.MenuMasterExcel.Id = 6;
			this.MenuMasterExcel.Name = "MenuMasterExcel";
			this.MenuMasterAccess.Caption = "Access";
			this.MenuMasterAccess.Id = 10;
			this.MenuMasterAccess.Name = "MenuMasterAccess";
			this.MenuMasterFixedWidthTextFile.Caption = "Fixed Width Text File";
			this.MenuMasterFixedWidthTextFile.Id = 13;
			this.MenuMasterFixedWidthTextFile.Name = "MenuMasterFixedWidthTextFile";
			this.MenuMasterFixedWidthTextFile.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.MenuMasterCSV.Caption = "CSV";
			this.MenuMasterCSV.Id = 12;
			this.MenuMasterCSV.Name = "MenuMasterCSV";
			this.MenuMasterDBase.Caption = "DBase";
			this.MenuMasterDBase.Id = 11;
			this.MenuMasterDBase.Name = "MenuMasterDBase";
			this.MenuMasterDBase.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.MenuMasterMsSql.Caption = "MS SQL";
			this.MenuMasterMsSql.Id = 7;
			this.MenuMasterMsSql.Name = "MenuMasterMsSql";
			this.MenuMasterMySql.Caption = "MySql";
			this.MenuMasterMySql.Id = 8;
			this.MenuMasterMySql.Name = "MenuMasterMySql";
			this.MenuMasterOdbc.Caption = "ODBC";
			this.MenuMasterOdbc.Id = 7;
			this.MenuMasterOdbc.Name = "MenuMasterOdbc";
			this.MenuMasterOdbc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.MenuMasterOleDB.Caption = "Ole DB";
			this.MenuMasterOleDB.Id = 8;
			this.MenuMasterOleDB.Name = "MenuMasterOleDB";
			this.MenuMasterOleDB.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.MenuMasterExcel2007.Caption = "Excel 2007";
			this.MenuMasterExcel2007.Id = 11;
			this.MenuMasterExcel2007.Name = "MenuMasterExcel2007";
			this.ImportMatchingDataButton.Caption = "Import Matching Data";
			this.ImportMatchingDataButton.Glyph = Resources.import;
			this.ImportMatchingDataButton.Id = 13;
			this.ImportMatchingDataButton.Name = "ImportMatchingDataButton";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.MasterDataGrid);
			base.Controls.Add(this.barDockControlRight);
			base.Controls.Add(this.barDockControl4);
			base.Controls.Add(this.barDockControl5);
			base.Controls.Add(this.barDockControl3);
			base.Controls.Add(this.barDockControl2);
			base.Name = "MasterDataControl";
			base.Size = new System.Drawing.Size(888, 595);
			this.Load += new EventHandler(this.MasterDataControl_Load);
			((System.ComponentModel.ISupportInitialize)this.MasterDataGrid).EndInit();
			((System.ComponentModel.ISupportInitialize)this.MasterDataGridView).EndInit();
			((System.ComponentModel.ISupportInitialize)this.BarManager).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
