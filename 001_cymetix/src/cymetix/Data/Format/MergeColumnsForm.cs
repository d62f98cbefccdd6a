/*
 * Lets the user pick columns from the output fields and merge them into one calculated field by
 * concatenating, filling if empty or shifting, then adds it to the CalculatedFieldsManager or
 * replaces an existing entry. The form works from two lists: columnNamesForMerging holds the
 * user's selection, and availableFieldNames is rebuilt from the manager each time, minus that
 * selection. Every add, remove or clear changes the selection and then calls showFields, which
 * rebinds both grids. Only the OK handler writes to the manager; Cancel just closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrivoRia.BusinessLayer;
using DevExpress.XtraEditors;

namespace cymetix.Data.Format
{
    public partial class MergeColumnsForm : XtraForm
    {
        /// <summary>
        /// Set by whichever constructor runs: Add for the two-argument one, Replace for the one
        /// given an index. The OK handler branches on it.
        /// </summary>
        private readonly EditColumnType editColumnType;

        private readonly Fields outputFieldsList;

        /// <summary>
        /// Assigned only by the replace constructor; the OK handler uses it to find the entry to
        /// remove.
        /// </summary>
        private int indexInManager;

        private readonly CalculatedFieldsManager calculatedFieldsManager;

        /// <summary>
        /// Row indexes from the left grid are looked up in this list, so it must be the same list
        /// the grid is bound to.
        /// </summary>
        private List<String> availableFieldNames = new List<string>();

        /// <summary>
        /// Column names in the order they were added; this list is handed to the new calculated
        /// field.
        /// </summary>
        private List<String> columnNamesForMerging = new List<string>();

        public MergeColumnsForm(CalculatedFieldsManager calculatedFieldsManager, Fields outputFieldsList)
        {
            InitializeComponent();

            editColumnType = EditColumnType.Add;

            this.calculatedFieldsManager = calculatedFieldsManager;

            typeRadioGroup.SelectedIndex = 0;

            this.outputFieldsList = outputFieldsList;

            showFields();
        }

        public MergeColumnsForm(CalculatedFieldsManager calculatedFieldsManager, int indexInManager, Fields outputFieldsList)
        {
            InitializeComponent();

            editColumnType = EditColumnType.Replace;

            this.calculatedFieldsManager = calculatedFieldsManager;

            this.indexInManager = indexInManager;

            // The radio selection follows the existing field's concrete type; for any other type
            // SelectedIndex is left as it was.
            CalculatedFieldFromMany calculatedField = calculatedFieldsManager[indexInManager];

            if (calculatedField is ConcatenatedField)
            {
                typeRadioGroup.SelectedIndex = (int)MergeActionTypes.Concatenate;
            }
            else if (calculatedField is FillIfNullFields)
            {
                typeRadioGroup.SelectedIndex = (int)MergeActionTypes.FillIfNull;
            }
            else if (calculatedField is ShiftedFields)
            {
                typeRadioGroup.SelectedIndex = (int)MergeActionTypes.Shift;
            }

            this.outputFieldsList = outputFieldsList;

            // Seeds the selection with the existing field's columns, so showFields leaves them out
            // of the available list.
            columnNamesForMerging = calculatedField.GetFieldNames();
            showFields();
        }


        private enum EditColumnType
        {
            Add,
            Replace
        }

        /// <summary>
        /// Relies on the radio items sharing the enum's order: index 0 Concatenate, 1 FillIfNull, 2
        /// Shift.
        /// </summary>
        private MergeActionTypes selectedActionType
        {
            get
            {
                return (MergeActionTypes)typeRadioGroup.SelectedIndex;
            }
        }

        private enum MergeActionTypes
        {
            Concatenate,
            FillIfNull,
            Shift
        }

        private void showFields()
        {
            showFieldToMerge();
            showAvailableFields();
        }

        private void showFieldToMerge()
        {
            // Clearing the binding first makes the grid reread the list, which is changed in place
            // rather than replaced.
            columnsToMergeGridControl.DataSource = null;
            columnsToMergeGridControl.DataSource = columnNamesForMerging;
        }

        private void showAvailableFields()
        {
            // Recomputed rather than edited, so a name taken out of the selection shows up here
            // again.
            availableFieldNames = getAvailableFieldNames();
            availableColumnsGridControl.DataSource = null;
            availableColumnsGridControl.DataSource = availableFieldNames;
        }

        private List<String> getAvailableFieldNames()
        {
            // Each selected name is removed from the manager's list. For example, available A, B,
            // C with B selected shows A, C.
            List<string> availableFieldNames = calculatedFieldsManager.GetAvailableFieldNames(outputFieldsList);

            for (int columnIndex = 0; columnIndex < columnNamesForMerging.Count; columnIndex++)
            {
                string columnNameForMerging = columnNamesForMerging[columnIndex];
                availableFieldNames.Remove(columnNameForMerging);
            }

            return availableFieldNames;
        }

        private void addSelectedField()
        {
            // Does nothing when no row is focused, as in an empty grid.
            if (avaliableColumnsGridView.FocusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
            {
                // Converts the view's row handle into a position in the bound list before indexing
                // availableFieldNames.
                int rowIndex = avaliableColumnsGridView.GetDataSourceRowIndex(avaliableColumnsGridView.FocusedRowHandle);

                string columnName = availableFieldNames[rowIndex];

                columnNamesForMerging.Add(columnName);

                showFields();
            }
        }

        private void removeSelectedField()
        {
            if (columnsToMergeGridView.FocusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
            {
                int rowIndex = columnsToMergeGridView.GetDataSourceRowIndex(columnsToMergeGridView.FocusedRowHandle);

                string columnName = columnNamesForMerging[rowIndex];
                // Removes by value: List.Remove drops the first equal entry, which is the focused
                // one as long as the selected names are distinct.
                columnNamesForMerging.Remove(columnName);

                showFields();
            }
        }

        private void removeAllFields()
        {
            columnNamesForMerging.Clear();

            showFields();
        }

        private void addGroupSimpleButton_Click(object sender, System.EventArgs e)
        {
            addSelectedField();
        }

        private void removeGroupSimpleButton_Click(object sender, System.EventArgs e)
        {
            removeSelectedField();
        }

        private void removeAllSimpleButton_Click(object sender, System.EventArgs e)
        {
            removeAllFields();
        }

        private void ok_SimpleButton_Click(object sender, System.EventArgs e)
        {
            // Only a single column is rejected here. With zero columns the branches below build
            // nothing and just close the form, leaving the manager unchanged.
            if (columnNamesForMerging.Count == 1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("At least 2 columns are required.");
                return;
            }

            CalculatedFieldFromMany calculatedFieldFromMany = null;

            if (editColumnType == EditColumnType.Add)
            {
                if (columnNamesForMerging.Count > 1)
                {
                    calculatedFieldFromMany = createNewCalculatedFieldFromMany(calculatedFieldFromMany);

                    calculatedFieldsManager.Add(calculatedFieldFromMany);
                }

                this.Close();
            }
            else if (editColumnType == EditColumnType.Replace)
            {
                if (columnNamesForMerging.Count > 1)
                {
                    calculatedFieldFromMany = createNewCalculatedFieldFromMany(calculatedFieldFromMany);

                    // The old entry is fetched by index and removed by reference. The new one goes
                    // in through Add; it is not written back at indexInManager.
                    CalculatedFieldFromMany oldCalculatedFieldFromMany = calculatedFieldsManager[indexInManager];

                    calculatedFieldsManager.Remove(oldCalculatedFieldFromMany);

                    calculatedFieldsManager.Add(calculatedFieldFromMany);
                }

                this.Close();
            }
        }

        /// <summary>
        /// The argument is only overwritten by the switch. If the selected index matches no case,
        /// it comes back unchanged, which is null from both callers.
        /// </summary>
        private CalculatedFieldFromMany createNewCalculatedFieldFromMany(
            CalculatedFieldFromMany calculatedFieldFromMany)
        {
            switch (selectedActionType)
            {
                case MergeActionTypes.Concatenate:
                    calculatedFieldFromMany = new ConcatenatedField(columnNamesForMerging);
                    break;
                case MergeActionTypes.FillIfNull:
                    calculatedFieldFromMany = new FillIfNullFields(columnNamesForMerging);
                    break;
                case MergeActionTypes.Shift:
                    calculatedFieldFromMany = new ShiftedFields(columnNamesForMerging);
                    break;
            }

            return calculatedFieldFromMany;
        }

        private void avaliableColumnsGridView_DoubleClick(object sender, EventArgs e)
        {
            addSelectedField();
        }

        private void columnsToMergeGridView_DoubleClick(object sender, EventArgs e)
        {
            removeSelectedField();
        }

        /// <summary>
        /// Example: at widths 297 + 122 + 271 = 690, the left group becomes (690 - 122) / 2 = 284,
        /// and the Fill-docked right group takes the remaining 284.
        /// </summary>
        private void MergeColumnsForm_Resize(object sender, EventArgs e)
        {
            // Set width of availableColumnsGroupControl to half the dilog width
            int width = avaliableColumnsGroupControl.Width + buttonsPanelControl.Width + columnsToMergeGroupControl.Width;
            avaliableColumnsGroupControl.Width = (width - buttonsPanelControl.Width) / 2;
        }

        /// <summary>
        /// The manager is not touched, so edits to the selection are simply discarded.
        /// </summary>
        private void cancelSimpleButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
