/*
 * Adapts an Excel 2007 workbook to the reader interfaces for import, and builds a new xlsx file
 * with NPOI for export. On import, SetConfiguration, the TableName setter or ReadTable picks a
 * worksheet by name. ReadTable then starts that sheet's reader and reads its header row. From that
 * row it either builds the Fields list or checks it against the saved one, and Read and Value then
 * walk the rows. On export, Connect, CreateTable and InsertValues fill a workbook in memory, and
 * Disconnect writes it to FileName before disposing the instance.
 */
namespace cymetix.Data
{
    using gardelio;
    using BrivoRia.BusinessLayer;
    using BrivoRia.Core.Entities.Data;
    using BrivoRia.Core.Extensions;
    using System;
    using System.Data;

    public class Excel2007 : Workbook, IGardeLioReader, ISimpleReader, IFields
    {
        /// <summary>
        /// Set only by determineWorksheet; stays null until a sheet name matches, and a later
        /// lookup that finds no match leaves the earlier sheet in place.
        /// </summary>
        private Worksheet worksheet;
        private bool displayData;
        private int dataSourceId;
        /// <summary>
        /// Protected field that ReadTable writes directly, so that path skips the setter's sheet
        /// lookup.
        /// </summary>
        protected string tableName = "";
        /// <summary>
        /// The column list shared by the import and configuration methods; FieldCount reports its
        /// count, not the sheet's column count.
        /// </summary>
        private Fields fields = new Fields();

        public Excel2007()
        {
            this.TmpOutFolder = App.Paths.Temp;
        }

        public Excel2007(string fileName) : this()
        {
            base.FileName = fileName;
        }

        public bool DisplayData
        {
            get
            {
                return this.displayData;
            }
            set
            {
                this.displayData = value;
            }
        }

        public virtual string TableName
        {
            get
            {
                return this.tableName;
            }
            set
            {
                this.tableName = value;
                // Setting the name also selects the sheet, so Read and Value act on the sheet this
                // name matches.
                this.determineWorksheet(this.tableName);
            }
        }

        /// <summary>
        /// Matches case-insensitively and also accepts the name with a trailing "$": "data$" or
        /// "DATA" both select a sheet named "Data". It stops at the first match.
        /// </summary>
        private void determineWorksheet(string tableName)
        {
            for (int i = 0; i < this.Worksheets.Count; i++)
            {
                if ((this.Worksheets[i].Name.ToLower() == tableName.ToLower()) || ((this.Worksheets[i].Name.ToLower() + "$") == tableName.ToLower()))
                {
                    this.worksheet = this.Worksheets[i];
                    return;
                }
            }
        }

