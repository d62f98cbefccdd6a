/*
 * Reads one worksheet of an .xlsx workbook into a DataTable whose columns are all strings, and
 * writes records into a new single-sheet workbook, using the Open XML SDK. ReadTable drives
 * reading: it opens the file read-only, caches the shared strings, turns the first row into Fields
 * and DataTable columns, and maps column letters to positions. Each Read then pulls the next sheet
 * row, and Value returns the cells of the row just added. Writing starts with CreateTable, which
 * builds the workbook and its header row, continues with one InsertValues call per record, and is
 * saved by Disconnect. Both paths share currentDataRowPosition and the open document, which
 * ResetWorkBook and Dispose release.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Helpers;
using DevExpress.XtraEditors;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using log4net;

namespace BrivoRia.Data
{
    internal class Excel2007 : IReader, ISimpleReader, IFields, IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(typeof (Excel2007));

        private bool isDisposed;
        private readonly Fields _fields = new Fields();
        private DataTable dataTable;
        private SpreadsheetDocument excelWorkBook;
        /// <summary>
        /// In write mode this is the 1-based Excel row index of the last row appended, with the
        /// header at 1. In read mode it is the 0-based DataTable index of the last row Read added,
        /// and ResetDataTable sets it to -1.
        /// </summary>
        private int currentDataRowPosition;
        /// <summary>
        /// Static cache from zero-based column index to column letters, shared by every instance.
        /// Its capacity matches the 676 divisor used in GetExcelCellNameByIndex.
        /// </summary>
        private static readonly Dictionary<int, string> letterDict = new Dictionary<int, string>(676);
        private ColumnNameHelper _columnNameHelper = new ColumnNameHelper();

        #region [====== Excel 2007 specific ======]

        private WorksheetPart worksheetPart;
        private SharedStringTablePart stringTablePart;
        /// <summary>
        /// Shared string texts kept in table order, so the numeric value of a SharedString cell
        /// indexes straight into this list.
        /// </summary>
        List<string> stringTable = new List<string>();
        /// <summary>
        /// Maps each header cell's column letters to a 1-based position in header order, e.g. A→1,
        /// B→2. Read uses it to place each cell in its column even when a row leaves out empty
        /// cells.
        /// </summary>
        Dictionary<string, Int32> _columnLetterToIndexCorrespondence = new Dictionary<string, Int32>();

        /// <summary>
        /// Walks every Row of the open sheet, header included, and works only while excelWorkBook
        /// stays open.
        /// </summary>
        private IEnumerator<Row> excelRowsEnumerator;

        #endregion

        public Excel2007()
        {
        }

        public Excel2007(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// Dispose(false) only sets isDisposed; the document and table are released only through
        /// Dispose().
        /// </summary>
        ~Excel2007()
        {
            Dispose(false);
        }

        /// <summary>
        /// Prepare result table with specified name and passed single columns
        /// </summary>
        public bool CreateTable(string fileName, string tableName, List<Field> sourceFields, bool withOverwriteDialog)
        {
            // Order matters here: ResetDataTable sets the position to -1, and ResetWorkBook closes
            // any document still open from an earlier read or write before a new one is created at
            // FileName.
            ResetDataTable();
            ResetWorkBook();

            excelWorkBook = SpreadsheetDocument.Create(FileName, SpreadsheetDocumentType.Workbook);
            var workbookpart = excelWorkBook.AddWorkbookPart();
            workbookpart.Workbook = new Workbook();

            worksheetPart = workbookpart.AddNewPart<WorksheetPart>();
            worksheetPart.Worksheet = new Worksheet(new SheetData());

            Sheets sheets = excelWorkBook.WorkbookPart.Workbook.AppendChild(new Sheets());
            // The sheet is tied to the worksheet part by relationship id, and tableName becomes
            // its tab name.
            Sheet sheet = new Sheet() {Id = excelWorkBook.WorkbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = tableName};
            sheets.Append(sheet);

            // Starting at 0 makes CreateHeaders write Excel row 1, so the first InsertValues call
            // writes row 2.
            currentDataRowPosition = 0;

            return CreateHeaders(sourceFields);
        }

        private bool CreateHeaders(List<Field> sourceFields)
        {
            currentDataRowPosition++;
            Row workSheetRow = new Row {RowIndex = (uint) currentDataRowPosition};
            worksheetPart.Worksheet.GetFirstChild<SheetData>().Append(workSheetRow);

            try
            {
                for (int sourceFilIndex = 0; sourceFilIndex < sourceFields.Count; sourceFilIndex++)
                {
                    Field sourceField = sourceFields[sourceFilIndex];
                    // Field 0 goes to A1, field 1 to B1, and so on, using the letters from
                    // GetExcelCellNameByIndex.
                    Cell targetCell = InsertCellInWorksheet(GetExcelCellNameByIndex(sourceFilIndex), workSheetRow);
                    targetCell.CellValue = new CellValue(sourceField.Name);
                    targetCell.DataType = new EnumValue<CellValues>(CellValues.String);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }

        public string TypeIdentification
        {
            get { return SourceDb.Excel2007.ToString(); }
        }

        public string FileName { get; set; }

        public string TableName { get; private set; }

        public bool DisplayData { get; set; }

        public Fields Fields
        {
            get { return _fields; }
        }

        public int DataSourceId { get; set; }

        /// <summary>
        /// Not applicable
        /// </summary>
        public void ExecuteReader(string cmdText, bool toDetermineFields)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not applicable
        /// </summary>
        public void MarkFieldsForRead()
        {
            throw new NotSupportedException();
        }

        public bool Read()
        {
            // After a ReadTable that found no header row, Fields is empty and the enumerator is
            // null, so this returns false before either is touched.
            if (Fields == null || FieldCount == 0)
            {
                return false;
            }

            bool result = false;
            DataRow dataRow = dataTable.NewRow();
            // ReadTable left the enumerator on the header row, so the first call here yields the
            // first data row.
            if (excelRowsEnumerator.MoveNext())
            {
                Row row = excelRowsEnumerator.Current;
                // Cells beyond the header's column count are dropped.
                for (int i = 0; i < row.ChildElements.Count && i < dataRow.Table.Columns.Count; i++)
                {
                    Cell cell = (Cell) row.ChildElements[i];
                    
                    string cellValue = GetCellValue(cell);
                    // Sheets often omit empty cells, so position i in the row is not the column;
                    // the cell reference's letters are looked up instead. Example: a row holding
                    // only A2 and C2 gives i=1 for C2, but C maps to 3, so the value lands in
                    // DataTable column 2. Letters missing from the map fall back to i+1.
                    string columnLetter = cell.CellReference.HasValue ? Excel2007Helper.GetUpperLettersOnly(cell.CellReference.Value) : string.Empty;
                    Int32 columnIndex;

                    if (!_columnLetterToIndexCorrespondence.TryGetValue(columnLetter, out columnIndex))
                    {
                        columnIndex = i + 1;
                    }

                    dataRow[columnIndex - 1] = cellValue ;
                }

                dataTable.Rows.Add(dataRow);
                // Advanced after Rows.Add so that it equals the index of the row just added (on
                // the first Read, -1 becomes 0), which is the row Value reads.
                currentDataRowPosition++;
                result = true;
            }
            return result;
        }

        public int FieldCount
        {
            get { return Fields.RecordCount; }
        }

        /// <summary>
        /// Returns a cell of the row most recently added by Read; columnIndex is zero-based over
        /// the header columns.
        /// </summary>
        public object Value(int columnIndex)
        {
            return dataTable.Rows[currentDataRowPosition][columnIndex];
        }

        public string GetDataSourceName(int dataSourceId)
        {
            throw new NotSupportedException();
        }

        public ReaderConfiguration GetConfiguration()
        {
            // SchemaName and ConfigurationString are always null for this source. SetConfiguration
            // restores the other values without opening the file.
            return new ReaderConfiguration
                {
                    DataSourceId = DataSourceId,
                    ConfigurationString = null,
                    ColumnsSettings = Fields.SaveColumnsSettings(),
                    DataSourceTypeDescription = TypeIdentification,
                    SchemaName = null,
                    TableName = TableName,
                    FileName = FileName,
                    DisplayData = DisplayData
                };
        }

        public void SetConfiguration(ReaderConfiguration configuration)
        {
            DataSourceId = configuration.DataSourceId;
            Fields.LoadColumnsSettings(configuration.ColumnsSettings);
            TableName = configuration.TableName;
            FileName = configuration.FileName;
            DisplayData = configuration.DisplayData;
        }


        public void ReadTable(ReaderConfiguration configuration, bool toDetermineFields)
        {
            throw new NotSupportedException();
        }

        public void ReadTable(string schemaName, string sheetName, bool toDetermineFields)
        {
            // State left from an earlier sheet is cleared first, so the fields, letter map and
            // shared strings are rebuilt from this sheet alone.
            _fields.Clear();
            _columnLetterToIndexCorrespondence.Clear();
            TableName = sheetName;
            ResetWorkBook();

            // Opened read-only and kept open after this method returns, because Read enumerates
            // rows lazily.
            excelWorkBook = SpreadsheetDocument.Open(FileName, false);
            ResetDataTable();
            WorkbookPart workBookPart = excelWorkBook.WorkbookPart;
            // SingleOrDefault throws if more than one sheet has this name.
            Sheet sheet = workBookPart.Workbook.Descendants<Sheet>().SingleOrDefault(s => s.Name == sheetName);
            if (sheet == null)
            {
                throw new ApplicationException("Not found sheet with name '" + sheetName + "'");
            }
            // Every column is typed string, since GetCellValue yields only text.
            dataTable = new DataTable(sheetName);
            _columnNameHelper.Clear();

            worksheetPart = (WorksheetPart) workBookPart.GetPartById(sheet.Id);
            stringTablePart = workBookPart.SharedStringTablePart;
            stringTable.Clear();
            if (stringTablePart != null)
            {
                // Only the InnerText of each shared string item is kept, so rich-text runs are
                // joined into one string.
                foreach (OpenXmlElement e in stringTablePart.SharedStringTable.ChildElements)
                {
                    stringTable.Add(e.InnerText);
                }
            }

            if (worksheetPart != null)
            {
                // The first Row element in the sheet is taken as the header, whatever its row
                // number.
                Row headerRow = worksheetPart.Worksheet.Descendants<Row>().FirstOrDefault();

                if (headerRow != null)
                {
                    int herderSheetIndex = 0;

                    foreach (Cell c in headerRow.ChildElements)
                    {
                        string columnName = GetCellValue(c);

                        // A header cell with no child elements has no name, and the whole read is
                        // refused.
                        if (columnName == null)
                        {
                            throw new SystemException("Is column '" + c.CellReference.Value + "' empty? Remove it");
                        }

                        string columnLetter = Excel2007Helper.GetUpperLettersOnly(c.CellReference.Value);

                        // Only the first cell with a given letter gets a position, and positions
                        // count up from 1 in header order.
                        if (!_columnLetterToIndexCorrespondence.ContainsKey(columnLetter))
                        {
                            _columnLetterToIndexCorrespondence.Add(columnLetter, ++herderSheetIndex);
                        }

                        // DataTable rejects duplicate column names, so every header passes through
                        // GetUniqueName before it is added to both Fields and the table.
                        string uniqueColumnName = _columnNameHelper.GetUniqueName(columnName);
                        _fields.Add(new Field {Name = uniqueColumnName});
                        dataTable.Columns.Add(uniqueColumnName, typeof (string));
                    }

                    excelRowsEnumerator = worksheetPart.Worksheet.Descendants<Row>().AsEnumerable().GetEnumerator();
                    excelRowsEnumerator.MoveNext();
                }
            }
        }

        /// <summary>
        /// Opens its own short-lived copy of the document, independent of the one ReadTable holds.
        /// It lists each sheet as a row shaped like a schema table: schema null, the sheet name,
        /// and type SHEET.
        /// </summary>
        public DataTable GetTables()
        {
            DataTable tables = new DataTable();
            tables.Columns.Add("TABLE_SCHEMA", typeof (string));
            tables.Columns.Add("TABLE_NAME", typeof (string));
            tables.Columns.Add("TABLE_TYPE", typeof (string));

            using (SpreadsheetDocument document = SpreadsheetDocument.Open(FileName, false))
            {
                foreach (Sheet sheet in document.WorkbookPart.Workbook.Descendants<Sheet>())
                {
                    DataRow tableRow = tables.Rows.Add();
                    tableRow["TABLE_SCHEMA"] = null;
                    tableRow["TABLE_NAME"] = sheet.Name;
                    tableRow["TABLE_TYPE"] = "SHEET";
                }
            }
            return tables;
        }

        public void InsertValues(string tableName, List<object> values, List<Field> sourceFields)
        {
            // Rows can only be appended once CreateTable has built the sheet and its header.
            if (worksheetPart == null)
            {
                throw new InvalidOperationException("You should call 'CreateTable' method first");
            }

            // Each call appends the next Excel row, and the first call after CreateTable writes
            // row 2.
            currentDataRowPosition++;
            Row workSheetRow = new Row {RowIndex = (uint) currentDataRowPosition};
            worksheetPart.Worksheet.GetFirstChild<SheetData>().Append(workSheetRow);

            int valueIndex = 0;
            foreach (object value in values)
            {
                // values and sourceFields are matched by position, so sourceFields needs at least
                // as many entries as values.
                Cell targetCell = InsertCellInWorksheet(GetExcelCellNameByIndex(valueIndex), workSheetRow);
                if (valueIndex < values.Count)
                {
                    targetCell.DataType = GetDataType(sourceFields[valueIndex]);
                    // Text and date types go into an inline string element, dates as ISO 8601 text
                    // since Excel 2007 has no date cell type; all other types store their
                    // culture-independent text in CellValue, booleans as 1 or 0.
                    if (targetCell.DataType.Value == CellValues.InlineString)
                    {
                        targetCell.InlineString = new InlineString {Text = new DocumentFormat.OpenXml.Spreadsheet.Text(value is DateTime ? ((DateTime) value).ToString("s") : value.ToString())};
                    }
                    else
                    {
                        targetCell.CellValue = new CellValue(value is bool ? ((bool) value ? "1" : "0") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
                valueIndex++;
            }
        }

        /// <summary>
        /// Turns a zero-based column index into column letters and caches the result per index. The
        /// first two letter codes start one below 'A', so a zero digit becomes a space that Trim
        /// removes: 0 → "A", 25 → "Z", and 26 gives first ' ', second 1+64='A', third 0+65='A' →
        /// "AA", while 27 → "AB".
        /// </summary>
        private static string GetExcelCellNameByIndex(int index)
        {
            string cellName;
            if (letterDict.TryGetValue(index, out cellName))
            {
                return cellName;
            }

            int firstLetterCode = index / 676 + 64;
            int secondLetterCode = index % 676 / 26 + 64;
            int thirdLetterCode = index % 26 + 65;

            char firstLetter = firstLetterCode <= 64 ? ' ' : (char) firstLetterCode;
            char secondLetter = secondLetterCode <= 64 ? ' ' : (char) secondLetterCode;
            char thirdLetter = (char) thirdLetterCode;

            cellName = string.Concat(firstLetter, secondLetter, thirdLetter).Trim();
            letterDict.Add(index, cellName);
            return cellName;
        }

        /// <summary>
        /// Maps the field's .NET type to the cell type InsertValues writes. The floating-point
        /// types and the listed integer types become Number, bool becomes Boolean, and DateTime,
        /// string and regex Group become inline strings. Any other type shows a message and falls
        /// back to String, so the value is written as CellValue text.
        /// </summary>
        private EnumValue<CellValues> GetDataType(Field field)
        {
            EnumValue<CellValues> dataType = new EnumValue<CellValues>(CellValues.String);

            if (field.Type == typeof (decimal) || field.Type == typeof (double) || field.Type == typeof (float))
            {
                dataType = new EnumValue<CellValues>(CellValues.Number);
            }
            else if (field.Type == typeof (int) || field.Type == typeof (short) || field.Type == typeof (ushort) || field.Type == typeof (uint) || field.Type == typeof (byte))
            {
                dataType = new EnumValue<CellValues>(CellValues.Number);
            }
            else if (field.Type == typeof (bool))
            {
                dataType = new EnumValue<CellValues>(CellValues.Boolean);
            }
            else if (field.Type == typeof (DateTime))
            {
                dataType = new EnumValue<CellValues>(CellValues.InlineString);
            }
            else if (field.Type == typeof (string) || field.Type == typeof (System.Text.RegularExpressions.Group))
            {
                dataType = new EnumValue<CellValues>(CellValues.InlineString);
            }
            else
            {
                XtraMessageBox.Show("unsuported field type: " + field.Type.ToString() + "!");
            }
            return dataType;
        }

        public void Connect()
        {
        }

        public void Disconnect()
        {
            // Saves only the worksheet XML; the package itself is closed by ResetWorkBook or
            // Dispose.
            if (worksheetPart != null)
            {
                worksheetPart.Worksheet.Save();
            }
        }

        private string GetCellValue(Cell cell)
        {
            if (cell.ChildElements.Count == 0)
            {
                return null;
            }

            // A cell's text lives in CellValue, or for an inline string in the first child
            // element.
            OpenXmlElement valueElement = (OpenXmlElement) cell.CellValue ?? cell.ElementAt(0);
            string value = valueElement.InnerText;
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
            {
                // For a shared string, the text is an index into stringTable; for example, "3"
                // returns the fourth cached string.
                int stringIndex = int.Parse(value);
                value = stringTable[stringIndex];
            }
            return value;
        }

        public void ResetWorkBook()
        {
            if (excelWorkBook != null)
            {
                // Disposing the document closes the package that was opened or created on
                // FileName.
                excelWorkBook.Dispose();
                excelWorkBook = null;
            }
            worksheetPart = null;
            stringTablePart = null;
            excelRowsEnumerator = null;
        }

        private void ResetDataTable()
        {
            if (dataTable != null)
            {
                dataTable.Dispose();
                dataTable = null;
            }
            currentDataRowPosition = -1;
        }

        private Cell InsertCellInWorksheet(string addressName, Row row)
        {
            string addressNameInUc = addressName.ToUpper();
            Cell resultCell;
            // The match ignores case. The rows written by this class start empty and get one
            // distinct name per value index, so cells are appended in column order.
            Cell existingCell = row.Elements<Cell>().FirstOrDefault(c => c.CellReference.Value.ToUpper() == addressNameInUc);

            if (existingCell != null)
            {
                resultCell = existingCell;
            }
            else
            {
                resultCell = new Cell {CellReference = addressName};
                row.AppendChild(resultCell);
            }
            return resultCell;
        }

        private Cell CreateCell(Row row, string address)
        {
            // Inserts the new cell before the first existing cell whose reference compares
            // greater, using a plain case-insensitive string comparison.
            Cell referenceCell = null;

            foreach (Cell cell in row.Elements<Cell>())
            {
                if (string.Compare(cell.CellReference.Value, address, true) > 0)
                {
                    referenceCell = cell;
                    break;
                }
            }

            Cell newCell = new Cell {CellReference = address};
            row.InsertBefore(newCell, referenceCell);
            return newCell;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Runs only once, and only the disposing path releases the table and the document.
            if (!isDisposed)
            {
                if (disposing)
                {
                    ResetDataTable();
                    ResetWorkBook();
                }
                isDisposed = true;
            }
        }
    }
}
