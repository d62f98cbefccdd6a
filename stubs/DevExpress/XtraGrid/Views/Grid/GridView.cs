// Stands in for DevExpress.XtraGrid.Views.Grid.GridView: the tabular view of a GridControl, drawn by a
// WinForms DataGridView, with its options, appearances, style and click events, hit testing and footer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : ColumnView
    {
        private readonly GridOptionsView _optionsView = new GridOptionsView();
        private readonly GridOptionsSelection _optionsSelection = new GridOptionsSelection();
        private readonly GridOptionsCustomization _optionsCustomization = new GridOptionsCustomization();
        private readonly GridOptionsDetail _optionsDetail = new GridOptionsDetail();
        private readonly GridOptionsPrint _optionsPrint = new GridOptionsPrint();
        private readonly GridOptionsFind _optionsFind = new GridOptionsFind();
        private readonly GridOptionsMenu _optionsMenu = new GridOptionsMenu();
        private readonly GridOptionsNavigation _optionsNavigation = new GridOptionsNavigation();
        private readonly GridOptionsHint _optionsHint = new GridOptionsHint();
        private readonly GridViewAppearances _appearance = new GridViewAppearances();
        private readonly GridViewAppearances _paintAppearance = new GridViewAppearances();
        private readonly GridGroupSummaryItemCollection _groupSummary = new GridGroupSummaryItemCollection();
        private Label _footer;
        private Graphics _measureGraphics;
        private Panel _filterPanel;
        private Panel _autoFilterPanel;
        private Timer _autoFilterTimer;
        private readonly Dictionary<GridColumn, TextBox> _autoFilterBoxes = new Dictionary<GridColumn, TextBox>();
        private int _autoFilterSyncing;
        private Label _filterText;
        private Button _filterClose;
        private int _rowHeight = -1;
        private int _columnPanelRowHeight = -1;

        /// <summary>
        /// CustomDrawFooterCell, CustomDrawGroupRow, CustomDrawRowIndicator,
        /// CustomRowCellEditForEditing, PopupMenuShowing, MasterRowExpanded and GroupRowExpanded
        /// are declared but never raised by this stub. DevExpress raises each of them when it
        /// draws, edits, shows a menu for or expands the matching part of the view.
        /// </summary>
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event RowHeightEventHandler CalcRowHeight;
        public event RowCellClickEventHandler RowCellClick;
        public event RowClickEventHandler RowClick;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event FilterPopupListBoxEventHandler ShowFilterPopupListBox;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event CustomSummaryExistEventHandler CustomSummaryExists;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event RowObjectEventHandler GroupRowExpanded;
        public event CustomDrawObjectEventHandler CustomDrawFilterPanel;

        public GridView()
        {
            _optionsView.Changed += delegate { OnGridOptionsChanged(); };
            _optionsSelection.Changed += delegate { OnGridOptionsChanged(); };
            FocusRectStyle = DrawFocusRectStyle.CellFocus;
            HorzScrollVisibility = ScrollVisibility.Auto;
            VertScrollVisibility = ScrollVisibility.Auto;
            IndicatorWidth = -1;
        }

        public GridView(GridControl gridControl) : this()
        {
            // AddToGridControl waits until the view is shown or its GridControl set, so a derived
            // view's constructor has run by then.
            SetGridControl(gridControl);
            if (gridControl != null) gridControl.ViewCollection.Add(this);
        }

        public GridOptionsView OptionsView { get { return _optionsView; } }

        public GridOptionsSelection OptionsSelection { get { return _optionsSelection; } }

        public GridOptionsCustomization OptionsCustomization { get { return _optionsCustomization; } }

        public GridOptionsDetail OptionsDetail { get { return _optionsDetail; } }

        public GridOptionsPrint OptionsPrint { get { return _optionsPrint; } }

        public GridOptionsFind OptionsFind { get { return _optionsFind; } }

        public GridOptionsMenu OptionsMenu { get { return _optionsMenu; } }

        public GridOptionsNavigation OptionsNavigation { get { return _optionsNavigation; } }

        public GridOptionsHint OptionsHint { get { return _optionsHint; } }

        public GridViewAppearances Appearance { get { return _appearance; } }

        /// <summary>The appearances the view paints with: its own, over the defaults.</summary>
        public GridViewAppearances PaintAppearance
        {
            get
            {
                // The only default set here is the font of the GridControl, or the control default
                // font when there is none, so a color the view's own appearance leaves empty stays
                // empty. DevExpress paint appearances also carry the skin's colors.
                _paintAppearance.AssignFrom(_appearance, GridControl == null ? Control.DefaultFont : GridControl.Font);
                return _paintAppearance;
            }
        }

        public GridGroupSummaryItemCollection GroupSummary { get { return _groupSummary; } }

        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public ScrollVisibility HorzScrollVisibility { get; set; }

        public ScrollVisibility VertScrollVisibility { get; set; }

        public ScrollStyleFlags ScrollStyle { get; set; }

        public int IndicatorWidth { get; set; }

        /// <summary>How many rows BestFitColumns measures; 0 or less measures them all.</summary>
        public int BestFitMaxRowCount { get; set; }

        public int FooterPanelHeight { get; set; }

        /// <summary>The height of the column headers; -1 or 0 keeps the default.</summary>
        public int ColumnPanelRowHeight
        {
            get { return _columnPanelRowHeight; }
            set
            {
                _columnPanelRowHeight = value;
                if (Grid != null) ApplyColumnPanelRowHeight(Grid);
            }
        }

        private void ApplyColumnPanelRowHeight(DataGridView grid)
        {
            if (_columnPanelRowHeight <= 0) return;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.ColumnHeadersHeight = Math.Max(4, _columnPanelRowHeight);
        }

        public int GroupRowHeight { get; set; }

        public int RowSeparatorHeight { get; set; }

        public object Images { get; set; }

        public string GroupFormat { get; set; }

        public string PreviewFieldName { get; set; }

        public NewItemRowPosition NewItemRowPosition { get; set; }

        public int RowHeight
        {
            get { return _rowHeight; }
            set
            {
                _rowHeight = value;
                if (Grid != null && value > 0) Grid.RowTemplate.Height = value;
            }
        }

        /// <summary>The number of grouped columns; setting it groups by the first sorted columns.</summary>
        public int GroupCount
        {
            get { return SortInfo.GroupCount; }
            set
            {
                BeginUpdate();
                try
                {
                    List<GridColumnSortInfo> infos = SortInfo.ToList();
                    foreach (GridColumn column in Columns) column.GroupIndex = -1;
                    for (int i = 0; i < value && i < infos.Count; i++) infos[i].Column.GroupIndex = i;
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        public GridColumnReadOnlyCollection GroupedColumns
        {
            get { return new GridColumnReadOnlyCollection(Columns.Cast<GridColumn>().Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex)); }
        }

        public void ClearGrouping()
        {
            BeginUpdate();
            try
            {
                foreach (GridColumn column in Columns) column.GroupIndex = -1;
            }
            finally
            {
                EndUpdate();
            }
        }

        // The grouped rows are shown sorted by their group columns, without group rows, so every group
        // stands expanded.
        public void ExpandAllGroups()
        {
        }

        public void CollapseAllGroups()
        {
        }

        public void ExpandGroupRow(int rowHandle)
        {
        }

        public void ExpandGroupRow(int rowHandle, bool expanded, bool recursive)
        {
        }

        public void CollapseGroupRow(int rowHandle)
        {
        }

        /// <summary>
        /// These group-row queries give fixed answers in this stub: every row counts as expanded,
        /// with no children, no parent, level 0 and no group value. DevExpress answers them from
        /// its real group rows.
        /// </summary>
        public bool GetRowExpanded(int rowHandle)
        {
            return true;
        }

        public void SetRowExpanded(int rowHandle, bool expanded)
        {
        }

        public int GetChildRowHandle(int rowHandle, int childIndex)
        {
            // For a handle that IsDataRow rejects, this gives the visible row at childIndex,
            // counted over the whole view. DevExpress gives the child of that particular group
            // row.
            return IsDataRow(rowHandle) ? GridControl.InvalidRowHandle : GetVisibleRowHandle(childIndex);
        }

        public int GetChildRowCount(int rowHandle)
        {
            return 0;
        }

        public int GetParentRowHandle(int rowHandle)
        {
            return GridControl.InvalidRowHandle;
        }

        public int GetRowLevel(int rowHandle)
        {
            return 0;
        }

        public object GetGroupRowValue(int rowHandle)
        {
            return null;
        }

        /// <summary>The group summaries worked out over all rows, as DevExpress prints them in a group row.</summary>
        public string GetGroupSummaryText(int rowHandle)
        {
            List<string> texts = new List<string>();
            foreach (GridSummaryItem item in _groupSummary)
            {
                item.SetSummaryValue(CalculateSummary(item));
                texts.Add(item.GetDisplayText());
            }
            return texts.Count == 0 ? string.Empty : "(" + string.Join(", ", texts) + ")";
        }

        internal override bool IsMultiSelect { get { return _optionsSelection.MultiSelect; } }

        internal override bool IsCheckBoxSelect
        {
            get { return _optionsSelection.MultiSelect && _optionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect; }
        }

        internal override bool IsCellSelect
        {
            get { return _optionsSelection.MultiSelect && _optionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect; }
        }

        internal override bool AllowSort { get { return _optionsCustomization.AllowSort; } }

        private void OnGridOptionsChanged()
        {
            if (!IsLockUpdate) LayoutChanged();
        }

        internal override void OnGridColumnsBuilt()
        {
            UpdateAutoFilterRow();
        }

        public override void LayoutChanged()
        {
            base.LayoutChanged();
            UpdateFooter();
        }

        internal override void OnRowsRefreshed()
        {
            UpdateFooter();
            UpdateRowHeights();
        }

        /// <summary>A Graphics to measure text with, kept for the view's life.</summary>
        internal Graphics MeasureGraphics
        {
            get
            {
                if (_measureGraphics == null) _measureGraphics = Graphics.FromImage(new Bitmap(1, 1));
                return _measureGraphics;
            }
        }

        /// <summary>Gives each row the height CalcRowHeight asks for.</summary>
        private void UpdateRowHeights()
        {
            DataGridView grid = Grid;
            // Past 5000 rows CalcRowHeight is not raised at all, a row whose handler throws keeps
            // the height it had, and no row is made lower than 4 pixels. Attaching a handler also
            // turns on text wrapping for every cell. DevExpress raises the event for each row it
            // lays out, with no such cut-off.
            if (CalcRowHeight == null || grid == null || RowCount > 5000) return;
            grid.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            int defaultHeight = grid.RowTemplate.Height;
            for (int handle = 0; handle < RowCount && handle < grid.RowCount; handle++)
            {
                RowHeightEventArgs e = new RowHeightEventArgs(handle, defaultHeight);
                try
                {
                    CalcRowHeight(this, e);
                }
                catch (Exception)
                {
                    continue;
                }
                int height = Math.Max(e.RowHeight, 4);
                if (grid.Rows[handle].Height != height) grid.Rows[handle].Height = height;
            }
        }

        internal override void ApplyViewOptions(DataGridView grid)
        {
            base.ApplyViewOptions(grid);
            grid.RowHeadersVisible = _optionsView.ShowIndicator;
            if (IndicatorWidth > 0) grid.RowHeadersWidth = Math.Max(4, IndicatorWidth);
            grid.ColumnHeadersVisible = _optionsView.ShowColumnHeaders;
            ApplyColumnPanelRowHeight(grid);
            // A frozen column (the check-box selector, a left-fixed column) keeps its width: the DataGridView fills only the others.
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.Frozen) column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }
            grid.AutoSizeColumnsMode = _optionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            grid.AllowUserToOrderColumns = _optionsCustomization.AllowColumnMoving;
            grid.AllowUserToResizeColumns = _optionsCustomization.AllowColumnResizing;
            grid.ScrollBars = ScrollBarsOf(_optionsView.ColumnAutoWidth && HorzScrollVisibility != ScrollVisibility.Always ? ScrollVisibility.Never : HorzScrollVisibility, VertScrollVisibility);
            if (_rowHeight > 0) grid.RowTemplate.Height = _rowHeight;
            grid.DefaultCellStyle.WrapMode = _optionsView.RowAutoHeight ? DataGridViewTriState.True : DataGridViewTriState.False;
            grid.AutoSizeRowsMode = _optionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            grid.AlternatingRowsDefaultCellStyle.BackColor = _optionsView.EnableAppearanceOddRow && !_appearance.OddRow.BackColor.IsEmpty
                ? _appearance.OddRow.BackColor : Color.Empty;
            if (_optionsView.EnableAppearanceEvenRow && !_appearance.EvenRow.BackColor.IsEmpty)
                grid.RowsDefaultCellStyle.BackColor = _appearance.EvenRow.BackColor;
            if (!_appearance.SelectedRow.BackColor.IsEmpty) grid.DefaultCellStyle.SelectionBackColor = _appearance.SelectedRow.BackColor;
            if (!_appearance.SelectedRow.ForeColor.IsEmpty) grid.DefaultCellStyle.SelectionForeColor = _appearance.SelectedRow.ForeColor;
            if (!_appearance.FocusedRow.BackColor.IsEmpty && !IsMultiSelect) grid.DefaultCellStyle.SelectionBackColor = _appearance.FocusedRow.BackColor;
            if (!_appearance.FocusedRow.ForeColor.IsEmpty && !IsMultiSelect) grid.DefaultCellStyle.SelectionForeColor = _appearance.FocusedRow.ForeColor;
            if (!_appearance.Row.BackColor.IsEmpty) grid.DefaultCellStyle.BackColor = _appearance.Row.BackColor;
            if (!_appearance.Row.ForeColor.IsEmpty) grid.DefaultCellStyle.ForeColor = _appearance.Row.ForeColor;
            if (_appearance.Row.Options.UseFont) grid.DefaultCellStyle.Font = _appearance.Row.Font;
            if (!_appearance.Empty.BackColor.IsEmpty) grid.BackgroundColor = _appearance.Empty.BackColor;
            if (!_appearance.HeaderPanel.BackColor.IsEmpty)
            {
                grid.EnableHeadersVisualStyles = false;
                grid.ColumnHeadersDefaultCellStyle.BackColor = _appearance.HeaderPanel.BackColor;
            }
            if (_appearance.HeaderPanel.Options.UseFont) grid.ColumnHeadersDefaultCellStyle.Font = _appearance.HeaderPanel.Font;
            if (_optionsView.ColumnAutoWidth)
            {
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    GridColumn gridColumn = column.Tag as GridColumn;
                    if (gridColumn == null)
                    {
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        continue;
                    }
                    column.FillWeight = Math.Max(1, gridColumn.Width);
                    if (gridColumn.OptionsColumn.FixedWidth) column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                }
            }
        }

        private static ScrollBars ScrollBarsOf(ScrollVisibility horizontal, ScrollVisibility vertical)
        {
            bool h = horizontal != ScrollVisibility.Never;
            bool v = vertical != ScrollVisibility.Never;
            return h && v ? ScrollBars.Both : h ? ScrollBars.Horizontal : v ? ScrollBars.Vertical : ScrollBars.None;
        }

        internal override RepositoryItem GetCellEdit(int rowHandle, GridColumn column)
        {
            RepositoryItem edit = base.GetCellEdit(rowHandle, column);
            if (CustomRowCellEdit != null && rowHandle >= 0)
            {
                CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(rowHandle, column, edit);
                CustomRowCellEdit(this, e);
                edit = e.RepositoryItem;
            }
            return edit;
        }

        internal override AppearanceObject GetCellAppearance(int rowHandle, GridColumn column)
        {
            AppearanceObject appearance = new AppearanceObject();
            if (RowStyle != null)
            {
                // RowStyle and RowCellStyle always get the state Default here, and HighPriority is
                // never read. DevExpress passes the row's real state, such as focused or selected,
                // and lets a row style marked HighPriority take precedence over other appearances.
                RowStyleEventArgs rowArgs = new RowStyleEventArgs(rowHandle, GridRowCellState.Default, appearance);
                RowStyle(this, rowArgs);
            }
            CopyAppearance(base.GetCellAppearance(rowHandle, column), appearance);
            if (RowCellStyle != null)
            {
                RowCellStyleEventArgs cellArgs = new RowCellStyleEventArgs(rowHandle, column, GridRowCellState.Default, appearance, GetRowCellValue(rowHandle, column));
                RowCellStyle(this, cellArgs);
            }
            return appearance;
        }

        internal override void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataGridView grid = Grid;
            // No header event is raised for the top-left corner or for the empty space past the
            // last column. DevExpress raises CustomDrawColumnHeader for those areas too, with
            // Column null.
            if (grid == null || e.ColumnIndex < 0) return;
            GridColumn column = GridColumnAt(e.ColumnIndex);
            if (column == null) return;
            try
            {
                if (e.RowIndex == -1)
                {
                    if (CustomDrawColumnHeader != null)
                    {
                        AppearanceObject header = new AppearanceObject();
                        CopyAppearance(column.AppearanceHeader, header);
                        ColumnHeaderCustomDrawEventArgs args = new ColumnHeaderCustomDrawEventArgs(new GraphicsCache(e.Graphics), column,
                            new GridColumnInfoArgs(column, e.CellBounds), header);
                        CustomDrawColumnHeader(this, args);
                        e.Handled = args.Handled;
                        if (args.Handled) return;
                    }
                    if (!HasFilterButton(column)) return;
                    PaintHeaderWithFilterButton(e, column);
                    e.Handled = true;
                    return;
                }
                if (e.RowIndex >= RowCount || CustomDrawCell == null) return;
                AppearanceObject appearance = GetCellAppearance(e.RowIndex, column);
                object value = GetRowCellValue(e.RowIndex, column);
                string text = Convert.ToString(e.FormattedValue);
                RowCellCustomDrawEventArgs cellArgs = new RowCellCustomDrawEventArgs(new GraphicsCache(e.Graphics), e.CellBounds, appearance,
                    e.RowIndex, column, value, text);
                cellArgs.Cell = new GridCellInfo(column, e.RowIndex, e.CellBounds, appearance);
                CustomDrawCell(this, cellArgs);
                if (cellArgs.Handled)
                {
                    e.Handled = true;
                    return;
                }
                bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
                if (!selected)
                {
                    if (!appearance.BackColor.IsEmpty) e.CellStyle.BackColor = appearance.BackColor;
                    if (!appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = appearance.ForeColor;
                }
                if (appearance.Options.UseFont) e.CellStyle.Font = appearance.Font;
                if (cellArgs.DisplayText != text && !(e.FormattedValue is bool))
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                    Color foreColor = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
                    TextRenderer.DrawText(e.Graphics, cellArgs.DisplayText, e.CellStyle.Font, e.CellBounds, foreColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
                e.Handled = false;
            }
        }

        internal override void OnRowCellClick(DataGridViewCellMouseEventArgs e, GridColumn column)
        {
            DataGridView grid = Grid;
            Rectangle cell = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            DXMouseEventArgs mouse = new DXMouseEventArgs(e.Button, e.Clicks, cell.X + e.X, cell.Y + e.Y, e.Delta);
            if (RowClick != null) RowClick(this, new RowClickEventArgs(mouse, e.RowIndex));
            if (column != null && RowCellClick != null)
                RowCellClick(this, new RowCellClickEventArgs(mouse, e.RowIndex, column, GetRowCellValue(e.RowIndex, column)));
        }

        // ----- hit testing and view info -----

        /// <summary>What lies under a point of the grid control: a row, a cell, a column header.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            GridHitInfo info = new GridHitInfo();
            info.HitPoint = point;
            info.View = this;
            DataGridView grid = Grid;
            if (grid == null) return info;
            Point local = new Point(point.X - grid.Left, point.Y - grid.Top);
            DataGridView.HitTestInfo hit = grid.HitTest(local.X, local.Y);
            GridColumn column = GridColumnAt(hit.ColumnIndex);
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.RowHandle = hit.RowIndex < RowCount ? hit.RowIndex : GridControl.InvalidRowHandle;
                    info.Column = column;
                    info.HitTest = column != null ? GridHitTest.RowCell : GridHitTest.Row;
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.RowHandle = hit.RowIndex;
                    info.HitTest = GridHitTest.RowIndicator;
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.Column = column;
                    info.HitTest = GridHitTest.Column;
                    break;
                case DataGridViewHitTestType.TopLeftHeader:
                    info.HitTest = GridHitTest.ColumnPanel;
                    break;
                case DataGridViewHitTestType.HorizontalScrollBar:
                    info.HitTest = GridHitTest.HScrollBar;
                    break;
                case DataGridViewHitTestType.VerticalScrollBar:
                    info.HitTest = GridHitTest.VScrollBar;
                    break;
                default:
                    info.HitTest = local.Y >= 0 && local.Y <= grid.Height ? GridHitTest.EmptyRow : GridHitTest.None;
                    break;
            }
            if (_footer != null && _footer.Visible && _footer.Bounds.Contains(point)) info.HitTest = GridHitTest.Footer;
            return info;
        }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        public GridViewInfo GetViewInfo()
        {
            return new GridViewInfo(this);
        }

        // ----- columns -----

        public void BestFitColumns()
        {
            if (Grid == null) return;
            foreach (GridColumn column in VisibleColumnsInOrder()) BestFitColumn(column);
        }

        internal void BestFitColumn(GridColumn column)
        {
            DataGridView grid = Grid;
            int index = GridColumnIndex(column);
            if (grid == null || index < 0) return;
            using (Graphics graphics = grid.CreateGraphics())
            {
                Font font = grid.DefaultCellStyle.Font ?? grid.Font;
                int width = (int)graphics.MeasureString(column.GetCaption(), grid.ColumnHeadersDefaultCellStyle.Font ?? font).Width + 24;
                for (int handle = 0; handle < RowCount && (BestFitMaxRowCount <= 0 || handle < BestFitMaxRowCount); handle++)
                {
                    width = Math.Max(width, (int)graphics.MeasureString(GetRowCellDisplayText(handle, column), font).Width + 10);
                }
                column.Width = width;
            }
        }

        /// <summary>
        /// Both customization calls do nothing in this stub, while DevExpress opens and closes its
        /// column customization form.
        /// </summary>
        public void ShowCustomization()
        {
        }

        public void HideCustomization()
        {
        }

        public void InvalidateFooter()
        {
            // This rebuilds the footer and works out every summary again, where DevExpress only
            // repaints the footer.
            UpdateFooter();
        }

        public void InvalidateRow(int rowHandle)
        {
            RefreshRow(rowHandle);
        }

        public void InvalidateRowCell(int rowHandle, GridColumn column)
        {
            DataGridView grid = Grid;
            int index = GridColumnIndex(column);
            if (grid != null && index >= 0 && rowHandle >= 0 && rowHandle < grid.RowCount) grid.InvalidateCell(index, rowHandle);
        }

        public void InvalidateRows()
        {
            Invalidate();
        }

        public void MakeRowVisible(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            DataGridView grid = Grid;
            if (grid == null || rowHandle >= grid.RowCount) return;
            int displayed = grid.DisplayedRowCount(false);
            if (rowHandle < grid.FirstDisplayedScrollingRowIndex || rowHandle >= grid.FirstDisplayedScrollingRowIndex + displayed)
                TopRowIndex = rowHandle;
        }

        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            // The invalidate flag is ignored here, while in DevExpress it chooses whether the view
            // repaints.
            MakeRowVisible(rowHandle);
        }


        // ----- auto filter row -----

        /// <summary>Shows a text box over each visible column when ShowAutoFilterRow is on; typing filters the rows.</summary>
        private void UpdateAutoFilterRow()
        {
            DataGridView grid = Grid;
            if (GridControl == null || grid == null || !IsMainView) return;
            if (!_optionsView.ShowAutoFilterRow)
            {
                if (_autoFilterPanel != null) _autoFilterPanel.Visible = false;
                return;
            }
            if (_autoFilterPanel == null)
            {
                _autoFilterPanel = new Panel();
                _autoFilterPanel.Dock = DockStyle.Top;
                _autoFilterPanel.Height = 22;
                GridControl.Controls.Add(_autoFilterPanel);
                _autoFilterPanel.SendToBack();
                _autoFilterTimer = new Timer();
                _autoFilterTimer.Interval = 400;
                _autoFilterTimer.Tick += delegate
                {
                    _autoFilterTimer.Stop();
                    ApplyAutoFilter();
                };
                grid.ColumnWidthChanged += delegate { PlaceAutoFilterBoxes(); };
                grid.Scroll += delegate { PlaceAutoFilterBoxes(); };
                grid.SizeChanged += delegate { PlaceAutoFilterBoxes(); };
                grid.ColumnDisplayIndexChanged += delegate { PlaceAutoFilterBoxes(); };
            }
            foreach (TextBox box in _autoFilterBoxes.Values) box.Dispose();
            _autoFilterBoxes.Clear();
            foreach (GridColumn column in VisibleColumnsInOrder())
            {
                if (!column.OptionsFilter.AllowAutoFilter || !column.OptionsFilter.AllowFilter) continue;
                TextBox box = new TextBox();
                box.BorderStyle = BorderStyle.FixedSingle;
                box.TextChanged += delegate
                {
                    if (_autoFilterSyncing > 0) return;
                    _autoFilterTimer.Stop();
                    _autoFilterTimer.Start();
                };
                box.KeyDown += delegate(object sender, KeyEventArgs e)
                {
                    if (e.KeyCode != Keys.Enter) return;
                    _autoFilterTimer.Stop();
                    ApplyAutoFilter();
                };
                _autoFilterBoxes[column] = box;
                _autoFilterPanel.Controls.Add(box);
            }
            _autoFilterPanel.Visible = true;
            PlaceAutoFilterBoxes();
        }

        private void PlaceAutoFilterBoxes()
        {
            DataGridView grid = Grid;
            if (_autoFilterPanel == null || grid == null) return;
            foreach (KeyValuePair<GridColumn, TextBox> pair in _autoFilterBoxes)
            {
                int index = GridColumnIndex(pair.Key);
                Rectangle bounds = index < 0 ? Rectangle.Empty : grid.GetColumnDisplayRectangle(index, false);
                pair.Value.Visible = bounds.Width > 0;
                if (bounds.Width > 0) pair.Value.SetBounds(grid.Left + bounds.X, 1, bounds.Width, _autoFilterPanel.Height - 2);
            }
        }

        /// <summary>Sets the view's filter from the texts typed over the columns.</summary>
        private void ApplyAutoFilter()
        {
            List<string> parts = new List<string>();
            foreach (KeyValuePair<GridColumn, TextBox> pair in _autoFilterBoxes)
            {
                string text = pair.Value.Text;
                if (string.IsNullOrEmpty(text)) continue;
                GridColumn column = pair.Key;
                string field = "[" + column.FieldName + "]";
                Type type = Nullable.GetUnderlyingType(column.ColumnType) ?? column.ColumnType;
                if (type != typeof(string) && type != typeof(object))
                {
                    object value = ConvertTo(text, type);
                    if (value == null || value is string) continue;
                    parts.Add(DevExpress.Data.Filtering.CriteriaOperator.Parse(field + " = ?", value).ToString());
                    continue;
                }
                string quoted = "'" + text.Replace("'", "''") + "'";
                switch (column.OptionsFilter.AutoFilterCondition)
                {
                    case AutoFilterCondition.Contains: parts.Add("Contains(" + field + ", " + quoted + ")"); break;
                    case AutoFilterCondition.Equals: parts.Add(field + " = " + quoted); break;
                    case AutoFilterCondition.EndsWith: parts.Add("EndsWith(" + field + ", " + quoted + ")"); break;
                    case AutoFilterCondition.DoesNotContain: parts.Add("Not Contains(" + field + ", " + quoted + ")"); break;
                    case AutoFilterCondition.DoesNotEqual: parts.Add(field + " <> " + quoted); break;
                    default: parts.Add("StartsWith(" + field + ", " + quoted + ")"); break;
                }
            }
            _autoFilterSyncing++;
            try
            {
                ActiveFilterString = string.Join(" And ", parts);
            }
            finally
            {
                _autoFilterSyncing--;
            }
        }

        // ----- filter panel -----

        protected override void OnActiveFilterChanged(object sender, EventArgs e)
        {
            base.OnActiveFilterChanged(sender, e);
            UpdateFilterPanel();
            if (_autoFilterSyncing == 0 && string.IsNullOrEmpty(ActiveFilterString))
            {
                _autoFilterSyncing++;
                try
                {
                    foreach (TextBox box in _autoFilterBoxes.Values) box.Text = string.Empty;
                }
                finally
                {
                    _autoFilterSyncing--;
                }
            }
        }

        /// <summary>Shows the active filter under the rows, with a button that clears it.</summary>
        private void UpdateFilterPanel()
        {
            if (GridControl == null || !IsMainView) return;
            bool show = _optionsView.ShowFilterPanelMode == ShowFilterPanelMode.ShowAlways
                || (_optionsView.ShowFilterPanelMode == ShowFilterPanelMode.Default && !string.IsNullOrEmpty(ActiveFilterString));
            if (!show)
            {
                if (_filterPanel != null) _filterPanel.Visible = false;
                return;
            }
            if (_filterPanel == null)
            {
                _filterPanel = new Panel();
                _filterPanel.Dock = DockStyle.Bottom;
                _filterPanel.Height = 26;
                _filterClose = new Button();
                _filterClose.Paint += delegate(object sender, PaintEventArgs e)
                {
                    using (Pen pen = new Pen(SystemColors.ControlText, 1.5f))
                    {
                        e.Graphics.DrawLine(pen, 6, 6, 13, 13);
                        e.Graphics.DrawLine(pen, 13, 6, 6, 13);
                    }
                };
                _filterClose.FlatStyle = FlatStyle.Flat;
                _filterClose.Padding = Padding.Empty;
                _filterClose.SetBounds(3, 3, 20, 20);
                _filterClose.Click += delegate { ActiveFilterString = string.Empty; };
                _filterText = new Label();
                _filterText.AutoSize = true;
                _filterText.Location = new Point(26, 5);
                _filterPanel.Controls.Add(_filterClose);
                _filterPanel.Controls.Add(_filterText);
                _filterPanel.Paint += FilterPanel_Paint;
                GridControl.Controls.Add(_filterPanel);
                _filterPanel.SendToBack();
            }
            _filterText.Text = ActiveFilterString;
            _filterPanel.Visible = true;
            _filterPanel.Invalidate();
        }

        private void FilterPanel_Paint(object sender, PaintEventArgs e)
        {
            if (CustomDrawFilterPanel == null) return;
            Point origin = _filterPanel.Location;
            GridFilterPanelInfoArgs info = new GridFilterPanelInfoArgs();
            info.Bounds = _filterPanel.Bounds;
            info.DisplayText = _filterText.Text;
            info.TextBounds = new Rectangle(origin.X + _filterText.Left, origin.Y + _filterText.Top, _filterText.Width, _filterText.Height);
            info.CloseButtonInfo.Bounds = new Rectangle(origin.X + _filterClose.Left, origin.Y + _filterClose.Top, _filterClose.Width, _filterClose.Height);
            CustomDrawFilterPanel(this, new CustomDrawObjectEventArgs(new GraphicsCache(e.Graphics), new ObjectPainter(), info, _appearance.FilterPanel));
        }

        // ----- footer -----

        internal override void OnGridAttached(DataGridView grid)
        {
            UpdateFooter();
        }

        internal override void OnGridDetached(DataGridView grid)
        {
            if (_measureGraphics != null)
            {
                _measureGraphics.Dispose();
                _measureGraphics = null;
            }
            if (_autoFilterPanel != null)
            {
                _autoFilterPanel.Dispose();
                _autoFilterPanel = null;
                _autoFilterTimer.Dispose();
                _autoFilterBoxes.Clear();
            }
            if (_filterPanel != null)
            {
                _filterPanel.Dispose();
                _filterPanel = null;
            }
            if (_footer != null)
            {
                _footer.Dispose();
                _footer = null;
            }
        }

        /// <summary>Shows the column summaries in a footer line under the rows when ShowFooter is on.</summary>
        private void UpdateFooter()
        {
            if (GridControl == null || !IsMainView) return;
            if (!_optionsView.ShowFooter)
            {
                if (_footer != null) _footer.Visible = false;
                return;
            }
            if (_footer == null)
            {
                _footer = new Label();
                _footer.Dock = DockStyle.Bottom;
                // This class reads FooterPanelHeight only when it first makes the footer label. A
                // later change therefore shows only after the view is detached and the footer is
                // made again, whereas DevExpress applies it at once.
                _footer.Height = FooterPanelHeight > 0 ? FooterPanelHeight : 20;
                _footer.TextAlign = ContentAlignment.MiddleLeft;
                _footer.BorderStyle = BorderStyle.FixedSingle;
                GridControl.Controls.Add(_footer);
                _footer.SendToBack();
            }
            List<string> texts = new List<string>();
            foreach (GridColumn column in VisibleColumnsInOrder())
            {
                foreach (GridColumnSummaryItem item in column.Summary)
                {
                    if (CustomSummaryExists != null)
                    {
                        CustomSummaryExistEventArgs exists = new CustomSummaryExistEventArgs(item);
                        CustomSummaryExists(this, exists);
                        if (!exists.Exists) continue;
                    }
                    if (item.SummaryType == SummaryItemType.None) continue;
                    item.SetSummaryValue(CalculateSummary(item));
                    string text = item.GetDisplayText();
                    // One line of text stands in for DevExpress's footer cells under each column.
                    // Summaries are joined with four spaces, and when a CustomDrawFooterCell
                    // handler is attached, though it is never called, each text gets its column's
                    // caption in front.
                    if (CustomDrawFooterCell != null) text = column.GetCaption() + ": " + text;
                    texts.Add(text);
                }
            }
            _footer.Text = string.Join("    ", texts);
            _footer.Visible = true;
        }

        private object CalculateSummary(GridSummaryItem item)
        {
            if (item.SummaryType == SummaryItemType.Custom)
            {
                if (CustomSummaryCalculate == null) return null;
                CustomSummaryEventArgs start = new CustomSummaryEventArgs(GridControl.InvalidRowHandle, null, item, CustomSummaryProcess.Start);
                CustomSummaryCalculate(this, start);
                object total = start.TotalValue;
                for (int handle = 0; handle < RowCount; handle++)
                {
                    CustomSummaryEventArgs calculate = new CustomSummaryEventArgs(handle, GetRowCellValue(handle, item.FieldName), item, CustomSummaryProcess.Calculate);
                    calculate.TotalValue = total;
                    CustomSummaryCalculate(this, calculate);
                    total = calculate.TotalValue;
                }
                CustomSummaryEventArgs finish = new CustomSummaryEventArgs(GridControl.InvalidRowHandle, null, item, CustomSummaryProcess.Finalize);
                finish.TotalValue = total;
                CustomSummaryCalculate(this, finish);
                return finish.TotalValue;
            }
            List<object> values = new List<object>(RowCount);
            for (int handle = 0; handle < RowCount; handle++) values.Add(GetRowCellValue(handle, item.FieldName));
            return item.Calculate(values);
        }

        internal void RaiseShowFilterPopupListBox(FilterPopupListBoxEventArgs e)
        {
            if (ShowFilterPopupListBox != null) ShowFilterPopupListBox(this, e);
        }

        // ----- column filter list -----

        private const int FilterButtonWidth = 14;
        private static readonly object AllFilterValue = new object();
        private static readonly object BlanksFilterValue = new object();

        private bool HasFilterButton(GridColumn column)
        {
            return IsMainView && _optionsCustomization.AllowFilter && column.OptionsFilter.AllowFilter && column.Width >= 3 * FilterButtonWidth;
        }

        /// <summary>Paints a header's caption, its sort arrow and the filter button at its right edge.</summary>
        private static void PaintHeaderWithFilterButton(DataGridViewCellPaintingEventArgs e, GridColumn column)
        {
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
            Rectangle header = e.CellBounds;
            bool sorted = column.SortOrder != ColumnSortOrder.None;
            Rectangle text = new Rectangle(header.X + 4, header.Y, Math.Max(0, header.Width - 6 - FilterButtonWidth - (sorted ? 12 : 0)), header.Height);
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            DataGridViewContentAlignment alignment = e.CellStyle.Alignment;
            if (alignment == DataGridViewContentAlignment.MiddleCenter || alignment == DataGridViewContentAlignment.TopCenter || alignment == DataGridViewContentAlignment.BottomCenter)
                flags |= TextFormatFlags.HorizontalCenter;
            else if (alignment == DataGridViewContentAlignment.MiddleRight || alignment == DataGridViewContentAlignment.TopRight || alignment == DataGridViewContentAlignment.BottomRight)
                flags |= TextFormatFlags.Right;
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue ?? e.Value), e.CellStyle.Font, text, e.CellStyle.ForeColor, flags);
            int y = header.Top + header.Height / 2 - 2;
            if (sorted)
            {
                int sx = header.Right - FilterButtonWidth - 10;
                Point[] arrow = column.SortOrder == ColumnSortOrder.Ascending
                    ? new[] { new Point(sx, y + 4), new Point(sx + 7, y + 4), new Point(sx + 3, y) }
                    : new[] { new Point(sx, y), new Point(sx + 7, y), new Point(sx + 3, y + 4) };
                e.Graphics.FillPolygon(SystemBrushes.ControlText, arrow);
            }
            // A small funnel: the filter button.
            int x = header.Right - FilterButtonWidth + 3;
            e.Graphics.FillPolygon(SystemBrushes.ControlDarkDark, new[] { new Point(x, y - 2), new Point(x + 8, y - 2), new Point(x + 5, y + 1),
                new Point(x + 5, y + 5), new Point(x + 3, y + 4), new Point(x + 3, y + 1) });
        }

        /// <summary>A click on the filter button at a header's right edge opens the column's filter list.</summary>
        internal override bool OnColumnHeaderClick(DataGridViewCellMouseEventArgs e, GridColumn column)
        {
            DataGridView grid = Grid;
            if (grid == null || !HasFilterButton(column)) return false;
            Rectangle header = grid.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
            if (e.X < header.Width - FilterButtonWidth) return false;
            ShowFilterPopup(column, new Point(header.Left, header.Bottom));
            return true;
        }

        /// <summary>Lists (All), (Blanks) and the column's values; picking one filters the column by it.</summary>
        private void ShowFilterPopup(GridColumn column, Point location)
        {
            RepositoryItemComboBox comboBox = new RepositoryItemComboBox();
            comboBox.Items.Add(new FilterItem("(All)", AllFilterValue));
            IList list = DataSource as IList;
            Dictionary<object, int> firstRows = new Dictionary<object, int>();
            List<object> values = new List<object>();
            bool blanks = false;
            for (int listIndex = 0; list != null && listIndex < list.Count; listIndex++)
            {
                object value = GetListSourceRowCellValue(listIndex, column);
                if (value == null || value is DBNull || (value is string && ((string)value).Length == 0))
                {
                    blanks = true;
                    continue;
                }
                if (firstRows.ContainsKey(value)) continue;
                firstRows.Add(value, listIndex);
                values.Add(value);
            }
            values.Sort(CompareValues);
            if (blanks) comboBox.Items.Add(new FilterItem("(Blanks)", BlanksFilterValue));
            foreach (object value in values) comboBox.Items.Add(new FilterItem(GetDisplayText(firstRows[value], column, value, GridControl.InvalidRowHandle), value));
            RaiseShowFilterPopupListBox(new FilterPopupListBoxEventArgs(column, comboBox));

            ListBox listBox = new ListBox();
            listBox.BorderStyle = BorderStyle.None;
            listBox.IntegralHeight = false;
            listBox.Font = Grid.Font;
            foreach (object item in comboBox.Items) listBox.Items.Add(item);
            int itemHeight = Math.Max(listBox.ItemHeight, listBox.Font.Height + 1);
            listBox.Size = new Size(Math.Max(160, column.Width), Math.Min(320, itemHeight * listBox.Items.Count + 4));
            ToolStripControlHost host = new ToolStripControlHost(listBox);
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            host.Size = listBox.Size;
            ToolStripDropDown dropDown = new ToolStripDropDown();
            dropDown.Padding = Padding.Empty;
            dropDown.Items.Add(host);
            Action pick = delegate
            {
                object selected = listBox.SelectedItem;
                dropDown.Close();
                if (selected == null) return;
                FilterItem item = selected as FilterItem;
                object value = item != null ? item.Value : selected;
                CriteriaOperator filter = value == AllFilterValue ? null
                    : value == BlanksFilterValue ? new FunctionOperator(FunctionOperatorType.IsNullOrEmpty, new OperandProperty(column.FieldName))
                    : (CriteriaOperator)new BinaryOperator(new OperandProperty(column.FieldName), new OperandValue(value), BinaryOperatorType.Equal);
                SetColumnFilter(column, filter);
            };
            listBox.MouseClick += delegate { pick(); };
            listBox.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter) pick();
            };
            DataGridView owner = Grid;
            dropDown.Closed += delegate
            {
                if (owner.IsHandleCreated) owner.BeginInvoke((Action)dropDown.Dispose);
            };
            dropDown.Show(owner, location);
            listBox.Focus();
        }
    }

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    [Flags]
    public enum ScrollStyleFlags { None = 0, LiveVertScroll = 1, LiveHorzScroll = 2 }

    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }

    public enum NewItemRowPosition { None, Top, Bottom }

    public enum GridRowCellState { Default = 0, Dirty = 1, Focused = 2, Selected = 4, Hot = 8, FocusedCell = 16, GridFocused = 32, FocusedAndGridFocused = 34, Even = 64, Odd = 128 }

    public class GridOptionsView
    {
        private bool _showIndicator = true;
        private bool _columnAutoWidth = true;
        private bool _showFooter;
        private bool _showColumnHeaders = true;
        private bool _rowAutoHeight;
        private bool _enableAppearanceEvenRow;
        private bool _enableAppearanceOddRow;

        internal event EventHandler Changed;

        public GridOptionsView()
        {
            ShowGroupPanel = true;
            ShowHorizontalLines = DefaultBoolean.Default;
            ShowVerticalLines = DefaultBoolean.Default;
            ShowDetailButtons = true;
            ShowGroupExpandCollapseButtons = true;
            AllowCellMerge = false;
            ShowFilterPanelMode = ShowFilterPanelMode.Default;
            HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.Default;
        }

        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get { return _showIndicator; } set { _showIndicator = value; OnChanged(); } }
        public bool ColumnAutoWidth { get { return _columnAutoWidth; } set { _columnAutoWidth = value; OnChanged(); } }
        public bool ShowFooter { get { return _showFooter; } set { _showFooter = value; OnChanged(); } }
        public bool ShowColumnHeaders { get { return _showColumnHeaders; } set { _showColumnHeaders = value; OnChanged(); } }
        public bool RowAutoHeight { get { return _rowAutoHeight; } set { _rowAutoHeight = value; OnChanged(); } }
        public bool EnableAppearanceEvenRow { get { return _enableAppearanceEvenRow; } set { _enableAppearanceEvenRow = value; OnChanged(); } }
        public bool EnableAppearanceOddRow { get { return _enableAppearanceOddRow; } set { _enableAppearanceOddRow = value; OnChanged(); } }
        /// <summary>
        /// Unlike the properties above, setting this raises no Changed, so the view does not update
        /// at once as it does in DevExpress. This class shows or hides the auto filter row when it
        /// next builds its columns.
        /// </summary>
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowDetailButtons { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowChildrenInGroupPanel { get; set; }
        public bool AllowCellMerge { get; set; }
        public bool AllowHtmlDrawHeaders { get; set; }
        public bool AllowHtmlDrawGroups { get; set; }
        public bool ShowButtonMode { get; set; }
        public bool ShowViewCaption { get; set; }
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool ShowErrorPanel { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        /// <summary>
        /// This raises no Changed either, so in this class the filter panel follows a new mode only
        /// at the next change of the active filter. DevExpress shows or hides the panel as soon as
        /// the mode is set.
        /// </summary>
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public DevExpress.XtraEditors.Controls.FilterButtonShowMode HeaderFilterButtonShowMode { get; set; }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class GridOptionsSelection
    {
        private bool _multiSelect;
        private GridMultiSelectMode _multiSelectMode;

        internal event EventHandler Changed;

        public GridOptionsSelection()
        {
            EnableAppearanceFocusedCell = true;
            EnableAppearanceFocusedRow = true;
            EnableAppearanceHideSelection = true;
            UseIndicatorForSelection = true;
        }

        public bool MultiSelect { get { return _multiSelect; } set { _multiSelect = value; OnChanged(); } }
        public GridMultiSelectMode MultiSelectMode { get { return _multiSelectMode; } set { _multiSelectMode = value; OnChanged(); } }
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; }
        public bool EnableAppearanceHideSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; }
        public bool InvertSelection { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
        public int CheckBoxSelectorColumnWidth { get; set; }
        public bool ResetSelectionClickOutsideCheckboxSelector { get; set; }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class GridOptionsCustomization
    {
        public GridOptionsCustomization()
        {
            AllowFilter = true;
            AllowGroup = true;
            AllowSort = true;
            AllowColumnMoving = true;
            AllowColumnResizing = true;
            AllowQuickHideColumns = true;
        }

        public bool AllowFilter { get; set; }
        public bool AllowGroup { get; set; }
        public bool AllowSort { get; set; }
        public bool AllowColumnMoving { get; set; }
        public bool AllowColumnResizing { get; set; }
        public bool AllowQuickHideColumns { get; set; }
        public bool AllowRowSizing { get; set; }
        public bool AllowChangeColumnParent { get; set; }
    }

    public class GridOptionsDetail
    {
        public GridOptionsDetail()
        {
            EnableMasterViewMode = true;
            ShowDetailTabs = true;
            AllowExpandEmptyDetails = false;
        }

        public bool EnableMasterViewMode { get; set; }
        public bool ShowDetailTabs { get; set; }
        public bool SmartDetailExpand { get; set; }
        public bool AllowExpandEmptyDetails { get; set; }
        public bool AllowOnlyOneMasterRowExpanded { get; set; }
        public bool AutoZoomDetail { get; set; }
        public bool AllowZoomDetail { get; set; }
    }

    public class GridOptionsPrint
    {
        public GridOptionsPrint()
        {
            PrintHeader = true;
            PrintFooter = true;
            AutoWidth = true;
        }

        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool PrintHeader { get; set; }
        public bool PrintFooter { get; set; }
        public bool PrintGroupFooter { get; set; }
        public bool PrintHorzLines { get; set; }
        public bool PrintVertLines { get; set; }
        public bool PrintDetails { get; set; }
        public bool PrintPreview { get; set; }
        public bool PrintSelectedRowsOnly { get; set; }
        public bool AutoWidth { get; set; }
        public bool UsePrintStyles { get; set; }
        public bool ExpandAllDetails { get; set; }
        public bool ExpandAllGroups { get; set; }
        public bool PrintFilterInfo { get; set; }
    }

    public class GridOptionsFind
    {
        public GridOptionsFind()
        {
            FindDelay = 1000;
            FindFilterColumns = "*";
            AllowFindPanel = true;
            ShowCloseButton = true;
            HighlightFindResults = true;
        }

        public DevExpress.XtraEditors.FindMode FindMode { get; set; }
        public int FindDelay { get; set; }
        public string FindFilterColumns { get; set; }
        public string FindNullPrompt { get; set; }
        public bool AllowFindPanel { get; set; }
        public bool AlwaysVisible { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowFindButton { get; set; }
        public bool ShowClearButton { get; set; }
        public bool ClearFindOnClose { get; set; }
        public bool HighlightFindResults { get; set; }
    }

    public class GridOptionsMenu
    {
        public GridOptionsMenu()
        {
            EnableColumnMenu = true;
            EnableFooterMenu = true;
            EnableGroupPanelMenu = true;
            ShowGroupSummaryEditorItem = false;
        }

        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
        public bool ShowGroupSummaryEditorItem { get; set; }
        public bool ShowAutoFilterRowItem { get; set; }
        public bool ShowDateTimeGroupIntervalItems { get; set; }
        public bool ShowAddNewSummaryItem { get; set; }
        public bool ShowSplitItem { get; set; }
    }

    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
        public bool AutoMoveRowFocus { get; set; }
        public bool EnterMoveNextColumn { get; set; }
        public bool UseTabKey { get; set; }
    }

    public class GridOptionsHint
    {
        public bool ShowCellHints { get; set; }
        public bool ShowColumnHeaderHints { get; set; }
        public bool ShowFooterHints { get; set; }
    }

    /// <summary>The appearances of a grid view's parts; enumerating it gives each of them.</summary>
    public class GridViewAppearances : IEnumerable
    {
        private readonly Dictionary<string, AppearanceObject> _items = new Dictionary<string, AppearanceObject>();

        private AppearanceObject Get(string name)
        {
            AppearanceObject appearance;
            if (!_items.TryGetValue(name, out appearance))
            {
                appearance = new AppearanceObject();
                appearance.Name = name;
                _items[name] = appearance;
            }
            return appearance;
        }

        private static readonly string[] Names =
        {
            "ColumnFilterButton", "ColumnFilterButtonActive", "CustomizationFormHint", "DetailTip", "Empty", "EvenRow",
            "FilterCloseButton", "FilterPanel", "FixedLine", "FocusedCell", "FocusedRow", "FooterPanel", "GroupButton",
            "GroupFooter", "GroupPanel", "GroupRow", "HeaderPanel", "HideSelectionRow", "HorzLine", "OddRow", "Preview",
            "Row", "RowSeparator", "SelectedRow", "TopNewRow", "VertLine", "ViewCaption"
        };

        public AppearanceObject ColumnFilterButton { get { return Get("ColumnFilterButton"); } }
        public AppearanceObject ColumnFilterButtonActive { get { return Get("ColumnFilterButtonActive"); } }
        public AppearanceObject CustomizationFormHint { get { return Get("CustomizationFormHint"); } }
        public AppearanceObject DetailTip { get { return Get("DetailTip"); } }
        public AppearanceObject Empty { get { return Get("Empty"); } }
        public AppearanceObject EvenRow { get { return Get("EvenRow"); } }
        public AppearanceObject FilterCloseButton { get { return Get("FilterCloseButton"); } }
        public AppearanceObject FilterPanel { get { return Get("FilterPanel"); } }
        public AppearanceObject FixedLine { get { return Get("FixedLine"); } }
        public AppearanceObject FocusedCell { get { return Get("FocusedCell"); } }
        public AppearanceObject FocusedRow { get { return Get("FocusedRow"); } }
        public AppearanceObject FooterPanel { get { return Get("FooterPanel"); } }
        public AppearanceObject GroupButton { get { return Get("GroupButton"); } }
        public AppearanceObject GroupFooter { get { return Get("GroupFooter"); } }
        public AppearanceObject GroupPanel { get { return Get("GroupPanel"); } }
        public AppearanceObject GroupRow { get { return Get("GroupRow"); } }
        public AppearanceObject HeaderPanel { get { return Get("HeaderPanel"); } }
        public AppearanceObject HideSelectionRow { get { return Get("HideSelectionRow"); } }
        public AppearanceObject HorzLine { get { return Get("HorzLine"); } }
        public AppearanceObject OddRow { get { return Get("OddRow"); } }
        public AppearanceObject Preview { get { return Get("Preview"); } }
        public AppearanceObject Row { get { return Get("Row"); } }
        public AppearanceObject RowSeparator { get { return Get("RowSeparator"); } }
        public AppearanceObject SelectedRow { get { return Get("SelectedRow"); } }
        public AppearanceObject TopNewRow { get { return Get("TopNewRow"); } }
        public AppearanceObject VertLine { get { return Get("VertLine"); } }
        public AppearanceObject ViewCaption { get { return Get("ViewCaption"); } }

        internal void AssignFrom(GridViewAppearances source, Font defaultFont)
        {
            foreach (string name in Names)
            {
                AppearanceObject target = Get(name);
                target.Reset();
                target.Font = defaultFont;
                ColumnView.CopyAppearance(source.Get(name), target);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return Names.Select(Get).GetEnumerator();
        }
    }
}
