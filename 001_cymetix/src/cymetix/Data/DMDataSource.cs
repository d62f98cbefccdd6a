/*
 * Represents one input source of a project: it chooses and configures an IGardeLioReader, reads
 * the chosen table into a DataContainer, and binds that container to the formatter's grid. Connect
 * calls the static GetReader, which shows the dialog for the requested SourceDb and returns a
 * configured reader, or null on cancel. SelectTableAndEditSql then lets the user pick a table or
 * enter custom SQL, registers the source in the project and calls LoadData. LoadData rebuilds the
 * reader from a DataRow snapshot (CopyToDataRow, then CreateReaderFromDataRow) before reading.
 * DataFormatter must be assigned before LoadData, AutoType or Dispose run, and the two static
 * save-dialog flags are shared by every instance and reset by each GetReader call.
 */
namespace cymetix.Data
{
    using BrivoRia.Core.Entities.Data;
    using DataMatch;
    using DevExpress.LookAndFeel;
    using DevExpress.XtraEditors;
    using ProductMatch.Common.UI;
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    public class DMDataSource : IDisposable
    {
        /// <summary>
        /// Taken from the project in the constructor and handed to the DataContainer in LoadData,
        /// so it must be set before loading to take effect on that load.
        /// </summary>
        public DataMatch.Project.OnLoadProgressDelegate OnLoadProgress;
        private readonly DataMatch.Project project;

        /// <summary>
        /// Read only by saveFile for SaveFileDialog.OverwritePrompt. GetReader resets it to true on
        /// every call and some source cases then set it to false before selectFile runs.
        /// </summary>
        private static bool saveFileOverwritePrompt;

        /// <summary>
        /// Read only by saveFile for SaveFileDialog.CheckFileExists. GetReader resets it to false
        /// on every call.
        /// </summary>
        private static bool saveCheckFileExists;
        private cymetix.Data.Format.DataFormatter dataFormatter;
        private cymetix.Data.Format.FieldFormatMappersList fieldFormatMappersList;
        /// <summary>
        /// Stays null until LoadData builds it; Loaded reports whether that has happened, and
        /// Dispose sets it back to null.
        /// </summary>
        private DataContainer inputData;
        private string name;
        private string shortDescription;
        private string outputName;
        private GridFiltersStorage gridFiltersStorage = new GridFiltersStorage();
        /// <summary>
        /// Defaults to true; the setter marks the project unsaved only when the value actually
        /// changes.
        /// </summary>
        private bool watchInScheduler = true;

        private System.Guid outputStandardId = System.Guid.Empty;
        /// <summary>
        /// Defaults to true; written to the DataRow by CopyToDataRow together with
        /// WatchInScheduler.
        /// </summary>
        private bool toMatch = true;

        public DMDataSource(DataMatch.Project project)
        {
            this.project = project;
            // With a null project, no mappers list is created and OnLoadProgress stays null, so
            // FieldFormatMappersList returns null and Dispose cannot clear it.
            if (project != null)
            {
                this.fieldFormatMappersList = new cymetix.Data.Format.FieldFormatMappersList(this.project,
                    this.DataFormatter, this.getInputData, this.project.FieldFormatMappersList);
                // The list starts with exactly one entry, the data source format mapper, added
                // after the list is bound to the project's own mapper list and the getInputData
                // callback.
                this.fieldFormatMappersList.Add(new cymetix.Data.Format.FieldFormatMapper(this.project,
                    DataMatch.Project.FormatMapperNames.DataSourceFormatMapper, true));
                this.OnLoadProgress = project.OnLoadProgress;
            }
        }

        public DataMatch.Project Project
        {
            get
            {
                return this.project;
            }
        }

        public DataContainer InputData
        {
            get
            {
                return this.inputData;
            }
        }

        public cymetix.Data.Format.DataFormatter DataFormatter
        {
            get
            {
                return this.dataFormatter;
            }
            set
            {
                this.dataFormatter = value;
            }
        }

        public bool Loaded
        {
            get
            {
                return this.inputData != null;
            }
        }

        public IGardeLioReader InputGardeLioReader { get; set; }

        public string Name
        {
            get
            {
                // The stored name may be a full path. The file part is returned only while that
                // path exists on disk, e.g. an existing "C:\in\people.csv" yields "people.csv",
                // and any other value is returned unchanged. The disk is checked on every read.
                string tableName = this.name;
                if (File.Exists(tableName))
                {
                    tableName = Path.GetFileName(tableName);
                }

                return tableName;
            }

            set
            {
                this.name = value;
            }
        }

        public float FuzzyLevel { get; set; }

        public cymetix.Data.Format.FieldFormatMappersList FieldFormatMappersList
        {
            get
            {
                return this.fieldFormatMappersList;
            }
        }

        public bool ToMatch
        {
            get
            {
                return this.toMatch;
            }

            set
            {
                // Comparing first keeps an unchanged assignment from marking the project unsaved;
                // a real change needs a non-null Project.
                if (this.toMatch != value)
                {
                    this.toMatch = value;
                    Project.Saved = false;
                }
            }
        }

        public bool WatchInScheduler
        {
            get
            {
                return this.watchInScheduler;
            }

            set
            {
                // Same rule as ToMatch: only a real change clears Project.Saved, and that path
                // needs a non-null Project.
                if (this.watchInScheduler != value)
                {
                    this.watchInScheduler = value;
                    Project.Saved = false;
                }
            }
        }

        public GridFiltersStorage GridFiltersStorage
        {
            get
            {
                return this.gridFiltersStorage;
            }

            set
            {
                this.gridFiltersStorage = value;
            }
        }

        public SourceDb SourceDb
        {
            get
            {
                // Derived on each read from the reader configuration's type description string, so
                // a reader must already be assigned.
                return IReaderHelper.GetDbTypeFromTypeIdentification(this.InputGardeLioReader.GetConfiguration().DataSourceTypeDescription);
            }
        }

        public bool FileExists
        {
            get
            {
                // Server-based sources (SqlServer, Mysql, DB2, Odbc, OleUniversal) report true
                // without any check. Every other source type reports whether its configured
                // FileName exists on disk.
                bool fileExists = true;
                ReaderConfiguration readerConfiguration = this.InputGardeLioReader.GetConfiguration();
                if (readerConfiguration.DataSourceTypeDescription != SourceDb.SqlServer.ToString())
                {
                    if (readerConfiguration.DataSourceTypeDescription != SourceDb.Mysql.ToString())
                    {
                        if (readerConfiguration.DataSourceTypeDescription != SourceDb.DB2.ToString())
                        {
                            if (readerConfiguration.DataSourceTypeDescription != SourceDb.Odbc.ToString())
                            {
                                if (readerConfiguration.DataSourceTypeDescription != SourceDb.OleUniversal.ToString())
                                {
                                    fileExists = File.Exists(readerConfiguration.FileName);
                                }
                            }
                        }
                    }
                }

                return fileExists;
            }
        }

        public bool AutoTypeAfterLoading { get; set; }

        public string ShortDescription
        {
            get
            {
                return this.shortDescription;
            }

            set
            {
                this.shortDescription = value;
            }
        }

        public string OutputName
        {
            get
            {
                return this.outputName;
            }

            set
            {
                this.outputName = value;
            }
        }

        public Guid OutputStandardId
        {
            get
            {
                return this.outputStandardId;
            }

            set
            {
                this.outputStandardId = value;
            }
        }

        /// <summary>
        /// Callback given to the mappers list in the constructor; it always yields an empty array.
        /// </summary>
        private XtraGridHelper.IContainer2CoordsMapper[] getInputData()
        {
            return new XtraGridHelper.IContainer2CoordsMapper[] { };
        }

        public void CreateNewEmptyReaderFromExistingOne()
        {
            // NewRow only creates a row with the table's schema; the row is not added to
            // DataSetsTable, so the project table is left unchanged.
            DataRow row = this.Project.DataSetsTable.NewRow();
            this.CopyToDataRow(row);
            // The id is captured before the reader is replaced, because CreateReaderFromDataRow
            // builds a fresh reader that has to receive the same id.
            int dataSourceId = this.InputGardeLioReader.DataSourceId;
            // The old reader is disconnected before it is dropped, and the new one is rebuilt from
            // the snapshot with the same type and configuration. A reader must be assigned here,
            // even though CopyToDataRow tolerates null.
            this.InputGardeLioReader.Disconnect();
            this.CreateReaderFromDataRow(row, dataSourceId);
        }

        public void CopyToDataRow(DataRow row)
        {
            // With no reader nothing is written and the row keeps its default values.
            if (this.InputGardeLioReader != null)
            {
                ReaderConfiguration configuration = this.InputGardeLioReader.GetConfiguration();
                configuration.WriteToDataRow(row);
                row[DataMatch.Project.DataSourceFieldNames.FormatSettings] =
                    this.FieldFormatMappersList.ToTable();
                // The base-field and output-field settings belong to the formatter, so they are
                // written only when one is assigned.
                if (this.DataFormatter != null)
                {
                    row[DataMatch.Project.DataSourceFieldNames.BaseFieldsFormatSettings] =
                        this.DataFormatter.FieldFormatMappersList.ToTable();
                    row[DataMatch.Project.DataSourceFieldNames.OutputFieldsFormatSettings] =
                        this.DataFormatter.OutputFieldsList.SaveColumnsSettings();
                }

                row[DataMatch.Project.DataSourceFieldNames.ToMatch] = this.ToMatch;
                row[DataMatch.Project.DataSourceFieldNames.WatchInScheduler] = this.WatchInScheduler;
                row[DataMatch.Project.DataSourceFieldNames.GridViewFilters] =
                    this.GridFiltersStorage.ToTable();
                // The calculated-fields column is optional in the table schema; it is filled only
                // when the column exists and a formatter is present.
                if (row.Table.Columns.Contains(DataMatch.Project.DataSourceFieldNames.CaclulatedFieldsManager)
                    && this.DataFormatter != null)
                {
                    row[DataMatch.Project.DataSourceFieldNames.CaclulatedFieldsManager] =
                        this.DataFormatter.CalculatedFieldsManager.SaveToTable();
                }
            }
        }

        public void CreateReaderFromDataRow(DataRow row, int dataSourceId)
        {
            if (row != null)
            {
                // The DataSourceType column must hold a string; it must equal one of the SourceDb
                // names to pick a new reader.
                string sourceDbString = (string)row[DataMatch.Project.DataSourceFieldNames.DataSourceType];

                // Each match replaces InputGardeLioReader with a new unconfigured reader of that
                // type. If the string matches none, the current reader, if any, is kept and still
                // receives this row's configuration below.
                if (sourceDbString == SourceDb.SqlServer.ToString())
                {
                    this.InputGardeLioReader = new SqlDbHelper();
                }
                else if (sourceDbString == SourceDb.Mysql.ToString())
                {
                    this.InputGardeLioReader = new MysqlDbHelper();
                }
                else if (sourceDbString == SourceDb.DB2.ToString())
                {
                    this.InputGardeLioReader = new Db2Helper();
                }
                else if (sourceDbString == SourceDb.Access.ToString())
                {
                    this.InputGardeLioReader = new Access();
                }
                else if (sourceDbString == SourceDb.Access2007.ToString())
                {
                    this.InputGardeLioReader = new Access2007();
                }
                else if (sourceDbString == SourceDb.DBase.ToString())
                {
                    this.InputGardeLioReader = new DBase();
                }
                else if (sourceDbString == SourceDb.Excel.ToString())
                {
                    this.InputGardeLioReader = new Excel();
                }
                else if (sourceDbString == SourceDb.Excel2007.ToString())
                {
                    this.InputGardeLioReader = new Excel2007();
                }
                else if (sourceDbString == SourceDb.CSV.ToString())
                {
                    this.InputGardeLioReader = new Text();
                }
                else if (sourceDbString == SourceDb.FixedWidthTextFile.ToString())
                {
                    this.InputGardeLioReader = new cymetix.Data.FixedWidth.FixedWidthFile();
                }
                else if (sourceDbString == SourceDb.Odbc.ToString())
                {
                    this.InputGardeLioReader = new OdbcHelper();
                }
                else if (sourceDbString == SourceDb.OleUniversal.ToString())
                {
                    this.InputGardeLioReader = new OleUniversal();
                }

                if (this.InputGardeLioReader != null)
                {
                    // Configuration comes first, then the id, then the name from the configured
                    // table, and MarkFieldsForRead runs last, once the reader knows its table.
                    this.InputGardeLioReader.SetConfiguration(new ReaderConfiguration(row));
                    this.InputGardeLioReader.DataSourceId = dataSourceId;
                    ReaderConfiguration readerConfiguration = this.InputGardeLioReader.GetConfiguration();
                    // Written to the field directly; the Name getter still shortens it to a file
                    // name when it is an existing path.
                    this.name = readerConfiguration.TableName;
                    this.InputGardeLioReader.MarkFieldsForRead();
                }
            }
        }

        public bool Connect(
            SourceDb sourceDbType,
            string fileName,
            UserLookAndFeel lookAndFeel)
        {
            // save is false, so file sources go through the open path. fileName is passed by ref
            // and may be rewritten, e.g. to the chosen path or to a name without extension. On
            // cancel the current reader is kept and the null reader makes SelectTableAndEditSql
            // return false.
            IGardeLioReader reader = DMDataSource.GetReader(this.InputGardeLioReader, sourceDbType, ref fileName, lookAndFeel, false);
            if (reader != null)
            {
                this.InputGardeLioReader = reader;
            }

            return this.SelectTableAndEditSql(reader, fileName);
        }

        public bool SelectTableAndEditSql(IGardeLioReader iGardeLioReader, string fileName)
        {
            bool result = false;
            PopupInfoForm popupInfoForm = null;
            try
            {
                // Cleared first so a cancelled or failed selection never leaves an earlier
                // auto-type choice in force for LoadData.
                this.AutoTypeAfterLoading = false;

                if (iGardeLioReader != null)
                {
                    // A non-null table list means the user has to choose an object; null means the
                    // reader reads fileName directly as its table.
                    DataTable tables = iGardeLioReader.GetTables();
                    if (tables != null)
                    {
                        // Tells the selector whether the reader is a DbHelper-based database
                        // connection.
                        bool isDatabase = iGardeLioReader is DbHelper;
                        DataMatch.Connectors.ObjectSelector selectTable = new DataMatch.Connectors.ObjectSelector(
                            iGardeLioReader,
                            tables,
                            isDatabase);
                        bool OK = false;
                        // The dialog is shown again until a load succeeds or the user cancels. A
                        // custom SQL error keeps OK false, so the user can correct the statement.
                        while (!OK)
                        {
                            if (selectTable.ShowDialog() == DialogResult.OK)
                            {
                                popupInfoForm = new PopupInfoForm();
                                popupInfoForm.MessageText = "Initializing table...";
                                popupInfoForm.Show();
                                // Lets the popup paint before the blocking read starts on the UI
                                // thread.
                                Application.DoEvents();

                                this.AutoTypeAfterLoading = selectTable.AutoTypeAfterLoading;
                                Cursor oldCursor = Cursor.Current;
                                Cursor.Current = Cursors.WaitCursor;
                                if (selectTable.IsCustomSql)
                                {
                                    try
                                    {
                                        // Custom SQL is executed as given; schema and table name
                                        // in the configuration stay unchanged.
                                        iGardeLioReader.ExecuteReader(selectTable.SelectCmd, true);
                                        OK = true;
                                    }
                                    catch (Exception exception)
                                    {
                                        popupInfoForm.Close();
                                        popupInfoForm.Dispose();

                                        XtraMessageBox.Show("Problem:\r\n\r\n" + exception.Message);
                                        // Stays false: the lines after this block set result from
                                        // OK, and the user is shown the dialog again.
                                        result = false;
                                    }
                                }
                                else
                                {
                                    ReaderConfiguration configuration = iGardeLioReader.GetConfiguration();
                                    // The chosen schema and object are written back into the
                                    // reader's configuration before ReadTable, which reads using
                                    // that configuration.
                                    configuration.SchemaName = selectTable.SchemaName;
                                    configuration.TableName = selectTable.ObjectName;
                                    iGardeLioReader.SetConfiguration(configuration);
                                    iGardeLioReader.ReadTable(configuration, true);
                                    iGardeLioReader.Disconnect();
                                    OK = true;
                                }

                                popupInfoForm.Close();
                                popupInfoForm.Dispose();

                                Cursor.Current = oldCursor;
                                result = OK;
                            }
                            else
                            {
                                // Cancel ends the loop without changing result, which therefore
                                // stays false.
                                OK = true;
                            }
                        }
                    }
                    else
                    {
                        ReaderConfiguration configuration = iGardeLioReader.GetConfiguration();
                        configuration.SchemaName = "";
                        // fileName is used as the table name, e.g. "customers" after GetReader
                        // stripped the extension from a DBase path.
                        configuration.TableName = fileName;
                        iGardeLioReader.SetConfiguration(configuration);
                        iGardeLioReader.ReadTable(configuration, true);
                        result = true;
                    }
                }

                if (result && this.Project != null)
                {
                    // A source already in the project keeps its id and is only reloaded; a new one
                    // gets its id from Project.DataSourceCount, read before Add.
                    if (!this.Project.Contains(this))
                    {
                        this.InputGardeLioReader.DataSourceId = this.Project.DataSourceCount;
                        this.Project.Add(this);
                    }

                    // LoadData runs for both new and existing sources, and any exception it throws
                    // reaches the catch below.
                    this.LoadData();
                }
            }
            catch (Exception exception)
            {
                if (popupInfoForm != null && !popupInfoForm.IsDisposed)
                {
                    popupInfoForm.Close();
                    popupInfoForm.Dispose();
                }

                string message = "Problem:\r\n\r\n" + exception.Message;

                // A 64-bit process whose error names the ACE OLE DB provider as not registered
                // gets a dedicated dialog instead of the generic message box.
                if (cymetix.Environment._3264bitTest.Is64Bit() &&
                    message.Contains("Microsoft.ACE.OLEDB") &&
                    message.Contains("provider is not registered"))
                {
                    // Access 64 bit drivers are not installed
                    Access64bitMessages access64bitMessages = new Access64bitMessages();
                    access64bitMessages.ShowDialog();
                }
                else
                {
                    XtraMessageBox.Show(message);
                }

                // Any exception makes the method report failure, even if the source was already
                // added to the project.
                result = false;
            }

            return result;
        }

        public bool Connect(
            SourceDb sourceDbType,
            UserLookAndFeel lookAndFeel)
        {
            // An empty fileName makes selectFile open its dialog for file sources, unless
            // GetReader takes the name from an existing reader.
            return this.Connect(sourceDbType, "", lookAndFeel);
        }

        public static bool openFile(SourceDb sourceDb, string filter, string description, ref string fileName)
        {
            bool fileSelected = false;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Builds the dialog filter from both texts, e.g. "DBase files" and "*.dbf" give "DBase
            // files (*.dbf)|*.dbf".
            openFileDialog.Filter = description + " (" + filter + ")|" + filter;
            // The start folder is remembered per source type under the Data kind, and updated
            // below only after the user confirms.
            openFileDialog.InitialDirectory = gardelio.App.Paths.GetLastVisitedPath(
                gardelio.App.Paths.VisitedPathKind.Data,
                sourceDb);
            openFileDialog.Multiselect = false;
            // A non-empty name preselects that file. On cancel fileName is left unchanged and
            // false is returned.
            if (fileName != "")
            {
                openFileDialog.FileName = fileName;
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Application.DoEvents();
                fileName = openFileDialog.FileName;

                gardelio.App.Paths.SetLastVisitedPath(
                    Path.GetDirectoryName(fileName),
                    gardelio.App.Paths.VisitedPathKind.Data,
                    sourceDb);
                fileSelected = true;
            }

            return fileSelected;
        }

        public static bool saveFile(string filter, string description, ref string fileName)
        {
            bool fileSelected = false;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = description + " (" + filter + ")|" + filter;
            // The export start folder is always stored under SourceDb.Access, whatever format is
            // being saved.
            saveFileDialog.InitialDirectory = gardelio.App.Paths.GetLastVisitedPath(
                gardelio.App.Paths.VisitedPathKind.Export,
                SourceDb.Access);
            // Both flags come from the static fields that GetReader sets just before calling
            // selectFile.
            saveFileDialog.OverwritePrompt = saveFileOverwritePrompt;
            saveFileDialog.CheckFileExists = saveCheckFileExists;
            saveFileDialog.FileName = fileName;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                fileName = saveFileDialog.FileName;

                gardelio.App.Paths.SetLastVisitedPath(
                    Path.GetDirectoryName(fileName),
                    gardelio.App.Paths.VisitedPathKind.Export,
                    SourceDb.Access);
                fileSelected = true;
            }

            return fileSelected;
        }

