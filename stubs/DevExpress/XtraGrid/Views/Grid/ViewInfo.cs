// Stands in for DevExpress.XtraGrid.Views.Grid.ViewInfo and DevExpress.XtraGrid.Drawing: hit test results
// and the on-screen bounds of a grid view's headers, rows and cells, read from its DataGridView.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// Hit-test results and on-screen layout for a grid view are computed on demand from the view's
    /// WinForms DataGridView; GridViewInfo builds row, cell and column-header info from its display
    /// rectangles and returns null when there is no grid or the row handle or column is out of
    /// range.
    /// </summary>
    public enum GridHitTest
    {
        None, ColumnButton, ColumnEdge, ColumnFilterButton, ColumnPanel, Column, GroupPanel, GroupPanelColumn,
        GroupPanelColumnFilterButton, RowIndicator, RowGroupButton, RowGroupCheckSelector, RowEdge, RowCell, Row,
        RowPreview, RowDetail, RowDetailIndicator, EmptyRow, RowFooter, Footer, MasterTabPageHeader, VScrollBar,
        HScrollBar, FixedLeftDiv, FixedRightDiv, FilterPanel, FilterPanelCloseButton, FilterPanelActiveButton,
        FilterPanelText, FilterPanelMRUButton, FilterPanelCustomizeButton, ViewCaption, CellButton, CustomizationForm
    }

    /// <summary>What lies under a point of a grid view.</summary>
    public class GridHitInfo : DevExpress.XtraGrid.Views.Base.ViewInfo.BaseHitInfo
    {
        public GridHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
            HitTest = GridHitTest.None;
        }

        public GridHitTest HitTest { get; set; }
        public int RowHandle { get; set; }
        public GridColumn Column { get; set; }
        public Point HitPoint { get; set; }
        public GridView View { get; set; }

        public bool IsValid { get { return View != null; } }
        public bool InRow { get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InDataRow { get { return InRow && RowHandle >= 0; } }
        /// <summary>
        /// This stub always gives false, unlike DevExpress, where a hit on a group row gives true.
        /// </summary>
        public bool InGroupRow { get { return false; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnButton || HitTest == GridHitTest.ColumnFilterButton; } }
        public bool InColumnPanel { get { return InColumn || HitTest == GridHitTest.ColumnPanel; } }
        public bool InGroupPanel { get { return HitTest == GridHitTest.GroupPanel || HitTest == GridHitTest.GroupPanelColumn; } }
        public bool InFilterPanel { get { return HitTest == GridHitTest.FilterPanel; } }
        public bool InFooter { get { return HitTest == GridHitTest.Footer; } }
        public bool InIndicator { get { return HitTest == GridHitTest.RowIndicator; } }

        public override string ToString()
        {
            return HitTest.ToString();
        }
    }

    /// <summary>The layout of a grid view as it stands on screen.</summary>
    public class GridViewInfo
    {
        private readonly GridView _view;
        private readonly GridColumnsInfo _columnsInfo;
        private readonly GridSelectionInfo _selectionInfo = new GridSelectionInfo();

        public GridViewInfo(GridView view)
        {
            _view = view;
            _columnsInfo = new GridColumnsInfo(view);
        }

        public GridView View { get { return _view; } }

        public GridColumnsInfo ColumnsInfo { get { return _columnsInfo; } }

        public GridSelectionInfo SelectionInfo { get { return _selectionInfo; } }

        /// <summary>A Graphics of the grid, for measuring text.</summary>
        public GridGraphicsInfo GInfo
        {
            get
            {
                return new GridGraphicsInfo(_view.MeasureGraphics);
            }
        }

        public Rectangle Bounds
        {
            get { return _view.Grid == null ? Rectangle.Empty : _view.Grid.Bounds; }
        }

        public GridRowInfo GetGridRowInfo(int rowHandle)
        {
            DataGridView grid = _view.Grid;
            if (grid == null || rowHandle < 0 || rowHandle >= grid.RowCount) return null;
            Rectangle bounds = grid.GetRowDisplayRectangle(rowHandle, false);
            if (bounds.IsEmpty) return null;
            Rectangle dataBounds = bounds;
            if (grid.RowHeadersVisible)
            {
                dataBounds.X += grid.RowHeadersWidth;
                dataBounds.Width -= grid.RowHeadersWidth;
            }
            return new GridRowInfo(rowHandle, bounds, dataBounds);
        }

        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            DataGridView grid = _view.Grid;
            int index = _view.GridColumnIndex(column);
            if (grid == null || index < 0 || rowHandle < 0 || rowHandle >= grid.RowCount) return null;
            return new GridCellInfo(column, rowHandle, grid.GetCellDisplayRectangle(index, rowHandle, false));
        }
    }

    public class GridGraphicsInfo
    {
        internal GridGraphicsInfo(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }
    }

    public class GridSelectionInfo
    {
        /// <summary>
        /// This stub's body is empty, so nothing is cleared, unlike DevExpress, which resets the
        /// view's pressed-element state.
        /// </summary>
        public void ClearPressedInfo()
        {
        }
    }

    public class GridColumnsInfo
    {
        private readonly GridView _view;

        internal GridColumnsInfo(GridView view)
        {
            _view = view;
        }

        public GridColumnInfoArgs this[GridColumn column]
        {
            get
            {
                DataGridView grid = _view.Grid;
                int index = _view.GridColumnIndex(column);
                if (grid == null || index < 0) return null;
                return new GridColumnInfoArgs(column, grid.GetCellDisplayRectangle(index, -1, false));
            }
        }
    }

    public class GridRowInfo
    {
        internal GridRowInfo(int rowHandle, Rectangle bounds, Rectangle dataBounds)
        {
            RowHandle = rowHandle;
            Bounds = bounds;
            DataBounds = dataBounds;
            TotalBounds = bounds;
        }

        public int RowHandle { get; private set; }
        public Rectangle Bounds { get; private set; }
        public Rectangle DataBounds { get; private set; }
        public Rectangle TotalBounds { get; private set; }
    }

    /// <summary>A group row's drawing info: its column and texts (the stand-in draws no group rows).</summary>
    public class GridGroupRowInfo : GridRowInfo
    {
        internal GridGroupRowInfo(int rowHandle, Rectangle bounds, GridColumn column, string groupValueText)
            : base(rowHandle, bounds, bounds)
        {
            Column = column;
            GroupValueText = groupValueText;
        }

        public GridColumn Column { get; private set; }
        public string GroupValueText { get; private set; }
        public string GroupText { get; set; }
    }

    public class GridCellInfo
    {
        internal GridCellInfo(GridColumn column, int rowHandle, Rectangle bounds)
            : this(column, rowHandle, bounds, new DevExpress.Utils.AppearanceObject())
        {
        }

        internal GridCellInfo(GridColumn column, int rowHandle, Rectangle bounds, DevExpress.Utils.AppearanceObject appearance)
        {
            Column = column;
            RowHandle = rowHandle;
            Bounds = bounds;
            CellValueRect = bounds;
            Appearance = appearance;
        }

        /// <summary>The appearance the cell is painted with.</summary>
        public DevExpress.Utils.AppearanceObject Appearance { get; private set; }

        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
        public Rectangle Bounds { get; private set; }
        public Rectangle CellValueRect { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    /// <summary>The bounds of a column header.</summary>
    public class GridColumnInfoArgs : DevExpress.Utils.Drawing.StyleObjectInfoArgs
    {
        public GridColumnInfoArgs(GridColumn column, Rectangle bounds)
        {
            Column = column;
            Bounds = bounds;
            CaptionRect = Rectangle.Inflate(bounds, -2, -2);
            Caption = column == null ? string.Empty : column.GetCaption();
        }

        public GridColumn Column { get; private set; }
        public Rectangle CaptionRect { get; private set; }
        public string Caption { get; set; }
        public DevExpress.Utils.Drawing.DrawElementInfoCollection InnerElements { get { return _innerElements; } }

        private readonly DevExpress.Utils.Drawing.DrawElementInfoCollection _innerElements = new DevExpress.Utils.Drawing.DrawElementInfoCollection();
    }

    /// <summary>The bounds of the filter panel, its text and its close button.</summary>
    public class GridFilterPanelInfoArgs : DevExpress.Utils.Drawing.StyleObjectInfoArgs
    {
        private readonly DevExpress.Utils.Drawing.ObjectInfoArgs _closeButtonInfo = new DevExpress.Utils.Drawing.ObjectInfoArgs();

        public Rectangle TextBounds { get; set; }
        public string DisplayText { get; set; }
        public DevExpress.Utils.Drawing.ObjectInfoArgs CloseButtonInfo { get { return _closeButtonInfo; } }
    }

    public class GridFooterCellInfoArgs : DevExpress.Utils.Drawing.StyleObjectInfoArgs
    {
        public GridFooterCellInfoArgs(GridColumn column, Rectangle bounds, string displayText)
        {
            Column = column;
            Bounds = bounds;
            DisplayText = displayText;
        }

        public GridColumn Column { get; private set; }
        public string DisplayText { get; set; }
        public object Value { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    /// <summary>The base of a view's hit test result.</summary>
    public class BaseHitInfo
    {
    }
}
