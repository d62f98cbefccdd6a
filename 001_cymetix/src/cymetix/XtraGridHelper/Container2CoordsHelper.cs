/*
 * Moves rows between an IContainer2CoordsMapper, a grid-like source addressed by row and column
 * index, and DataTables, XML files, reader-based imports and tab-delimited text files. Saving
 * builds a typed DataTable with CreateTable, fills it with CopyMapperToTable and writes it as XML
 * with its schema. Loading either reads that XML back through CopyTableToMapper or streams rows
 * from a file reader into the mapper. Smaller helpers find a column by name, guess a column's type
 * from its data and export the mapper as tab-separated text with optional progress callbacks.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;

using cymetix.Data;
using gardelio;
using BrivoRia.Core.Entities.Data;

using static cymetix.Data.DataEvents;

namespace cymetix.XtraGridHelper
{
    public static class Container2CoordsHelper
    {

        /// <summary>
        /// Chooses how CopyTableToMapper treats rows already in the mapper: Replace clears them
        /// first, Add appends, and Owerwrite writes table row i over mapper row i.
        /// </summary>
        public enum TableToMapperMode
        {
            Add,
            Replace,
            Owerwrite
        }
        #region Constants
        public static string Extension
        {
            get
            {
                return ".xml";
            }
        }

        /// <summary>
        /// Built from Extension, so it yields "exported data (*.xml)|*.xml" for file dialogs.
        /// </summary>
        public static string DialogFilter
        {
            get
            {
                return "exported data (*" + Extension + ")|*" + Extension;
            }
        }
        #endregion

        #region Basic methods

        /// <summary>
        /// Shorthand for CreateTable with setDefaultColumnType false, which scans rows for each
        /// column's type.
        /// </summary>
        public static DataTable CreateTable(string tableName, IContainer2CoordsMapper mapper)
        {
            return CreateTable(tableName, mapper, false);
        }

        //set default colum type to strings, in case all row values are null
        public static DataTable CreateTable(string tableName, IContainer2CoordsMapper mapper, bool setDefaultColumnType)
        {
            DataTable table = new DataTable(tableName);

            //create columns
            DataColumn[] columns = new DataColumn[mapper.ColumnCount];



            // Here each column's type comes from the first non-null value found in it, scanning
            // down the rows until every column has a type. For example, with row 0 holding A=5 and
            // B=null, A becomes an int column and the scan goes on; if row 1 holds B="x", B
            // becomes string and the loop stops.
            if (!setDefaultColumnType)
            {
                //find first notNull first row value of each column and create column of this type
                for (int i = 0; i < mapper.RecordCount; i++)
                {
                    // Starts true and is set false whenever a still-untyped column meets a null,
                    // so the scan ends only once every column has a type.
                    bool finish = true;

                    for (int j = 0; j < mapper.ColumnCount; j++)
                    {
                        if (columns[j] == null)
                        {
                            object obj = mapper.GetData(i, j);
                            if (obj == DBNull.Value || obj == null)
                            {
                                finish = false;
                            }
                            else
                            {
                                columns[j] = new DataColumn(mapper.GetColumnName(j), obj.GetType(), "", MappingType.Element);
                            }
                        }
                    }
                    if (finish)
                    {
                        break;
                    }
                }
                //if columns with only null values exist -- create them with type string
                for (int i = 0; i < mapper.ColumnCount; i++)
                {
                    // Columns that held only null or DBNull across all records fall back to
                    // string, which also covers a mapper with no records at all.
                    if (columns[i] == null)
                    {
                        columns[i] = new DataColumn(mapper.GetColumnName(i), typeof(string), "", MappingType.Element);
                    }
                    table.Columns.Add(columns[i]);
                }
            }
            else
            {
                // In this branch only row 0 decides the types: a null there gives a string column
                // even if later rows hold numbers.
                for (int j = 0; j < mapper.ColumnCount; j++)
                {
                    object obj = mapper.GetData(0, j);
                    if (obj == DBNull.Value || obj == null)
                    {
                        columns[j] = new DataColumn(mapper.GetColumnName(j), typeof(string), "", MappingType.Element);
                    }
                    else
                    {
                        columns[j] = new DataColumn(mapper.GetColumnName(j), obj.GetType(), "", MappingType.Element);
                    }
                    table.Columns.Add(columns[j]);
                }
            }


            return table;
        }

        /// <summary>
        /// Returns false when the dialog is cancelled, leaving nothing written; the chosen path
        /// replaces the fileName passed in.
        /// </summary>
        public static bool SaveWithDialog(IContainer2CoordsMapper mapper, string tableName, string fileName)
        {
            bool saved = false;

            SaveFileDialog sd = new SaveFileDialog();

            sd.Filter = DialogFilter;
            // The dialog opens in the application's export folder and asks before overwriting an
            // existing file.
            sd.InitialDirectory = gardelio.App.Paths.Export;
            sd.OverwritePrompt = true;
            sd.CheckFileExists = false;
            sd.FileName = fileName;

            if (sd.ShowDialog() == DialogResult.OK)
            {
                fileName = sd.FileName;
                Save(mapper, tableName, fileName);
                saved = true;
            }

            return saved;
        }

        public static void Save(IContainer2CoordsMapper mapper, string tableName, string fileName)
        {
            Save(mapper, tableName, fileName, false);
        }
        public static void Save(IContainer2CoordsMapper mapper, string tableName, string fileName, bool setDefaultColumnType)
        {
            DataTable table = CreateTable(tableName, mapper, setDefaultColumnType);
            CopyMapperToTable(mapper, table);
            // The schema is written with the data so that ReadXml in Load gets back the column
            // types, not just text.
            table.WriteXml(fileName, XmlWriteMode.WriteSchema);
            table.Dispose();

        }

        /// <summary>
        /// The file's type, found from its name, picks the route: XML files go through a DataTable
        /// and replace the mapper's contents, and all other files are read row by row through a
        /// reader.
        /// </summary>
        public static void Load(ILoadableContainer2CoordsMapper mapper, string fileName)
        {

            SourceDb sourceDb = IReaderHelper.GetDbTypeFromFileName(fileName);
            if (sourceDb == SourceDb.XML)
            {
                DataTable table = new DataTable();
                table.ReadXml(fileName);
                CopyTableToMapper(mapper, table, TableToMapperMode.Replace);
            }
            else
            {

                IGardeLioReader reader = IReaderHelper.GetIReaderFromFileName(fileName);

                DMDataSource ds = new DMDataSource(null);
                ds.InputGardeLioReader = reader;
                // The reader is attached to a data source and connected before its configuration
                // is read; ReadTable must run before the Read loop.
                ds.Connect(SourceDb.CSV, fileName, null);

                // The mapper is emptied before import, so loading always replaces the existing
                // rows.
                mapper.ClearMapper();

                ReaderConfiguration config = reader.GetConfiguration();
                reader.ReadTable(config, true);

                bool newRow;
                int rowIndex = 0;
                while (reader.Read())
                {
                    mapper.AddMapperRow(reader, out newRow);

                    for (int j = 0; j < mapper.ColumnCount; j++)
                    {
                        object t = reader.Value(j);
                        // Empty strings and the literal text "NULL" are stored as null, matching
                        // how ExportToTabDelimitedFile writes missing values as empty fields.
                        if (t is string)
                        {
                            if (((string)t).Length == 0 || (string)t == "NULL")
                            {
                                t = null;
                            }
                        }
                        mapper.SetData(t, rowIndex, j);
                    }
                    rowIndex++;
                }
            }
        }

        /// <summary>
        /// Cells are matched by column name, so the table must already have a column for each
        /// mapper column, as CreateTable provides; nulls are stored as DBNull.Value.
        /// </summary>
        public static void CopyMapperToTable(IContainer2CoordsMapper mapper, DataTable table)
        {
            for (int i = 0; i < mapper.RecordCount; i++)
            {
                DataRow row = table.NewRow();
                for (int j = 0; j < mapper.ColumnCount; j++)
                {
                    object obj = mapper.GetData(i, j);
                    if (obj == null)
                    {
                        obj = DBNull.Value;
                    }
                    row[mapper.GetColumnName(j)] = obj;
                }
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Creates a table under the temporary database path with one field per mapper column, in
        /// the same order, then copies every cell by row and column index and saves the header file
        /// before disposing.
        /// </summary>
        public static void CopyMapperToVariableTypesTable(IContainer2CoordsMapper mapper, string tableName)
        {
            VariableTypesTable table = new VariableTypesTable(gardelio.App.Paths.TempDB, tableName);
            table.ToDeleteFilesAfterClosing = false;
            for (int i = 0; i < mapper.ColumnCount; i++)
            {
                table.AddField(mapper.GetColumnName(i));
            }
            for (int i = 0; i < mapper.RecordCount; i++)
            {
                for (int j = 0; j < mapper.ColumnCount; j++)
                {
                    object obj = mapper.GetData(i, j);
                    table.SetData(obj, i, j);
                }
            }
            table.SaveHeaderFile();
            table.Dispose();
        }

        /// <summary>
        /// Only mapper columns whose names also appear in the table are written; other columns keep
        /// their values.
        /// </summary>
        public static void CopyTableToMapper(ILoadableContainer2CoordsMapper mapper, DataTable table,
            TableToMapperMode mode)
        {
            if (mode == TableToMapperMode.Replace)
            {
                mapper.ClearMapper();
            }

            for (int i = 0; i < table.Rows.Count; i++)
            {
                //create new rows
                DataRow row = table.Rows[i];
                bool newRow = false;
                // In Owerwrite mode a row is added only when the table has gone past the mapper's
                // last row. For example, with 2 mapper records and 3 table rows, rows 0 and 1 are
                // overwritten and at i = 2 RecordCount equals 2, so a row is added and then
                // filled.
                if ((mode != TableToMapperMode.Owerwrite) ||
                    (i == mapper.RecordCount))
                {
                    mapper.AddMapperRow(row, out newRow);
                }
                // In Add and Replace modes the values are set only when AddMapperRow reports
                // newRow as false; in Owerwrite mode they are always set at index i.
                if ((!newRow) || (mode == TableToMapperMode.Owerwrite))
                {
                    for (int j = 0; j < mapper.ColumnCount; j++)
                    {
                        //set row data
                        string columnName = mapper.GetColumnName(j);
                        if (table.Columns.Contains(columnName))
                        {
                            mapper.SetData(row[columnName], i, j);
                        }
                    }
                }

            }
        }

        #endregion
        #region Mapper tools

        /// <summary>
        /// Case-insensitive search that returns the first matching index, or -1 when no column has
        /// that name.
        /// </summary>
        public static int GetColumnIndex(IContainer2CoordsMapper mapper, string columnName)
        {
            int colIndex = -1;

            for (int i = 0; i < mapper.ColumnCount; i++)
            {
                if (mapper.GetColumnName(i).ToLower() == columnName.ToLower())
                {
                    colIndex = i;
                    break;
                }
            }

            return colIndex;
        }

        /// <summary>
        /// Returns the type of the first non-null value in the column's first 100 records, or null
        /// when all of them are null or the mapper is empty.
        /// </summary>
        public static Type GetColumnType(IContainer2CoordsMapper mapper, int colIndex)
        {
            Type type = null;

            int rowIter = Math.Min(mapper.RecordCount, 100);

            for (int i = 0; i < rowIter; i++)
            {
                object obj = mapper.GetData(i, colIndex);
                if ((obj != null) && (obj != DBNull.Value))
                {
                    type = obj.GetType();
                    break;
                }
            }

            return type;
        }
        #endregion

        #region Misc tools

        /// <summary>
        /// Writes UTF-16 text with tab-separated fields and CRLF line ends; the header row of
        /// column names is written only when not appending, so appended chunks continue one table.
        /// </summary>
        public static bool ExportToTabDelimitedFile(IContainer2CoordsMapper mapper, string filename, bool append = false, TableProgressDelegate OnTableProgress = null)
        {
            bool res = true;

            StreamWriter output = new StreamWriter(filename, append, System.Text.Encoding.Unicode);
            if (!append)
            {
                for (int j = 0; j < mapper.ColumnCount; j++)
                {
                    output.Write(mapper.GetColumnName(j));
                    if (j != mapper.ColumnCount - 1)
                    {
                        output.Write('\t');
                    }
                    else
                    {
                        output.Write("\r\n");
                    }
                }
            }
            for (int i = 0; i < mapper.RecordCount; i++)
            {
                for (int j = 0; j < mapper.ColumnCount; j++)
                {

                    object obj = mapper.GetData(i, j);
                    // Missing values become empty fields, and tabs inside values become spaces so
                    // that a cell cannot shift the columns after it.
                    string objStr = "";//dont write "NULL" to help asciidiff algorithms
                    if (obj != null && obj != DBNull.Value)
                    {
                        objStr = obj.ToString();
                    }
                    if (obj is Byte[])
                    {
                        objStr = "byte array type not supported";
                    }

                    objStr = objStr.Replace('\t', ' ');

                    output.Write(objStr);
                    if (j != mapper.ColumnCount - 1)
                    {
                        output.Write('\t');
                    }
                    else
                    {
                        output.Write("\r\n");
                    }
                }


                // The callback fires every 20000 rows, first at row 20000; if it sets cancel, the
                // rows written so far stay in the file and it is still closed.
                if ((OnTableProgress != null) && (i > 0))
                {
                    if ((i % 20000) == 0)
                    {
                        bool cancel;
                        OnTableProgress(i, "Exported", out cancel, "", "");
                        if (cancel)
                        {
                            break;
                        }
                    }
                }
            }
            output.Close();
            output.Dispose();
            return res;
        }

        #endregion
    }
}
