/*
 * Holds the ordered set of FieldFormatMapper objects for one formatting job, one mapper per input
 * field, reachable both by position and by name. Mappers enter through Add, which links each one
 * back to this list, builds its word replacements and marks the project unsaved; GenerateFields
 * rebuilds the set from the DataFormatter's input columns. ToTable and FromTable write the set to,
 * and restore it from, a DataTable whose columns are named by StorageFieldNames. The same object
 * also serves a grid through IContainer2CoordsMapper, where each row is a mapper and each column
 * an EditNames value read by GetData and written by SetData, while IsRowActive groups rows that
 * share parent settings.
 */
using System.Collections.Generic;
using System.Data;
using cymetix.Data.Format.RegEx;
using cymetix.XtraGridHelper;

namespace cymetix.Data.Format {
    /// <summary>
    /// A class used for handling each individual input field. I.e. defining the types (first name, zip code, etc.)
    /// </summary>
    public class FieldFormatMappersList: IContainer2CoordsMapper, IActiveRows {

        /// <summary>
        /// Column names shared by createStorageTable, ToTable and FromTable, so a renamed string
        /// here changes the schema and stops FromTable from reading tables written under the old
        /// name; the spelling WorldReplacementsName is part of that schema.
        /// </summary>
        private class StorageFieldNames {
            public static string UseParentMapper {
                get { return "UseParentMapper"; }
            }
            public static string IsGlobal {
                get { return "IsGlobal"; }
            }
            public static string InputFieldIndex {
                get { return "InputFieldIndex"; }
            }
            public static string Name {
                get { return "Name"; }
            }
            public static string WorldReplacementsName {
                get { return "WorldReplacementsName"; }
            }
            public static string FormatSettings {
                get { return "FormatSettings"; }
            }
            public static string SpecTypeName {
                get { return "SpecTypeName"; }
            }
            public static string Special {
                get { return "Special"; }
            }

            public static string RegEx {
                get { return "RegEx"; }
            }

        }

        private DataFormatter dataFormatter;
        private DataMatch.Project project;
        /// <summary>
        /// A list of all the FieldFormatMappers(each one representing a input field) defined
        /// for this formatting job.
        /// </summary>
        private List<FieldFormatMapper> formattedFieldsList = new List<FieldFormatMapper>();
        /// <summary>
        /// Mirrors formattedFieldsList, keyed by mapper Name; Add and Clear change both collections
        /// together, and Dictionary.Add throws ArgumentException when a second mapper arrives with
        /// a name already present.
        /// </summary>
        private Dictionary<string, FieldFormatMapper> formattedFieldsDictionary = new Dictionary<string, FieldFormatMapper>();
        /// <summary>
        /// Only stored and handed back through ParentFieldFormatMappersList; nothing else in this
        /// class reads it.
        /// </summary>
        private FieldFormatMappersList parentFieldFormatMappersList;
        /// <summary>
        /// A master FieldFormatMapper that is used if MergeAddressFields is set to true(which is actually the default.)
        /// </summary>
        private FieldFormatMapper masterAddressFormatMapper;

        /// <summary>
        /// Defaults to true; when false, MasterAddressFormatMapper reports null even though the
        /// stored mapper is kept.
        /// </summary>
        private bool mergeAddressFields = true;

        /// <summary>
        /// The delegate is attached with +=, so passing null leaves OnGetInputData null and
        /// InputData then returns null.
        /// </summary>
        public FieldFormatMappersList(DataMatch.Project project,DataFormatter dataFormatter, GetInputDataDelegate onGetInputData, FieldFormatMappersList parentFieldFormatMappersList) {
            this.project = project;
            this.dataFormatter = dataFormatter;
            OnGetInputData += onGetInputData;
            this.parentFieldFormatMappersList = parentFieldFormatMappersList;
        }

        /// <summary>
        /// Positional access straight into the list, so an index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public FieldFormatMapper this[int index] {
            get {
                return formattedFieldsList[index];
            }
        }

        /// <summary>
        /// Returns null for a null name or a name not in the dictionary instead of throwing;
        /// FromTable relies on that null to decide whether to create a mapper.
        /// </summary>
        public FieldFormatMapper this[string fieldName] {
            get {
                FieldFormatMapper mapper = null;
                if (fieldName!=null) {
                    formattedFieldsDictionary.TryGetValue(fieldName, out mapper);                    
                }
                return mapper;
            }
        }

