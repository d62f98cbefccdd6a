/*
 * Shows product items in a DevExpress grid sorted by group id and lets the user set a type
 * (Master, Duplicate or New) on every item whose Selected flag is set. ProductItemsManager must be
 * assigned before FillGrid, because the setter creates the OperationManager that FillGrid and the
 * buttons read. The selection tools (select all, find master items, find duplicates, the check
 * box) change only Selected flags. ApplyItemType, undo and redo change item types through the
 * OperationManager and raise SomethingChanged. Each of these three runs with a wait cursor and
 * with the toolbar disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace BrivoRia.Import.MasterItems
{
    public class AllItemsControl : XtraUserControl
    {
        /// <summary>
        /// Holds the same list object as ProductItemsManager.ProductItemsList, assigned in
        /// FillGrid. The grid is bound to a sorted copy that holds the same item objects, so flag
        /// changes made here appear after RefreshDataSource.
        /// </summary>
        private List<MasterDataItem> _allItemsList;
        private ProductItemsManager _productItemsManager;
        private OperationManager _operationManager;
        /// <summary>
        /// Cursor saved by StartLongOperation and put back by EndLongOperation, so those two calls
        /// must come in pairs.
        /// </summary>
        private Cursor _cursorStorage;

        /// <summary>
        /// Invoked after apply, undo and redo. It is not invoked for changes that only touch the
        /// Selected flag.
        /// </summary>
        public Action SomethingChanged;

        private IContainer components;
        private DevExpress.XtraGrid.GridControl AllItemsGrid;
        private GridView AllItemsView;
        private GridColumn KeyGridColumn;
        private GridColumn DescriptionGridColumn;
        private GridColumn StatusGridColumn;
        private GridColumn SelectedGridColumn;
        private DevExpress.XtraBars.BarManager MainBarManager;
        private DevExpress.XtraBars.Bar MainToolBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem ApplyBarSubItem;
        private DevExpress.XtraBars.BarButtonItem ApplyMasterBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ApplyDuplicateBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ApplyNewBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DetectMasterBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem SelectAllBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DeselectAllBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem UndoBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem RedoBarButtonItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private GridColumn GroupIdGridColumn;
        private GridColumn ItemsInGroupGridColumn;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ApprovedRepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit LongestRepositoryItemCheckEdit;
        private DevExpress.XtraBars.BarCheckItem ApprovedBarCheckItem;
        private DevExpress.XtraBars.BarCheckItem LongestDescriptionBarCheckItem;
        private DevExpress.XtraBars.BarButtonItem DetectDuplicatesBarButtonItem;

        /// <summary>
        /// Outer key is "row is not focused": true gives the lighter colours for ordinary rows,
        /// false gives the stronger colours for the focused row. Only the three types listed have
        /// an entry.
        /// </summary>
        private Dictionary<bool, Dictionary<ProductItemType, Color>> colorTable =
            new Dictionary<bool, Dictionary<ProductItemType, Color>>(2)
            {
            {true, new Dictionary<ProductItemType, Color>(3){
                {ProductItemType.Master, Color.LightGreen},
                {ProductItemType.New, Color.White},
                {ProductItemType.Duplicate, Color.LightCyan }
            } },
            {false, new Dictionary<ProductItemType, Color>(){
                {ProductItemType.Master, Color.LimeGreen},
                {ProductItemType.New, Color.WhiteSmoke},
                {ProductItemType.Duplicate, Color.Cyan }
            } }
            };

        public AllItemsControl()
        {
            InitializeComponent();

            // Hides the "Use for Master" label and its two check items; the Find Master Items
            // button always calls DetectMasterItems(false, true), whatever these items hold.
            barStaticItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            ApprovedBarCheckItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            LongestDescriptionBarCheckItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        public ProductItemsManager ProductItemsManager
        {
            get { return _productItemsManager; }
            // Each assignment builds a new OperationManager, so the undo and redo counts then come
            // from the new instance.
            set
            {
                _productItemsManager = value;
                _operationManager = new OperationManager(ProductItemsManager);
            }
        }

        public List<MasterDataItem> AllItemsList
        {
            get { return _allItemsList; }
            private set { _allItemsList = value; }
        }

        public OperationManager OperationManager
        {
            get { return _operationManager; }
        }

        private void OnSomethingChanged()
        {
            SomethingChanged?.Invoke();
        }

        /// <summary>
        /// Binds the grid to the manager's items. It dereferences ProductItemsManager, so that
        /// property must be set first.
        /// </summary>
        public void FillGrid()
        {
            AllItemsList = ProductItemsManager.ProductItemsList;

            // Column field names must match MasterDataItem property names, or the cells show
            // nothing.
            GroupIdGridColumn.FieldName = "GroupId";
            ItemsInGroupGridColumn.FieldName = "ItemsInGroup";
            KeyGridColumn.FieldName = "Key";
            DescriptionGridColumn.FieldName = "Description";
            StatusGridColumn.FieldName = "Type";
            SelectedGridColumn.FieldName = "Selected";

            // Clears the old binding before the new list is attached.
            AllItemsGrid.DataSource = null;
            // Sorting by GroupId keeps members of a group next to each other, which the separator
            // lines drawn in AllItemsView_CustomDrawCell rely on.
            AllItemsGrid.DataSource = ProductItemsManager.ProductItemsList.OrderBy(i => i.GroupId).ToList();
            AllItemsView.ExpandAllGroups();

            UpdateButtonsEnabledState();
        }

        // coloring
        private void AllItemsView_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative handles are group rows, which keep their default style. HighPriority lets
            // this colour win over the grid's own focus appearance.
            if (e.RowHandle >= 0 && e.RowHandle != int.MinValue)
            {
                e.HighPriority = true;
                MasterDataItem item = AllItemsView.GetRow(e.RowHandle) as MasterDataItem;
                if (item != null)
                {
                    // Example: a Master item in the focused row looks up
                    // colorTable[false][Master], which is LimeGreen. The same item in any other
                    // row gets LightGreen.
                    e.Appearance.BackColor = colorTable[e.RowHandle != AllItemsView.FocusedRowHandle][item.Type];
                }
            }
        }

        private void ApplyMasterBarButtonItem_ItemClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplyItemType(ProductItemType.Master);
        }

        private void ApplyDuplicateBarButtonItem_ItemClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplyItemType(ProductItemType.Duplicate);
        }

        private void ApplyNewBarButtonItem_ItemClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplyItemType(ProductItemType.New);
        }

        private void DetectMasterBarButtonItem_ItemClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DetectMasterItems(false, true);
        }

        private void SelectAllBarButtonItem_ItemClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplySelection(true);
        }

        private void DeselectAllBarButtonItem_ItemClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplySelection(false);
        }

        /// <summary>
        /// Sets the flag on every item in the list, not only the visible rows. It then redraws the
        /// focused row and the whole data source.
        /// </summary>
        private void ApplySelection(Boolean selected)
        {
            foreach (var item in AllItemsList)
            {
                item.Selected = selected;
            }

            if (AllItemsView.FocusedRowHandle != int.MinValue)
            {
                AllItemsView.RefreshRow(AllItemsView.FocusedRowHandle);
            }

            AllItemsGrid.RefreshDataSource();
        }

        /// <summary>
        /// Runs in parallel and does not refresh the grid; each caller refreshes afterwards.
        /// </summary>
        private void DeselectAllItems()
        {
            AllItemsList.AsParallel().ForAll(i => i.Selected = false);
        }

        /// <summary>
        /// Clears all selections, then runs up to two passes. The approved pass sets Selected on
        /// every item to whether its Id is in the set returned by the data source service. The
        /// longest pass then adds selections, so items chosen by the approved pass stay selected.
        /// </summary>
        private void DetectMasterItems(bool useApproved, bool useLongestItem)
        {
            DeselectAllItems();

            if (useApproved)
            {
                HashSet<Guid> masterItems = new HashSet<Guid>();

                using (IDataSourceService service = ServiceFactory.CreateDataSourceService(true))
                {
                    service.GetApprovedItemsIds().ForEach(i =>
                    {
                        masterItems.Add(i);
                    });
                }

                foreach (var item in AllItemsList)
                {
                    item.Selected = masterItems.Contains(item.Id);
                }
            }

            if (useLongestItem)
            {
                // Groups items by Key, not by GroupId, so these groups can differ from the groups
                // shown in the grid.
                Dictionary<string, List<MasterDataItem>> dict = new Dictionary<string, List<MasterDataItem>>();

                foreach (var item in AllItemsList)
                {
                    if (!dict.ContainsKey(item.Key))
                    {
                        dict.Add(item.Key, new List<MasterDataItem>());
                    }

                    dict[item.Key].Add(item);
                }

                // Only Key groups with no Master item get a pick. Example: items of TextLength 12,
                // 30 and 30 with no Master: the first 30 in list order is selected, because
                // OrderByDescending keeps ties in their original order.
                foreach (List<MasterDataItem> group in dict.Values.Where(g => !g.Select(i=>i.Type).Contains(ProductItemType.Master)))
                {
                    MasterDataItem item = group.OrderByDescending(i => i.TextLength).FirstOrDefault();
                    if (item != null)
                    {
                        item.Selected = true;
                    }
                }
            }

            AllItemsGrid.RefreshDataSource();
        }

        /// <summary>
        /// Order matters here: types are changed first, then DoOperation is called, and the
        /// selection is cleared only afterwards. If nothing is selected, no type changes, but
        /// DoOperation is still called.
        /// </summary>
        private void ApplyItemType(ProductItemType productItemStatus)
        {
            StartLongOperation();

            AllItemsList.Where(i => i.Selected).ToList().ForEach(i => i.Type = productItemStatus);
            OperationManager.DoOperation();
            DeselectAllItems();
            UpdateButtonsEnabledState();
            AllItemsGrid.RefreshDataSource();

            OnSomethingChanged();

            EndLongOperation();
        }

        private void UndoBarButtonItem_ItemClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StartLongOperation();

            OperationManager.UndoOperation();
            UpdateButtonsEnabledState();
            AllItemsGrid.RefreshDataSource();

            OnSomethingChanged();

            EndLongOperation();

        }

        private void RedoBarButtonItem_ItemClick(object sender,
            DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StartLongOperation();

            OperationManager.RedoOperation();
            UpdateButtonsEnabledState();
            AllItemsGrid.RefreshDataSource();

            OnSomethingChanged();

            EndLongOperation();
        }

        /// <summary>
        /// Captions show the pending count, for example "Undo (3)" when UndoCount is 3. With
        /// nothing to undo or redo, the caption is the bare word and the button is disabled.
        /// </summary>
        private void UpdateButtonsEnabledState()
        {
            if (OperationManager.CanUndo)
            {
                UndoBarButtonItem.Enabled = true;
                UndoBarButtonItem.Caption = "Undo (" + OperationManager.UndoCount + ")";
            }
            else
            {
                UndoBarButtonItem.Enabled = false;
                UndoBarButtonItem.Caption = "Undo";
            }

            if (OperationManager.CanRedo)
            {
                RedoBarButtonItem.Enabled = true;
                RedoBarButtonItem.Caption = "Redo (" + OperationManager.RedoCount + ")";
            }
            else
            {
                RedoBarButtonItem.Enabled = false;
                RedoBarButtonItem.Caption = "Redo";
            }
        }

        /// <summary>
        /// Disables the whole toolbar control, which blocks further clicks while an operation runs.
        /// </summary>
        private void SetBarEnabledState(bool enabled)
        {
            MainToolBar.GetBarControl().Enabled = enabled;
        }

        private void StartLongOperation()
        {
            _cursorStorage = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            SetBarEnabledState(false);
        }

        private void EndLongOperation()
        {
            SetBarEnabledState(true);
            Cursor.Current = _cursorStorage;
        }

        /// <summary>
        /// Toggles the Selected flag of the focused row's item instead of reading the editor's
        /// value, so it depends on the clicked row being the focused one.
        /// </summary>
        private void repositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (AllItemsView.FocusedRowHandle != int.MinValue)
            {
                MasterDataItem item = AllItemsView.GetRow(AllItemsView.FocusedRowHandle) as MasterDataItem;
                if (item != null)
                {
                    item.Selected = !item.Selected;
                    AllItemsView.RefreshRow(AllItemsView.FocusedRowHandle);
                }
            }
        }

        /// <summary>
        /// Converts the handle to a visible index, steps to the next visible index, and converts
        /// that back to a handle. The caller treats int.MinValue as "no next row".
        /// </summary>
        private int FindNextAnyRow(int row)
        {
            int index = AllItemsView.GetVisibleIndex(row);
            int nextIndex = AllItemsView.GetNextVisibleRow(index);
            return AllItemsView.GetVisibleRowHandle(nextIndex);
        }

        /// <summary>
        /// For a data row whose next visible row belongs to a different GroupId, draws a 2-pixel
        /// blue line across the row's full data bounds just above its bottom edge. The line marks
        /// the end of a group, and the last row gets no line.
        /// </summary>
        private void AllItemsView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridViewInfo viewInfo = AllItemsView.GetViewInfo() as GridViewInfo;
            int row = e.RowHandle;
            if (AllItemsView.IsDataRow(row))
            {
                GridRowInfo rInfo = viewInfo.GetGridRowInfo(row);
                int nextRow = FindNextAnyRow(row);
                if (nextRow != int.MinValue)
                {
                    MasterDataItem item = AllItemsView.GetRow(row) as MasterDataItem;
                    MasterDataItem nextItem = AllItemsView.GetRow(nextRow) as MasterDataItem;
                    if (item != null && nextItem != null && rInfo != null && item.GroupId != nextItem.GroupId)
                    {
                        Rectangle r = rInfo.DataBounds;
                        Pen p = new Pen(Brushes.Blue, 2);
                        e.Graphics.DrawLine(p, r.Left, r.Bottom - 2, r.Right, r.Bottom - 2);
                    }
                }
            }
        }

        /// <summary>
        /// Only dictionary groups with more than one item are touched. Inside such a group, an item
        /// is selected only if its type is New. Example: a group of Master, New, New selects the
        /// two New items, while single-item groups stay unselected.
        /// </summary>
        private void DetectDuplicatesBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DeselectAllItems();
            ProductItemsManager.ProductItemsDictionary.Values.AsParallel().Where(g => g.Count > 1).ForAll(
                g => g.ForEach(i => i.Selected = i.Type == ProductItemType.New));

            AllItemsGrid.RefreshDataSource();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. SelectedGridColumn is the only editable column; the others are
        /// read-only. The Description column footer shows a row count. The grid's RowStyle and
        /// CustomDrawCell events, the check editor's CheckedChanged event and the toolbar button
        /// clicks are wired here to the handlers above. The Approved and Longest Description check
        /// items get no handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AllItemsControl));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.AllItemsGrid = new DevExpress.XtraGrid.GridControl();
            this.AllItemsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.GroupIdGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ItemsInGroupGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KeyGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DescriptionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StatusGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SelectedGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.MainBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.MainToolBar = new DevExpress.XtraBars.Bar();
            this.ApplyBarSubItem = new DevExpress.XtraBars.BarSubItem();
            this.ApplyMasterBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ApplyDuplicateBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ApplyNewBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DetectMasterBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DetectDuplicatesBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.SelectAllBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DeselectAllBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.UndoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.RedoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.ApprovedBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.LongestDescriptionBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.ApprovedRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.LongestRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.AllItemsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllItemsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApprovedRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LongestRepositoryItemCheckEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // AllItemsGrid
            // 
            this.AllItemsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AllItemsGrid.Location = new System.Drawing.Point(0, 31);
            this.AllItemsGrid.MainView = this.AllItemsView;
            this.AllItemsGrid.Name = "AllItemsGrid";
            this.AllItemsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit});
            this.AllItemsGrid.Size = new System.Drawing.Size(1053, 477);
            this.AllItemsGrid.TabIndex = 0;
            this.AllItemsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.AllItemsView});
            // 
            // AllItemsView
            // 
            this.AllItemsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.GroupIdGridColumn,
            this.ItemsInGroupGridColumn,
            this.KeyGridColumn,
            this.DescriptionGridColumn,
            this.StatusGridColumn,
            this.SelectedGridColumn});
            this.AllItemsView.GridControl = this.AllItemsGrid;
            this.AllItemsView.Name = "AllItemsView";
            this.AllItemsView.OptionsView.ShowFooter = true;
            this.AllItemsView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.AllItemsView_CustomDrawCell);
            this.AllItemsView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.AllItemsView_RowStyle);
            // 
            // GroupIdGridColumn
            // 
            this.GroupIdGridColumn.Caption = "Group Id";
            this.GroupIdGridColumn.Name = "GroupIdGridColumn";
            this.GroupIdGridColumn.OptionsColumn.AllowEdit = false;
            this.GroupIdGridColumn.OptionsColumn.ReadOnly = true;
            this.GroupIdGridColumn.Visible = true;
            this.GroupIdGridColumn.VisibleIndex = 0;
            this.GroupIdGridColumn.Width = 30;
            // 
            // ItemsInGroupGridColumn
            // 
            this.ItemsInGroupGridColumn.Caption = "# in Group";
            this.ItemsInGroupGridColumn.Name = "ItemsInGroupGridColumn";
            this.ItemsInGroupGridColumn.OptionsColumn.AllowEdit = false;
            this.ItemsInGroupGridColumn.OptionsColumn.ReadOnly = true;
            this.ItemsInGroupGridColumn.Visible = true;
            this.ItemsInGroupGridColumn.VisibleIndex = 1;
            this.ItemsInGroupGridColumn.Width = 30;
            // 
            // KeyGridColumn
            // 
            this.KeyGridColumn.Caption = "Item Name";
            this.KeyGridColumn.Name = "KeyGridColumn";
            this.KeyGridColumn.OptionsColumn.AllowEdit = false;
            this.KeyGridColumn.OptionsColumn.ReadOnly = true;
            this.KeyGridColumn.Visible = true;
            this.KeyGridColumn.VisibleIndex = 2;
            this.KeyGridColumn.Width = 80;
            // 
            // DescriptionGridColumn
            // 
            this.DescriptionGridColumn.Caption = "Description";
            this.DescriptionGridColumn.Name = "DescriptionGridColumn";
            this.DescriptionGridColumn.OptionsColumn.AllowEdit = false;
            this.DescriptionGridColumn.OptionsColumn.ReadOnly = true;
            this.DescriptionGridColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "", "{0}")});
            this.DescriptionGridColumn.Visible = true;
            this.DescriptionGridColumn.VisibleIndex = 3;
            this.DescriptionGridColumn.Width = 453;
            // 
            // StatusGridColumn
            // 
            this.StatusGridColumn.Caption = "Status";
            this.StatusGridColumn.Name = "StatusGridColumn";
            this.StatusGridColumn.OptionsColumn.AllowEdit = false;
            this.StatusGridColumn.OptionsColumn.ReadOnly = true;
            this.StatusGridColumn.Visible = true;
            this.StatusGridColumn.VisibleIndex = 4;
            this.StatusGridColumn.Width = 60;
            // 
            // SelectedGridColumn
            // 
            this.SelectedGridColumn.Caption = "Selected";
            this.SelectedGridColumn.ColumnEdit = this.repositoryItemCheckEdit;
            this.SelectedGridColumn.Name = "SelectedGridColumn";
            this.SelectedGridColumn.Visible = true;
            this.SelectedGridColumn.VisibleIndex = 5;
            this.SelectedGridColumn.Width = 30;
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.AutoHeight = false;
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            this.repositoryItemCheckEdit.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit_CheckedChanged);
            // 
            // MainBarManager
            // 
            this.MainBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.MainToolBar});
            this.MainBarManager.DockControls.Add(this.barDockControlTop);
            this.MainBarManager.DockControls.Add(this.barDockControlBottom);
            this.MainBarManager.DockControls.Add(this.barDockControlLeft);
            this.MainBarManager.DockControls.Add(this.barDockControlRight);
            this.MainBarManager.Form = this;
            this.MainBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ApplyBarSubItem,
            this.ApplyMasterBarButtonItem,
            this.ApplyDuplicateBarButtonItem,
            this.ApplyNewBarButtonItem,
            this.DetectMasterBarButtonItem,
            this.SelectAllBarButtonItem,
            this.DeselectAllBarButtonItem,
            this.UndoBarButtonItem,
            this.RedoBarButtonItem,
            this.barStaticItem1,
            this.ApprovedBarCheckItem,
            this.LongestDescriptionBarCheckItem,
            this.DetectDuplicatesBarButtonItem});
            this.MainBarManager.MaxItemId = 21;
            this.MainBarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ApprovedRepositoryItemCheckEdit,
            this.LongestRepositoryItemCheckEdit});
            // 
            // MainToolBar
            // 
            this.MainToolBar.BarName = "Tools";
            this.MainToolBar.DockCol = 0;
            this.MainToolBar.DockRow = 0;
            this.MainToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.MainToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ApplyBarSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.DetectMasterBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.DetectDuplicatesBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.SelectAllBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeselectAllBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.UndoBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.RedoBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ApprovedBarCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.LongestDescriptionBarCheckItem)});
            this.MainToolBar.OptionsBar.UseWholeRow = true;
            this.MainToolBar.Text = "Tools";
            // 
            // ApplyBarSubItem
            // 
            this.ApplyBarSubItem.Caption = "Apply Status";
            this.ApplyBarSubItem.Glyph = ((System.Drawing.Image)(resources.GetObject("ApplyBarSubItem.Glyph")));
            this.ApplyBarSubItem.Id = 3;
            this.ApplyBarSubItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("ApplyBarSubItem.LargeGlyph")));
            this.ApplyBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ApplyMasterBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ApplyDuplicateBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ApplyNewBarButtonItem)});
            this.ApplyBarSubItem.Name = "ApplyBarSubItem";
            this.ApplyBarSubItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem1.Text = "Apply Status";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Use this feature to apply a status of master item, duplicate or new item";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.ApplyBarSubItem.SuperTip = superToolTip1;
            // 
            // ApplyMasterBarButtonItem
            // 
            this.ApplyMasterBarButtonItem.Caption = "Master";
            this.ApplyMasterBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("ApplyMasterBarButtonItem.Glyph")));
            this.ApplyMasterBarButtonItem.Id = 4;
            this.ApplyMasterBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("ApplyMasterBarButtonItem.LargeGlyph")));
            this.ApplyMasterBarButtonItem.Name = "ApplyMasterBarButtonItem";
            this.ApplyMasterBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ApplyMasterBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyMasterBarButtonItem_ItemClick);
            // 
            // ApplyDuplicateBarButtonItem
            // 
            this.ApplyDuplicateBarButtonItem.Caption = "Duplicate";
            this.ApplyDuplicateBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("ApplyDuplicateBarButtonItem.Glyph")));
            this.ApplyDuplicateBarButtonItem.Id = 5;
            this.ApplyDuplicateBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("ApplyDuplicateBarButtonItem.LargeGlyph")));
            this.ApplyDuplicateBarButtonItem.Name = "ApplyDuplicateBarButtonItem";
            this.ApplyDuplicateBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ApplyDuplicateBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyDuplicateBarButtonItem_ItemClick);
            // 
            // ApplyNewBarButtonItem
            // 
            this.ApplyNewBarButtonItem.Caption = "New";
            this.ApplyNewBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("ApplyNewBarButtonItem.Glyph")));
            this.ApplyNewBarButtonItem.Id = 6;
            this.ApplyNewBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("ApplyNewBarButtonItem.LargeGlyph")));
            this.ApplyNewBarButtonItem.Name = "ApplyNewBarButtonItem";
            this.ApplyNewBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ApplyNewBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyNewBarButtonItem_ItemClick);
            // 
            // DetectMasterBarButtonItem
            // 
            this.DetectMasterBarButtonItem.Caption = "Find Master Items";
            this.DetectMasterBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("DetectMasterBarButtonItem.Glyph")));
            this.DetectMasterBarButtonItem.Id = 7;
            this.DetectMasterBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("DetectMasterBarButtonItem.LargeGlyph")));
            this.DetectMasterBarButtonItem.Name = "DetectMasterBarButtonItem";
            this.DetectMasterBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem2.Text = "Find Master Items";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "This will automatically select the item with the longest description in each group";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.DetectMasterBarButtonItem.SuperTip = superToolTip2;
            this.DetectMasterBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DetectMasterBarButtonItem_ItemClick);
            // 
            // DetectDuplicatesBarButtonItem
            // 
            this.DetectDuplicatesBarButtonItem.Caption = "Find Duplicates";
            this.DetectDuplicatesBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("DetectDuplicatesBarButtonItem.Glyph")));
            this.DetectDuplicatesBarButtonItem.Id = 20;
            this.DetectDuplicatesBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("DetectDuplicatesBarButtonItem.LargeGlyph")));
            this.DetectDuplicatesBarButtonItem.Name = "DetectDuplicatesBarButtonItem";
            this.DetectDuplicatesBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem3.Text = "Find Duplicates";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "This will automatically select the items in a group where more than one item per group exists and will only select items with New Item status";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.DetectDuplicatesBarButtonItem.SuperTip = superToolTip3;
            this.DetectDuplicatesBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DetectDuplicatesBarButtonItem_ItemClick);
            // 
            // SelectAllBarButtonItem
            // 
            this.SelectAllBarButtonItem.Caption = "Select All";
            this.SelectAllBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("SelectAllBarButtonItem.Glyph")));
            this.SelectAllBarButtonItem.Id = 8;
            this.SelectAllBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("SelectAllBarButtonItem.LargeGlyph")));
            this.SelectAllBarButtonItem.Name = "SelectAllBarButtonItem";
            this.SelectAllBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.SelectAllBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectAllBarButtonItem_ItemClick);
            // 
            // DeselectAllBarButtonItem
            // 
            this.DeselectAllBarButtonItem.Caption = "Deselect All";
            this.DeselectAllBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("DeselectAllBarButtonItem.Glyph")));
            this.DeselectAllBarButtonItem.Id = 9;
            this.DeselectAllBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("DeselectAllBarButtonItem.LargeGlyph")));
            this.DeselectAllBarButtonItem.Name = "DeselectAllBarButtonItem";
            this.DeselectAllBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.DeselectAllBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeselectAllBarButtonItem_ItemClick);
            // 
            // UndoBarButtonItem
            // 
            this.UndoBarButtonItem.Caption = "Undo";
            this.UndoBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("UndoBarButtonItem.Glyph")));
            this.UndoBarButtonItem.Id = 12;
            this.UndoBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("UndoBarButtonItem.LargeGlyph")));
            this.UndoBarButtonItem.Name = "UndoBarButtonItem";
            this.UndoBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.UndoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UndoBarButtonItem_ItemClick);
            // 
            // RedoBarButtonItem
            // 
            this.RedoBarButtonItem.Caption = "Redo";
            this.RedoBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("RedoBarButtonItem.Glyph")));
            this.RedoBarButtonItem.Id = 13;
            this.RedoBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("RedoBarButtonItem.LargeGlyph")));
            this.RedoBarButtonItem.Name = "RedoBarButtonItem";
            this.RedoBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.RedoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RedoBarButtonItem_ItemClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "Use for Master:";
            this.barStaticItem1.Id = 15;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ApprovedBarCheckItem
            // 
            this.ApprovedBarCheckItem.BindableChecked = true;
            this.ApprovedBarCheckItem.Caption = "Approved";
            this.ApprovedBarCheckItem.Checked = true;
            this.ApprovedBarCheckItem.Glyph = BrivoRia.Properties.Resources.apply_16;
            this.ApprovedBarCheckItem.Id = 18;
            this.ApprovedBarCheckItem.Name = "ApprovedBarCheckItem";
            this.ApprovedBarCheckItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // LongestDescriptionBarCheckItem
            // 
            this.LongestDescriptionBarCheckItem.Caption = "Longest Description";
            this.LongestDescriptionBarCheckItem.Glyph = ((System.Drawing.Image)(resources.GetObject("LongestDescriptionBarCheckItem.Glyph")));
            this.LongestDescriptionBarCheckItem.Id = 19;
            this.LongestDescriptionBarCheckItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("LongestDescriptionBarCheckItem.LargeGlyph")));
            this.LongestDescriptionBarCheckItem.Name = "LongestDescriptionBarCheckItem";
            this.LongestDescriptionBarCheckItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1053, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 508);
            this.barDockControlBottom.Size = new System.Drawing.Size(1053, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 477);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1053, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 477);
            // 
            // ApprovedRepositoryItemCheckEdit
            // 
            this.ApprovedRepositoryItemCheckEdit.AutoHeight = false;
            this.ApprovedRepositoryItemCheckEdit.Name = "ApprovedRepositoryItemCheckEdit";
            // 
            // LongestRepositoryItemCheckEdit
            // 
            this.LongestRepositoryItemCheckEdit.AutoHeight = false;
            this.LongestRepositoryItemCheckEdit.Name = "LongestRepositoryItemCheckEdit";
            // 
            // AllItemsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AllItemsGrid);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "AllItemsControl";
            this.Size = new System.Drawing.Size(1053, 508);
            ((System.ComponentModel.ISupportInitialize)(this.AllItemsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllItemsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApprovedRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LongestRepositoryItemCheckEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
