/*
 * Shows a Wizard built from a DataMatch.Project in an editable grid and writes the user's edits
 * back into that Wizard. Setting Project calls refresh, which rebuilds the Wizard, binds it to the
 * grid through a VirtualListDynamic, and then adds combo editors and column tooltips. Cell edits
 * go to Wizard.SetData and predefined settings go through WizardLevelChanged; each is followed by
 * a grid refresh. The host is notified through the public delegate fields, and rows whose mapped
 * fields have differing types are painted with the legend colour.
 */
using System;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using cymetix.GridModified;
using cymetix.XtraGridHelper;
using cymetix.Data.MatchDefinition;

using DevExpress.XtraEditors.Repository;

namespace cymetix.Data.Wizard
{
    public partial class WizardControl : DevExpress.XtraEditors.XtraUserControl
    {
        public delegate void OnApplyDelegate ();
        public delegate void OnCancelDelegate ();
        public delegate void OnAddDataSourceDelegate (BrivoRia.Core.Entities.Data.SourceDb sourceDbType);


        /// <summary>
        /// Source for every rebuilt Wizard; refresh reads it directly, including in
        /// populateFieldTypesCombo.
        /// </summary>
        DataMatch.Project project; 
        /// <summary>
        /// Replaced on each refresh, so any reference taken before a refresh points at a Wizard the
        /// grid no longer shows.
        /// </summary>
        Wizard wizard; 

        bool doMatch; 
        
        
        /// <summary>
        /// Null until the host assigns them; newDataSource checks OnAddDataSource for null before
        /// calling it.
        /// </summary>
        public OnApplyDelegate         OnApply;
        public OnCancelDelegate        OnCancel;
        public OnAddDataSourceDelegate OnAddDataSource;


        public WizardControl()
        {
            InitializeComponent();

        }




        #region PUBLIC INTERFACE

        public DataMatch.Project Project
        {
            get
            {
                return this.project;
            }
            set
            {
                // Assigning null keeps the previous Wizard and grid contents; only a non-null
                // project triggers a rebuild.
                this.project = value;

                if (this.project != null)
                {
                    this.refresh();
                }
            }
        }


        public Wizard Wizard
        {
            get
            {
                return this.wizard;
            }
            set
            {
                this.wizard = value;
            }
        }

        public bool DoMatch
        {
            get
            {
                return this.doMatch;
            }
            set
            {
                this.doMatch = value;
            }
        }

        #endregion

        #region FUNCTIONS

        /// <summary>
        /// The data source is detached before the Wizard is replaced, and the columns are cleared
        /// so that binding the new list generates them again. Widening the last column, the combos
        /// and the tooltips all index into those generated columns, so they must run after binding.
        /// </summary>
        void refresh()
        {

            this.gridControl.DataSource = null;
            this.Wizard = new Wizard(this.project);

            this.gridView.Columns.Clear();

            this.gridControl.DataSource = new VirtualListDynamic(wizard);
            // Throws if binding produced no columns.
            this.gridView.Columns[this.gridView.Columns.Count - 1].Width = 200;

            populateCombos();
            this.setTooltipsOnDefinitionGridColumns();
            
        }

        /// <summary>
        /// Column 0 gets no tooltip. The offset is ColumnCount minus the number of
        /// FixedWizardFields names: with 9 columns and 6 names, the offset is 3, so column 3 casts
        /// to value 0 and column 8 to value 5. Columns 1 and 2 give negative values and fall to the
        /// default mapping text.
        /// </summary>
        void setTooltipsOnDefinitionGridColumns()
        {
            for (int i = 0; i < this.gridView.Columns.Count; i++)
            {
                string txt = "";
                if (i != 0)
                {
                    switch ((Wizard.FixedWizardFields)(i - (this.Wizard.ColumnCount - Enum.GetNames(typeof(Wizard.FixedWizardFields)).Length)))
                    {
                        case Wizard.FixedWizardFields.Type:
                            txt = "Select predefined type";
                            break;
                        case Wizard.FixedWizardFields.ExactMatch:
                            txt = "Check whitch fields you would like to match exactly";
                            break;
                        case Wizard.FixedWizardFields.Transfer:
                            txt = "Check the fields that should be transfered to the end data set, not matched";
                            break;
                        case Wizard.FixedWizardFields.Fuzzy:
                            txt = "Check the fields that should be fuzzy matched";
                            break;
                        case Wizard.FixedWizardFields.Special:
                            txt = "For some types of fields special properties can be selected";
                            break;
                        case Wizard.FixedWizardFields.SpecialDescription:
                            txt = "Description of the special property";
                            break;
                        default:
                            txt = "Each table will give a selection box, mapping the master table's field to the other tables fields";
                            break;
                    }

                    this.gridView.Columns[i].ToolTip = txt;
                }
            }
        }


       

        

        #endregion

        #region POPULATING COMBOS

        void populateCombos()
        {
            // populating combo datasources
            populateDataSourcesCombos();
            
            // populating field types combo
            populateFieldTypesCombo();

        }