        /// <summary>
        /// Returns true only when the field count equals the sheet's column count and every
        /// non-empty header matches its field name, ignoring case and surrounding spaces; a field
        /// may carry the numeric suffix ReadTable gives a repeated header. Null, DBNull and blank
        /// header cells are not compared.
        /// </summary>
        private bool isStructureSame()
        {
            bool result = false;
            // A count mismatch returns false without looking at any header; for example, 5 saved
            // fields against 6 sheet columns.
            result = this.Fields.RecordCount == this.worksheet.FieldCount;
            if (result)
            {
                for (int i = 0; i < this.worksheet.FieldCount; i++)
                {
                    object headerValue = this.worksheet[i];
                    if ((headerValue != null) && (headerValue != DBNull.Value))
                    {
                        string header = headerValue.ToString().Trim().ToLower();
                        string name = this.Fields[i].Name.ToLower();
                        int suffix;
                        // For header "amount", a field named "Amount2" passes because "2" parses
                        // as an int, while "Amounts" fails because "s" does not. The field name is
                        // lowercased but not trimmed.
                        if ((header != "") && (name != header) && !(name.StartsWith(header) && int.TryParse(name.Substring(header.Length), out suffix)))
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        public ReaderConfiguration GetConfiguration()
        {            
            // Schema, command and configuration strings are stored empty; only the file, table,
            // id, display flag and column settings are carried.
            ReaderConfiguration temp = new ReaderConfiguration
            {
                DataSourceId = this.DataSourceId,
                ConfigurationString = "",
                ColumnsSettings = this.Fields.SaveColumnsSettings(),
                DataSourceTypeDescription = this.TypeIdentification,
                SchemaName = "",
                TableName = this.TableName,
                FileName = FileName,
                SelectCmd = "",
                DisplayData = this.DisplayData            
            };

            return temp;
        }

        public void SetConfiguration(ReaderConfiguration configuration)
        {
            // Writes the id field directly. FileName is set before TableName, whose setter runs
            // the sheet lookup.
            this.dataSourceId = configuration.DataSourceId;
            this.Fields.LoadColumnsSettings(configuration.ColumnsSettings);
            this.FileName = configuration.FileName;
            this.TableName = configuration.TableName;
            this.DisplayData = configuration.DisplayData;
        }

        public void ReadTable(ReaderConfiguration configuration, bool toDetermineFields)
        {
            // If no sheet matches and none was picked before, the whole call does nothing and the
            // fields stay as they were.
            this.tableName = configuration.TableName;
            this.determineWorksheet(this.tableName);
            if (this.worksheet != null)
            {
                // Shared strings are loaded before the worksheet reader starts, and this happens
                // only once per workbook instance. The sheet's reader starts on every call, after
                // the one an earlier call left open is closed.
                if (!this.sharedStringsInitialized)
                {
                    this.InitSharedStrings();
                }
                this.worksheet.Dispose();
                this.worksheet.ExecuteReader();
                // When the headers can't be read, the fields are neither rebuilt nor checked.
                if (this.worksheet.EnsureHeadersAreRead())
                {
                    if (toDetermineFields)
                    {
                        // Builds the field list again from the header row, one field per sheet
                        // column, in column order.
                        this.Fields.Clear();
                        for (int i = 0; i < this.worksheet.FieldCount; i++)
                        {
                            Field field = new Field();
                            this.Fields.Add(field);
                            string fieldName = "";
                            object headerValue = this.worksheet[i];
                            bool headerIsEmpty = false;
                            if ((headerValue != null) && (headerValue != DBNull.Value))
                            {
                                fieldName = headerValue.ToString().Trim();
                                headerIsEmpty = string.IsNullOrEmpty(fieldName);
                            }
                            else
                            {
                                headerIsEmpty = true;
                            }
                            if (headerIsEmpty)
                            {
                                // A missing or blank header gets a name from its position, so the
                                // third column becomes "Col 2".
                                fieldName = "Col " + i.ToString();
                            }
                            // A repeated name gets the first free suffix from 2 up: headers
                            // "Name", "Name", "Name" become "Name", "Name2", "Name3".
                            // isStructureSame accepts this suffix later.
                            if (this.Fields[fieldName] != null)
                            {
                                for (int j = 2; true; j++)
                                {
                                    string name = fieldName + j.ToString();
                                    if (this.Fields[name] == null)
                                    {
                                        fieldName = name;
                                        break;
                                    }
                                }
                            }
                            field.Name = fieldName;
                        }
                    }
                    else if (!this.isStructureSame())
                    {
                        // Thrown when the saved fields don't match the sheet's current headers, so
                        // rows aren't read into the wrong columns.
                        throw new StructureException("Current data structure is different than saved");
                    }
                }
            }
        }

        public DataTable GetTables()
        {
            // Has the same two columns as a database table list, with one row per worksheet and an
            // empty schema.
            DataTable table = new DataTable("tables");
            table.Columns.Add(new DataColumn("TABLE_NAME", typeof(string)));
            table.Columns.Add(new DataColumn("TABLE_SCHEMA", typeof(string)));
            for (int i = 0; i < this.Worksheets.Count; i++)
            {
                DataRow row = table.NewRow();                
                row["TABLE_NAME"] = this.Worksheets[i].Name;
                row["TABLE_SCHEMA"] = "";
                table.Rows.Add(row);
            }
            return table;
        }

        public void Disconnect()
        {
            // An export is written to the file only here, replacing the file.
            if (this.exportWorkbook != null)
            {
                // FileMode.Create replaces any existing file at FileName with the exported
                // workbook.
                using (System.IO.FileStream stream = new System.IO.FileStream(this.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    this.exportWorkbook.Write(stream);
                }
                // Clearing both fields stops a later Disconnect from writing the same workbook
                // again.
                this.exportWorkbook = null;
                this.exportSheet = null;
            }
            // Runs whether or not an export was written.
            this.Dispose();
        }

        #region Export

        private NPOI.XSSF.UserModel.XSSFWorkbook exportWorkbook;
        private NPOI.SS.UserModel.ISheet exportSheet;

        public void Connect()
        {
            // Each call starts an empty workbook, and any sheets built before and not yet written
            // are dropped.
            this.exportWorkbook = new NPOI.XSSF.UserModel.XSSFWorkbook();
        }

        /// <summary>
        /// Starts a sheet named after the table, with the field names in its first row.
        /// </summary>
        public bool CreateTable(string schemaName, string tableName, System.Collections.Generic.List<Field> fields, bool withOverwriteDialog)
        {
            // Lets CreateTable be called without an explicit Connect.
            if (this.exportWorkbook == null)
            {
                this.Connect();
            }
            // A null or empty table name gives a sheet named "Sheet1".
            this.exportSheet = this.exportWorkbook.CreateSheet(string.IsNullOrEmpty(tableName) ? "Sheet1" : tableName);
            NPOI.SS.UserModel.IRow header = this.exportSheet.CreateRow(0);
            for (int i = 0; i < fields.Count; i++)
            {
                // Header cells take the field names in list order, starting at column 0.
                header.CreateCell(i).SetCellValue(fields[i].Name);
            }
            return true;
        }

        /// <summary>
        /// Appends a row; numbers, booleans and dates keep their type, other values are written as
        /// text, and null or DBNull leave the cell empty.
        /// </summary>
        public void InsertValues(string tableName, System.Collections.Generic.List<object> values, System.Collections.Generic.List<Field> fields)
        {
            // Appends below the last used row: after the header at row 0, the first call writes
            // row 1. CreateTable must run first so that exportSheet is set.
            NPOI.SS.UserModel.IRow row = this.exportSheet.CreateRow(this.exportSheet.LastRowNum + 1);
            for (int i = 0; i < values.Count; i++)
            {
                object value = values[i];
                if (value == null || value == DBNull.Value)
                {
                    continue;
                }
                NPOI.SS.UserModel.ICell cell = row.CreateCell(i);
                // bool and DateTime are tested before the numeric types. Other types, byte for
                // example, fall through to text.
                if (value is bool)
                {
                    cell.SetCellValue((bool)value);
                }
                else if (value is DateTime)
                {
                    cell.SetCellValue((DateTime)value);
                }
                else if (value is double || value is float || value is int || value is long || value is short || value is decimal)
                {
                    // All listed numeric types, decimal included, are stored as a double cell
                    // value.
                    cell.SetCellValue(Convert.ToDouble(value));
                }
                else
                {
                    cell.SetCellValue(value.ToString());
                }
            }
        }

        #endregion

        public string GetDataSourceName(int dataSourceId)
        {
            // Returns the current table name for any id passed in.
            return this.TableName;
        }

        public string TypeIdentification
        {
            get
            {
                // The SourceDb enum name, which GetConfiguration stores as the type description.
                return SourceDb.Excel2007.ToString();
            }
        }

        public override string FileName
        {
            get
            {
                return base.FileName;
            }
            set
            {
                base.FileName = value;
            }
        }

        #region IGardeLioReader Members


        public void ExecuteReader(string cmdText, bool toDetermineFields)
        {
            // Restarts the reader of the sheet selected by an earlier lookup.
            this.worksheet.ExecuteReader();
        }

        public void MarkFieldsForRead()
        {
            this.Fields.ExtractFieldsForRead(false);
        }

        public bool Read()
        {
            // Advances the selected sheet's reader by one row and returns its result.
            return this.worksheet.Read();
        }

        public int FieldCount
        {
            get { return this.fields.RecordCount; }
        }

        public object Value(int columnIndex)
        {
            // A null cell comes back as DBNull, and a DBNull cell passes through unchanged, so
            // callers need to test only for DBNull.
            object result = DBNull.Value;
            object value = this.worksheet[columnIndex];
            if (value != null)
            {
                result = value;
            }
            return result;
        }

        public int DataSourceId
        {
            get
            {
                return this.dataSourceId;
            }
            set
            {
                this.dataSourceId = value;
            }
        }

        #endregion        


        #region IFields Members
        public Fields Fields
        {
            get { return this.fields; }
        }
        #endregion
    }
}
