/*
 * Lets the user build a list of chosen match keys from a list of all typed match keys. The caller
 * sets AllTypedMatchKeysList and ChoosenTypedMatchKeyList, and each is wrapped in a
 * VirtualListDynamic to feed its grid. The add button or a double-click copies the focused row
 * into the chosen list, and the remove button deletes the focused chosen row after confirmation.
 * The Apply button is visible only while the chosen list has entries, and clicking it runs the
 * OnApply callback and closes with OK. The "show all keys" checkbox re-runs the list's filter and
 * refreshes the grid.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using cymetix.XtraGridHelper;
using System.Drawing;
using DevExpress.XtraBars.Docking;
using cymetix.Data; 



namespace cymetix.Data.MatchDefinition
{
    public partial class MatchingKeysEditForm : DevExpress.XtraEditors.XtraForm
    {
        AllTypedMatchKeyList allTypedMatchKeysList;
        ChoosenTypedMatchKeyList choosenTypedMatchKeyList;

        public delegate void OnApplyDelegate();
        /// <summary>
        /// Run by Apply; if it is unset, clicking Apply neither runs anything nor sets the dialog
        /// result, so the form stays open.
        /// </summary>
        public OnApplyDelegate OnApply;
        
        public MatchingKeysEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the checkbox directly, so the filter always follows its current state.
        /// </summary>
        bool showAllKeys
        {
            get
            {
                return this.showallKeysCheckEdit.Checked;
            }
        }
        public AllTypedMatchKeyList AllTypedMatchKeysList
        {
            get
            {
                return allTypedMatchKeysList;
            }
            set
            {
                // A null value is ignored, which leaves the previous list and grid source in
                // place.
                if (value != null) 
                {
                    allTypedMatchKeysList = value;
                    // The filter is applied before binding, so the grid's first display already
                    // matches the checkbox.
                    allTypedMatchKeysList.ApplyFilter(showAllKeys);
                    this.keysGridControl.DataSource = new VirtualListDynamic(allTypedMatchKeysList);
                    MiscRoutines.MakeColumnsReadOnlyWithoutTextSelection(this.keysGridView);
                } 
            
            }
        }
        public ChoosenTypedMatchKeyList ChoosenTypedMatchKeyList
        {
            get
            {
                return choosenTypedMatchKeyList;
            }
            set
            {
                choosenTypedMatchKeyList = value;

                // Unlike the setter above, this one has no null check.
                this.choosenKeysGgridControl.DataSource = new VirtualListDynamic(choosenTypedMatchKeyList);

                MiscRoutines.MakeColumnsReadOnlyWithoutTextSelection(this.choosenKeysGridView);
            }
        }
        

        

        private void addSimpleButton_Click(object sender, EventArgs e)
        {
            addToChoosenKeys();
            
        }
        private void addToChoosenKeys()
        {
            if (this.keysGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                // Converts the grid's row handle to the list index, because row order in the grid
                // can differ from list order after sorting.
                int idx = this.keysGridView.GetDataSourceRowIndex(this.keysGridView.FocusedRowHandle);
                TypedMatchKeys aTypedMatchKeys = this.AllTypedMatchKeysList[idx];
                // Whether a key already present may be added again is left to the list's Add.
                this.ChoosenTypedMatchKeyList.Add(aTypedMatchKeys);
                this.choosenKeysGridView.RefreshData();
                // Apply becomes visible once at least one key has been chosen.
                this.applySimpleButton.Visible = this.ChoosenTypedMatchKeyList.Count > 0;
            
            }
        }

        private void removeSimpleButton_Click(object sender, EventArgs e)
        {
            if (this.choosenKeysGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                if (XtraMessageBox.Show("Do you want to remove the current key?", "Warning", MessageBoxButtons.OKCancel) == 
                    System.Windows.Forms.DialogResult.OK)
                {

                    int idx = this.choosenKeysGridView.GetDataSourceRowIndex(this.choosenKeysGridView.FocusedRowHandle);
                    this.ChoosenTypedMatchKeyList.RemoveAt(idx);
                    this.choosenKeysGridView.RefreshData();
                }
                // Re-evaluated even when the user cancels the prompt; removing the last key hides
                // Apply.
                this.applySimpleButton.Visible = this.ChoosenTypedMatchKeyList.Count > 0;
            }
        }

        private void applySimpleButton_Click(object sender, EventArgs e)
        {
            if (OnApply != null)
            {
                OnApply();
                // Setting DialogResult on a modal form closes it.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void cancelSimpleButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void keysGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            int idx = this.keysGridView.GetDataSourceRowIndex(e.RowHandle); 
            // Rows whose CanApply is false are drawn gray, matching the checkbox tooltip that only
            // enabled rows can be used.
            if (!this.AllTypedMatchKeysList[idx].CanApply)
            {
                e.Appearance.BackColor = System.Drawing.Color.LightGray;
                e.Appearance.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void showallKeysCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the field, so AllTypedMatchKeysList must have been set before the checkbox is
            // toggled.
            this.allTypedMatchKeysList.ApplyFilter(showAllKeys);  
            this.keysGridView.RefreshData();
        }

        private void keysGridView_DoubleClick(object sender, EventArgs e)
        {
            // Same path as the add button.
            addToChoosenKeys();
                
        }



        



    }

}