        public DataFormatter DataFormatter { get { return dataFormatter; } }
        public DataMatch.Project Project { get { return project; } }

        /// <summary>
        /// We need to call out through this contained InputData when the InputData provide the data supposed
        /// to be used by the currently loaded job.
        /// </summary>
        public IContainer2CoordsMapper[] InputData {
            // The delegate is invoked on every read, so the result reflects whatever the handler
            // supplies at that moment; it is null when no handler is attached.
            get {
                IContainer2CoordsMapper[] containerToFormat = null;
                if(OnGetInputData!=null) {
                    containerToFormat = OnGetInputData();
                }
                return containerToFormat;
            }
        }

        public FieldFormatMappersList ParentFieldFormatMappersList {
            get {
                return parentFieldFormatMappersList;
            }
            set {
                parentFieldFormatMappersList = value;
            }
        }

        public int Count {
            get {
                return formattedFieldsList.Count;
            }
        }

        public bool MergeAddressFields {
            get {
                return mergeAddressFields;
            }
            set {
                mergeAddressFields = value;
            }
        }

        /// <summary>
        /// The setter always stores the value, while the getter hides it while MergeAddressFields
        /// is false; switching merging back on exposes the mapper stored earlier.
        /// </summary>
        public FieldFormatMapper MasterAddressFormatMapper {
            get {
                if(!MergeAddressFields) {
                    return null;
                }
                return masterAddressFormatMapper;
            }
            set {
                masterAddressFormatMapper = value;
            }
        }

        /// <summary>
        /// Order of steps: the mapper goes into the list, then into the dictionary under its
        /// current Name, and ParentList is set before CreateWordReplacements runs, so the mapper is
        /// already linked to this list when its replacements are built. Every addition marks the
        /// project unsaved.
        /// </summary>
        public void Add(FieldFormatMapper fieldFormatMapper) {
            formattedFieldsList.Add(fieldFormatMapper);
            formattedFieldsDictionary.Add(fieldFormatMapper.Name, fieldFormatMapper);
            fieldFormatMapper.ParentList = this;
            fieldFormatMapper.CreateWordReplacements();
            Project.Saved = false;
        }

        /// <summary>
        /// Only the two collections are emptied; ParentList on the removed mappers and the master
        /// address mapper are left as they were.
        /// </summary>
        public void Clear() {
            formattedFieldsList.Clear();
            formattedFieldsDictionary.Clear();
            Project.Saved = false;
        }

        /// <summary>
        /// Generates the fields based on the number of fields the InputData has. Use with care.
        /// Sometimes we are given a predefined list of fields from the previous ProductMatch step.
        /// </summary>
        public void GenerateFields() {
            // Discards every existing mapper, then creates one non-global mapper per input column,
            // named after the column and pointing at it by index. For columns First, Last, Zip
            // this yields mappers 0, 1, 2 with InputFieldIndex 0, 1, 2; two columns with the same
            // name make Add throw.
            Clear();
            for(var i=0;i<DataFormatter.InputData.ColumnCount;++i) {
                FieldFormatMapper mapper = new FieldFormatMapper(Project,DataFormatter.InputData.GetColumnName(i),false) {
                    InputFieldIndex = i
                };
                Add(mapper);
            }
        }

        /// <summary>
        /// An index at or past RecordCount counts as to-format, so with four mappers index 4
        /// returns true; a row named as the project format mapper is always formatted, and any
        /// other row follows its UseParentMapper flag. A negative index reaches the indexer and
        /// throws.
        /// </summary>
        public bool ToFormatItem(int index) {
            bool toFormat = false;
            //A fail save if is about "Edit New Value"
            if(index>=RecordCount) {
                toFormat = true;
            } else if(this[index].Name == DataMatch.Project.FormatMapperNames.ProjectFormatMapper) {
                toFormat = true;
            } else {
                toFormat = this[index].UseParentMapper;
            }

            return toFormat;
        }