        public static bool selectFile(SourceDb sourceDb, string filter, string description, ref string fileName, bool save)
        {
            // Saving always shows the save dialog, even when the file already exists.
            if (save)
            {
                return saveFile(filter, description, ref fileName);
            }
            else
            {
                bool result = true;
                // When opening, an existing fileName is accepted without a dialog and the method
                // returns true; only an empty or missing name prompts the user.
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                {
                    result = openFile(sourceDb, filter, description, ref fileName);
                }

                return result;
            }
        }

        public static IGardeLioReader GetReader(IGardeLioReader existingGardeLioReader, SourceDb sourceDb, ref string fileName, UserLookAndFeel lookAndFeel, bool save)
        {
            IGardeLioReader iGardeLioReader = null;

            // An existing reader's FileName overrides whatever the caller passed, so the dialogs
            // below start from the current file.
            if (existingGardeLioReader != null)
            {
                fileName = existingGardeLioReader.FileName;
            }

            // Defaults for every call; the Excel2007, Access and Access2007 cases switch the
            // overwrite prompt off before selecting a file.
            saveFileOverwritePrompt = true;
            saveCheckFileExists = false;
            // Database sources always get a new reader built from the dialog's connection string,
            // while file sources reuse an existing reader by updating only its FileName. Any
            // cancelled dialog returns null.
            switch (sourceDb)
            {
                case SourceDb.SqlServer:
                    DataMatch.Connectors.MsSqlConnectXtraForm msSqlConnectXtraForm =
                        new DataMatch.Connectors.MsSqlConnectXtraForm();
                    msSqlConnectXtraForm.LookAndFeel.Assign(lookAndFeel);
                    if (msSqlConnectXtraForm.ShowDialog() == DialogResult.OK)
                    {
                        iGardeLioReader = new SqlDbHelper(msSqlConnectXtraForm.ConnectionString);
                        var configuration = iGardeLioReader.GetConfiguration();
                        // The schema depends on the server type: "dbo" here, the connecting user
                        // name for DB2, and empty for MySQL and ODBC. fileName becomes the initial
                        // table name.
                        configuration.SchemaName = "dbo";
                        configuration.TableName = fileName;
                        iGardeLioReader.SetConfiguration(configuration);
                    }

                    break;
                case SourceDb.Mysql:
                    DataMatch.Connectors.MySqlConnectorForm mySqlConnectorForm = new DataMatch.Connectors.MySqlConnectorForm();
                    mySqlConnectorForm.LookAndFeel.Assign(lookAndFeel);
                    if (mySqlConnectorForm.ShowDialog() == DialogResult.OK)
                    {
                        iGardeLioReader = new MysqlDbHelper(mySqlConnectorForm.ConnectionString);
                        var configuration = iGardeLioReader.GetConfiguration();
                        configuration.SchemaName = "";
                        configuration.TableName = fileName;
                        iGardeLioReader.SetConfiguration(configuration);
                    }

                    break;
                case SourceDb.DB2:
                    DataMatch.Connectors.Db2ConnectorForm db2ConnectorForm = new DataMatch.Connectors.Db2ConnectorForm();
                    db2ConnectorForm.LookAndFeel.Assign(lookAndFeel);
                    if (db2ConnectorForm.ShowDialog() == DialogResult.OK)
                    {
                        iGardeLioReader = new Db2Helper(db2ConnectorForm.ConnectionString);
                        var configuration = iGardeLioReader.GetConfiguration();
                        configuration.SchemaName = db2ConnectorForm.UserName;
                        configuration.TableName = fileName;
                        iGardeLioReader.SetConfiguration(configuration);
                    }

                    break;
                case SourceDb.Odbc:
                    DataMatch.Connectors.OdbcVisualConnectionStringBuilder odbcVisualConnectionStringBuilder =
                        new DataMatch.Connectors.OdbcVisualConnectionStringBuilder();
                    odbcVisualConnectionStringBuilder.LookAndFeel.Assign(lookAndFeel);
                    if (odbcVisualConnectionStringBuilder.ShowDialog() == DialogResult.OK)
                    {
                        iGardeLioReader = new OdbcHelper(odbcVisualConnectionStringBuilder.ConnectionString);
                        var configuration = iGardeLioReader.GetConfiguration();
                        configuration.SchemaName = "";
                        configuration.TableName = fileName;
                        iGardeLioReader.SetConfiguration(configuration);
                    }

                    break;
                case SourceDb.OleUniversal:
                    OleUniversal oleUniversal = new OleUniversal(0);
                    // The reader is returned only when GetConnectionString reports success;
                    // otherwise null.
                    if (oleUniversal.GetConnectionString(0))
                    {
                        iGardeLioReader = oleUniversal;
                    }

                    break;
                case SourceDb.CSV:
                    // For export the form starts from the current file name; ForExport tells the
                    // form which mode it is in.
                    DataMatch.Connectors.CsvConnectorXtraForm csvConnectorXtraForm = save ? new DataMatch.Connectors.CsvConnectorXtraForm(fileName) : new DataMatch.Connectors.CsvConnectorXtraForm();
                    csvConnectorXtraForm.ForExport = save;
                    csvConnectorXtraForm.LookAndFeel.Assign(lookAndFeel);
                    if (
                        csvConnectorXtraForm.ShowDialog(lookAndFeel.OwnerControl as Form) == DialogResult.OK)
                    {
                        // Reusing an existing reader copies only the chosen file name; the
                        // delimiter, quoting and encoding picked in the form are not applied to
                        // it.
                        if (existingGardeLioReader != null)
                        {
                            existingGardeLioReader.FileName = csvConnectorXtraForm.FileName;
                            iGardeLioReader = existingGardeLioReader;
                            fileName = iGardeLioReader.FileName;
                        }
                        else
                        {
                            // A new reader takes every parsing option from the form, and fileName
                            // is replaced with that reader's file name.
                            iGardeLioReader = new Text(
                                csvConnectorXtraForm.FileName,
                                csvConnectorXtraForm.HasHeaders,
                                csvConnectorXtraForm.Delimiter,
                                csvConnectorXtraForm.Quotation,
                                csvConnectorXtraForm.Escape,
                                csvConnectorXtraForm.Comment,
                                csvConnectorXtraForm.EncodingName);

                            fileName = iGardeLioReader.FileName;
                        }
                    }

                    break;
                case SourceDb.Excel:
                    saveFileOverwritePrompt = true;
                    if (selectFile(sourceDb, "*.xls;*.xlsx", "Excel files", ref fileName, save))
                    {
                        if (existingGardeLioReader != null)
                        {
                            existingGardeLioReader.FileName = fileName;
                            iGardeLioReader = existingGardeLioReader;
                        }
                        else
                        {
                            FileInfo fileInfo = new FileInfo(fileName);
                            // The extension test ignores case, e.g. "Book.XLSX" gives Excel2007,
                            // while ".xls" and any other extension give Excel.
                            if (fileInfo.Extension.Equals(".xlsx", StringComparison.InvariantCultureIgnoreCase))
                            {
                                iGardeLioReader = new Excel2007(fileName);
                            }
                            else
                            {
                                iGardeLioReader = new Excel(fileName);
                            }
                        }
                    }

                    break;
                case SourceDb.FixedWidthTextFile:
                    if (save)
                    {
                        if (selectFile(sourceDb, "*.prn", "Fixed with files", ref fileName, save))
                        {
                            if (existingGardeLioReader != null)
                            {
                                existingGardeLioReader.FileName = fileName;
                                iGardeLioReader = existingGardeLioReader;
                            }
                            else
                            {
                                iGardeLioReader = new cymetix.Data.FixedWidth.FixedWidthFile(fileName, true, true);
                            }

                            // Only the base name is returned to the caller, e.g. "C:\out\list.prn"
                            // becomes "list".
                            fileName = Path.GetFileNameWithoutExtension(fileName);
                        }
                    }
                    else
                    {
                        DataMatch.Connectors.FixedWidthFileConnectorForm fixedWidthFileConnectorForm = save ? new DataMatch.Connectors.FixedWidthFileConnectorForm(fileName)
                          : new DataMatch.Connectors.FixedWidthFileConnectorForm();
                        fixedWidthFileConnectorForm.ForExport = save;
                        fixedWidthFileConnectorForm.LookAndFeel.Assign(lookAndFeel);
                        if (fixedWidthFileConnectorForm.ShowDialog() == DialogResult.OK)
                        {
                            if (existingGardeLioReader != null)
                            {
                                existingGardeLioReader.FileName = fileName;
                                iGardeLioReader = existingGardeLioReader;
                            }
                            else
                            {
                                // The form builds the fixed-width reader itself, and fileName is
                                // taken from it.
                                iGardeLioReader = fixedWidthFileConnectorForm.FixedWidthFile;
                                fileName = iGardeLioReader.FileName;
                            }
                        }
                    }

                    break;
                case SourceDb.Excel2007:
                    saveFileOverwritePrompt = false;
                    if (selectFile(sourceDb, "*.xlsx", "Excel 2007 files", ref fileName, save))
                    {
                        if (existingGardeLioReader != null)
                        {
                            existingGardeLioReader.FileName = fileName;
                            iGardeLioReader = existingGardeLioReader;
                        }
                        else
                        {
                            iGardeLioReader = new Excel2007(fileName);
                        }
                    }

                    break;
                case SourceDb.Access:
                    saveFileOverwritePrompt = false;
                    saveCheckFileExists = false;
                    // CheckFileExists is off for Access, so a save can name a file that does not
                    // exist yet.
                    if (selectFile(sourceDb, "*.mdb", "Access files", ref fileName, save))
                    {
                        if (existingGardeLioReader != null)
                        {
                            existingGardeLioReader.FileName = fileName;
                            iGardeLioReader = existingGardeLioReader;
                        }
                        else
                        {
                            // A save to a new path creates an empty database file first, so the
                            // reader opens an existing file.
                            if (save && !File.Exists(fileName))
                            {
                                Access.CreateEmptyMdb(fileName);
                            }

                            iGardeLioReader = new Access(fileName, "");
                        }
                    }

                    break;
                case SourceDb.Access2007:
                    saveFileOverwritePrompt = false;
                    saveCheckFileExists = false;
                    if (selectFile(sourceDb, "*.accdb", "Access 2007 files", ref fileName, save))
                    {
                        if (existingGardeLioReader != null)
                        {
                            existingGardeLioReader.FileName = fileName;
                            iGardeLioReader = existingGardeLioReader;
                        }
                        else
                        {
                            if (save && !File.Exists(fileName))
                            {
                                Access2007.CreateEmptyMdb(fileName);
                            }

                            iGardeLioReader = new Access2007(fileName, "");
                        }
                    }

                    break;
                case SourceDb.DBase:
                    if (selectFile(sourceDb, "*.dbf", "DBase files", ref fileName, save))
                    {
                        if (existingGardeLioReader != null)
                        {
                            existingGardeLioReader.FileName = fileName;
                            iGardeLioReader = existingGardeLioReader;
                        }
                        else
                        {
                            iGardeLioReader = new DBase(fileName);
                        }

                        // The caller gets the base name as the table name, e.g.
                        // "C:\data\customers.dbf" gives "customers".
                        fileName = Path.GetFileNameWithoutExtension(fileName);
                    }

                    break;
            }

            return iGardeLioReader;
        }