        /// <summary>
        /// One empty combo per non-master source, placed on columns 1 to N, where N is the number
        /// of non-master sources.
        /// </summary>
        void populateDataSourcesCombos()
        {
            // populating combo datasources
            for (int i = 0; i < wizard.NonMasterDataSources.Count; i++)
            {
                RepositoryItemComboBox combo = new RepositoryItemComboBox();
                this.gridControl.RepositoryItems.Add(combo);
                this.gridView.Columns[i + 1].ColumnEdit = combo;
            }
        }

        /// <summary>
        /// The type column sits right after the N mapping columns. It lists "no type" first, then a
        /// description for each SpecTypes integer from 0. IndexOf skips any text already in the
        /// list.
        /// </summary>
        void populateFieldTypesCombo()
        {
            RepositoryItemComboBox combo = new RepositoryItemComboBox();
            this.gridControl.RepositoryItems.Add(combo);
            this.gridView.Columns[wizard.NonMasterDataSources.Count + 1].ColumnEdit = combo;

            combo.Items.Add("no type");

            for (int i = 0; i < Enum.GetValues(typeof(cymetix.Data.Format.FieldFormatMapper.SpecTypes)).Length; i++)
            {
                cymetix.Data.Format.FieldFormatMapper.SpecTypes spec = (cymetix.Data.Format.FieldFormatMapper.SpecTypes)i;
                string desc = "";

                // Stops the walk at CustomRegex, so that value and any value after it are never
                // offered.
                if (i == (int)cymetix.Data.Format.FieldFormatMapper.SpecTypes.CustomRegex)
                    break;

                // In the Telephone slot, every description from the project's
                // StringDataTypeDeterminator is listed in place of a single spec text.
                if (i == (int)cymetix.Data.Format.FieldFormatMapper.SpecTypes.Telephone)
                {
                    for (int j = 0; j < project.StringDataTypeDeterminator.RecordCount; j++)
                    {
                        desc = project.StringDataTypeDeterminator[j].Description;
                        if (combo.Items.IndexOf(desc) == -1)
                            combo.Items.Add(desc);
                    }
                }
                else
                {
                    desc = cymetix.Data.Format.FieldFormatMapper.SpecType2String(spec);
                    if (combo.Items.IndexOf(desc) == -1)
                        combo.Items.Add(desc);
                }
            }
        }


        #endregion

        /// <summary>
        /// The grid is rebuilt only when a handler is attached. Because refresh creates a new
        /// Wizard from the project, the handler must have finished changing the project before it
        /// returns.
        /// </summary>
        void newDataSource(BrivoRia.Core.Entities.Data.SourceDb sourceDb)
        {
            if (this.OnAddDataSource != null)
            {
                this.OnAddDataSource(sourceDb);
                refresh();
            }
        }

        #region EVENTS
        /// <summary>
        /// Custom applies nothing, but the grid is still refreshed.
        /// </summary>
        public void WizardLevelChanged(Wizard.PredefinedSettingTypes predefinedSettingTypes)
        {
            switch (predefinedSettingTypes)
            {
                case Wizard.PredefinedSettingTypes.Contact:
                    this.Wizard.ApplyPredefinedSettings(Wizard.PredefinedSettingTypes.Contact);
                    break;
                case Wizard.PredefinedSettingTypes.Business:
                    this.Wizard.ApplyPredefinedSettings(Wizard.PredefinedSettingTypes.Business);
                    break;
                case Wizard.PredefinedSettingTypes.Address:
                    this.Wizard.ApplyPredefinedSettings(Wizard.PredefinedSettingTypes.Address);
                    break;
                case Wizard.PredefinedSettingTypes.Custom:
                    break;
            }

            this.gridView.RefreshData();
        }

        private void gridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Converts the visual row handle to a data-source index, so sorting or filtering
            // cannot send the edit to the wrong Wizard row.
            int handle = this.gridView.GetDataSourceRowIndex(e.RowHandle);
            
            // Runs on CellValueChanging, so the Wizard receives the edited value before the grid
            // commits it.
            this.Wizard.SetData(e.Value, handle, e.Column.ColumnHandle);

            this.gridView.RefreshData();
        }
        

        #endregion

        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            Type type;
            // Painting is skipped when there is no master data source or when RowHandle is
            // int.MinValue; otherwise the row index is checked with AreAllTypesInRowSame.
            if (this.Project.FormatOutputFieldsMapper.MasterDataSource != null &&
                e.RowHandle != int.MinValue&&
                this.Project.FormatOutputFieldsMapper.AreAllTypesInRowSame(this.gridView.GetDataSourceRowIndex(e.RowHandle), out type) == false)
            {
                e.Appearance.BackColor = GridLegendControl.DiffTypesColor;
                e.Appearance.ForeColor = System.Drawing.Color.White;
                // A new bold Font is created for every highlighted cell drawn.
                e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
            }
        }

    }
}
