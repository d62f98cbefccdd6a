/*
 * Holds a data-matching project: a list of DMDataSource inputs, one of them flagged as master,
 * plus project-wide matching and merge options. Everything is kept in a one-row settings DataTable
 * whose Project column nests a per-source table, and the whole table is written and read as XML
 * with an inline schema. ToTable rebuilds the nested table so that row i mirrors dataSources[i],
 * and most per-source methods pair the two by that shared index. Save runs ToTable,
 * saveToStorageTable and WriteXml in that order; Load reads the XML, replays the options through
 * the property setters, rebuilds each source from its row and can also connect and load its data.
 * As an ISimpleReader, ExecuteReader opens the first source marked ToMatch, and Read and Value
 * then stream records source after source through column ordinals mapped onto the master's output
 * fields. In cross-column mode each record can be unpivoted into one row per selected column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using cymetix.Data;
using cymetix.XtraGridHelper;
using cymetix.Data.QualityII;
using System.IO;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using cymetix.Data.Format;
using DevExpress.XtraGrid.Columns;
using cymetix;
using cymetix.Data.MatchDefinition;
using cymetix.FuzzyDups;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using IBM.Data.DB2;
using BrivoRia.Core.Entities.Data;
using BrivoRia.BusinessLayer.GalbeRelMatching;
using BrivoRia.BusinessLayer;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;


namespace DataMatch
{
    /// <summary>
    /// The reader state shared by ExecuteReader, Read and Value is CurrentDataSourceIndex,
    /// mappedOrdinals and the cross-column fields below. ExecuteReader sets it up and each Read
    /// advances it, so Value is only meaningful after a Read that returned true.
    /// </summary>
    public class Project : ISimpleReader, IFields, IDisposable
    {
        #region Constants

        /// <summary>
        /// Load writes this into a reader's DataSourceId, and InitMIMatcherWihtDMDataSource builds
        /// the matcher only for a source whose reader carries this id.
        /// </summary>
        public const Int32 MasterDataSourceId = 0;
        /// <summary>
        /// Load assigns this to a reader when GetMasterDataSource already finds a flagged row among
        /// the sources added so far.
        /// </summary>
        public const Int32 NonMasterDataSourceId = -1;

        #endregion

        #region Delegates

        /// <summary>
        /// Raised with 0 at the very start of Load, before OnStartLoading.
        /// </summary>
        public delegate void OnLoadProgressDelegate(int recordCount);
        /// <summary>
        /// The Saved setter passes the new flag on every assignment, even when the value does not
        /// change.
        /// </summary>
        public delegate void ProjectChangedDelegate(bool saved);
        public delegate void ProjectNameChangedDelegate();
        public delegate void OnStartLoadingDelagate();
        public delegate void OnMasterDataSourceRemovedDelegate();

        #endregion

        #region Enumerations

        public enum PostMatchingActions
        {
            None,
            InternallyMatchMasterAndFindOverlap,
            MergeResults,
            MergeResultsII_to_rename,
            WriteOutOverlappingRecords
        }

        #endregion


        #region Private variables
        /// <summary>
        /// Copied from CurrentDataSourceIndex in initDataSource and returned by DataSourceId, so it
        /// tracks the index of the source the reader is currently on.
        /// </summary>
        int currentDataSourceId = 0;
        /// <summary>
        /// Base on the fields Selected ordinal will return datasource specific ordinal to access values from.
        /// </summary>
        private int[] mappedOrdinals = null;
        /// <summary>
        /// Number of master primary key fields that mapForCrossColumnMatch places at the front of
        /// crossColumnMatchFields.
        /// </summary>
        int pkCount = 0;
        /// <summary>
        /// Layout of a cross-column row: the master's primary key fields, then 'Original Column
        /// Name', then 'Common Match'. Value, FieldCount and Fields use it while CrossColumnMatch
        /// is on.
        /// </summary>
        Fields crossColumnMatchFields = null;
        /// <summary>
        /// Order matters here. ToTable writes row i of DataSetsTable from dataSources[i], and the
        /// indexer, GetMasterDataSource, SetMasterDataSource and SaveGridFilters all pair sources
        /// and rows by that shared index.
        /// </summary>
        private List<DMDataSource> dataSources = new List<DMDataSource>();

        
        #region Read for Match

        /// <summary>
        /// Count of the master's selected output fields; in cross-column mode Read returns each
        /// record this many times.
        /// </summary>
        int totalCrosColumnsSelectedColumns = 0;
        /// <summary>
        /// Selected column the current cross-column row exposes. The value -1, set by the
        /// CurrentDataSourceIndex setter, makes the next Read fetch a fresh record first.
        /// </summary>
        int currentCrosColumnsSelectedIndex = 0;
        /// <summary>
        /// Master ordinals of the selected fields, indexed by currentCrosColumnsSelectedIndex. Each
        /// one is passed through mappedOrdinals to reach the matching column of the current source.
        /// </summary>
        int[] mappedSelectedFields = null;

        #endregion

        #endregion

        //Cross-Column Match
        protected GalbeRelMatcher miMatcher;


        #region Public variables
        /// <summary>
        /// Do not use directly
        /// </summary>
        private Fields fields = null;
        /// <summary>
        /// Built in the constructor from PredefinedStringTypes, which is then given a reference
        /// back to it, so the two objects refer to each other.
        /// </summary>
        public readonly StringDataTypeDeterminator StringDataTypeDeterminator;
        public readonly PredefinedStringTypes PredefinedStringTypes = new PredefinedStringTypes();
        private FinalExportSettings.ExportActions postMatchingAction;
        /// <summary>
        /// One-row table holding every stored project setting. Its Project column nests the
        /// per-source table that DataSetsTable returns.
        /// </summary>
        private DataTable storageTable = null;
        /// <summary>
        /// Created in the constructor with the project-level mapper at index 0; ToTable stores it
        /// in row 0 and Load restores it only when loadData is true.
        /// </summary>
        private FieldFormatMappersList fieldFormatMappersList = null;
        /// <summary>
        /// Switches Read, Value, FieldCount and Fields between plain mode and the unpivoted
        /// cross-column layout.
        /// </summary>
        private bool crossColumnMatch = false;
        /// <summary>
        /// Index into dataSources of the source being read. Its setter also resets the cross-column
        /// position.
        /// </summary>
        private int currentDataSourceIndex;
        private FormatOutputFieldsMapper formatOutputFieldsMapper;
        /// <summary>
        /// Replaced by a new instance whenever FormatOutputFieldsMapper is set to a non-null value.
        /// </summary>
        private MasterRecordAssignment masterRecordAssignment;
        private ResultsOverwritter resultsOverwritter;
        /// <summary>
        /// Both levels default to 0.6; Load overwrites them with the stored values.
        /// </summary>
        private float fuzzyLevel = 0.6f;
        private float fastCandidateLevel = 0.6f;
        private bool excludeRecordsWhereAnyFieldHasMatchScoreZero = true;
        private bool matchTaxonomy;
        private bool useResultProcessor = false;
        private bool findDuplicatesWithinDifferentTablesOnly;
        private bool deleteDuplicates;
        private bool deleteAllDuplicatesWithinTables = false;
        private bool deleteSelected = false;
        private bool mergeResults = false;
        private bool addCommentsWhenMerge = false;
        private bool addFieldNamesToCommentWhenMerge;
        private bool mergeMasterRecordOnly;
        private bool selectAllExceptMaster = false;
        private bool overwriteAllNonMasterDataWithMasterData = false;
        private bool saved = false;
        private string name;
        private string fileName;
        /// <summary>
        /// Project-level grid filters. ProjectGrids is built over this same instance in the
        /// constructor, and saveToStorageTable and SaveGridFilters store it in row 0.
        /// </summary>
        private GridFiltersStorage gridFiltersStorage = new GridFiltersStorage();
        /// <summary>
        /// Created in the constructor over GridFiltersStorage; Dispose disposes it and sets it to
        /// null.
        /// </summary>
        private ProjectGrids projectGrids;
        private StringSlices.Modes indexMode;
        /// <summary>
        /// Stored as a nested table in row 0 by saveToStorageTable and restored by Load only when
        /// the column is not DBNull.
        /// </summary>
        private FinalExportSettings finalExportSettings = new FinalExportSettings();
        /// <summary>
        /// Assigned by the owner; each callback is checked for null before it is raised.
        /// </summary>
        public ProjectChangedDelegate OnProjectChanged = null;
        public ProjectNameChangedDelegate OnProjectNameChanged = null;
        public OnLoadProgressDelegate OnLoadProgress = null;
        public OnStartLoadingDelagate OnStartLoading = null;
        public OnMasterDataSourceRemovedDelegate OnMasterDataSourceRemoved = null;

        #endregion

        #region Properties

        /// <summary>
        /// Standard file dialog filter: the text before the bar is shown to the user, and the
        /// pattern after it selects the files.
        /// </summary>
        public static string FileFilter
        {
            get
            {
                return "Data Match project files (*.dmproj)|*.dmproj";
            }
        }
       
        /// <summary>
        /// Written into the Version column when the storage table is created.
        /// </summary>
        static private string StorageVersion
        {
            get
            {
                return "1.0";
            }
        }
        
        /// <summary>
        /// Returns null instead of throwing for an index outside 0..DataSourceCount-1, and
        /// GetDataSourceName relies on that to fall back to 'no name'.
        /// </summary>
        public DMDataSource this[int index]
        {
            get
            {
                DMDataSource res = null;

                // DataSourceCount is 0 once Dispose has nulled the list, so every index then
                // yields null.
                if (index >= 0 && index < DataSourceCount)
                {
                    res = dataSources[index];
                }

                return res;
            }
        }

        public FinalExportSettings.ExportActions PostMatchingAction
        {
            get
            {
                return postMatchingAction;
            }
            set
            {
                postMatchingAction = value;
            }
        }

        public DataTable StorageTable
        {
            get
            {
                return storageTable;
            }
        }
        /// <summary>
        /// If StorageTable is prepared DataSetTable is
        /// copy for stored ProjectDataset table
        /// </summary>
        public DataTable DataSetsTable
        {
            get
            {
                DataTable dataSets = null;

                // Null while the storage table has no row, for example after Load has cleared it
                // and before ReadXml has added a row.
                if (StorageTable != null)
                {
                    // The as-cast yields null when the Project value is not a DataTable, such as
                    // DBNull.
                    dataSets = StorageTable.Rows.Count > 0 ?
                        StorageTable.Rows[0][StorageFieldNames.Project] as DataTable :
                        null;
                    
                }

                if (dataSets != null)
                {
                    // Removing before adding keeps exactly one ColumnChanged subscription however
                    // often this property is read. It also attaches the handler to any new table
                    // object that ReadXml placed in the Project column.
                    dataSets.ColumnChanged -= DataSources_ColumnChanged;
                    dataSets.ColumnChanged += DataSources_ColumnChanged;
                }

                return dataSets;
            }
        }

        public int DataSourceCount
        {
            get
            {
                int length = 0;

                // Reports 0 after Dispose has set dataSources to null.
                if (dataSources != null)
                {
                    length = dataSources.Count;
                }

                return length;
            }

        }
       
        public FieldFormatMappersList FieldFormatMappersList
        {
            get
            {
                return fieldFormatMappersList;
            }
        }
        
        public bool CrossColumnMatch
        {
            get
            {
                return crossColumnMatch;
            }
            set
            {
                crossColumnMatch = value;
            }
        }

        public int CurrentDataSourceIndex
        {
            get { return currentDataSourceIndex; }
            set
            {
                currentDataSourceIndex = value;
                // Resetting the cross-column position to -1 makes the next cross-column Read fetch
                // the first record of the new source and start again at its first selected column.
                currentCrosColumnsSelectedIndex = -1;
            }
        }

        public FormatOutputFieldsMapper FormatOutputFieldsMapper
        {
            get { return formatOutputFieldsMapper; }
            set 
            {
                formatOutputFieldsMapper = value;
                // Each non-null assignment builds a fresh MasterRecordAssignment for the new
                // mapper, dropping the old one and its RestrictToMasterDataSource value. Assigning
                // null leaves the current assignment in place.
                if (formatOutputFieldsMapper != null)
                {
                    MasterRecordAssignment = new MasterRecordAssignment(formatOutputFieldsMapper);
                }
            }
        }

        public MasterRecordAssignment MasterRecordAssignment
        {
            get { return masterRecordAssignment; }
            set { masterRecordAssignment = value; }
        }

        public ResultsOverwritter ResultsOverwritter
        {
            get { return resultsOverwritter; }
            set { resultsOverwritter = value; }
        }

        public float FuzzyLevel
        {
            get
            {
                return fuzzyLevel;
            }
            set
            {
                // The project is marked unsaved only on a real change; the option setters below
                // follow the same pattern.
                if (fuzzyLevel != value)
                {
                    fuzzyLevel = value;
                    Saved = false;
                }
            }
        }
        
        public float FastCandidateLevel
        {
            get { return fastCandidateLevel; }
            set
            {
                if (fastCandidateLevel != value)
                {
                    fastCandidateLevel = value;
                    Saved = false;
                }
            }
        }

        public bool ExcludeRecordsWhereAnyFieldHasMatchScoreZero
        {
            get
            {
                return excludeRecordsWhereAnyFieldHasMatchScoreZero;
            }
            set
            {
                if (excludeRecordsWhereAnyFieldHasMatchScoreZero != value)
                {
                    excludeRecordsWhereAnyFieldHasMatchScoreZero = value;
                    Saved = false;
                }
            }
        }

        public bool MatchTaxonomy
        {
            get
            {
                return matchTaxonomy;
            }
            set
            {
                if (matchTaxonomy != value)
                {
                    matchTaxonomy = value;
                    Saved = false;
                }
            }
        }

        public bool FindDuplicatesWithinDifferentTablesOnly
        {
            get
            {
                return findDuplicatesWithinDifferentTablesOnly;
            }
            set
            {
                if (findDuplicatesWithinDifferentTablesOnly != value)
                {
                    findDuplicatesWithinDifferentTablesOnly = value;
                    Saved = false;
                }
            }
        }

        public bool DeleteDuplicates
        {
            get
            {
                return deleteDuplicates;
            }
            set
            {
                if (deleteDuplicates != value)
                {
                    deleteDuplicates = value;
                    Saved = false;
                }
            }
        }

        public bool DeleteAllDuplicatesWithinTables
        {
            get
            {
                return deleteAllDuplicatesWithinTables;
            }
            set
            {
                if (deleteAllDuplicatesWithinTables != value)
                {
                    deleteAllDuplicatesWithinTables = value;
                    Saved = false;
                }
            }
        }

        public bool DeleteSelected
        {
            get
            {
                return deleteSelected;
            }
            set
            {
                if (deleteSelected != value)
                {
                    deleteSelected = value;
                    Saved = false;
                }
            }
        }

        public bool MergeResults
        {
            get
            {
                return mergeResults;
            }
            set
            {
                if (mergeResults != value)
                {
                    mergeResults = value;
                    Saved = false;
                }
            }
        }

        public bool AddCommentsWhenMerge
        {
            get
            {
                return addCommentsWhenMerge;
            }
            set
            {
                if (addCommentsWhenMerge != value)
                {
                    addCommentsWhenMerge = value;
                    Saved = false;
                }
            }
        }

        public bool AddFieldNamesToCommentWhenMerge
        {
            get
            {
                // Reads as true only when comments are enabled as well. saveToStorageTable stores
                // this combined value, so with field names on and comments off, false is written
                // to the file.
                return addFieldNamesToCommentWhenMerge && AddCommentsWhenMerge;
            }
            set
            {
                if (addFieldNamesToCommentWhenMerge != value)
                {
                    addFieldNamesToCommentWhenMerge = value;
                    Saved = false;
                }
            }
        }

        public bool MergeMasterRecordOnly
        {
            get
            {
                return mergeMasterRecordOnly;
            }
            set
            {
                if (mergeMasterRecordOnly != value)
                {
                    mergeMasterRecordOnly = value;
                    Saved = false;
                }
            }
        }

        public bool SelectAllExceptMaster
        {
            get
            {
                return selectAllExceptMaster;
            }
            set
            {
                if (selectAllExceptMaster != value)
                {
                    selectAllExceptMaster = value;
                    Saved = false;
                }
            }
        }

        public bool OverwriteAllNonMasterDataWithMasterData
        {
            get
            {
                return overwriteAllNonMasterDataWithMasterData;
            }
            set
            {
                if (overwriteAllNonMasterDataWithMasterData != value)
                {
                    overwriteAllNonMasterDataWithMasterData = value;
                    Saved = false;
                }
            }
        }

        public bool Saved
        {
            get
            {
                return saved;
            }
            set
            {
                // Load ends by setting this to true, because the option setters it calls along the
                // way mark the project unsaved.
                saved = value;
                if (OnProjectChanged != null)
                {
                    OnProjectChanged(saved);
                }
            }
        }
       
        public int TotalRecordCount
        {
            get
            {
                int res = 0;

                // Only sources marked ToMatch are counted. For example, sources with 100, 50 (not
                // ToMatch) and 30 records give 130.
                for (int i = 0; i < this.DataSourceCount; i++)
                {
                    if (this[i].ToMatch)
                    {
                        res += this[i].InputData.RecordCount;
                    }
                }

                return res;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Raised on every assignment; setName and ReLoad both go through here.
                name = value;
                if (OnProjectNameChanged != null)
                {
                    OnProjectNameChanged();
                }
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }

        }

        public GridFiltersStorage GridFiltersStorage
        {
            get
            {
                return gridFiltersStorage;
            }
            set
            {
                gridFiltersStorage = value;
            }
        }

        public ProjectGrids ProjectGrids
        {
            get
            {
                return projectGrids;
            }
            set
            {
                projectGrids = value;
            }
        }

        public int MasterDataSourceIndex
        {
            get
            {
                // Stays -1 when no row is flagged master. Otherwise it is the list position, which
                // equals the row index after ToTable.
                int res = -1;
                DMDataSource ds = GetMasterDataSource();

                if (ds != null)
                {
                    res = IndexOf(ds);
                }

                return res;
            }
        }

        public StringSlices.Modes IndexMode
        {
            get
            {
                return indexMode;
            }
            set { indexMode = value; }
        }

        public FinalExportSettings FinalExportSettings
        {
            get
            {
                return finalExportSettings;
            }
            set
            {
                finalExportSettings = value;
            }
        }

        /// <summary>
        /// Null until a source whose reader has DataSourceId 0 is passed to Add or AddAndLoad.
        /// </summary>
        public GalbeRelMatcher MIMatcher { get { return this.miMatcher; } }

        #endregion

        #region Constructor
        public Project()
        {
            // The first list is passed as the fourth argument of the second, and only the second
            // is kept in the field.
            FieldFormatMappersList tempIFieldFormatMappersList = new FieldFormatMappersList(this, null, getInputData, null);
             fieldFormatMappersList = new FieldFormatMappersList(this, null, getInputData, tempIFieldFormatMappersList);
            fieldFormatMappersList.Add(new FieldFormatMapper(this, FormatMapperNames.ProjectFormatMapper, true));
            fieldFormatMappersList[0].UseParentMapper = false;
            // Must run before anything reads DataSetsTable, because that property reads the nested
            // table from row 0 of the storage table.
            createStorageTable();
            // Setting the property, rather than the field, also creates the MasterRecordAssignment
            // that saveToStorageTable and Load use.
            FormatOutputFieldsMapper = new FormatOutputFieldsMapper(this);
            ProjectGrids = new ProjectGrids(this.GridFiltersStorage);
            // The two assignments link the determinator and the predefined types in both
            // directions.
            StringDataTypeDeterminator = new StringDataTypeDeterminator(PredefinedStringTypes);
            PredefinedStringTypes.StringDataTypeDeterminator = StringDataTypeDeterminator;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Passed as a callback to both FieldFormatMappersList instances in the constructor. It
        /// builds a new array with one slot per data source and leaves every entry null.
        /// </summary>
        public IContainer2CoordsMapper[] getInputData()
        {
            IContainer2CoordsMapper[] res = new IContainer2CoordsMapper[DataSourceCount];

            return res;
        }
        /// <summary>
        /// Create a DataTable which have structure of
        /// DataSets table in storage table.
        /// </summary>
        /// <returns></returns>
        public static DataTable CreateDataSetsTable()
        {
            // Column names come from DataSourceFieldNames. Load and the per-source methods look
            // values up by these names, so a renamed column no longer matches the same column in a
            // saved file.
            DataTable dataSets = new DataTable("datasets");

            //DataSourceType
            DataColumn column = new DataColumn(
                DataSourceFieldNames.DataSourceType,
                typeof(string), "",
                MappingType.Element);
            dataSets.Columns.Add(column);
            //ColumnsSettings
            column = new DataColumn(DataSourceFieldNames.ColumnsSettings, typeof(DataTable), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //SelectCmd
            column = new DataColumn(DataSourceFieldNames.SelectCmd, typeof(string), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //TableName
            column = new DataColumn(DataSourceFieldNames.TableName, typeof(string), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //FileName
            column = new DataColumn(DataSourceFieldNames.FileName, typeof(string), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //SchemaName - ownerName (for DB2 this is schema)
            column = new DataColumn(DataSourceFieldNames.SchemaName, typeof(string), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //ConfigurationString
            column = new DataColumn(DataSourceFieldNames.ConfigurationString, typeof(string), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //MasterDataSet
            column = new DataColumn(DataSourceFieldNames.MasterDataSet, typeof(bool), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //FormatSettings
            column = new DataColumn(DataSourceFieldNames.FormatSettings, typeof(DataTable), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //BaseFieldsFormatSettings
            column = new DataColumn(DataSourceFieldNames.BaseFieldsFormatSettings, typeof(System.Data.DataTable), "", System.Data.MappingType.Element);
            dataSets.Columns.Add(column);
            //OutputFieldsFormatSettings
            column = new DataColumn(DataSourceFieldNames.OutputFieldsFormatSettings, typeof(DataTable), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //CleaningSettings
            column = new DataColumn(DataSourceFieldNames.CleaningSettings, typeof(DataTable), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //FieldsCleaningSettings
            column = new DataColumn(DataSourceFieldNames.FieldsCleaningSettings, typeof(DataTable), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //ToMatch
            column = new DataColumn(DataSourceFieldNames.ToMatch, typeof(bool), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //WatchInScheduler
            column = new DataColumn(DataSourceFieldNames.WatchInScheduler, typeof(bool), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //GridViewFilters
            column = new DataColumn(DataSourceFieldNames.GridViewFilters, typeof(DataTable), "", MappingType.Element);
            dataSets.Columns.Add(column);
            //CaclulatedFieldsManager
            column = new DataColumn(DataSourceFieldNames.CaclulatedFieldsManager, typeof(DataTable), "", MappingType.Element);
            // Load reads this column only when the table has it, so a file without it still loads.
            dataSets.Columns.Add(column);

            return dataSets;
        }
        private void createStorageTable()
        {
            // Builds one column per stored option and exactly one row; every other method reads
            // and writes project settings through Rows[0].
            storageTable = new DataTable("project");
            //Version
            DataColumn column = new DataColumn(
                StorageFieldNames.Version,
                typeof(string), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //FormatSettings
            column = new DataColumn(
                StorageFieldNames.FormatSettings,
                typeof(DataTable), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //CleaningSettings
            column = new DataColumn(
                StorageFieldNames.CleaningSettings,
                typeof(DataTable), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //Project - Store datasources
            column = new DataColumn(
                StorageFieldNames.Project,
                typeof(DataTable), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //FuzzyLevel
            column = new DataColumn(
                StorageFieldNames.FuzzyLevel,
                typeof(float), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //FastCandidateLevel
            column = new DataColumn(
                StorageFieldNames.FastCandidateLevel,
                typeof(float), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //ExcludeRecordsWhereAnyFieldHasMatchScoreZero
            column = new DataColumn(
                StorageFieldNames.ExcludeRecordsWhereAnyFieldHasMatchScoreZero,
                typeof(bool), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //FindDuplicatesWithinDifferentTablesOnly
            column = new DataColumn(
                StorageFieldNames.FindDuplicatesWithinDifferentTablesOnly,
                typeof(bool), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //DeleteDuplicates
            column = new DataColumn(
                StorageFieldNames.DeleteDuplicates,
                typeof(bool), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //DeleteAllDuplicatesWithinTables
            column = new DataColumn(
                StorageFieldNames.DeleteAllDuplicatesWithinTables,
                typeof(bool), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //DeleteSelected
            column = new DataColumn(
                StorageFieldNames.DeleteSelected,
                typeof(bool), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //MergeResults
            column = new DataColumn(
                StorageFieldNames.MergeResults,
                typeof(bool), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //MergeMasterRecordOnly
            column = new DataColumn(
                StorageFieldNames.MergeMasterRecordOnly,
                typeof(bool), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //SelectAllExceptMaster
            column = new DataColumn(
                StorageFieldNames.SelectAllExceptMaster,
                typeof(bool), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //OverwriteAllNonMasterDataWithMasterData
            column = new DataColumn(
                StorageFieldNames.OverwriteAllNonMasterDataWithMasterData,
                typeof(bool), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //GridViewFilters
            column = new DataColumn(
                StorageFieldNames.GridViewFilters,
                typeof(DataTable), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //FieldsMapper
            column = new DataColumn(
                StorageFieldNames.FieldsMapper,
                typeof(DataTable), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //MatchTaxonomy
            column = new DataColumn(
                StorageFieldNames.MatchTaxonomy,
                typeof(Boolean), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //UseResultProcessor
            column = new DataColumn(
                StorageFieldNames.UseResultProcessor,
                typeof(bool), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //AddCommentsWhenMerge
            column = new DataColumn(
                StorageFieldNames.AddCommentsWhenMerge,
                typeof(bool), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //AddFieldNamesToCommentWhenMerge
            column = new DataColumn(
                StorageFieldNames.AddFieldNamesToCommentWhenMerge,
                typeof(bool), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //MergePrioritiesRestrictToMasterDataSource
            column = new DataColumn(
                StorageFieldNames.MergePrioritiesRestrictToMasterDataSource,
                typeof(bool), "",
                MappingType.Element);
            storageTable.Columns.Add(column);
            //FinalExportSettings
            column = new DataColumn(
                StorageFieldNames.FinalExportSettings,
                typeof(DataTable), "",
                MappingType.Element);
            storageTable.Columns.Add(column);

            //Add first data row and create DataSets table
            DataRow newRow = StorageTable.NewRow();
            // Only Version is set when the row is added; the other columns stay DBNull until
            // saveToStorageTable and ToTable fill them.
            newRow[StorageFieldNames.Version] = StorageVersion;
            StorageTable.Rows.Add(newRow);
            DataTable dataSets = CreateDataSetsTable();
            // The nested per-source table lives in the Project column, and DataSetsTable reads it
            // back from there.
            newRow[StorageFieldNames.Project] = dataSets;
        }


        /// <summary>
        /// Returns -1 when the source is not in the project.
        /// </summary>
        public int IndexOf(DMDataSource dataSource)
        {
            return dataSources.IndexOf(dataSource);
        }

        public DMDataSource GetMasterDataSource()
        {
            DMDataSource res = null;

            for (int i = 0; i < DataSourceCount; i++)
            {
                // The flag is read from DataSetsTable row i, so the rows must line up with
                // dataSources. If several rows are flagged, the last one wins, and a DBNull flag
                // makes the bool cast throw.
                if ((bool)DataSetsTable.Rows[i][DataSourceFieldNames.MasterDataSet])
                {
                    res = this[i];
                }
            }

            return res;
        }

        public List<DMDataSource> GetNonMasterDataSources(List<DMDataSource> nonMasterDataSources)
        {
            // Appends to the caller's list when one is given, otherwise to a new list. With no
            // master, every source is added.
            List<DMDataSource> res = nonMasterDataSources != null ? nonMasterDataSources : new List<DMDataSource>();
            DMDataSource msds = GetMasterDataSource();

            for (int i = 0; i < DataSourceCount; i++)
            {
                DMDataSource ds = this[i];
                if (ds != msds)
                {
                    res.Add(ds);
                }
            }

            return res;
        }

        public void SetMasterDataSource(DMDataSource dataSource)
        {
            for (int i = 0; i < DataSourceCount; i++)
            {
                // Each row gets false or true in order. Writing true raises
                // DataSources_ColumnChanged, which clears the flag on the other rows and calls
                // SynchronizeWithDataSet. Passing a source that is not in the project clears every
                // flag.
                DataSetsTable.Rows[i][DataSourceFieldNames.MasterDataSet] = dataSources[i] == dataSource;
            }
        }

        private void setName(string fileName)
        {
            // Name takes only the file part of the path, while FileName keeps the full path; for
            // example 'projects/a.dmproj' gives Name 'a.dmproj'.
            Name = Path.GetFileName(fileName);
            this.fileName = fileName;

        }
        private void refreshGridNames()
        {


        }


        public void SaveGridFilters()
        {
            refreshGridNames();
            // Project-level filters go into row 0 of the settings table, and each source's filters
            // go into row i of DataSetsTable. The nested table therefore needs at least
            // DataSourceCount rows, which ToTable provides.
            StorageTable.Rows[0][StorageFieldNames.GridViewFilters] =
                GridFiltersStorage.ToTable();
            for (int i = 0; i < DataSourceCount; i++)
            {
                DataSetsTable.Rows[i][DataSourceFieldNames.GridViewFilters] =
                    this[i].GridFiltersStorage.ToTable();
            }
        }

        public void Save(string fileName)
        {
            // ToTable runs first, so DataSetsTable is rebuilt even when the name check below
            // refuses the save.
            ToTable();
            string demoProject = CopyFiles.GetFullFileName(
                                        gardelio.App.Paths.DataPath,
                                        gardelio.App.Paths.SubDirs.Projects,
                                        CopyFiles.DemoProject);
            string taxonomyDemoProject = CopyFiles.GetFullFileName(
                                        gardelio.App.Paths.DataPath,
                                        gardelio.App.Paths.SubDirs.Projects,
                                        CopyFiles.TaxonomyDemoProject);
            // Paths are compared after trimming and lower-casing, so a differently cased path to
            // either demo project is still refused. The method then returns with Saved and
            // FileName unchanged.
            if (fileName.Trim().ToLower() == demoProject.Trim().ToLower() ||
                    fileName.Trim().ToLower() == taxonomyDemoProject.Trim().ToLower())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(
                                             "Demo file cannot be overwritten, please choose another file name or folder!");
                return;
            }
            setName(fileName);
            // Options are copied into row 0 before writing. WriteSchema embeds the column types
            // (float, bool and nested tables), so ReadXml restores typed values and Load's direct
            // casts succeed.
            saveToStorageTable();
            StorageTable.WriteXml(fileName, XmlWriteMode.WriteSchema);
            Saved = true;
        }

        private void saveToStorageTable()
        {
            // Each option is copied through its property rather than its field, so
            // AddFieldNamesToCommentWhenMerge stores its combined value.
            StorageTable.Rows[0][
                StorageFieldNames.FuzzyLevel] =
                FuzzyLevel;
            StorageTable.Rows[0][
                StorageFieldNames.FastCandidateLevel] =
                FastCandidateLevel;
            StorageTable.Rows[0][
                StorageFieldNames.ExcludeRecordsWhereAnyFieldHasMatchScoreZero] =
                ExcludeRecordsWhereAnyFieldHasMatchScoreZero;
            StorageTable.Rows[0][
                StorageFieldNames.FindDuplicatesWithinDifferentTablesOnly]
                = FindDuplicatesWithinDifferentTablesOnly;
            StorageTable.Rows[0][
                StorageFieldNames.DeleteDuplicates] =
                DeleteDuplicates;
            StorageTable.Rows[0][
                StorageFieldNames.DeleteAllDuplicatesWithinTables] =
                DeleteAllDuplicatesWithinTables;
            StorageTable.Rows[0][
                StorageFieldNames.DeleteSelected] =
                DeleteSelected;
            StorageTable.Rows[0][
                StorageFieldNames.MergeResults] =
                MergeResults;
            StorageTable.Rows[0][
                StorageFieldNames.MergeMasterRecordOnly] =
                MergeMasterRecordOnly;
            StorageTable.Rows[0][
                StorageFieldNames.SelectAllExceptMaster] =
                SelectAllExceptMaster;
            StorageTable.Rows[0][
                StorageFieldNames.OverwriteAllNonMasterDataWithMasterData] =
                OverwriteAllNonMasterDataWithMasterData;
            StorageTable.Rows[0][
                StorageFieldNames.GridViewFilters] =
                GridFiltersStorage.ToTable();
            StorageTable.Rows[0][
                StorageFieldNames.FieldsMapper] =
                FormatOutputFieldsMapper.GetSettings();
            StorageTable.Rows[0][
                StorageFieldNames.MatchTaxonomy] =
                MatchTaxonomy;
            
            // Always written as false, whatever was loaded.
            StorageTable.Rows[0][
                StorageFieldNames.UseResultProcessor] = false;
            StorageTable.Rows[0][
                StorageFieldNames.AddCommentsWhenMerge] =
                AddCommentsWhenMerge;
            
            StorageTable.Rows[0][
                StorageFieldNames.AddFieldNamesToCommentWhenMerge] =
                AddFieldNamesToCommentWhenMerge;
            // RestrictToMasterDataSource lives on the current MasterRecordAssignment, which is
            // replaced whenever FormatOutputFieldsMapper is set.
            StorageTable.Rows[0][
                StorageFieldNames.MergePrioritiesRestrictToMasterDataSource] =
                MasterRecordAssignment.RestrictToMasterDataSource;
            StorageTable.Rows[0][
                StorageFieldNames.FinalExportSettings
                ] = FinalExportSettings.ToTable();
        }

        public bool Load(string fileName)
        {
           // Loads the settings together with the data of every source.
           return Load(fileName, true);
        }
            
        public bool Load(string fileName, bool loadData)
        {
            // Stays false on any exception: the outer catch shows the message and the method
            // returns false. A failed connection returns false immediately.
            bool loaded = false;

            // Both callbacks are raised before anything is cleared or read.
            if (OnLoadProgress != null)
            {
                OnLoadProgress(0);
            }

            if (OnStartLoading != null)
            {
                OnStartLoading();
            }
            try
            {
                // The source list and the settings row are emptied first, so a failed load leaves
                // the project with no sources.
                dataSources.Clear();

                StorageTable.Clear();
                // Makes up to 100 attempts and stops at the first that succeeds, ignoring the
                // failures. If none succeeds and no row was read, the Rows[0] access below throws
                // into the outer catch.
                for (int tries = 0; tries < 100; tries++)
                {
                    try
                    {
                        StorageTable.ReadXml(fileName);
                        break;
                    }
                    catch { }
                }
                
                // Options are set through their properties, and each one marks the project unsaved
                // on change until Saved is set back to true at the end. These columns are cast
                // without a DBNull check, so the file must contain them.
                FuzzyLevel = (float)StorageTable.Rows[0][StorageFieldNames.FuzzyLevel];
                FastCandidateLevel = (float)StorageTable.Rows[0][StorageFieldNames.FastCandidateLevel];

                ExcludeRecordsWhereAnyFieldHasMatchScoreZero =
                    (bool)StorageTable.Rows[0][StorageFieldNames.ExcludeRecordsWhereAnyFieldHasMatchScoreZero];


                FindDuplicatesWithinDifferentTablesOnly =
                    (bool)StorageTable.Rows[0][StorageFieldNames.FindDuplicatesWithinDifferentTablesOnly];

                DeleteDuplicates =
                    (bool)StorageTable.Rows[0][StorageFieldNames.DeleteDuplicates];
                DeleteAllDuplicatesWithinTables =
                    (bool)StorageTable.Rows[0][StorageFieldNames.DeleteAllDuplicatesWithinTables];
                DeleteSelected =
                    (bool)StorageTable.Rows[0][StorageFieldNames.DeleteSelected];
                MergeResults =
                    (bool)StorageTable.Rows[0][StorageFieldNames.MergeResults];
                MergeMasterRecordOnly =
                     (bool)StorageTable.Rows[0][StorageFieldNames.MergeMasterRecordOnly];
                SelectAllExceptMaster =
                     (bool)StorageTable.Rows[0][StorageFieldNames.SelectAllExceptMaster];

                OverwriteAllNonMasterDataWithMasterData =
                     (bool)StorageTable.Rows[0][StorageFieldNames.OverwriteAllNonMasterDataWithMasterData];

                // Columns checked for DBNull keep their current value when the file has none.
                if (StorageTable.Rows[0][StorageFieldNames.MatchTaxonomy] != DBNull.Value)
                {
                    MatchTaxonomy = (Boolean)StorageTable.Rows[0][StorageFieldNames.MatchTaxonomy];
                }

                object useResultProcessor = StorageTable.Rows[0][StorageFieldNames.UseResultProcessor];

                if (StorageTable.Rows[0][StorageFieldNames.AddCommentsWhenMerge] != DBNull.Value)
                {
                    AddCommentsWhenMerge = (bool)StorageTable.Rows[0][StorageFieldNames.AddCommentsWhenMerge];
                }
                if (StorageTable.Rows[0][StorageFieldNames.AddFieldNamesToCommentWhenMerge] != DBNull.Value)
                {
                    AddFieldNamesToCommentWhenMerge = (bool)StorageTable.Rows[0][StorageFieldNames.AddFieldNamesToCommentWhenMerge];
                }
                if (StorageTable.Rows[0][StorageFieldNames.MergePrioritiesRestrictToMasterDataSource] != DBNull.Value)
                {
                    MasterRecordAssignment.RestrictToMasterDataSource = (bool)StorageTable.Rows[0][StorageFieldNames.MergePrioritiesRestrictToMasterDataSource];
                }
                if (StorageTable.Rows[0][StorageFieldNames.FinalExportSettings] != DBNull.Value)
                {
                    this.FinalExportSettings.FromTable(
                        (DataTable)StorageTable.Rows[0][StorageFieldNames.FinalExportSettings]);

                }


                
                // One DMDataSource is created per stored row, in row order, so dataSources[i]
                // again matches row i. The running index is passed to CreateReaderFromDataRow.
                int i = 0;
                foreach (DataRow row in DataSetsTable.Rows)
                {
                    DMDataSource ds = new DMDataSource(this);
                    ds.CreateReaderFromDataRow(row, i++);
                    // ToMatch and WatchInScheduler are cast directly, so every stored row must
                    // hold both.
                    ds.ToMatch = (bool)row[DataSourceFieldNames.ToMatch];
                    ds.WatchInScheduler = (bool)row[DataSourceFieldNames.WatchInScheduler];
                    dataSources.Add(ds);

                    // With loadData false, sources get only their reader configuration and flags;
                    // their data, format settings and calculated fields are not touched.
                    if (loadData == true)
                    {
                        if (!ds.Loaded)
                        {
                            // Only sources that report no existing file are connected. A failed
                            // connection aborts Load with false and skips setName and the Saved
                            // reset.
                            if (!ds.FileExists)
                            {
                                if (ds.Connect(ds.SourceDb, ExportForm.StaticLookAndFeel))
                                {
                                    if (ds.InputGardeLioReader != null)
                                    {
                                        // GetMasterDataSource scans the sources added so far, this
                                        // one included, against their stored flags. The reader
                                        // gets MasterDataSourceId when no flagged row is found and
                                        // NonMasterDataSourceId otherwise.
                                        if (GetMasterDataSource() == null)
                                        {
                                            ds.InputGardeLioReader.DataSourceId = MasterDataSourceId;
                                        }
                                        else
                                        {
                                            ds.InputGardeLioReader.DataSourceId = NonMasterDataSourceId;
                                        }
                                    }
                                }
                                else
                                {
                                    XtraMessageBox.Show("Cannot load project.");
                                    return false;
                                }
                            }
                            // Runs for every source that is not yet loaded, whether or not it
                            // needed a connection first.
                            ds.LoadData();
                        }
                        
                        // Format settings are applied after the data has been loaded. The base
                        // fields and the source-level mappers each come from their own nested
                        // table.
                        ds.DataFormatter.FieldFormatMappersList.FromTable(
                            (DataTable)row[DataSourceFieldNames.BaseFieldsFormatSettings]);
                        ds.FieldFormatMappersList.FromTable(
                            (DataTable)row[DataSourceFieldNames.FormatSettings]);
                        // A file without this column skips the calculated fields.
                        if (row.Table.Columns.Contains(DataSourceFieldNames.CaclulatedFieldsManager))
                        {
                            ds.DataFormatter.CalculatedFieldsManager.FromTable(
                                (DataTable)row[DataSourceFieldNames.CaclulatedFieldsManager]);
                        }
                    }
                }

                if (loadData)
                {
                    // Project-level formats are restored only once every source exists. The output
                    // mapper is refreshed both before and after each source's formatter and output
                    // column settings are refreshed from row i2.
                    FieldFormatMappersList.FromTable(
                        (DataTable)StorageTable.Rows[0][StorageFieldNames.FormatSettings]);
                    FormatOutputFieldsMapper.Refresh();
                    for (int i2 = 0; i2 < DataSourceCount; i2++)
                    {
                        this[i2].DataFormatter.Refresh(true);
                        this[i2].DataFormatter.OutputFieldsList.RefreshColumnsSettings(
                            (DataTable)DataSetsTable.Rows[i2][DataSourceFieldNames.OutputFieldsFormatSettings], null);
                    }
                    FormatOutputFieldsMapper.Refresh();
                }

                // Name and FileName are updated only after the whole load succeeded.
                setName(fileName);
                Saved = true;
                loaded = true;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(
                    "Problem: " + ex.Message);
            }


           return loaded;
        }

        /// <summary>
        /// Restores the saved output field mapping when the file holds one. Load does not call
        /// this; LoadDataSetsSettingsDependantOnVisualControls does, as its last step.
        /// </summary>
        public void LoadFormatMappings()
        {
            if (StorageTable.Rows[0][StorageFieldNames.FieldsMapper] != DBNull.Value)
            {
                FormatOutputFieldsMapper.RestoreSettings(
                    (DataTable)StorageTable.Rows[0][StorageFieldNames.FieldsMapper]);
            }
        }

        public void LoadDataSetsSettingsDependantOnVisualControls()
        {
            // Kept apart from Load: each source's grid filters are restored from row i, every
            // formatter is refreshed, and the output field mapping is restored last.
            refreshGridNames();

            for (int i = 0; i < DataSourceCount; i++)
            {
                this[i].GridFiltersStorage.FromTable((DataTable)DataSetsTable.Rows[i][DataSourceFieldNames.GridViewFilters]);
            }

            RefreshDataFormatters();
            LoadFormatMappings();
        }

        /// <summary>
        /// Restores the project filters for one grid name and does nothing when there is no
        /// settings row or no stored filters.
        /// </summary>
        public void LoadProjectGridFilter(string gridName)
        {
            if (StorageTable != null && StorageTable.Rows.Count > 0)
            {
                System.Object gridView = StorageTable.Rows[0][StorageFieldNames.GridViewFilters];
                if (gridView != DBNull.Value)
                {
                    GridFiltersStorage.FromTable((DataTable)gridView, gridName);
                }
            }
        }

        public void InitGridColumns()
        {
            // Each grid control is added to a Form that is never shown, so the control has a
            // parent. Its columns are then cleared and its data source replaced by a
            // VirtualListDynamic over the formatter.
            Form dummy = new Form();
            for (int i = 0; i < DataSourceCount; i++)
            {
                DMDataSource ds = this[i];
                dummy.Controls.Add(ds.DataFormatter.GridControl);

                ((ColumnView)ds.DataFormatter.GridView).Columns.Clear();
                
                ds.DataFormatter.GridControl.DataSource = new VirtualListDynamic(ds.DataFormatter);
            }
        }

        public void ReLoad()
        {
            // Round-trips the project through a GUID-named file in the temp folder, rebuilding
            // every source from its stored row and reloading its data.
            string fileName = Path.Combine(gardelio.App.Paths.Temp, Guid.NewGuid().ToString());
            string oldName = Name;
            Save(fileName);
            Load(fileName);
            // Name is restored afterwards, but FileName keeps the temp path that setName set
            // during Save and Load.
            Name = oldName;
            
        }
        /// <summary>
        /// Must be called after project has been saved!
        /// </summary>
        /// <param name="dataSource"></param>
        public void Add(DMDataSource dataSource)
        {
            // ToTable rebuilds every row, so the new source gets the last row.
            dataSources.Add(dataSource);
            ToTable();
            // The matcher is rebuilt only when this source's reader has DataSourceId 0.
            InitMIMatcherWihtDMDataSource(dataSource);
            Saved = false;
        }

        public void AddAndLoad(DMDataSource dataSource) 
        {
            dataSources.Add(dataSource);

            // Unlike Add, data is loaded before ToTable copies the source into its row, and the
            // output mapper is refreshed afterwards.
            if (!dataSource.Loaded)
            {
                dataSource.LoadData();
            }

            ToTable();

            InitMIMatcherWihtDMDataSource(dataSource);

            FormatOutputFieldsMapper.Refresh();

            Saved = false;
        }
        public void Remove(DMDataSource dataSource)
        {
            // A null argument skips removal but still refreshes the mapper and marks the project
            // unsaved. ToTable drops the removed source's row, so every later row moves up by one
            // index.
            if (dataSource != null)
            {
                dataSources.Remove(dataSource);
                ToTable();

            }

            FormatOutputFieldsMapper.Refresh();
            Saved = false;
           
        }

        public void SynchronizeWithDataSet()
        {
            // Runs only when the row count equals the source count, so the rows and sources can be
            // paired by index.
            if (DataSourceCount == DataSetsTable.Rows.Count)
            {
                for (int i = 0; i < DataSetsTable.Rows.Count; i++)
                {
                    DataRow row = DataSetsTable.Rows[i];
                    DMDataSource ds = this[i];

                    ReaderConfiguration configuration = ds.InputGardeLioReader.GetConfiguration();
                    // Rows that are not attached keep the id already in the configuration; the
                    // configuration is written back in either case.
                    if (row.RowState != DataRowState.Detached)
                    {
                        // Because the row was taken from Rows[i], this index equals i, so every
                        // attached source's reader gets its list position as its id.
                        configuration.DataSourceId = row.Table.Rows.IndexOf(row); ;
                        // This write raises ColumnChanged, but the handler only acts on
                        // MasterDataSet, so it does not re-enter this method.
                        row[DataSourceFieldNames.TableName] = configuration.TableName;
                        
                    }

                    ds.InputGardeLioReader.SetConfiguration(configuration);
                }
            }
        }

        public void ToTable() 
        {
            refreshGridNames();

            // Nothing is written when the storage table has no row or nested table.
            if (DataSetsTable != null)
            {
                DataSetsTable.Rows.Clear();
                // The project format settings are stored before the per-source rows are rebuilt.
                StorageTable.Rows[0][StorageFieldNames.FormatSettings] =
                                  FieldFormatMappersList.ToTable(); 
                for (int i = 0; i < dataSources.Count; i++)
                {
                    DMDataSource src = dataSources[i];

                    // Rows are added in list order, so row i matches dataSources[i].
                    DataRow row = DataSetsTable.NewRow();
                    DataSetsTable.Rows.Add(row);
                    // Each row is attached before CopyToDataRow fills it, so any value written
                    // there reaches DataSources_ColumnChanged with a valid row index.
                    src.CopyToDataRow(row);
                }
            }            

        }

        private void InitMIMatcherWihtDMDataSource(DMDataSource dataSource)
        {
            // Only a source whose reader carries MasterDataSourceId builds a new GalbeRelMatcher
            // from its tables and OutputStandardId, replacing any earlier matcher.
            if (dataSource.InputGardeLioReader.DataSourceId == MasterDataSourceId)
            {
                DataTable dataTable = dataSource.InputGardeLioReader.GetTables();
                this.miMatcher = new GalbeRelMatcher(dataTable, dataSource.OutputStandardId);
                // Pre-reads the table, then gets the matching categories, in that order.
                this.miMatcher.PreReadTable();
                this.miMatcher.GetMatchingCategories();
            }
        }

        private void initDataSource(DMDataSource dataSource)
        {
            // Opens the source's formatter for reading with an empty command before its columns
            // are mapped.
            dataSource.DataFormatter.ExecuteReader("", false);
            mapOrdinals(dataSource);
            // DataSourceId reports this value until the next source is opened.
            currentDataSourceId = CurrentDataSourceIndex;
        }

        /// <summary>
        /// Fills mappedOrdinals so that Value(i) reads master output column i from this source. A
        /// master source must exist, because its output field list is dereferenced first.
        /// </summary>
        private void mapOrdinals(DMDataSource dataSource)
        {
            Fields masterDataSourceFields = GetMasterDataSource().DataFormatter.OutputFieldsList;
            mappedOrdinals = new int[masterDataSourceFields.RecordCount];
            int dsIndex = dataSources.IndexOf(dataSource);
            //if master data source
            if ((bool)DataSetsTable.Rows[dsIndex][DataSourceFieldNames.MasterDataSet])
            {
                // The master maps onto itself: with 3 master output fields the array is {0,1,2}.
                for (int i = 0; i < mappedOrdinals.Length; i++)
                {
                    mappedOrdinals[i] = i;
                }

                return;
            }

            // Replaces the array allocated above, so for other sources the length comes from
            // GetMappedOrdinals.
            mappedOrdinals = dataSource.DataFormatter.OutputFieldsList.GetMappedOrdinals(masterDataSourceFields);
        }

        /// <summary>
        /// Lays out the cross-column record as the master's primary key fields, then 'Original
        /// Column Name' and 'Common Match'. With no master the layout stays empty.
        /// </summary>
        private void mapForCrossColumnMatch()
        {
            DMDataSource masterDataSource = GetMasterDataSource();

            // A new Fields instance on every call, so repeated ExecuteReader calls do not pile up
            // fields.
            crossColumnMatchFields = new Fields();

            if (masterDataSource != null)
            {
                pkCount = masterDataSource.DataFormatter.OutputFieldsList.PrimaryKeyFields.Count;

                //Add pk fields
                for (int i = 0; i < pkCount; i++)
                {
                    Field pkField = masterDataSource.DataFormatter.OutputFieldsList.PrimaryKeyFields[i];
                    crossColumnMatchFields.Add(pkField);
                }

                //Add count of selected fields
                totalCrosColumnsSelectedColumns = masterDataSource.DataFormatter.OutputFieldsList.SelectedFields.Count;
                // Selected fields are recorded by their master ordinal in selection order.
                mappedSelectedFields = new int[totalCrosColumnsSelectedColumns];
                for (int i = 0; i < masterDataSource.DataFormatter.OutputFieldsList.SelectedFields.Count; i++)
                {
                    Field selField = masterDataSource.DataFormatter.OutputFieldsList.SelectedFields[i];
                    mappedSelectedFields[i] = selField.Ordinal;
                }


                //orgColumnName
                Field originalColumnNameField = new Field();
                originalColumnNameField.Name = "Original Column Name";
                originalColumnNameField.SelectedInActiveDefinition = false;
                originalColumnNameField.ToTransfer = true;
                // Ordinals of the two added fields are taken from the count before each Add; with
                // 2 key fields they get ordinals 2 and 3.
                originalColumnNameField.Ordinal = crossColumnMatchFields.RecordCount;
                originalColumnNameField.Type = typeof(string);
                originalColumnNameField.Fuzzy = true;
                crossColumnMatchFields.Add(originalColumnNameField);

                //commonValue
                Field commonMatchField = new Field();
                commonMatchField.Name = "Common Match";
                // Only 'Common Match' is selected in the active definition. The column name field
                // is marked ToTransfer but is not selected.
                commonMatchField.SelectedInActiveDefinition = true;
                commonMatchField.Ordinal = crossColumnMatchFields.RecordCount;
                commonMatchField.Type = typeof(string);
                commonMatchField.Fuzzy = true;
                crossColumnMatchFields.Add(commonMatchField);

                // Called once the layout is complete.
                crossColumnMatchFields.ExtractFieldsForRead(false);

            }
        }

        public bool AllDataSourcesExistOrChanged(DateTime lastRun)
        {
            // Returns true only when every non-DB2 source's file exists and every watched one is
            // neither in use nor written after lastRun, and at least one such watched source
            // exists.
            bool res = true;
            int watchingCount = 0;

            for (int i = 0; i < DataSourceCount; i++)
            {
                DMDataSource ds = this[i];
                ReaderConfiguration configuration = ds.InputGardeLioReader.GetConfiguration();

                // DB2 sources are skipped entirely and are not counted as watched.
                if (configuration.DataSourceTypeDescription != SourceDb.DB2.ToString())
                {

                    // File.Exists returns false for a null or empty path, so a non-DB2 source
                    // without a file name counts as missing.
                    if (!File.Exists(configuration.FileName))
                    {
                        res = false;
                        break;
                    }

                    if (ds.WatchInScheduler)
                    {
                        watchingCount++;
                        // A watched file reported as in use also gives false, whatever its write
                        // time.
                        if (!FileHelper.FileInUse(configuration.FileName))
                        {
                            if (File.GetLastWriteTime(configuration.FileName) > lastRun)
                            {
                                res = false;
                                break;
                            }
                        }
                        else
                        {
                            res = false;
                            break;
                        }
                    }
                }
            }
            // With no watched files the result is false. For example, two watched files with one
            // written after lastRun also give false.
            res = res && watchingCount > 0;

            return res;
        }


        public void RefreshDataFormatters()
        {
            for (int i = 0; i < DataSourceCount; i++)
            {
                // Sources without a formatter are skipped.
                if (this[i].DataFormatter != null)
                {
                    this[i].DataFormatter.Refresh();
                }
            }
        }

        public void SetDisabledAttributesForDataFormatters(List<string> disabledAttributeNames)
        {
            for (int i = 0; i < DataSourceCount; i++)
            {
                if (this[i].DataFormatter != null)
                {
                    // Every formatter gets the same list instance, not a copy.
                    this[i].DataFormatter.FieldsToRemove = disabledAttributeNames;
                }
            }
        }

        public void AutoType()
        {
            // The output mapper is trimmed to its first definition before any source is
            // auto-typed.
            FormatOutputFieldsMapper.LeaveOnlyNFirstDefinitions(1);
            for (int i = 0; i < DataSourceCount; i++)
            {
                DMDataSource ds = this[i];
                // Auto-types each source with true and then with false, and refreshes its
                // formatter afterwards.
                ds.AutoType(true);
                ds.AutoType(false);
                ds.DataFormatter.Refresh();
            }
        }

        public bool IsAnythingMapped()
        {
            bool anything = false;

            for (int i = 0; i < DataSourceCount; i++)
            {
                // Stops at the first source that has a mapping; with no sources the result is
                // false.
                anything = FormatOutputFieldsMapper.IsAnythingMapped(this[i]);
                if (anything)
                {
                    break;
                }
            }

            return anything;
        }

        public void AutoMap(double threshold)
        {
            // The same threshold is used for every source.
            for (int i = 0; i < DataSourceCount; i++)
            {
                FormatOutputFieldsMapper.AutoMapFields(this[i], threshold);
            }
        }

        public bool Contains(DMDataSource dataSource)
        {
            return dataSources.Contains(dataSource);
        }

        public bool CanUseMultiDataSourceMatch()
        {
            bool res = true;

            for (int i = 0; i < DataSourceCount; i++)
            {
                // Every source's input fields must contain both 'Data Source' and 'Source Id'. One
                // missing field in any source gives false, and a project with no sources gives
                // true.
                if (this[i].InputGardeLioReader.Fields.GetIndex(
                    "Data Source") < 0 ||
                    this[i].InputGardeLioReader.Fields.GetIndex(
                    "Source Id") < 0)
                {
                    
                    res = false;
                    break;
                }
            }

            return res;
        }

        private void DataSources_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Ignores events on an empty table.
            if (e.ProposedValue != null && e.Row.Table.Rows.Count > 0)
            {
                DataRow row = e.Row;
                // Rows not yet in the table have index -1 and are ignored.
                int rowIndex = e.Row.Table.Rows.IndexOf(row);
                if (rowIndex < 0)
                {
                    return;
                }
                string columnName = e.Column.ColumnName;

                // Keeps a single master row. Only a true value written to MasterDataSet triggers
                // the clean-up.
                if (columnName == DataSourceFieldNames.MasterDataSet.ToString()
                        && e.ProposedValue.GetType() == typeof(bool) && (bool)e.ProposedValue)
                {
                    //Only one master dataSource
                    foreach (DataRow r in e.Row.Table.Rows)
                    {
                        // Setting these rows to false re-enters this handler, but with a false
                        // proposed value, so the branch is skipped and there is no recursion.
                        if (r != row && r[columnName] != DBNull.Value && (bool)r[columnName])
                        {
                            r[columnName] = false;
                        }

                    }

                    // Reader ids and table names are re-synchronized after the master changes.
                    SynchronizeWithDataSet();
                }
                
            }
        }
        public void ExecuteReader(string cmdText, bool toDetermineFields)
        {
            
            // Setting the index also resets the cross-column position to -1. If no source is
            // marked ToMatch, the index stays 0 and no source is opened.
            CurrentDataSourceIndex = 0;

            for (int i = 0; i < DataSourceCount;i++)
            {
                // Only the first source marked ToMatch is opened here; ordinaryRead opens the
                // later ones as each source runs out.
                if (this[i].ToMatch)
                {
                    CurrentDataSourceIndex = i;
                    initDataSource(this[i]);
                    break;
                }
            }
            
            // The cross-column layout is always built from the master, whichever source is read
            // first.
            mapForCrossColumnMatch();
        }

        public void MarkFieldsForRead()
        {
            foreach (DMDataSource ds in dataSources)
            {
                 // Every source is marked, whether or not it is marked ToMatch.
                 ds.DataFormatter.MarkFieldsForRead();
            }
        }

        public bool Read()
        {
            bool res;

            // A CurrentDataSourceIndex of int.MaxValue ends reading immediately.
            if (CurrentDataSourceIndex == int.MaxValue)
            {
                res = false;
            }
            else
            {
                res = true;

            // In cross-column mode each record is returned once per selected column.
            if (CrossColumnMatch)
            {
                // With 3 selected columns, the first call moves the position from -1 to 0 and
                // reads record 1, the next two only move it to 1 and 2, and the fourth resets it
                // to 0 and reads record 2.
                if (currentCrosColumnsSelectedIndex < totalCrosColumnsSelectedColumns - 1)
                {
                    currentCrosColumnsSelectedIndex++;

                    // Only the step from -1 to 0 reads a record; the other steps reuse the current
                    // one.
                    if (currentCrosColumnsSelectedIndex == 0)
                    {
                        res = ordinaryRead();
                    }

                    return res;
                }
                else
                {
                    // After the last selected column, the position restarts at 0 and the
                    // ordinaryRead below fetches the next record.
                    currentCrosColumnsSelectedIndex = 0;
                }
            }

            res = ordinaryRead();

            }

            return res;
        }

        private bool ordinaryRead()
        {
            // Reads from the current source; when it runs out, the next source marked ToMatch is
            // searched for.
            bool res = dataSources[CurrentDataSourceIndex].DataFormatter.Read();

            if (!res)
            {
                bool saveFound = false;
                // Sources not marked ToMatch are skipped.
                for (int i = CurrentDataSourceIndex + 1; i < dataSources.Count; i++)
                {
                    if (this[i].ToMatch)
                    {
                        CurrentDataSourceIndex = i;
                        saveFound = true;
                        break;
                    }
                }

                // The setter has reset the cross-column position to -1, so the recursive Read
                // starts on the first record of the newly opened source. If that source is empty
                // too, the search moves on again. The result is false only when no later source is
                // marked ToMatch.
                if (saveFound)
                {
                    initDataSource(dataSources[CurrentDataSourceIndex]);
                    res = Read();
                }
            }

            return res;
        }

        public object Value(int columnIndex)
        {
            object obj = null; ;

            if (CrossColumnMatch)
            {
                // Columns below RecordCount-2 are the master key fields, read through their own
                // ordinals; column RecordCount-2 is the column name and the last column is the
                // value. For example, with 2 key fields, columns 0-1 are keys, 2 is the name and 3
                // is the value.
                if (columnIndex < crossColumnMatchFields.RecordCount - 2)
                {
                    int index = crossColumnMatchFields[columnIndex].Ordinal;
                    obj = dataSources[CurrentDataSourceIndex].DataFormatter.Value(mappedOrdinals[index]);
                }
                else if (columnIndex == (crossColumnMatchFields.RecordCount - 2))
                {
                    // The name comes from the current source's column that is mapped from the
                    // current selected master field.
                    int i = mappedSelectedFields[currentCrosColumnsSelectedIndex];
                    obj = dataSources[CurrentDataSourceIndex].DataFormatter.GetColumnName(mappedOrdinals[i]);
                }
                else
                {
                    // The last column returns that same column's value, so matching compares the
                    // values of different columns through one field.
                    int i = mappedSelectedFields[currentCrosColumnsSelectedIndex];
                    obj = dataSources[CurrentDataSourceIndex].DataFormatter.Value(mappedOrdinals[i]);
                }
            }
            else
            {
                // Plain mode: column i reads the source column mapped from master output column i.
                obj = dataSources[CurrentDataSourceIndex].DataFormatter.Value(mappedOrdinals[columnIndex]);
            }

            return obj;
        }

        public int FieldCount
        {
            get
            {
                // In plain mode the count is the length of mappedOrdinals, which is set when a
                // source is opened.
                if (CrossColumnMatch)
                {
                    return crossColumnMatchFields.RecordCount;
                }
                else
                {
                    return mappedOrdinals.Length;
                }
            }
        }

        public Fields Fields
        {
            get
            {
                Fields fl = null;

                // Outside cross-column mode the list returned is the master's output field list,
                // the same list mappedOrdinals is built against.
                if (CrossColumnMatch)
                {
                    fl = crossColumnMatchFields;
                }
                else
                {
                    if (fields == null)
                    fl = GetMasterDataSource().DataFormatter.OutputFieldsList;
                }

                return fl;
            }
        }

        public string TypeIdentification
        {
            get
            {
                return "Project reader";
            }
        }

        public int DataSourceId
        {
            get
            {
                // Holds the index of the source being read, as set by initDataSource.
                return currentDataSourceId;
            }

            set
            {
                //do nothing
            }
        }

        public string GetDataSourceName(int dataSourceId)
        {
            string dataSourceName = "no name";
            // The id is used as an index into the source list, so an id outside the range gives
            // 'no name'.
            if (this[dataSourceId] != null)
            {
                dataSourceName = this[dataSourceId].Name;
            }
            return dataSourceName;
        }

        public void Dispose()
        {
            // Any exception stops the rest of the clean-up without being reported.
            try
            {
                //Disposing DataSets and reader objects
                if (DataSetsTable != null)
                {
                    DataSetsTable.Clear();
                    DataSetsTable.Dispose();
                }
                // Each source is disposed and its slot set to null before the list itself is
                // cleared.
                for (int i = 0; i < DataSourceCount; i++)
                {
                    this[i].Dispose();
                    dataSources[i] = null;
                }
                //Disposing memory tables
                StorageTable.Clear();
                // DataSetsTable is read through the storage table, so it has to be disposed above,
                // before storageTable is set to null.
                StorageTable.Dispose();
                storageTable = null;

                dataSources.Clear();
                dataSources = null;
                // The grids are disposed last and the property is set to null.
                ProjectGrids.Dispose();
                ProjectGrids = null;
                
            }
            catch { }
        }
        
        #endregion

        public class StorageFieldNames
        {
            /// <summary>
            /// Column names of the settings table. createStorageTable, saveToStorageTable and Load
            /// all look values up by these strings, so changing one stops a value stored under the
            /// old name from being found.
            /// </summary>
            public static string Version
            {
                get
                {
                    return "Version";
                }
            }
            public static string FormatSettings
            {
                get
                {
                    return "FormatSettings";
                }
            }
            public static string CleaningSettings
            {
                get
                {
                    return "CleaningSettings";
                }
            }
            public static string Project
            {
                get
                {
                    return "Project";
                }
            }
            public static string FuzzyLevel
            {
                get
                {
                    return "FuzzyLevel";
                }
            }
            public static string FastCandidateLevel
            {
                get
                {
                    return "FastCandidateLevel";
                }
            }

            public static string ExcludeRecordsWhereAnyFieldHasMatchScoreZero
            {
                get
                {
                    return "ExcludeRecordsWhereAnyFieldHasMatchScoreZero";
                }
            }


            public static string FindDuplicatesWithinDifferentTablesOnly
            {
                get
                {
                    return "FindDuplicatesWithinDifferentTablesOnly";
                }
            }
            public static string DeleteDuplicates
            {
                get
                {
                    return "DeleteDuplicates";
                }
            }

            public static string DeleteAllDuplicatesWithinTables
            {
                get
                {
                    return "DeleteAllDuplicatesWithinTables";
                }
            }
            public static string DeleteSelected
            {
                get
                {
                    return "DeleteSelected";
                }
            }

            public static string MergeResults
            {
                get
                {
                    return "MergeResults";
                }
            }

            public static string MergeMasterRecordOnly
            {
                get
                {
                    return "MergeMasterRecordOnly";
                }
            }

            public static string SelectAllExceptMaster
            {
                get
                {
                    return "SelectAllExceptMaster";
                }
            }

            public static string OverwriteAllNonMasterDataWithMasterData
            {
                get
                {
                    return "OverwriteAllNonMasterDataWithMasterData";
                }
            }

            public static string GridViewFilters
            {
                get
                {
                    return "GridViewFilters";
                }
            }

            public static string FieldsMapper
            {
                get
                {
                    return "FieldsMapper";
                }
            }

            public static string MatchTaxonomy
            {
                get
                {
                    return "MatchTaxonomy";
                }
            }

            public static string UseResultProcessor
            {
                get
                {
                    return "UseResultProcessor";
                }
            }

            public static string AddCommentsWhenMerge
            {
                get
                {
                    return "AddCommentsWhenMerge";
                }
            }

            public static string AddFieldNamesToCommentWhenMerge
            {
                get
                {
                    return "AddFieldNamesToCommentWhenMerge";
                }
            }
            public static string MergePrioritiesRestrictToMasterDataSource
            {
                get
                {
                    return "MergePrioritiesRestrictToMasterDataSource";
                }
            }

            public static string FinalExportSettings
            {
                get
                {
                    return "FinalExportSettings";
                }
            }
        }

        public class FormatMapperNames
        {
            /// <summary>
            /// ProjectFormatMapper names the project-level mapper that the constructor adds at
            /// index 0.
            /// </summary>
            public static string ProjectFormatMapper { get { return "project"; } }
            public static string DataSourceFormatMapper { get { return "data source"; } }
        }

        public class DataSourceFieldNames
        {
            /// <summary>
            /// Column names of the per-source table built by CreateDataSetsTable. The
            /// CaclulatedFieldsManager name is spelled exactly as Load checks it with
            /// Columns.Contains.
            /// </summary>
            public static string DataSourceType
            {
                get
                {
                    return "DataSourceType";
                }
            }
            public static string ColumnsSettings
            {
                get
                {
                    return "ColumnsSettings";
                }
            }
            public static string SelectCmd
            {
                get
                {
                    return "SelectCmd";
                }
            }
            public static string TableName
            {
                get
                {
                    return "TableName";
                }
            }
            public static string FileName
            {
                get
                {
                    return "FileName";
                }
            }
            public static string SchemaName
            {
                get
                {
                    return "SchemaName";
                }
            }
            public static string ConfigurationString
            {
                get
                {
                    return "ConfigurationString";
                }
            }
            public static string MasterDataSet
            {
                get
                {
                    return "MasterDataSet";
                }
            }
            public static string FormatSettings
            {
                get
                {
                    return "FormatSettings";
                }
            }
            public static string CleaningSettings
            {
                get
                {
                    return "CleaningSettings";
                }
            }
            public static string FieldsCleaningSettings
            {
                get
                {
                    return "FieldsCleaningSettings";
                }
            }
            public static string BaseFieldsFormatSettings
            {
                get
                {
                    return "BaseFieldsFormatSettings";
                }
            }
            public static string OutputFieldsFormatSettings
            {
                get
                {
                    return "OutputFieldsFormatSettings";
                }
            }

            public static string ToMatch
            {
                get
                {
                    return "ToMatch";
                }
            }
            
            public static string WatchInScheduler
            {
                get
                {
                    return "WatchInScheduler";
                }
            }
            public static string GridViewFilters
            {
                get
                {
                    return "GridViewFilters";
                }
            }
            public static string CaclulatedFieldsManager
            {
                get
                {
                    return "CaclulatedFieldsManager";
                }
            }
        }



    }
}
