/*
 * Adds a bar of controls that sets one chosen check-box column of a DevExpress GridView to true or
 * false across the rows the grid shows. Assigning GridView hooks its DataSourceChanged event. That
 * assignment and each later data-source change rebuild the column choice from ColumnsMapper or,
 * when it is empty, from the boolean columns. The buttons walk the visible row handles, skip rows
 * whose data-source index is in DisabledRowIndexes, write the value and refresh the view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace cymetix.XtraGridHelper
{
    /// <summary>
    /// A strip under a grid with buttons that check or uncheck a check-box column for every row
    /// the grid shows. ColumnsMapper lists the columns offered (all boolean columns when empty);
    /// rows whose data-source index is in DisabledRowIndexes are left alone.
    /// </summary>
    public class GridSelectionControl : XtraUserControl
    {
        private GridView gridView;
        private List<int> columnsMapper = new List<int>();
        private readonly HashSet<int> disabledRowIndexes = new HashSet<int>();
        private readonly ComboBoxEdit columnComboBoxEdit = new ComboBoxEdit();
        private readonly SimpleButton selectAllSimpleButton = new SimpleButton();
        private readonly SimpleButton unselectAllSimpleButton = new SimpleButton();
        private readonly LabelControl columnLabelControl = new LabelControl();

        public GridSelectionControl()
        {
            columnLabelControl.Text = "Column:";
            columnLabelControl.Dock = DockStyle.Left;
            columnComboBoxEdit.Dock = DockStyle.Left;
            columnComboBoxEdit.Width = 200;
            selectAllSimpleButton.Text = "Select all";
            selectAllSimpleButton.Dock = DockStyle.Left;
            selectAllSimpleButton.Click += delegate { setAll(true); };
            unselectAllSimpleButton.Text = "Unselect all";
            unselectAllSimpleButton.Dock = DockStyle.Left;
            unselectAllSimpleButton.Click += delegate { setAll(false); };
            // Left-docked controls are laid out from the last added to the first, so adding them
            // in reverse order shows the label, combo box, Select all and Unselect all from left
            // to right.
            Controls.Add(unselectAllSimpleButton);
            Controls.Add(selectAllSimpleButton);
            Controls.Add(columnComboBoxEdit);
            Controls.Add(columnLabelControl);
            Height = 27;
        }

        public GridView GridView
        {
            get { return gridView; }
            set
            {
                // Unhooks the previous grid so its data-source changes no longer rebuild this
                // control's column list.
                if (gridView != null)
                {
                    gridView.DataSourceChanged -= gridView_DataSourceChanged;
                }
                gridView = value;
                if (gridView != null)
                {
                    gridView.DataSourceChanged += gridView_DataSourceChanged;
                }
                fillColumns();
            }
        }

        public List<int> ColumnsMapper
        {
            get { return columnsMapper; }
            // A null list becomes empty, which means all boolean columns. The combo box is
            // refilled only on the next GridView assignment or data-source change, so set this
            // before GridView.
            set { columnsMapper = value ?? new List<int>(); }
        }

        public HashSet<int> DisabledRowIndexes
        {
            get { return disabledRowIndexes; }
        }

        private void gridView_DataSourceChanged(object sender, EventArgs e)
        {
            fillColumns();
        }

        private void fillColumns()
        {
            columnComboBoxEdit.Properties.Items.Clear();
            if (gridView == null)
            {
                return;
            }
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                // Mapper entries are positions in gridView.Columns: with a mapper of {2} only the
                // third column is offered, whatever its type.
                bool offered = columnsMapper.Count > 0 ? columnsMapper.Contains(i) : gridView.Columns[i].ColumnType == typeof(bool);
                if (offered)
                {
                    columnComboBoxEdit.Properties.Items.Add(gridView.Columns[i].FieldName);
                }
            }
            if (columnComboBoxEdit.Properties.Items.Count > 0)
            {
                columnComboBoxEdit.SelectedIndex = 0;
            }
        }

        private void setAll(bool value)
        {
            if (gridView == null || columnComboBoxEdit.SelectedIndex < 0)
            {
                return;
            }
            string fieldName = columnComboBoxEdit.Text;
            // Row handles 0 to RowCount - 1 are the rows the view currently shows, so filtered-out
            // rows keep their values. Disabled rows are matched by data-source index, which stays
            // with the record when the view is sorted.
            for (int rowHandle = 0; rowHandle < gridView.RowCount; rowHandle++)
            {
                if (!disabledRowIndexes.Contains(gridView.GetDataSourceRowIndex(rowHandle)))
                {
                    gridView.SetRowCellValue(rowHandle, fieldName, value);
                }
            }
            gridView.RefreshData();
        }
    }
}
