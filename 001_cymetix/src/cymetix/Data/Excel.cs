/*
 * Reads spreadsheet data along two separate paths and writes it along one. Excel opens a legacy
 * binary workbook with NPOI's HSSF classes, picks a sheet by name, builds column fields from the
 * sheet's first row and hands out row values through Read and Value. The same class also exports:
 * Connect, CreateTable, InsertValues and Disconnect must be called in that order to build a new
 * workbook and write it to FileName. Workbook and Worksheet read the zipped XML format instead.
 * Workbook extracts workbook.xml, its relationships, styles.xml and sharedStrings.xml into a
 * temporary folder to learn the sheet part names, which cell styles are dates, and the shared
 * string table. Each Worksheet then streams its own part row by row, resolving shared strings and
 * date styles through its owning Workbook, and deletes its extracted copy when disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using cymetix.Archiving;

namespace cymetix.Data
{
    /// <summary>
    /// Reading uses workbook, worksheet and the row and column offsets, while export uses
    /// exportWorkbook, exportSheet and newRowIndex; both paths share Fields and tableName, so
    /// CreateTable replaces any fields read from a sheet.
    /// </summary>
    public class Excel : IGardeLioReader, ISimpleReader, IFields
    {
        /// <summary>
        /// createWorkbook loads this from fileName and keeps it once set; ReadTable and GetTables
        /// do nothing with sheets while it is null.
        /// </summary>
        private NPOI.HSSF.UserModel.HSSFWorkbook workbook;
        private NPOI.HSSF.UserModel.HSSFSheet worksheet;

        /// <summary>
        /// Zero-based offset of the current data row from the header row; ReadTable resets it to 0
        /// and Read advances it before each row, so the header at offset 0 is never returned as
        /// data.
        /// </summary>
        protected int currentRowIndex;
        /// <summary>
        /// Sheet offsets of the header row and of its first used cell, set only when ReadTable
        /// determines fields; Value adds them to its indices, and on the other ReadTable path they
        /// keep their earlier values, zero on a fresh instance.
        /// </summary>
        protected int firstRowIndex;
        protected int firstColIndex;

        private NPOI.HSSF.UserModel.HSSFWorkbook exportWorkbook;
        private NPOI.HSSF.UserModel.HSSFSheet exportSheet;
        /// <summary>
        /// Sheet row the next InsertValues writes; initializeHeaders sets it to 1 after the header
        /// row.
        /// </summary>
        private int newRowIndex;

        protected string tableName = "";
        protected string fileName;

        public Excel() : this("")
        {
        }

        private Fields fields = new Fields();

        public Excel(string fileName)
        {
            this.fileName = fileName;
        }

        public virtual string TableName
        {
            get => tableName;
            set
            {
                tableName = value;
                // Selecting a sheet needs a loaded workbook; when none is loaded, the worksheet
                // stays unchanged, which is why SetConfiguration assigns FileName before
                // TableName.
                determineWorksheet(tableName);
            }
        }

        private bool displayData = false;

        public bool DisplayData
        {
            get => displayData;
            set => displayData = value;
        }

        protected NPOI.HSSF.UserModel.HSSFWorkbook createInstanceOfWorkbook(string fileName)
        {
            // Opens the file for reading only and parses the whole workbook at once.
            return new NPOI.HSSF.UserModel.HSSFWorkbook(
                new FileStream(fileName, FileMode.Open, FileAccess.Read),
                true);
        }

        private bool createWorkbook()
        {
            // A workbook that is already loaded is kept as is; otherwise one is loaded only when
            // the file exists, so a missing file returns false rather than throwing.
            var result = workbook != null;
            if (!result && File.Exists(fileName))
            {
                workbook = createInstanceOfWorkbook(fileName);
                result = true;
            }

            return result;
        }

        private void initializeHeaders()
        {
            // Empty document and summary property sets are attached to the exported file, with a
            // blank company and subject.
            var dsi = NPOI.HPSF.PropertySetFactory.CreateDocumentSummaryInformation();
            dsi.Company = "";
            exportWorkbook.DocumentSummaryInformation = dsi;

            var si = NPOI.HPSF.PropertySetFactory.CreateSummaryInformation();
            si.Subject = "";
            exportWorkbook.SummaryInformation = si;

            // The export sheet is named after the current TableName, which CreateTable sets.
            exportSheet = exportWorkbook.CreateSheet(TableName) as NPOI.HSSF.UserModel.HSSFSheet;
            // Row 0 receives one header cell per field, in field order, holding the field name.
            var row = exportSheet.CreateRow(0) as NPOI.HSSF.UserModel.HSSFRow;
            for (var i = 0; i < Fields.RecordCount; i++)
            {
                var field = row.CreateCell(i) as NPOI.HSSF.UserModel.HSSFCell;
                field.SetCellValue(Fields[i].Name);
            }

            newRowIndex = 1;
        }

        private void writeToFile()
        {
            // FileMode.Create replaces any existing file at FileName, and the stream is closed
            // right after the workbook is written.
            var fs = new FileStream(FileName, FileMode.Create);
            exportWorkbook.Write(fs);
            fs.Close();
        }

        private void determineWorksheet(string tableName)
        {
            {
                if (workbook != null)
                {
                    for (var sheetIndex = 0; sheetIndex < workbook.NumberOfSheets; sheetIndex++)
                    {
                        // Sheet names are compared case-insensitively, and a table name that ends
                        // in $ also matches, so "Data" and "data$" both select a sheet called
                        // Data; the loop does not stop at a match, so a later matching sheet
                        // replaces an earlier one, and no match leaves the previous worksheet in
                        // place.
                        if (workbook.GetSheetName(sheetIndex).ToLower() == tableName.ToLower() ||
                            workbook.GetSheetName(sheetIndex).ToLower() + "$" == tableName.ToLower())
                        {
                            worksheet = workbook.GetSheetAt(sheetIndex) as NPOI.HSSF.UserModel.HSSFSheet;
                        }
                    }
                }
            }
        }

        public string FileName
        {
            get => fileName;
            set
            {
                fileName = value;
                // Setting FileName tries to load the workbook at once; the result is ignored, so a
                // missing file simply leaves no workbook.
                createWorkbook();
            }
        }

        #region IConnect Members

        /// <summary>
        /// Starts an export table: Connect must already have created exportWorkbook; the given
        /// fields are copied into Fields in order and the header row is written, and true is
        /// returned unless a step throws.
        /// </summary>
        public bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog)
        {
            // tableName must be set before initializeHeaders, which names the new sheet after it.
            this.tableName = tableName;
            // The shared Fields instance is cleared and refilled rather than replaced, so the
            // Fields property returns the export fields afterwards.
            this.fields.Clear();
            for (var i = 0; i < fields.Count; i++)
            {
                this.fields.Add(fields[i]);
            }

            initializeHeaders();
            return true;
        }

        /// <summary>
        /// Appends one data row whose values go by position from column 0, so values[i] lands under
        /// the header of Fields[i] only when the lists line up; CreateTable must run first so that
        /// exportSheet exists.
        /// </summary>
        public void InsertValues(string tableName, List<object> values, List<Field> fields)
        {
            var rowX = exportSheet.CreateRow(newRowIndex) as NPOI.HSSF.UserModel.HSSFRow;
            newRowIndex += 1;

            for (var i = 0; i < values.Count; i++)
            {
                var cellX = rowX.CreateCell(i) as NPOI.HSSF.UserModel.HSSFCell;

                var objX = values[i];
                // Null and DBNull leave the newly created cell without a value, so the row still
                // has a cell at that column.
                if (objX != null)
                {
                    if (objX != DBNull.Value)
                    {
                        var typeX = objX.GetType();

                        // Matching is by exact runtime type; an int is stored as a double because
                        // numeric cells hold doubles, and types such as long, float or decimal
                        // fall through to the last branch and are written as their ToString text.
                        if (typeX == typeof(bool))
                        {
                            cellX.SetCellValue(Convert.ToBoolean(objX));
                        }
                        else if (typeX == typeof(double))
                        {
                            cellX.SetCellValue(Convert.ToDouble(objX));
                        }
                        else if (typeX == typeof(int))
                        {
                            cellX.SetCellValue(Convert.ToDouble(objX));
                        }
                        else if (typeX == typeof(string))
                        {
                            cellX.SetCellValue(objX as string);
                        }
                        else if (typeX == typeof(DateTime))
                        {
                            // The DateTime is stored as a numeric value, and no date style is
                            // applied to the cell here.
                            cellX.SetCellValue(Convert.ToDateTime(objX));
                        }
                        else
                        {
                            cellX.SetCellValue(objX.ToString());
                        }
                    }
                }
            }
        }

        public void Connect()
        {
            // Each export begins with a new, empty workbook held in memory; nothing reaches disk
            // until Disconnect.
            exportWorkbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
        }

        public void Disconnect()
        {
            // Writes only if Connect ran; the export workbook is kept afterwards, so a second
            // Disconnect writes the file again.
            if (exportWorkbook != null)
            {
                writeToFile();
            }
        }

        #endregion

        #region IGardeLioReader Members

        /// <summary>
        /// The result depends on the field count alone, and LastCellNum - FirstCellNum + 1 is the
        /// same number ReadTable creates with its inclusive loop; for example FirstCellNum 0 and
        /// LastCellNum 5 give 6 on both sides.
        /// </summary>
        private bool isStructureSame()
        {
            // A sheet without data rows gives ReadTable no fields, so it matches only an empty list.
            var result = Fields.RecordCount == 0;
            // Only a sheet with at least two rows is inspected, the same condition ReadTable uses
            // before it creates fields.
            if (worksheet.LastRowNum > worksheet.FirstRowNum)
            {
                var row = worksheet.GetRow(worksheet.FirstRowNum) as NPOI.HSSF.UserModel.HSSFRow;
                result = Fields.RecordCount == row.LastCellNum - row.FirstCellNum + 1;

                if (result)
                {
                    for (var i = row.FirstCellNum; i < row.LastCellNum; i++)
                    {
                        var cell = row.GetCell(i) as NPOI.HSSF.UserModel.HSSFCell;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Backing field for DataSourceId, which SetConfiguration also assigns.
        /// </summary>
        private int dataSourceId;

        public ReaderConfiguration GetConfiguration()
        {
            // Captures the current settings so that SetConfiguration can restore them later;
            // schema, command and configuration string stay empty, because a sheet is identified
            // by FileName and TableName.
            var rcReturn = new ReaderConfiguration
            {
                DataSourceId = DataSourceId,
                ConfigurationString = "",
                ColumnsSettings = Fields.SaveColumnsSettings(),
                DataSourceTypeDescription = TypeIdentification,
                SchemaName = "",
                TableName = TableName,
                FileName = FileName,
                SelectCmd = "",
                DisplayData = DisplayData
            };


            return rcReturn;
        }

        public void SetConfiguration(ReaderConfiguration configuration)
        {
            dataSourceId = configuration.DataSourceId;

            // Column settings are loaded first, and FileName has to precede TableName because the
            // TableName setter searches the workbook that the FileName setter loads.
            Fields.LoadColumnsSettings(configuration.ColumnsSettings);
            FileName = configuration.FileName;
            TableName = configuration.TableName;
            DisplayData = configuration.DisplayData;
        }

        /// <summary>
        /// Names a header cell that is missing or blank by its offset from the first used column;
        /// with firstColIndex 2, the cell at index 4 becomes "Col 2".
        /// </summary>
        private string getDefaultColumnName(int colIndex)
        {
            return "Col " + (colIndex - firstColIndex);
        }

        /// <summary>
        /// Opens the sheet named in configuration and then either rebuilds Fields from its header
        /// row or checks that the saved Fields still fit the sheet, throwing StructureException if
        /// they don't; when the file is missing or no sheet matches, Fields is left as it was.
        /// </summary>
        public void ReadTable(ReaderConfiguration configuration, bool toDetermineFields)
        {
            // Resets the row cursor so that the next Read starts at the first data row.
            currentRowIndex = 0;

            // The field is set directly rather than through TableName, and the sheet is selected
            // only after createWorkbook, so a workbook loaded here is the one searched.
            tableName = configuration.TableName;
            if (createWorkbook())
            {
                determineWorksheet(tableName);

                if (worksheet != null)
                {
                    if (toDetermineFields)
                    {
                        Fields.Clear();

                        // Fields are created only when the sheet has a header row plus at least
                        // one more row; otherwise Fields stays empty.
                        if (worksheet.LastRowNum > worksheet.FirstRowNum)
                        {
                            firstRowIndex = worksheet.FirstRowNum;
                            // first row must contain field names
                            var fieldNames = worksheet.GetRow(worksheet.FirstRowNum) as NPOI.HSSF.UserModel.HSSFRow;
                            firstColIndex = fieldNames.FirstCellNum;

                            // The bound is inclusive, so one field is created for each index from
                            // FirstCellNum through LastCellNum.
                            for (var i = fieldNames.FirstCellNum; i <= fieldNames.LastCellNum; i++)
                            {
                                var fieldX = new Field();
                                // Fields are added in column order, so Fields[i] matches sheet
                                // column firstColIndex + i, which Value relies on.
                                Fields.Add(fieldX);

                                var cell = fieldNames.GetCell(i) as NPOI.HSSF.UserModel.HSSFCell;

                                string fieldName;
                                if (cell != null)
                                {
                                    // The text form of every header cell is read, so a numeric
                                    // header cell also gives a name.
                                    fieldName = cell.ToString().Trim();

                                    if (string.IsNullOrEmpty(fieldName))
                                    {
                                        fieldName = getDefaultColumnName(
                                            i);
                                    }
                                }
                                else
                                {
                                    fieldName = getDefaultColumnName(
                                        i);
                                }

                                // A repeated header name gets a numeric suffix starting at 2: a
                                // third "Amount" tries "Amount2", finds it taken and becomes
                                // "Amount3".
                                if (Fields[fieldName] != null)
                                {
                                    var no = 2;
                                    while (true)
                                    {
                                        var temp = fieldName + no;
                                        if (Fields[temp] == null)
                                        {
                                            fieldName = temp;
                                            break;
                                        }

                                        no++;
                                    }
                                }

                                fieldX.Name = fieldName;
                            }
                        }
                    }
                    else if (!isStructureSame())
                    {
                        // Reached only when fields were not to be determined and a sheet was
                        // found; firstRowIndex and firstColIndex are not set on this path.
                        throw new StructureException("Current data structure is different than saved");
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Lists the sheets in workbook order as rows with TABLE_NAME and an empty TABLE_SCHEMA;
        /// when no workbook is loaded and none exists at FileName, the table keeps its two columns
        /// but has no rows.
        /// </summary>
        public DataTable GetTables()
        {
            var tableX = new DataTable("tables");

            tableX.Columns.Add(new DataColumn("TABLE_NAME", typeof(string)));
            tableX.Columns.Add(new DataColumn("TABLE_SCHEMA", typeof(string)));

            if (createWorkbook())
            {
                for (var sheetIndex = 0; sheetIndex < workbook.NumberOfSheets; sheetIndex++)
                {
                    var row = tableX.NewRow();
                    row["TABLE_NAME"] = workbook.GetSheetName(sheetIndex);
                    row["TABLE_SCHEMA"] = "";
                    tableX.Rows.Add(row);
                }
            }

            return tableX;
        }

        #region ISimpleReader Members

        /// <summary>
        /// This identifier is what GetConfiguration stores as DataSourceTypeDescription.
        /// </summary>
        public string TypeIdentification => BrivoRia.Core.Entities.Data.SourceDb.Excel.ToString();

        public void ExecuteReader(string cmdText, bool toDetermineFields)
        {
        }

        public void MarkFieldsForRead()
        {
            Fields.ExtractFieldsForRead(false);
        }

        /// <summary>
        /// Advances before checking, so the first call moves from the header to offset 1; with
        /// FirstRowNum 0 and LastRowNum 3, calls return true for offsets 1, 2 and 3 and false on
        /// the fourth, and a worksheet must already be selected.
        /// </summary>
        public bool Read()
        {
            currentRowIndex += 1;
            return currentRowIndex <= worksheet.LastRowNum - worksheet.FirstRowNum;
        }

        public int FieldCount => Fields.RecordCount;

        private readonly int fieldCount;

        /// <summary>
        /// Returns the current row's value for the field at columnIndex, or DBNull when the row or
        /// cell is absent, the cell is blank or of unknown type, or the value doesn't fit the
        /// field's type.
        /// </summary>
        public object Value(int columnIndex)
        {
            // A row that is absent from the sheet comes back null and yields DBNull.
            var row = worksheet.GetRow(currentRowIndex + firstRowIndex) as NPOI.HSSF.UserModel.HSSFRow;
            object valueX = DBNull.Value;
            if (row != null)
            {
                // Field indices are zero-based from the first used column, so the sheet's first
                // column offset is added to get the cell number.
                var cellX = row.GetCell(columnIndex + firstColIndex) as NPOI.HSSF.UserModel.HSSFCell;

                if (cellX != null)
                {
                    var fieldX = Fields[columnIndex];

                    object temp = null;

                    // A numeric cell with a date format becomes a DateTime and any other number a
                    // double; a formula cell gives its formula text rather than the computed
                    // result, and an error cell gives its error code.
                    switch (cellX.CellType)
                    {
                        case NPOI.SS.UserModel.CellType.Blank:
                            break;
                        case NPOI.SS.UserModel.CellType.Numeric:
                            if (NPOI.HSSF.UserModel.HSSFDateUtil.IsCellDateFormatted(cellX))
                            {
                                temp = cellX.DateCellValue;
                            }
                            else
                            {
                                temp = cellX.NumericCellValue;
                            }

                            break;
                        case NPOI.SS.UserModel.CellType.String:
                            temp = cellX.StringCellValue;
                            break;
                        case NPOI.SS.UserModel.CellType.Formula:
                            temp = cellX.CellFormula;
                            break;
                        case NPOI.SS.UserModel.CellType.Unknown:
                            break;
                        case NPOI.SS.UserModel.CellType.Boolean:
                            temp = cellX.BooleanCellValue;
                            break;
                        case NPOI.SS.UserModel.CellType.Error:
                            temp = cellX.ErrorCellValue;
                            break;
                    }

                    if (temp != null)
                    {
                        // The first non-empty value read for a field fixes its Type for every
                        // later row.
                        if (fieldX.Type == null)
                        {
                            if (temp != DBNull.Value)
                            {
                                fieldX.Type = temp.GetType();
                            }
                        }

                        // A value of another type is kept only if the field is typed string, as
                        // its ToString text, and is DBNull otherwise: a field first seen as double
                        // returns DBNull for a later text cell, while a string field turns a later
                        // 42.0 into "42".
                        if (fieldX.Type == temp.GetType())
                        {
                            valueX = temp;
                        }
                        else
                        {
                            if (fieldX.Type == typeof(string))
                            {
                                valueX = temp.ToString();
                            }
                        }
                    }
                }
            }

            return valueX;
        }

        public int DataSourceId
        {
            get => dataSourceId;
            set => dataSourceId = value;
        }

        public string GetDataSourceName(int dataSourceId)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// This single Fields instance serves both reading and export.
        /// </summary>
        public Fields Fields => fields;

        #endregion
    }

    /// <summary>
    /// Parses the workbook-level parts of a zipped XML spreadsheet; the three-argument constructor
    /// runs Init at once, and InitSharedStrings is called separately but must run before any
    /// worksheet reads a shared-string cell.
    /// </summary>
    public class Workbook : IDisposable
    {
        /// <summary>
        /// Set to true by InitSharedStrings whenever extracting the shared strings part succeeds,
        /// whether or not strings were found.
        /// </summary>
        protected bool sharedStringsInitialized = false;

        private string password;
        private string tmpOutFolder;
        private string fileName;

        /// <summary>
        /// Shared strings in document order; a cell of type s stores an index into this list.
        /// </summary>
        private List<string> sharedStringsList = new List<string>();
        /// <summary>
        /// Holds one entry per cellXfs xf, in order, true where that xf applies a date format; a
        /// cell's s attribute indexes into it.
        /// </summary>
        private readonly List<bool> styles = new List<bool>();
        /// <summary>
        /// InitSharedStrings sets this to false when extraction reports no file name for the shared
        /// strings part.
        /// </summary>
        protected bool sharedStringsExist = true;

        /// <summary>
        /// InitWorksheets fills this in workbook.xml order, and each entry extracts its own part
        /// only when its ExecuteReader runs.
        /// </summary>
        public readonly List<Worksheet> Worksheets = new List<Worksheet>();

        public Workbook()
        {
        }

        public Workbook(string xlsxFileName, string password, string tmpOutFolder)
        {
            fileName = xlsxFileName;
            Password = password;
            TmpOutFolder = tmpOutFolder;
            Init();
        }

        public string Password
        {
            get => password;
            set => password = value;
        }

        public string TmpOutFolder
        {
            get => tmpOutFolder;
            set => tmpOutFolder = value;
        }

        public virtual string FileName
        {
            get => fileName;
            set
            {
                // Re-initialises only when the value actually changes.
                if (fileName != value)
                {
                    fileName = value;
                    Init();
                }
            }
        }

        /// <summary>
        /// Sheets are read first, then styles; shared strings are not loaded here.
        /// </summary>
        public void Init()
        {
            InitWorksheets();
            InitStyles();
        }

        public void InitWorksheets()
        {
            string workbookXmlFileName;
            // ExtractFileFromZip writes the part into TmpOutFolder, using Password, and returns
            // its path; if extraction fails, no sheets are added.
            if (ZipHelper.ExtractFileFromZip(fileName, "xl/workbook.xml", TmpOutFolder, Password,
                    out workbookXmlFileName))
            {
                using (var reader = XmlReader.Create(workbookXmlFileName))
                {
                    while (!reader.EOF)
                    {
                        reader.Read();
                        // Once the sheets element is found, the inner loop reads consecutive sheet
                        // elements and stops at the first node with any other name.
                        if (reader.IsStartElement() && reader.Name == "sheets")
                        {
                            // Each sheet's part is found through its relationship id. A sheet
                            // without one falls back to sheetN.xml, N counted from 1 in
                            // workbook.xml order.
                            var partNames = ReadWorksheetPartNames();
                            var archiveFileOrder = 1;
                            while (!reader.EOF)
                            {
                                reader.Read();
                                if (reader.Name != "sheet")
                                {
                                    break;
                                }

                                var name = reader["name"];
                                string partName;
                                // GetAttribute with the relationships namespace reads r:id
                                // whichever prefix the file binds to that namespace.
                                if (!partNames.TryGetValue(reader.GetAttribute("id", RelationshipsNamespace) ?? "", out partName))
                                {
                                    partName = "xl/worksheets/sheet" + archiveFileOrder + ".xml";
                                }
                                var worksheet = new Worksheet(this, name, partName);
                                // The counter rises for every sheet, mapped or not, so the
                                // fallback number equals the sheet's position: a third sheet
                                // without an id maps to sheet3.xml.
                                archiveFileOrder++;
                                Worksheets.Add(worksheet);
                            }
                        }

                        var name1 = reader.Value;
                    }
                }

                // The extracted copy is deleted once parsing ends.
                File.Delete(workbookXmlFileName);
            }
        }

        private const string RelationshipsNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        /// <summary>
        /// Maps each relationship id of the workbook to the archive path of the part it targets.
        /// </summary>
        private Dictionary<string, string> ReadWorksheetPartNames()
        {
            // When the relationships part can't be extracted, the map stays empty and every sheet
            // uses the numbered fallback name.
            var partNames = new Dictionary<string, string>();
            string relsXmlFileName;
            if (ZipHelper.ExtractFileFromZip(fileName, "xl/_rels/workbook.xml.rels", TmpOutFolder, Password,
                    out relsXmlFileName) && !string.IsNullOrEmpty(relsXmlFileName))
            {
                using (var reader = XmlReader.Create(relsXmlFileName))
                {
                    while (reader.Read())
                    {
                        if (!reader.IsStartElement() || reader.LocalName != "Relationship")
                        {
                            continue;
                        }

                        var target = reader["Target"];
                        // Targets are relative to the xl folder unless they start with /:
                        // "worksheets/sheet1.xml" becomes "xl/worksheets/sheet1.xml",
                        // "/xl/worksheets/sheet1.xml" just loses its slash, and a repeated Id
                        // keeps its last target.
                        partNames[reader["Id"]] = target.StartsWith("/") ? target.Substring(1) : "xl/" + target;
                    }
                }

                File.Delete(relsXmlFileName);
            }

            return partNames;
        }

        /// <summary>
        /// Counts a custom format code as a date only when its lowercase form contains d, m and y
        /// together, so "dd/mm/yyyy" qualifies while "mm:ss", "mmm-yy" or "0.00" don't.
        /// </summary>
        private bool isDateFormatCode(string formatCode)
        {
            var result = true;

            var tempFormatCode = formatCode.ToLower();

            if (!tempFormatCode.Contains("d"))
            {
                result = false;
            }
            else if (!tempFormatCode.Contains("m"))
            {
                result = false;
            }
            else if (!tempFormatCode.Contains("y"))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Reads styles.xml with one forward pass: numFmts first collects custom format codes by
        /// id, then cellXfs turns each xf into a date flag using those codes.
        /// </summary>
        public void InitStyles()
        {
            var numFmtCodesDict = new Dictionary<string, string>();

            string stylesXmlFileName;
            if (ZipHelper.ExtractFileFromZip(fileName, "xl/styles.xml", TmpOutFolder, Password, out stylesXmlFileName))
            {
                using (var reader = XmlReader.Create(stylesXmlFileName))
                {
                    var sb = new StringBuilder();
                    while (!reader.EOF)
                    {
                        reader.MoveToContent();
                        reader.Read();

                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "numFmts")
                        {
                            reader.Read();
                            // Consecutive numFmt elements are read until some other node appears,
                            // and for each id the first code seen is kept.
                            while (reader.Name == "numFmt")
                            {
                                var numFmtId = reader["numFmtId"];
                                var formatCode = reader["formatCode"];

                                if (!numFmtCodesDict.ContainsKey(numFmtId))
                                {
                                    numFmtCodesDict.Add(numFmtId, formatCode);
                                }

                                reader.Read();
                            }
                        }

                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "cellXfs")
                        {
                            reader.Read();

                            // Depth above 2 means a child element inside an xf, such as alignment;
                            // such nodes are stepped over so the loop continues until the closing
                            // cellXfs tag.
                            while (reader.Name == "xf" || reader.Depth > 2)
                            {
                                if (reader.Name == "xf")
                                {
                                    var numFmtId = reader["numFmtId"];
                                    var applyNumberFormat = reader["applyNumberFormat"];

                                    // An entry is added for every xf, date or not, so that list
                                    // positions stay equal to style indices.
                                    styles.Add(false);
                                    if (applyNumberFormat == "1" && numFmtId != null)
                                    {
                                        int id;
                                        int.TryParse(numFmtId, out id);
                                        // Built-in number formats 14 to 22 are the standard date
                                        // and time formats and have no numFmts entry, so other ids
                                        // count as dates only through their custom code; an id
                                        // that fails to parse becomes 0, which is not a date.
                                        if (id >= 14 && id <= 22)
                                        {
                                            styles[styles.Count - 1] = true;
                                        }
                                        else
                                        {
                                            string formatCode;
                                            if (numFmtCodesDict.TryGetValue(numFmtId, out formatCode) &&
                                                isDateFormatCode(formatCode))
                                            {
                                                styles[styles.Count - 1] = true;
                                            }
                                        }
                                    }

                                    reader.Read();
                                }
                                else
                                {
                                    // ReadStartElement consumes the nested child's start tag, and
                                    // the following Read moves past its content or end tag.
                                    reader.ReadStartElement();
                                    reader.Read();
                                }
                            }
                        }
                    }

                    if (sb.Length > 0)
                    {
                        var sharedString = sb.ToString();
                        sharedStringsList.Add(sharedString);
                    }
                }

                File.Delete(stylesXmlFileName);
            }
        }

        /// <summary>
        /// Appends the shared string table to sharedStringsList in document order.
        /// </summary>
        public bool InitSharedStrings()
        {
            var result = false;

            string sharedStringsXmlFileName;
            if (ZipHelper.ExtractFileFromZip(fileName, "xl/sharedStrings.xml", TmpOutFolder, Password,
                    out sharedStringsXmlFileName))
            {
                sharedStringsExist = !string.IsNullOrEmpty(sharedStringsXmlFileName);

                if (sharedStringsExist)
                {
                    using (var reader = XmlReader.Create(sharedStringsXmlFileName))
                    {
                        var sb = new StringBuilder();
                        while (!reader.EOF)
                        {
                            reader.MoveToContent();
                            reader.Read();

                            // A rich-text string is split into runs whose t elements sit deeper
                            // than a plain string's; their text collects in sb and is added as one
                            // entry when the reader is back at depth 1, at the closing or next si.
                            if (reader.Depth == 1 && sb.Length > 0)
                            {
                                var sharedString = sb.ToString();
                                sharedStringsList.Add(sharedString);
                                sb.Length = 0;
                            }

                            // ReadElementContentAsString leaves the reader on the node after </t>;
                            // depth 1 there means the t was a direct child of si, so a plain
                            // string goes straight into the list.
                            if (reader.NodeType == XmlNodeType.Element && reader.Name == "t")
                            {
                                var str = reader.ReadElementContentAsString();
                                if (reader.Depth == 1)
                                {
                                    if (sb.Length > 0)
                                    {
                                        str = sb.ToString();
                                        sb.Length = 0;
                                    }

                                    sharedStringsList.Add(str);
                                }
                                else
                                {
                                    sb.Append(str);
                                }
                            }
                        }

                        // Adds a rich-text string that is still pending when the end of the part
                        // is reached.
                        if (sb.Length > 0)
                        {
                            var sharedString = sb.ToString();
                            sharedStringsList.Add(sharedString);
                        }
                    }

                    File.Delete(sharedStringsXmlFileName);

                    sharedStringsInitialized = true;
                }
                else
                {
                    sharedStringsInitialized = true;
                }
            }

            return result;
        }

        public string GetSharedStringsValue(int index)
        {
            // Throws ArgumentOutOfRangeException for an index outside the list, which includes any
            // index when InitSharedStrings has not run.
            return sharedStringsList[index];
        }

        /// <summary>
        /// Takes a cell's s attribute as text; null, non-numeric or out-of-range values return
        /// false, so a cell without a style is never treated as a date.
        /// </summary>
        public bool IsStyleDate(string s)
        {
            var result = false;
            int index;
            if (int.TryParse(s, out index))
            {
                if (index >= 0 && index < styles.Count)
                {
                    result = styles[index];
                }
            }

            return result;
        }

        /// <summary>
        /// Disposing each worksheet closes its reader and deletes its extracted part.
        /// </summary>
        public void Dispose()
        {
            for (var i = 0; i < Worksheets.Count; i++)
            {
                Worksheets[i].Dispose();
            }
        }
    }

    /// <summary>
    /// Streams one worksheet part with a forward-only XmlReader: ExecuteReader opens it and
    /// positions inside the first row, then each Read fills currentRowValues with the next row's
    /// cells, indexed from the dimension's first column.
    /// </summary>
    public class Worksheet : IDisposable
    {
        private readonly Workbook workbook;
        private XmlReader reader;
        private readonly string partName;
        private int firstCol;
        private int firstRow;
        private int colCount;
        private int rowCount;
        private int currentRowNo;
        /// <summary>
        /// Sized by the dimension's width; Read clears it before each row, so cells absent from a
        /// row stay null.
        /// </summary>
        private object[] currentRowValues;

        public readonly string Name;
        private string outputFileName;

        // a worksheet has at most the columns A to XFD
        private const int MaxColumnCount = 16384;

        /// <summary>
        /// The index is zero-based from the dimension's first column, not from column A.
        /// </summary>
        public object this[int index]
        {
            get { return currentRowValues[index]; }
        }

        public Worksheet(Workbook workbook, string name, string partName)
        {
            this.workbook = workbook;
            this.Name = name;
            this.partName = partName;
        }

        public string OutputFileName => outputFileName;

        public int FieldCount
        {
            // Equals the dimension's width once ExecuteReader has sized the buffer.
            get { return currentRowValues.Length; }
        }

        public void ExecuteReader()
        {
            currentRowNo = 0;
            var recordsetBegin = false;

            if (ZipHelper.ExtractFileFromZip(workbook.FileName, partName,
                    workbook.TmpOutFolder, workbook.Password, out outputFileName))
            {
                reader = XmlReader.Create(outputFileName);
                while (!reader.EOF)
                {
                    reader.Read();

                    if (reader.IsStartElement() && reader.Name == "dimension")
                    {
                        // The dimension's ref, such as A1:D10, sets the row and column range that
                        // Read works within.
                        var dimension = reader["ref"];
                        if (decodeDimensions(dimension))
                        {
                            // After sizing the buffer, the loop scans to the first row element and
                            // steps into it, leaving the reader inside that row for Read.
                            currentRowValues = new object[colCount];

                            while (!reader.EOF)
                            {
                                reader.Read();

                                if (reader.IsStartElement() && reader.Name == "row")
                                {
                                    reader.Read();
                                    recordsetBegin = true;
                                    break;
                                }
                            }

                            if (recordsetBegin)
                            {
                                return;
                            }
                        }
                        else
                        {
                            // An unusable dimension, such as a single-cell ref without a colon,
                            // gives an empty row buffer, and the scan continues to the end of the
                            // part.
                            currentRowValues = new object[0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first Read yields the header row: on a fresh reader this reads it, right after the
        /// header it returns true without reading, and at any later row it returns false.
        /// </summary>
        public bool EnsureHeadersAreRead()
        {
            var result = false;
            if (currentRowNo == 0)
            {
                result = Read();
            }
            else if (currentRowNo == 1)
            {
                result = true;
            }

            return result;
        }

        public bool Read()
        {
            var result = false;
            // rowCount bounds the reads; once it is reached, Dispose closes the reader and deletes
            // the extracted file, and false is returned.
            if (currentRowNo < rowCount)
            {
                Array.Clear(currentRowValues, 0, currentRowValues.Length);

                while (!reader.EOF)
                {
                    if (reader.Name == "c")
                    {
                        int index;
                        var value = "";
                        var referenceStr = reader["r"];
                        var typeStr = reader["t"];
                        var styleStr = reader["s"];

                        int col, row;
                        decodeCellCoords(referenceStr, out col, out row);

                        // currentRowNo follows the row number in each cell reference, so rows that
                        // are missing from the part are skipped rather than returned empty; with
                        // dimension B2:D5, cell C4 sets currentRowNo to 2 and col to 1.
                        currentRowNo = row - firstRow;
                        col = col - firstCol;

                        var hasValueentry = false;
                        // Inline strings carry their text in a t descendant, while other cells
                        // take their value from the text of v.
                        if (typeStr == "inlineStr")
                        {
                            hasValueentry = reader.ReadToDescendant("t");
                            reader.Read();
                        }
                        else
                        {
                            hasValueentry = reader.ReadToDescendant("v");
                            if (hasValueentry)
                            {
                                reader.Read();
                                value = reader.Value;
                            }

                            if (reader.ReadToDescendant("f"))
                            {
                                reader.Read();
                                reader.Read();
                            }
                        }

                        object temp = null;
                        switch (typeStr)
                        {
                            case "s":
                                // The v text of an s cell is an index into the shared strings, and
                                // text that doesn't parse gives index 0.
                                int.TryParse(value, out index);
                                temp = workbook.GetSharedStringsValue(index);
                                break;
                            case "inlineStr":
                                temp = reader.Value;
                                if (!string.IsNullOrEmpty(reader.Value))
                                    reader.Read();
                                break;
                            case "b":
                                // Boolean cells store 1 for true, and anything else reads as
                                // false.
                                temp = (value == "1") ? true : false;
                                break;
                            // Numbers are parsed in the invariant culture as stored in the file;
                            // under a date style the number goes through FromOADate and becomes
                            // DBNull if out of range, text that doesn't parse (as in str or e
                            // cells) stays a string, and an empty value gives DBNull.
                            default:
                                if (!string.IsNullOrEmpty(value))
                                {
                                    double d;
                                    if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                                    {
                                        temp = d;

                                        if (workbook.IsStyleDate(styleStr))
                                        {
                                            try
                                            {
                                                temp = DateTime.FromOADate(d);
                                            }
                                            catch
                                            {
                                                temp = DBNull.Value;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        temp = value;
                                    }
                                }
                                else
                                {
                                    temp = DBNull.Value;
                                }

                                break;
                        }

                        // Cells that fall outside the dimension's column range are dropped.
                        if (col >= 0 && col < currentRowValues.Length)
                        {
                            currentRowValues[col] = temp;
                        }

                        // Steps past the cell's remaining nodes, with two extra reads when a value
                        // element was entered.
                        reader.Read();
                        if (hasValueentry)
                        {
                            reader.Read();
                            reader.Read();
                        }
                    }
                    else
                    {
                        reader.Read();
                    }

                    result = true;

                    // A node named row, start or end tag, ends the current row, and the reader is
                    // moved two nodes on for the next call.
                    if (reader.Name.ToLower() == "row")
                    {
                        reader.Read();
                        reader.Read();
                        break;
                    }
                }
            }
            else
            {
                Dispose();
            }

            // Advances the row number past the row just read, which also pushes it to rowCount or
            // beyond after the last row.
            currentRowNo += 1;

            return result;
        }

        /// <summary>
        /// Converts column letters to a zero-based index in base 26 with A as 1 before the final
        /// decrement: "A" gives 0, "AB" gives 1·26 + 2 - 1 = 27, and "XFD" gives 16383, the last
        /// index MaxColumnCount allows.
        /// </summary>
        private int convertExcelColToInt(string cell)
        {
            var returnValue = 0;
            int x;
            var weight = 1;
            cell = cell.ToUpper();
            for (var i = cell.Length - 1; i >= 0; i--)
            {
                x = (cell[i]) - 64; // i.e. (int) 'A'
                returnValue += (x * weight);
                weight *= 26; // there are 26 letters!
            }

            returnValue--;
            return returnValue;
        }

        private void decodeCellCoords(string cellCoords, out int col, out int row)
        {
            var index = 1;
            string encodedCol;

            // The scan starts at the second character, because a reference begins with at least
            // one letter; "AB12" splits into "AB" and "12", giving col 27 and row 11, both
            // zero-based.
            for (var i = index; i < cellCoords.Length; i++)
            {
                if (!char.IsLetter(cellCoords[i]))
                {
                    index = i;
                    break;
                }
            }

            encodedCol = cellCoords.Substring(0, index);
            var encodedRow = cellCoords.Substring(index);

            col = convertExcelColToInt(encodedCol);
            // A row part that doesn't parse gives 0 and therefore row -1.
            int.TryParse(encodedRow, out row);

            row = row - 1;
        }

        private bool decodeDimensions(string encodedDimension)
        {
            var result = false;
            string strFirstCoord, strSecondCoord;
            var dimensions = encodedDimension.Split(':');
            if (dimensions.Length == 2)
            {
                strFirstCoord = dimensions[0];
                strSecondCoord = dimensions[1];
                decodeCellCoords(strFirstCoord, out firstCol, out firstRow);

                int lastCol, lastRow;
                decodeCellCoords(strSecondCoord, out lastCol, out lastRow);

                // "A1:D10" gives firstCol 0, firstRow 0, colCount 4 and rowCount 10; a width of
                // zero or less, or one above 16384 columns, is rejected.
                var cols = lastCol - firstCol + 1;
                if (cols > 0 && cols <= MaxColumnCount)
                {
                    rowCount = lastRow - firstRow + 1;
                    colCount = cols;
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Closes the reader and deletes the file that ExecuteReader extracted; if ExecuteReader
        /// never opened a reader, nothing happens.
        /// </summary>
        public void Dispose()
        {
            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
                File.Delete(OutputFileName);
            }
        }
    }
}
