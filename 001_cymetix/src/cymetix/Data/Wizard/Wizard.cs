/*
 * Holds the state of a field-mapping wizard that lines up a project's master data source with its
 * other data sources, and exposes that state as a table through the IContainer2CoordsMapper
 * members. Setting Project pulls in the master and non-master sources, then runs AutoType and
 * AutoMap. The table has one column for the master at index 0, one per non-master source, then one
 * for each FixedWizardFields member, and GetColumnName names the columns by that layout. Apply
 * checks that a field is selected, refreshes every source's DataFormatter, and then clears the
 * selection on master output fields that some non-master column leaves empty.
 */
namespace cymetix.Data.Wizard
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using cymetix.Data;
    using cymetix.Data.Format;
    using cymetix.FuzzyDistances;
    using cymetix.XtraGridHelper;
    using System;
    using System.Collections.Generic;

    public class Wizard : IContainer2CoordsMapper
    {
        private List<DMDataSource> nonMasterDataSources = new List<DMDataSource>();
        private DMDataSource masterDataSource;
        private DataMatch.Project project;
        public OnProgressChangedDelegate OnDictionaryProgress;

        public Wizard(DataMatch.Project project)
        {
            this.Project = project;
        }

        private void AutoMap()
        {
            // Mapping runs only once a master exists, with one pass per non-master source.
            if (this.MasterDataSource != null)
            {
                List<string> names = new List<string>();
                for (int i = 0; i < this.NonMasterDataSources.Count; i++)
                {
                    DMDataSource dataSource = this.NonMasterDataSources[i];
                    List<string> otherNames = new List<string>();
                    StringsAssociator.Associate(names, otherNames);
                }
            }
        }

        private FieldFormatMapper.SpecTypes determineType(string fieldName)
        {
            return FieldFormatMapper.SpecTypes.Undefined;
        }

        private void AutoType()
        {
        }

        /// <summary>
        /// Copies the wizard type onto the mapper only for FirstName, FullName, Zip and State; any
        /// other type leaves the mapper's SpecType as it was.
        /// </summary>
        private void applyOptions(FieldFormatMapper.SpecTypes wizardType, FieldFormatMapper fieldFormatMapper, int rowIndex, DMDataSource dataSource)
        {
            if (wizardType == FieldFormatMapper.SpecTypes.FirstName)
            {
                fieldFormatMapper.SpecType = FieldFormatMapper.SpecTypes.FirstName;
            }
            else if (wizardType == FieldFormatMapper.SpecTypes.FullName)
            {
                fieldFormatMapper.SpecType = FieldFormatMapper.SpecTypes.FullName;
            }
            else if (wizardType == FieldFormatMapper.SpecTypes.Zip)
            {
                fieldFormatMapper.SpecType = FieldFormatMapper.SpecTypes.Zip;
            }
            else if (wizardType == FieldFormatMapper.SpecTypes.State)
            {
                fieldFormatMapper.SpecType = FieldFormatMapper.SpecTypes.State;
            }
        }

        /// <summary>
        /// Returns false and shows a message box when no field is selected, and true otherwise. The
        /// master's formatter is refreshed before those of the non-master sources, and adjustSelect
        /// runs last. MasterDataSource must be set whenever fields are selected, since its
        /// formatter is used directly.
        /// </summary>
        public bool Apply()
        {
            bool applied = false;
            if (this.SelectedFieldsCount == 0)
            {
                XtraMessageBox.Show("Please check at least one field for Fuzzy or Exact Matching.");
            }
            else
            {
                this.masterDataSource.DataFormatter.Refresh();
                for (int i = 0; i < this.NonMasterDataSources.Count; i++)
                {
                    this.NonMasterDataSources[i].DataFormatter.Refresh();
                }
                this.dataMatchPartWizard(this.MasterDataSource);
                for (int j = 0; j < this.NonMasterDataSources.Count; j++)
                {
                    DMDataSource dataSourceToSyncWith = this.NonMasterDataSources[j];
                    this.dataMatchPartWizard(dataSourceToSyncWith);
                }
                this.adjustSelect();
                applied = true;
            }
            return applied;
        }

        /// <summary>
        /// Each row's column 0 holds a master field name, which is converted to its output-field
        /// name and looked up in the master's OutputFieldsList; columns 1 to N hold the matching
        /// non-master values. If any of those is the empty string, the master field's selection is
        /// reset, and the inner loop stops at the first hit. A null cell does not equal "" and so
        /// resets nothing.
        /// </summary>
        private void adjustSelect()
        {
            for (int i = 0; i < this.RecordCount; i++)
            {
                string data = (string)this.GetData(i, 0);
                data = DataFormatter.ChangeNameForOutputFieldIfNeeded(data);
                Field field = this.MasterDataSource.DataFormatter.OutputFieldsList[data];
                for (int j = 0; j < this.NonMasterDataSources.Count; j++)
                {
                    if ((string)this.GetData(i, j + 1) == "")
                    {
                        field.ResetSelected();
                        break;
                    }
                }
            }
        }

        private void dataMatchPartWizard(DMDataSource dataSourceToSyncWith)
        {
            dataSourceToSyncWith.DataFormatter.Refresh();
        }

        public void SetType(string typeName, int rowIndex, bool overwriteExistingType)
        {
        }

        public void ApplyPredefinedSettings(PredefinedSettingTypes predefinedSettingType)
        {
        }
        public object GetData(int rowIndex, int colIndex)
        {
            return null;
        }

        public void SetData(object obj, int rowIndex, int colIndex)
        {
        }



        public DataMatch.Project Project
        {
            get
            {
                return this.project;
            }
            set
            {
                // A null project is stored but leaves MasterDataSource and NonMasterDataSources as
                // they were.
                this.project = value;
                if (this.project != null)
                {
                    this.MasterDataSource = this.Project.GetMasterDataSource();
                    // Passes the existing list to the project rather than assigning a new one.
                    this.Project.GetNonMasterDataSources(this.NonMasterDataSources);
                    this.AutoType();
                    this.AutoMap();
                }
            }
        }

        public int SelectedFieldsCount
        {
            get
            {
                return 0;
            }
        }
        public int RecordCount
        {
            get
            {
                return 0;
            }
        }

        public int ColumnCount
        {
            get
            {
                int columnCount = 0;
                if (this.Project != null)
                {
                    // One column for the master, one per non-master source and one per
                    // FixedWizardFields member; with two non-master sources that is 1 + 2 + 6 = 9.
                    // With no project the count is 0.
                    columnCount = this.NonMasterDataSources.Count + 1 + Enum.GetNames(typeof(FixedWizardFields)).Length;
                }
                return columnCount;
            }
        }

        public string GetColumnName(int colIndex)
        {
            string str;
            if (colIndex == 0)
            {
                str = (this.MasterDataSource != null) ? this.MasterDataSource.Name : "Master not selected";
            }
            else if ((colIndex > 0) && (colIndex <= this.NonMasterDataSources.Count))
            {
                str = this.NonMasterDataSources[colIndex - 1].Name;
            }
            else
            {
                // Shifts colIndex so the first fixed column maps to 0. With two non-master sources
                // ColumnCount is 9, so colIndex 3 becomes 0 (Type), 4 becomes 1 (Transfer) and 8
                // becomes 5 (SpecialDescription); 9 or a negative index falls to the default "x".
                colIndex -= this.ColumnCount - Enum.GetNames(typeof(FixedWizardFields)).Length;
                switch (((FixedWizardFields)colIndex))
                {
                    case FixedWizardFields.Type:
                        {
                            str = "Type";
                            break;
                        }
                    case FixedWizardFields.ExactMatch:
                        {
                            str = "Exact Match";
                            break;
                        }
                    case FixedWizardFields.Transfer:
                        {
                            str = "Transfer";
                            break;
                        }
                    case FixedWizardFields.Fuzzy:
                        {
                            str = "Fuzzy";
                            break;
                        }
                    case FixedWizardFields.Special:
                        {
                            str = "Special";
                            break;
                        }
                    case FixedWizardFields.SpecialDescription:
                        {
                            str = "Special description";
                            break;
                        }
                    default:
                        {
                            str = "x";
                            break;
                        }
                }
            }
            return str;
        }
        public DMDataSource MasterDataSource
        {
            get
            {
                return this.masterDataSource;
            }
            set
            {
                this.masterDataSource = value;
            }
        }

        public List<DMDataSource> NonMasterDataSources
        {
            get
            {
                return this.nonMasterDataSources;
            }
            set
            {
                this.nonMasterDataSources = value;
            }
        }

        /// <summary>
        /// Member order sets the position of the trailing fixed columns, so reordering the members
        /// changes which caption GetColumnName gives each column.
        /// </summary>
        public enum FixedWizardFields
        {
            Type,
            Transfer,
            ExactMatch,
            Fuzzy,
            Special,
            SpecialDescription
        }

        public enum PredefinedSettingTypes
        {
            Custom,
            Contact,
            Business,
            Address
        }
    }
}