        /// <summary>
        /// Needs an assigned reader and DataFormatter. Steps: rebuild the reader from a snapshot,
        /// read the table, fill a new DataContainer, bind the formatter's grid to it, then
        /// disconnect and optionally auto-type.
        /// </summary>
        public void LoadData()
        {
            Cursor oldCursor = Cursor.Current;

            Cursor.Current = Cursors.WaitCursor;

            // Rebuilding first gives a freshly configured reader of the same type and id, so the
            // read does not reuse the state of the reader that SelectTableAndEditSql used.
            this.CreateNewEmptyReaderFromExistingOne();

            ReaderConfiguration configuration = this.InputGardeLioReader.GetConfiguration();
            this.InputGardeLioReader.ReadTable(configuration, true);

            // SqlDbHelper readers are disconnected right after ReadTable, before the container
            // loads. All readers are disconnected again at the end.
            if (this.InputGardeLioReader is SqlDbHelper)
            {
                this.InputGardeLioReader.Disconnect();
            }

            // The reader doubles as the container's coordinate mapper; when it does not implement
            // that interface the as-cast passes null.
            this.inputData = new DataContainer(this.Project, this.InputGardeLioReader, this.InputGardeLioReader as XtraGridHelper.IContainer2CoordsMapper);
            // The progress callback has to be attached before Load so that this load reports
            // progress.
            this.inputData.OnLoadProgress = this.OnLoadProgress;
            this.inputData.Load();

            this.name = configuration.TableName;

            System.Windows.Forms.Form form = new System.Windows.Forms.Form();

            // The formatter's grid view replaces any same-named view in the filter storage, so
            // ToTable later saves its current filter.
            this.GridFiltersStorage.AddOrReplace(this.DataFormatter.GridView);
            // The grid control is added to a new form that this method never shows.
            form.Controls.Add(this.DataFormatter.GridControl);

            // Binding happens after the container is loaded, with the formatter as the source of
            // the virtual list.
            this.DataFormatter.GridControl.DataSource = new XtraGridHelper.VirtualListDynamic(this.DataFormatter);

            this.InputGardeLioReader.Disconnect();

            Cursor.Current = oldCursor;

            if (this.AutoTypeAfterLoading)
            {
                // Called with false, AutoType only refreshes the formatter and does not clear
                // existing types.
                this.AutoType(false);
            }
        }