        /// <summary>
        /// Builds the empty schema used by ToTable; the FormatSettings and RegEx columns hold
        /// nested DataTables rather than scalar values.
        /// </summary>
        private DataTable createStorageTable() {
            DataTable table = new DataTable("FieldFormatMapperList");
            DataColumn column = new DataColumn(StorageFieldNames.UseParentMapper,typeof(bool),"",MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn(StorageFieldNames.IsGlobal,typeof(bool),"",MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn(StorageFieldNames.InputFieldIndex,typeof(int),"",MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn(StorageFieldNames.Name,typeof(string),"",MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn(StorageFieldNames.WorldReplacementsName,typeof(string),"",MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn(StorageFieldNames.FormatSettings,typeof(DataTable),"",MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn(StorageFieldNames.SpecTypeName,typeof(string),"",MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn(StorageFieldNames.Special,typeof(bool),"",MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn(StorageFieldNames.RegEx,typeof(DataTable),"",MappingType.Element);
            table.Columns.Add(column);
            return table;
        }

        /// <summary>
        /// Writes one row per mapper in list order, nesting the mapper's own settings table and its
        /// regex step table; with no mappers the result is an empty table that still carries the
        /// full schema.
        /// </summary>
        public DataTable ToTable() {
            DataTable table = createStorageTable();
            if(Count>0) {
                for(var i=0;i<Count;++i) {
                    DataRow row = table.NewRow();
                    row[StorageFieldNames.UseParentMapper] = this[i].UseParentMapper;
                    row[StorageFieldNames.IsGlobal] = this[i].IsGlobal;
                    row[StorageFieldNames.InputFieldIndex] = this[i].InputFieldIndex;
                    row[StorageFieldNames.Name] = this[i].Name;
                    row[StorageFieldNames.WorldReplacementsName] = this[i].WordReplacements.Name;
                    row[StorageFieldNames.FormatSettings] = this[i].ToTable();
                    row[StorageFieldNames.SpecTypeName] = FieldFormatMapper.SpecType2String(this[i].SpecType);
                    row[StorageFieldNames.Special] = this[i].Special;
                    row[StorageFieldNames.RegEx] = this[i].RegexStepList.ToTable();
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        /// <summary>
        /// Existing mappers are not cleared: a row whose name is already present reuses that
        /// mapper, and mappers absent from the table stay in the list. The bool, int and string
        /// columns are cast directly, so a DBNull in any of them throws InvalidCastException.
        /// </summary>
        public void FromTable(DataTable table) {
            //Add the FormatMappers by name first, in case some refers to others through the ParentMapperName property:
            for(var i=0;i<table.Rows.Count;++i) {
                DataRow row = table.Rows[i];
                string fieldMapperName = (string)row[StorageFieldNames.Name];
                bool isMapperGlobal = (bool)row[StorageFieldNames.IsGlobal];
                FieldFormatMapper mapper = this[fieldMapperName];
                if(mapper==null) {
                    mapper = new FieldFormatMapper(Project,fieldMapperName, isMapperGlobal);
                    Add(mapper);
                }
            }
            // Second pass, run only after every named mapper exists, so each lookup below finds a
            // mapper.
            for(var i=0;i<table.Rows.Count;++i) {
                DataRow row = table.Rows[i];
                //First find the FieldFormatMapper
                string rowFieldName = (string)row[StorageFieldNames.Name];
                FieldFormatMapper mapper = this[rowFieldName];
                mapper.UseParentMapper = (bool)row[StorageFieldNames.UseParentMapper];
                mapper.InputFieldIndex = (int)row[StorageFieldNames.InputFieldIndex];
                // A fresh WordReplacements built with the row position replaces any existing one
                // before the mapper's settings table is read, and its Name is copied in only after
                // mapper.FromTable has run.
                mapper.WordReplacements = new WordReplacements(mapper,i); //Need to create object, wil be assigned name on next step.
                mapper.FromTable((DataTable)row[StorageFieldNames.FormatSettings]);
                mapper.WordReplacements.Name = (string)row[StorageFieldNames.WorldReplacementsName];
                mapper.SpecType = FieldFormatMapper.String2SpecType((string)row[StorageFieldNames.SpecTypeName]);
                mapper.Special = (bool)row[StorageFieldNames.Special];
                // The RegEx column is the one column checked for DBNull; when it is null the
                // mapper keeps its current regex steps.
                if(row[StorageFieldNames.RegEx]!=System.DBNull.Value) {
                    mapper.RegexStepList.FromTable((DataTable)row[StorageFieldNames.RegEx]);
                    // A regex sub-field is created only when at least one step was loaded; an
                    // empty step table leaves none.
                    if(mapper.RegexStepList.Count>0) {
                        mapper.CreateRegExSubField();
                    }
                }
            }
        }

        #region Grid handling functionality

        /// <summary>
        /// Each member's ordinal is the grid column index and also the position of its caption in
        /// editNamesStrings, so a new member needs a caption at the same position or
        /// EditName2String throws IndexOutOfRangeException.
        /// </summary>
        public enum EditNames {
            FieldName,
            UseParentMapper,
            SpecType,
            Formatted,
            Special,
            SpecialDescription,
            RegEx
        }

        private static string[] editNamesStrings = { "Field Name", "Shared Settings", "Select Type", "Formatted", "Special", "Special Description","RegEx"};

        /// <summary>
        /// Use this class to store special field descriptions, so we can compare for them.
        /// </summary>
        public class SpecialFieldDescriptions {
            /// <summary>
            /// These texts are what GetData returns for the SpecialDescription column, chosen by
            /// the row's SpecType.
            /// </summary>
            public static string IdentifyGender {
                get {
                    return "Identify gender";
                }
            }
            public static string AutoCleanEmails {
                get {
                    return "Automatically clean all email addresses";
                }
            }
            public static string ExtractZipCodes {
                get {
                    return "If possible extract zip code from this and other fields";
                }
            }

            public static string Telephone {
                get {
                    return "Formatting the output";
                }
            }

        }

        /// <summary>
        /// Converts by ordinal, so FieldName gives "Field Name" and RegEx gives "RegEx".
        /// </summary>
        public static string EditName2String(EditNames editName) {
            return editNamesStrings[(int)editName];
        }

        /// <summary>
        /// Exact, case-sensitive match against the captions; "Select Type" returns SpecType, while
        /// an unknown caption falls back to FieldName rather than failing.
        /// </summary>
        public static EditNames String2EditName(string editNameString) {
            EditNames result = EditNames.FieldName;
            for(var i=0;i<editNamesStrings.Length;++i) {
                if(editNamesStrings[i]==editNameString) {
                    result = (EditNames)i;
                    break;
                }
            }
            return result;
        }

        public delegate IContainer2CoordsMapper[] GetInputDataDelegate();
        public GetInputDataDelegate OnGetInputData;

        /// <summary>
        /// The column index is cast to EditNames without a range check, so a value outside the enum
        /// reaches the default branch and yields null; a row index out of range throws from the
        /// indexer.
        /// </summary>
        public object GetData(int rowIndex,int colIndex) {
            object result;
            EditNames editName = (EditNames)colIndex;
            switch(editName) {
                case EditNames.FieldName:
                    result = this[rowIndex].Name;
                    break;
                case EditNames.UseParentMapper:
                    result = this[rowIndex].UseParentMapper;
                    break;
                case EditNames.SpecType:
                    FieldFormatMapper.SpecTypes specType = this[rowIndex].SpecType;
                    if(specType== FieldFormatMapper.SpecTypes.CustomRegex) {
                        result = this[rowIndex].RegexDescription;
                    } else {
                        // Undefined is shown as an empty string rather than its name.
                        result = specType == FieldFormatMapper.SpecTypes.Undefined ? "" : FieldFormatMapper.SpecType2String(specType);
                    }
                    break;
                // The stored Special flag is shown only for FirstName, FullName, Zip, Telephone
                // and Email; every other type reports false regardless of the stored value.
                case EditNames.Special:
                    result = false;
                    if(this[rowIndex].SpecType == FieldFormatMapper.SpecTypes.FirstName ||
                        this[rowIndex].SpecType == FieldFormatMapper.SpecTypes.FullName ||
                        this[rowIndex].SpecType == FieldFormatMapper.SpecTypes.Zip ||
                        this[rowIndex].SpecType == FieldFormatMapper.SpecTypes.Telephone ||
                        this[rowIndex].SpecType == FieldFormatMapper.SpecTypes.Email) {
                        result = this[rowIndex].Special;
                    }
                    break;
                case EditNames.SpecialDescription:
                    result = "";
                    if(this[rowIndex].SpecType == FieldFormatMapper.SpecTypes.FirstName ||
                        this[rowIndex].SpecType == FieldFormatMapper.SpecTypes.FullName) {
                        result = SpecialFieldDescriptions.IdentifyGender;
                    } else if(this[rowIndex].SpecType == FieldFormatMapper.SpecTypes.Email) {
                        result = SpecialFieldDescriptions.AutoCleanEmails;
                    } else if(this[rowIndex].SpecType == FieldFormatMapper.SpecTypes.Zip) {
                        result = SpecialFieldDescriptions.ExtractZipCodes;
                    } else if(this[rowIndex].SpecType == FieldFormatMapper.SpecTypes.Telephone) {
                        result = SpecialFieldDescriptions.Telephone;
                    }
                    break;
                // The grid only shows whether steps exist, not the steps themselves.
                case EditNames.RegEx:
                    result = this[rowIndex].RegexStepList.Count>0 ? "defined" : "";
                    break;
                case EditNames.Formatted:
                    result = this[rowIndex].Formatted ? "formatted" : "";
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// The boolean is taken from a bool, or from a string through bool.TryParse, which accepts
        /// True or False in any letter case; anything else leaves it false. FieldName, Formatted
        /// and SpecialDescription columns are ignored and do not mark the project unsaved.
        /// </summary>
        public void SetData(object obj,int rowIndex,int colIndex) {
            bool boolValue = false;
            if(obj is string) {
                bool.TryParse(obj as string, out boolValue);
            } else if(obj is bool) {
                boolValue = (bool)obj;
            }
            switch((EditNames)colIndex) {
                case EditNames.UseParentMapper:
                    this[rowIndex].UseParentMapper = boolValue;
                    Project.Saved = false;
                    break;
                case EditNames.SpecType:
                    // The value is cast to string here and to RegexStepList below, so passing
                    // another type to those columns throws InvalidCastException.
                    this[rowIndex].SpecType = FieldFormatMapper.String2SpecType((string)obj);
                    Project.Saved = false;
                    break;
                case EditNames.Special:
                    this[rowIndex].Special = boolValue;
                    Project.Saved = false;
                    break;
                case EditNames.RegEx:
                    this[rowIndex].RegexStepList = (RegexStepList)obj;
                    Project.Saved = false;
                    break;
            }
        }

        /// <summary>
        /// Same value as Count; this name is the one the grid interface uses.
        /// </summary>
        public int RecordCount {
            get {
                return formattedFieldsList.Count;
            }
        }

        /// <summary>
        /// Counts the EditNames members, currently seven, so the grid gets one column per member.
        /// </summary>
        public int ColumnCount {
            get {
                return System.Enum.GetValues(typeof(EditNames)).Length;
            }
        }

        /// <summary>
        /// Relies on the same ordinal mapping as GetData, so column headers and cell values stay
        /// aligned.
        /// </summary>
        public string GetColumnName(int colndex) {
            return EditName2String((EditNames)colndex);
        }

        /// <summary>
        /// Both indices must lie inside 0..RecordCount-1, otherwise the result is false. A row is
        /// active when it is the focused row itself, or when both it and the focused row use the
        /// parent mapper; with rows 1 and 3 both sharing settings and row 3 focused, row 1 is
        /// active.
        /// </summary>
        public bool IsRowActive(int testRowIndex,int focusedRowIndex) {
            bool isActive = false;
            if(focusedRowIndex>=0 && focusedRowIndex<RecordCount && focusedRowIndex>=0 && focusedRowIndex<RecordCount && testRowIndex>=0 && testRowIndex<RecordCount) {
                FieldFormatMapper testFormatMapper = this[testRowIndex];
                FieldFormatMapper focuedFormatMapper = this[focusedRowIndex];
                if(testFormatMapper==focuedFormatMapper) {
                    isActive = true;
                } else {
                    isActive = testFormatMapper.UseParentMapper && focuedFormatMapper.UseParentMapper;
                }
            }
            return isActive;
        }

        #endregion
    }
}
