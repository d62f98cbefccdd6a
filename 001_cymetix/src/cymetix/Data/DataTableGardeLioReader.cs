/*
 * Adapts an in-memory DataTable to the row-by-row reader interface and to a grid-style row/column
 * mapper, with both reading the same table. Fields holds only column names: the constructor takes
 * them from the table's columns, and CreateTable rebuilds them. Read moves a row cursor that Value
 * reads from, and ExecuteReader puts that cursor back before the first row. InsertValues appends
 * rows, while GetData and SetData address cells by explicit indexes that do not depend on the
 * cursor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities;
using cymetix.XtraGridHelper;

namespace cymetix.Data
{
    public class DataTableGardeLioReader : IGardeLioReader, IContainer2CoordsMapper
    {
        private DataTable dataTable;
        private readonly Fields fields;
        /// <summary>
        /// -1 means before the first row. With 2 rows, Read moves the cursor -1→0 and 0→1 and
        /// returns true each time. The third call finds 1 &lt; 1 false, returns false and leaves
        /// the position at 1.
        /// </summary>
        private int currentDataRowPosition = -1;
        private string fileName = "somefilename";
        /// <summary>
        /// Each column becomes a Field carrying only its name, so Field.Type stays unset for tables
        /// passed in here.
        /// </summary>
        public DataTableGardeLioReader(DataTable dataTable)
        {
            this.dataTable = dataTable;
            fields = new Fields();
            foreach (DataColumn dataColumn in dataTable.Columns)
            {
                fields.Add(new Field { Name = dataColumn.ColumnName });
            }
        }

        #region IGardeLioReader Members

        public Fields Fields
        {
            get { return fields; }
        }

        public void MarkFieldsForRead()
        {

        }

        public bool Read()
        {
            if (currentDataRowPosition < dataTable.Rows.Count - 1)
            {
                currentDataRowPosition++;
                return true;
            }
            return false;
        }

        public int FieldCount
        {
            get { return dataTable.Columns.Count; }
        }

        public bool DisplayData { get; set; }

        /// <summary>
        /// Reads from the row chosen by the last Read, so Read must have returned true first; at
        /// position -1 there is no row to index.
        /// </summary>
        public object Value(int columnIndex)
        {
            return dataTable.Rows[currentDataRowPosition][columnIndex];
        }

        public int DataSourceId { get; set; }

        /// <summary>
        /// Starts reading from the first row again.
        /// </summary>
        public void ExecuteReader(string cmdText, bool toDetermineFields)
        {
            // cmdText and toDetermineFields are not used; the next Read starts again at row 0 of
            // the same table.
            currentDataRowPosition = -1;
        }

        /// <summary>
        /// Returns the table name whatever id is passed.
        /// </summary>
        public string GetDataSourceName(int dataSourceId)
        {
            return dataTable.TableName;
        }

        /// <summary>
        /// Replaces the table's columns with one per field.
        /// </summary>
        public bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog)
        {
            // Rows are cleared before columns so that no row keeps the old column layout.
            // schemaName and withOverwriteDialog are not used.
            dataTable.Clear();
            dataTable.Columns.Clear();
            dataTable.TableName = tableName;
            this.fields.Clear();
            foreach (Field field in fields)
            {
                // A field with no Type gets an object column, which accepts values of any type.
                dataTable.Columns.Add(field.Name, field.Type ?? typeof(object));
                this.fields.Add(new Field { Name = field.Name });
            }
            return true;
        }

        public void InsertValues(string tableName, List<object> values, List<Field> fields)
        {
            DataRow row = dataTable.NewRow();
            // Stops at whichever list is shorter. For example, 5 values and 3 columns store only
            // the first 3, and 2 values leave the third column at its default. tableName and
            // fields are not used.
            for (int i = 0; i < values.Count && i < dataTable.Columns.Count; i++)
            {
                // Null is stored as DBNull.Value, the marker a DataRow uses for a missing value.
                row[i] = values[i] ?? DBNull.Value;
            }
            dataTable.Rows.Add(row);
        }

        public ReaderConfiguration GetConfiguration()
        {
            ReaderConfiguration configuration = new ReaderConfiguration();
            configuration.DataSourceId = DataSourceId;
            configuration.ConfigurationString = null;
            configuration.ColumnsSettings = Fields.SaveColumnsSettings();
            configuration.DataSourceTypeDescription = TypeIdentification;
            configuration.SchemaName = null;
            configuration.TableName = dataTable.TableName;
            configuration.FileName = FileName;
            // Set to true here whatever the DisplayData property holds.
            configuration.DisplayData = true;
            return configuration;
        }

        public void SetConfiguration(ReaderConfiguration configuration)
        {
        }

        public void ReadTable(ReaderConfiguration configuration, bool toDetermineFields)
        {

        }

        /// <summary>
        /// Returns the reader's own table, not a list of tables.
        /// </summary>
        public DataTable GetTables()
        {
            return dataTable;
        }

        public void Connect()
        {
        }

        public void Disconnect()
        {
        }

        public string TypeIdentification
        {
            // GetConfiguration stores this value; DMDataSource.CreateReaderFromDataRow makes no
            // other reader for it, so this reader and its table stay in place.
            get { return BrivoRia.Core.Entities.Data.SourceDb.DataTable.ToString(); }
        }

        #region IGardeLioReader Members

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        #endregion

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the table passed to the constructor, so the reader owns it. A second call does
        /// nothing because the field is already null.
        /// </summary>
        public void Dispose()
        {
            if (dataTable != null)
            {
                dataTable.Dispose();
                dataTable = null;
            }
        }

        #endregion

        #region IContainer2CoordsMapper Members

        public object GetData(int rowIndex, int colIndex)
        {
            return dataTable.Rows[rowIndex][colIndex];
        }

        public void SetData(object value, int rowIndex, int colIndex)
        {
            dataTable.Rows[rowIndex][colIndex] = value;
        }

        public int RecordCount
        {
            get { return dataTable.Rows.Count; }
        }

        public int ColumnCount
        {
            get { return dataTable.Columns.Count; }
        }

        public string GetColumnName(int colIndex)
        {
            return dataTable.Columns[colIndex].ColumnName;
        }

        #endregion
    }
}