        public void ClearData()
        {
            // Valid only after LoadData; a source that is not loaded has no container to clear.
            this.inputData.Clear();
        }

        public void ApplySpecTypeToCleaningOptions(string fieldName, cymetix.Data.Format.FieldFormatMapper.SpecTypes specType, string regexDescription)
        {
            cymetix.Data.Format.FieldFormatMappersList formatMapperList = this.DataFormatter.FieldFormatMappersList;
            // The name gives an InputFieldIndex, and the mapper at that index is the one whose
            // options change.
            int index = formatMapperList[fieldName].InputFieldIndex;
            cymetix.Data.Format.FieldFormatMapper fieldFormatMapper = formatMapperList[index];
            // Passed unchanged to every SetData call below.
            int operationId = 2;

            string name = cymetix.Data.Format.FieldFormatMapper.SpecType2String(specType);
            // Every listed spec type except CustomRegex stores the type's string name through
            // SetData at that index. CustomRegex instead sets SpecType and RegexDescription
            // directly on the mapper, and any other value does nothing.
            if (specType == cymetix.Data.Format.FieldFormatMapper.SpecTypes.Undefined)
            {
                formatMapperList.SetData(name, index, operationId);
                return;
            }
            else if (specType == cymetix.Data.Format.FieldFormatMapper.SpecTypes.FirstName)
            {
                formatMapperList.SetData(name, index, operationId);
                return;
            }
            else if (specType == cymetix.Data.Format.FieldFormatMapper.SpecTypes.FullName)
            {
                formatMapperList.SetData(name, index, operationId);
                return;
            }
            else if (specType == cymetix.Data.Format.FieldFormatMapper.SpecTypes.Address)
            {
                formatMapperList.SetData(name, index, operationId);
                return;
            }
            else if (specType == cymetix.Data.Format.FieldFormatMapper.SpecTypes.Company)
            {
                formatMapperList.SetData(name, index, operationId);
                return;
            }
            else if (specType == cymetix.Data.Format.FieldFormatMapper.SpecTypes.Telephone)
            {
                formatMapperList.SetData(name, index, operationId);
                return;
            }
            else if (specType == cymetix.Data.Format.FieldFormatMapper.SpecTypes.LastName)
            {
                formatMapperList.SetData(name, index, operationId);
                return;
            }
            else if (specType == cymetix.Data.Format.FieldFormatMapper.SpecTypes.Email)
            {
                formatMapperList.SetData(name, index, operationId);
                return;
            }
            else if (specType == cymetix.Data.Format.FieldFormatMapper.SpecTypes.Others)
            {
                formatMapperList.SetData(name, index, operationId);
                return;
            }
            else if (specType == cymetix.Data.Format.FieldFormatMapper.SpecTypes.Zip)
            {
                formatMapperList.SetData(name, index, operationId);
                return;
            }
            else if (specType == cymetix.Data.Format.FieldFormatMapper.SpecTypes.State)
            {
                formatMapperList.SetData(name, index, operationId);
                return;
            }
            else if (specType == cymetix.Data.Format.FieldFormatMapper.SpecTypes.CustomRegex)
            {
                fieldFormatMapper.SpecType = cymetix.Data.Format.FieldFormatMapper.SpecTypes.CustomRegex;
                fieldFormatMapper.RegexDescription = regexDescription;
            }
        }

