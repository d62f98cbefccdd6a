/*
 * Lets the user build an ordered, grouped list of regex steps and preview what they do to sample
 * text. Setting RegexStepList binds the list to the steps grid, groups its rows by the first
 * column, sets up the option columns and raises the change callback. Focusing a row sets
 * ActiveRegexStep, and refreshRegexControls then runs the steps on the sample text: one grid shows
 * the active step's output and another the end result of all groups. The button handlers add,
 * remove and reorder steps, calling RefreshGroups on the list before RefreshData on the grid, and
 * grid edits reach the list through SetData while the cell is still changing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using ProductMatch.Common.UI;
using cymetix.XtraGridHelper;
using cymetix.GridModified;
using DataMatch;

namespace cymetix.Data.Format.RegEx
{
    public partial class RegExControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Serves both as the grid's data source and as the engine that refreshRegexControls runs
        /// on the sample text; null means no table is loaded, which every button handler checks
        /// first.
        /// </summary>
        private RegexStepList regexStepList;
        /// <summary>
        /// Step whose output is previewed; while it is null the step input memo is cleared and the
        /// output grids are not recomputed.
        /// </summary>
        private RegexStep activeRegexStep;
        private DataMatch.Project project;
        /// <summary>
        /// Backing field for OnRegExChanged; onRegExChanged invokes it only when it is set.
        /// </summary>
        private RegexStepList.RegExChangedDelegate onRegExChangedDbg;

        public RegExControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Each non-null assignment subscribes onRegExChanged to the list's own change event, so
        /// changes raised inside the list reach the same callback as changes made here.
        /// </summary>
        public RegexStepList RegexStepList
        {
            get { return regexStepList; }
            set
            {
                regexStepList = value;
                if (regexStepList != null)
                {
                    regexStepList.OnRegExChanged += new RegexStepList.RegExChangedDelegate(onRegExChanged);
                    regexStepsGridControl.DataSource = new VirtualListDynamic(regexStepList);
                    // Grouping by column 0 makes the grid show group rows with negative handles,
                    // which the add and remove handlers use to tell group rows from step rows.
                    regexStepsGridView.Columns[0].GroupIndex = 0;
                    regexStepsGridView.ExpandAllGroups();
                    // Column 2 becomes a button editor that opens the regex wizard for the focused
                    // row, and column 1 is made read only.
                    MiscRoutines.SetColumnAsButtonEdit(this.regexStepsGridView, 2, "Click to open Regex Wizard", new MiscRoutines.RepositoryItemButtonEdit_ButtonClickDelegate(wizardRepositoryItemButtonEdit_ButtonClick));
                    MiscRoutines.MakeSingleColumnReadOnly(this.regexStepsGridView, 1);
                    this.regexStepsGridView.Columns[2].Width = 200;
                    this.regexStepsGridView.Columns[1].Width = 30;
                    this.regexStepsGridView.Columns[3].Width = 50;
                    string tooltip = "";
                    // Columns 4 through 11 become narrow checkboxes, one per regex option; each
                    // index has its own case, so every column gets its own tooltip.
                    for (int i = 4; i <= 11; i++)
                    {
                        this.regexStepsGridView.Columns[i].Width = 15;
                        MiscRoutines.ConvertSingleColumnToCheckBox(this.regexStepsGridView, i);
                        switch (i)
                        {
                            case 5:
                                tooltip = "Specifies that the search will be from right to left instead of from left to right.";
                                break;
                            case 6:
                                tooltip = "Multiline mode. Changes the meaning of ^ and $ so they match at the beginning and end, respectively, of any line, and not just the beginning and end of the entire string.";
                                break;
                            case 7:
                                tooltip = "Specifies single-line mode. Changes the meaning of the dot (.) so it matches every character (instead of every character except \\n)";
                                break;
                            case 8:
                                tooltip = "Eliminates unescaped white space from the pattern and enables comments marked with #";
                                break;
                            case 9:
                                tooltip = "Enables ECMAScript-compliant behavior for the expression.";
                                break;
                            case 4:
                                tooltip = "Specifies case-insensitive matching.";
                                break;
                            case 10:
                                tooltip = "Specifies that the only valid captures are explicitly named or numbered groups of the form (?<name>…). This allows unnamed parentheses to act as noncapturing groups without the syntactic clumsiness of the expression (?:…).";
                                break;
                            case 11:
                                tooltip = "Specifies that cultural differences in language is ignored";
                                break;
                        }
                        this.regexStepsGridView.Columns[i].ToolTip = tooltip;
                    }
                    regexStepsGridView.RefreshData();
                    // Raised right after binding so a listener sees the new list at once.
                    onRegExChanged(this.RegexStepList);
                }
                else
                {
                    this.regexStepsGridControl.DataSource = null;
                    regexStepsGridView.RefreshData();
                }
            }
        }
        /// <summary>
        /// The setter refreshes only when the reference changes; handlers that change the data of
        /// the same step call refreshRegexControls themselves.
        /// </summary>
        public RegexStep ActiveRegexStep
        {
            get { return activeRegexStep; }
            set
            {
                if (activeRegexStep != value)
                {
                    activeRegexStep = value;
                    refreshRegexControls();
                }
            }
        }
        public DataMatch.Project Project
        {
            get { return project; }
            set { project = value; }
        }

        /// <summary>
        /// Builds a one-row DataTable with one string column per header and puts values[i] in
        /// column i, so values must not outnumber headers; with fewer values the last cells stay
        /// empty. Columns are cleared before binding so the grid builds new ones from the table.
        /// </summary>
        private void displayListInGridView(List<string> values, XtraGridModified gridView, string[] headers)
        {

            DataTable table = new DataTable();
            for (int i = 0; i < headers.Length; i++)
            {
                DataColumn col = new DataColumn(headers[i], typeof(string), "", MappingType.Element);
                table.Columns.Add(col);
            }
            DataRow row = table.NewRow();
            for (int i = 0; i < values.Count; i++)
            {
                row[i] = values[i];
            }
            table.Rows.Add(row);
            gridView.Columns.Clear();
            gridView.GridControl.DataSource = table;
            MiscRoutines.MakeColumnsReadOnly(gridView);
        }
        /// <summary>
        /// Also serves as the handler for the list's own change event, forwarding it to
        /// OnRegExChanged when a callback is set.
        /// </summary>
        private void onRegExChanged(RegexStepList regexStepList)
        {
            if (OnRegExChanged != null)
            {
                OnRegExChanged(regexStepList);
            }
        }
        /// <summary>
        /// Inverts the check button, which starts checked, so this reads false until the button is
        /// toggled.
        /// </summary>
        public bool ShowData
        {
            get{  return !showDataCheckButton.Checked; }
        }
        /// <summary>
        /// The two warning labels are updated even when no step is active.
        /// </summary>
        private void refreshRegexControls()
        {
            invalidStepExistsLabelControl.Visible = this.RegexStepList != null && this.RegexStepList.InvalidStepExists;
            this.moreThanOneReplacementLabelControl.Visible = this.RegexStepList != null && this.RegexStepList.ReplacementGroupsCount > 1;
            string replacement = "";
            if (activeRegexStep != null)
            {
                try
                {
                    this.stepOuputGridView.Columns.Clear();
                    this.totalOutputGridView.Columns.Clear();
                    string[] headers = {};
                    bool haveMatch; bool foundNonEmptyReplacement;
                    // Passes the active step's group index and its position in that group, plus
                    // the sample text; the returned replacement text is what appears as this
                    // step's input, and headers name the output columns.
                    List<string> values = regexStepList.ProcessFromFirstStep(activeRegexStep.GroupIndex, activeRegexStep.IndexInGroup, this.inTextMemoEdit.Text, out replacement, out headers, out haveMatch, out foundNonEmptyReplacement);
                    displayListInGridView(values, this.stepOuputGridView, headers);
                    // Runs the sample text through all groups for the end results grid; the
                    // headers and flag returned by the first call are overwritten.
                    values = regexStepList.ProcessAllGroups(this.inTextMemoEdit.Text, out headers, out foundNonEmptyReplacement);
                    displayListInGridView(values, this.totalOutputGridView, headers);
                }
                catch {}
            }
            // Stays empty when no step is active.
            this.inTextOfThisStepMemoEdit.Text = replacement;
        }
        /// <summary>
        /// Maps the focused row handle to a list index because grouping changes row order, lets the
        /// wizard edit the pattern and options, and writes them back only when the dialog returns
        /// OK.
        /// </summary>
        private void callRegexWizard()
        {
            if (regexStepsGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                int rowIndex = regexStepsGridView.GetDataSourceRowIndex(regexStepsGridView.FocusedRowHandle);
                RegexStep regexStep = this.RegexStepList[rowIndex];
                RegexWizardForm regexWizardForm = new RegexWizardForm(this.Project);
                regexWizardForm.RegEx = regexStep.Regex;
                regexWizardForm.RegexOptions = regexStep.RegexOptions;
                DialogResult dr = regexWizardForm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    regexStep.Regex = regexWizardForm.RegEx;
                    regexStep.RegexOptions = regexWizardForm.RegexOptions;
                    this.regexStepsGridView.RefreshData();
                    onRegExChanged(this.RegexStepList);
                }
            }
        }
        public RegexStepList.RegExChangedDelegate OnRegExChanged
        {
            get { return onRegExChangedDbg; }
            set { onRegExChangedDbg = value; }
        }

        /// <summary>
        /// OnShowData is invoked from the check button handler, and the button text changes only
        /// when a handler is set.
        /// </summary>
        public delegate void ShowDataDelegate();
        public ShowDataDelegate OnShowData;
        #region Event Handlers
        private string noDataMsg { get { return "Please add a table on DataIn tab"; } }
        private void addGroupSimpleButton_Click(object sender, EventArgs e)
        {
            if (this.RegexStepList == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this.noDataMsg);
                return;
            }
            // RefreshGroups must run before RefreshData so the grid sees the new group.
            this.RegexStepList.AddIntoNewGroup(new RegexStep());
            this.RegexStepList.RefreshGroups();
            this.regexStepsGridView.RefreshData();
            // Group rows are numbered -1, -2 and so on, so the newest group has handle minus
            // GroupsCount; with three groups it is -3.
            int rowHandle = -1 * this.RegexStepList.GroupsCount;
            this.regexStepsGridView.ExpandGroupRow(rowHandle);
        }
        private void addSimpleButton_Click(object sender, EventArgs e)
        {
            if (this.RegexStepList == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this.noDataMsg);
                return;
            }

            if (regexStepsGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                int groupIndex;
                // A negative handle is a group row: -1 gives group 0 and -2 gives group 1. For a
                // step row the group comes from ActiveRegexStep, which FocusedRowChanged set.
                if (regexStepsGridView.FocusedRowHandle < 0)
                {// group row selected;
                    groupIndex = Math.Abs(regexStepsGridView.FocusedRowHandle) - 1;
                }
                else
                {
                    groupIndex = this.ActiveRegexStep.GroupIndex;
                }
                RegexStep regexStep = new RegexStep();
                regexStep.GroupIndex = groupIndex;
                this.RegexStepList.Add(regexStep);
                this.RegexStepList.RefreshGroups();
                this.regexStepsGridView.RefreshData();
            }
        }
        private void removeSimpleButton_Click(object sender, EventArgs e)
        {
            if (this.RegexStepList == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this.noDataMsg);
                return;
            }

            if (regexStepsGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                bool refreshGrid = false;
                // Focused group rows are ignored; only a step row is removed, and only after the
                // user confirms.
                if (regexStepsGridView.FocusedRowHandle < 0)
                {// group row selected;
                }
                else
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("Do you want to remove the regex step?", "Confirmation", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // Converts the visible row handle to the list position that RemoveAt
                        // expects.
                        int step = regexStepsGridView.GetDataSourceRowIndex(regexStepsGridView.FocusedRowHandle);
                        this.RegexStepList.RemoveAt(step);
                        refreshGrid = true;
                    }
                }
                if (refreshGrid)
                {
                    this.RegexStepList.RefreshGroups();
                    regexStepsGridView.RefreshData();
                    onRegExChanged(this.RegexStepList);
                    refreshRegexControls();
                }
            }
        }
        private void moveUpSimpleButton_Click(object sender, EventArgs e)
        {
            if (this.RegexStepList == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this.noDataMsg);
                return;
            }

            if (regexStepsGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                int step = regexStepsGridView.GetDataSourceRowIndex(regexStepsGridView.FocusedRowHandle);
                // MoveUp reports whether a move happened; only then are groups rebuilt and focus
                // moved up one row to follow the step.
                bool refreshGrid = this.RegexStepList.MoveUp(step);
                if (refreshGrid)
                {
                    this.RegexStepList.RefreshGroups();
                    regexStepsGridView.FocusedRowHandle--;
                    regexStepsGridView.RefreshData();
                    onRegExChanged(this.RegexStepList);
                    refreshRegexControls();
                }
            }
        }

        private void moveDownSimpleButton_Click(object sender, EventArgs e)
        {
            if (this.RegexStepList == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this.noDataMsg);
                return;
            }

            if (regexStepsGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                int step = regexStepsGridView.GetDataSourceRowIndex(regexStepsGridView.FocusedRowHandle);
                // Same as moving up, with focus moved down one row after MoveDown succeeds.
                bool refreshGrid = this.RegexStepList.MoveDown(step);
                if (refreshGrid)
                {
                    this.RegexStepList.RefreshGroups();
                    regexStepsGridView.FocusedRowHandle++;
                    regexStepsGridView.RefreshData();
                    onRegExChanged(this.RegexStepList);
                    refreshRegexControls();
                }
            }
        }

        /// <summary>
        /// Paints cells red on yellow text for steps whose State is Invalid, looking the step up by
        /// the row handle.
        /// </summary>
        private void regexStepsGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (this.RegexStepList[e.RowHandle].State == RegexStep.States.Invalid)
            {
                e.Appearance.BackColor = Color.Red;
                e.Appearance.ForeColor = Color.Yellow;
            }
        }
        private void regexStepsGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            RegexStep regexStep = null;
            if (regexStepsGridView.FocusedRowHandle != GridControl.InvalidRowHandle)
            {
                int index = regexStepsGridView.GetDataSourceRowIndex(regexStepsGridView.FocusedRowHandle);
                // An index of Int32.MinValue is treated as no step row, so the active step becomes
                // null.
                if (index != Int32.MinValue)
                {
                    regexStep = this.RegexStepList[index];
                }
            }
            this.ActiveRegexStep = regexStep;

        }
        private void wizardRepositoryItemButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            callRegexWizard();
        }

        private void showDataCheckButton_CheckedChanged(object sender, EventArgs e)
        {
            if (OnShowData != null)
            {
                OnShowData();
                if (showDataCheckButton.Checked)
                { this.showDataCheckButton.Text = "Show data";  }
                else
                { this.showDataCheckButton.Text = "Hide data"; }
            }
        }
        private void regexStepsGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Asks the grid to redo its layout so the cells are drawn again after a committed
            // value.
            this.regexStepsGridView.LayoutChanged();
        }
        private void regexStepsGridView_CellValueChanging(
          object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Pushes each value into the list while it is still being edited, using the list index
            // and the column handle; boolean option values also refresh the grid.
            int groupRowHandle = this.regexStepsGridView.GetDataSourceRowIndex(e.RowHandle);
            this.RegexStepList.SetData(e.Value, groupRowHandle, e.Column.ColumnHandle);
            if (e.Value is Boolean)
            {
                this.regexStepsGridView.RefreshData();
            }
            refreshRegexControls();
        }
        /// <summary>
        /// Every change to the sample text runs the previews again.
        /// </summary>
        private void inTextMemoEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.refreshRegexControls();
        }
        #endregion
    }
}
