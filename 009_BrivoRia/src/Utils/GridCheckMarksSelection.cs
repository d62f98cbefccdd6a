/*
 * Adds an unbound Boolean check column to a GridView and keeps the data objects of checked rows in
 * a list. The grid reads and writes that column through CustomUnboundColumnData, while SelectRow
 * and ClearSelection change the list from code; every change raises SelectionChanged. Setting View
 * detaches from the old view, removing the column and handler, then attaches to the new one,
 * clearing the selection both times.
 */
using System;
using System.Collections;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace BrivoRia.Utils
{
    /// <summary>
    /// Multi-selection of a grid view's rows by a check box column in front of the data columns.
    /// The selection holds the row objects, so it survives sorting and filtering.
    /// </summary>
    public class GridCheckMarksSelection
    {
        /// <summary>
        /// Attach looks for an existing column by this field name before creating one.
        /// </summary>
        private const string CheckMarkFieldName = "CheckMarkSelection";

        /// <summary>
        /// Holds row objects, not handles. Contains and Remove compare by Equals, so a row equal to
        /// a selected one also reads as checked.
        /// </summary>
        private readonly ArrayList selection = new ArrayList();
        /// <summary>
        /// A single check editor is shared by the column in whichever view it is attached to.
        /// </summary>
        private readonly RepositoryItemCheckEdit edit = new RepositoryItemCheckEdit();
        private readonly int visibleIndex;
        private readonly int minWidth;
        private readonly int width;
        private GridView view;
        private GridColumn column;

        public event EventHandler SelectionChanged;

        /// <summary>
        /// The defaults put the column at visible position 0 with a minimum width of 20 and a width
        /// of 30.
        /// </summary>
        public GridCheckMarksSelection(GridView view)
            : this(view, 0, 20, 30)
        {
        }

        public GridCheckMarksSelection(GridView view, int visibleIndex, int minWidth, int width)
        {
            this.visibleIndex = visibleIndex;
            this.minWidth = minWidth;
            this.width = width;
            // Assigning through the property runs Attach; a null view makes the setter return
            // early, so nothing is attached.
            View = view;
        }

        /// <summary>
        /// The view the check column stands in; moving it to another view clears the selection.
        /// </summary>
        public GridView View
        {
            get { return view; }
            set
            {
                if (view == value)
                {
                    return;
                }
                Detach();
                view = value;
                Attach();
            }
        }

        public GridColumn CheckMarkColumn
        {
            get { return column; }
        }

        public int SelectedCount
        {
            get { return selection.Count; }
        }

        public object GetSelectedRow(int index)
        {
            // Valid indexes run from 0 to SelectedCount - 1, in the order the rows were checked.
            return selection[index];
        }

        public bool IsRowSelected(int rowHandle)
        {
            // GetRow gives null for a handle without a data row, which is then never reported as
            // selected.
            object row = view.GetRow(rowHandle);
            return row != null && selection.Contains(row);
        }

        public void SelectRow(int rowHandle, bool select)
        {
            object row = view.GetRow(rowHandle);
            // Asking for the state a row already has changes nothing and raises no event.
            if (row == null || IsRowSelected(rowHandle) == select)
            {
                return;
            }
            if (select)
            {
                selection.Add(row);
            }
            else
            {
                selection.Remove(row);
            }
            // Only this one cell needs repainting.
            view.InvalidateRowCell(rowHandle, column);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ClearSelection()
        {
            if (selection.Count == 0)
            {
                return;
            }
            selection.Clear();
            // Many cells change at once, so the whole view is refreshed instead of single cells.
            view.LayoutChanged();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Attach()
        {
            if (view == null)
            {
                return;
            }
            selection.Clear();
            // The editor is added to the grid's repository only once, even if views attach
            // repeatedly.
            if (!view.GridControl.RepositoryItems.Contains(edit))
            {
                view.GridControl.RepositoryItems.Add(edit);
            }
            // A column that already has this field name is reused instead of being duplicated.
            column = view.Columns.ColumnByFieldName(CheckMarkFieldName);
            if (column == null)
            {
                column = new GridColumn();
                column.FieldName = CheckMarkFieldName;
                column.Caption = " ";
                column.UnboundType = UnboundColumnType.Boolean;
                column.ColumnEdit = edit;
                column.OptionsColumn.AllowEdit = true;
                column.OptionsColumn.AllowSize = false;
                column.MinWidth = minWidth;
                column.Width = width;
                view.Columns.Add(column);
            }
            column.Visible = true;
            column.VisibleIndex = visibleIndex;
            view.CustomUnboundColumnData += View_CustomUnboundColumnData;
        }

        private void Detach()
        {
            if (view == null)
            {
                return;
            }
            // The handler is removed before the column, so the grid stops asking for check values
            // from this selection.
            view.CustomUnboundColumnData -= View_CustomUnboundColumnData;
            if (column != null)
            {
                view.Columns.Remove(column);
                column = null;
            }
            selection.Clear();
        }

        private void View_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column != column)
            {
                return;
            }
            if (e.IsGetData)
            {
                // e.Row is the data object, which keeps the check tied to the row through sorting
                // and filtering.
                e.Value = selection.Contains(e.Row);
            }
            else
            {
                // Any value that is not a bool counts as unchecked.
                bool select = e.Value is bool && (bool)e.Value;
                // A write that matches the current state changes nothing and raises no event.
                if (select == selection.Contains(e.Row))
                {
                    return;
                }
                if (select)
                {
                    selection.Add(e.Row);
                }
                else
                {
                    selection.Remove(e.Row);
                }
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