        /// <summary>
        /// With clearTypes, every formatter mapper loses its content, spec type, parent master
        /// address mapper and direct subfields. Refresh runs in both cases.
        /// </summary>
        public void AutoType(bool clearTypes)
        {
            if (clearTypes)
            {
                for (int i = 0; i < this.DataFormatter.FieldFormatMappersList.Count; i++)
                {
                    cymetix.Data.Format.FieldFormatMapper fieldFormatMapper = this.DataFormatter.FieldFormatMappersList[i];
                    fieldFormatMapper.Clear();
                    fieldFormatMapper.SpecType = cymetix.Data.Format.FieldFormatMapper.SpecTypes.Undefined;
                    fieldFormatMapper.DirectParentList.MasterAddressFormatMapper = null;
                    fieldFormatMapper.RemoveDirectSubFields();
                }
            }

            this.DataFormatter.Refresh();
        }

        /// <summary>
        /// Releases the container, the own mappers list and the formatter, and drops the progress
        /// delegate. Needs a non-null mappers list and formatter; the reader itself is not disposed
        /// here.
        /// </summary>
        public void Dispose()
        {
            if (this.InputData != null)
            {
                this.InputData.Dispose();
                this.inputData = null;
            }

            this.fieldFormatMappersList.Clear();
            this.fieldFormatMappersList = null;
            this.OnLoadProgress = null;

            this.DataFormatter.Dispose();
            this.dataFormatter = null;
        }
    }
}
