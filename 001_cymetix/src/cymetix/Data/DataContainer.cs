/*
 * Puts a reader and a cell mapper behind one set of reader and grid interfaces. At construction it
 * copies the reader's field names and types into its own Fields list. Load runs the reader over
 * every row and column, then disconnects it and copies the final field types back. Cell values and
 * the record count come from the mapper, not from the reader. ExecuteReader sets the cursor to -1,
 * each Read moves it forward one row, and Value reads the mapper's cell at that row.
 */
using System;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Data;

using cymetix.XtraGridHelper;
using cymetix.EncryptDecrypt;
using cymetix.Compression;

using System.Windows.Forms;

namespace cymetix.Data
{
	/// <summary>
	/// Wraps an IGardeLioReader and serves the records through a mapper.
	/// </summary>
	public class DataContainer : IContainer2CoordsMapper, ISimpleReader, IFields, IDisposable
    {
        #region private/static

        private IGardeLioReader _inputGardeLioReader;
        private IContainer2CoordsMapper mapper;
        /// <summary>
        /// This is a separate copy of the reader's fields, so copyFieldsTypes can update the types
        /// later without touching the reader's own list.
        /// </summary>
        private Fields fields = null;
        private int currentRecordIndex = 0;
        DataMatch.Project project;
        #endregion public

        public DataContainer(DataMatch.Project project, IGardeLioReader _inputGardeLioReader, IContainer2CoordsMapper mapper)
        {
            this.project = project;
            this._inputGardeLioReader = _inputGardeLioReader;
            this.mapper = mapper;

            InitFields();
        }
        /// <summary>
        /// Replaces the list with new Field objects that copy each reader field's name and type.
        /// For a Fields collection, RecordCount is the number of fields.
        /// </summary>
        public void InitFields()
        {
            fields = new Fields();
            Fields f = _inputGardeLioReader.Fields;
            for (int i = 0; i < f.RecordCount; i++)
            {
                Field fi = new Field();
                fi.Name = f[i].Name;
                fi.Type = f[i].Type;
                fields.Add(fi);
            }
        }
        /// <summary>
        /// Copies types by position. The source must not have more entries than this list, or the
        /// indexer goes out of range.
        /// </summary>
        void copyFieldsTypes(Fields source)
        {
            for (int i = 0; i < source.RecordCount; i++)
            {
                this.fields[i].Type = source[i].Type;
            }
        }

        public DataMatch.Project.OnLoadProgressDelegate OnLoadProgress;
        
        public void Load()
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The command text is empty here; ExecuteReader takes the command from the
                // reader's configuration.
                ExecuteReader("", false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            try
            {
                int index = 0;
                while (_inputGardeLioReader.Read())
                {
                    // Progress is reported at rows 0, 1000, 2000 and so on. The wait cursor is set
                    // again after each callback.
                    if (index % 1000 == 0 && OnLoadProgress != null)
                    {
                        OnLoadProgress(index);
                        Cursor.Current = Cursors.WaitCursor;
                    }
                    for (int i = 0; i < this.Fields.RecordCount; i++)
					{
                        try
                        {
                            // Each value is read and then dropped. A failing column read is
                            // caught, so the loop moves on to the next column.
                            _inputGardeLioReader.Value(i);
                        }
                        catch (Exception ef)
                        {
                            string s = ef.Message;
                        }
					}
                    index++;
                }
                _inputGardeLioReader.Disconnect();
                // The types are copied only after every row has been read and the reader
                // disconnected.
                copyFieldsTypes(_inputGardeLioReader.Fields);
            }
            catch(Exception ex)
            {
                // The record number in this message is the mapper's RecordCount, not the loop's
                // row index.
                DevExpress.XtraEditors.XtraMessageBox.Show("Problem on the record number: " + this.RecordCount.ToString() + "\r\n\r\n" + ex.Message);
            }
            Cursor.Current = current;
        }
        
        public void Clear()
        {
        }
        /// <summary>
        /// Compares names case-insensitively by lower-casing both, and stops at the first match.
        /// </summary>
        public bool ColumnNameExists(string name)
        {
            bool ret = false;
            for (int i = 0; i < this.ColumnCount; i++)
            {
                string colName = this.GetColumnName(i);
                if (name.ToLower() == colName.ToLower())
                {
                    ret = true;
                    break;
                }
            }
            return ret;

        }
        #region ISimpleReader Members
        /// <summary>
        /// Returns the list of the fields present in this reader.
        /// </summary>
        public Fields Fields
        {
            get { return this.fields; }
        }
        public int CurrentRecordIndex
        {
            get { return currentRecordIndex; }
            set { currentRecordIndex = value;}
        }
        #endregion
        public DataMatch.Project Project { get { return this.project; } }
        #region IContainer2CoordsMapper Members

        public object GetData(int rowIndex, int colIndex)
		{
			return mapper.GetData(rowIndex, colIndex);
		}

        public void SetData(object obj, int rowIndex, int colIndex)
        {
        }

        #endregion

        #region IMapperProvider Members

        public int RecordCount
        {
            get { return mapper.RecordCount; }
        }

        public int ColumnCount
        {
            get { return this.Fields.RecordCount; }
        }

        public string GetColumnName(int colndex)
        {
            // An index past the last field returns an empty string instead of throwing.
            if (this.Fields.RecordCount > colndex)
            {
                return this.Fields[colndex].Name;
            }
            else
                return string.Empty;
        }
        #endregion

        #region IReader Members
        public void ExecuteReader(string cmdText, bool toDetermineFields)
        {
            // -1 puts the cursor before the first row, so the first Read lands on row 0.
            currentRecordIndex = -1;
            ReaderConfiguration config = _inputGardeLioReader.GetConfiguration();
            // An empty SelectCmd reads the configured table; otherwise the configured select
            // command is run.
            if (string.IsNullOrEmpty(config.SelectCmd))
            {
                _inputGardeLioReader.ReadTable(config, toDetermineFields);
            }
            else
            {
                _inputGardeLioReader.ExecuteReader(config.SelectCmd, toDetermineFields);
            }
        }

		public void MarkFieldsForRead()
		{
			fields.ExtractFieldsForRead(false);
		}
		/// <summary>
		/// Returns true to go to the next record, false to exit the cycle.
		/// </summary>
		public bool Read()
		{
			bool ret = true;
			this.currentRecordIndex++;
			if(currentRecordIndex == mapper.RecordCount)
			{
				ret = false;
			}
			return ret;
		}
		public int FieldCount
		{
			get
			{
				return this.Fields.RecordCount;
			}
		}
		public object Value(int columnIndex)
		{
			// Reads the mapper's cell at the cursor's row, so Read must have been called first.
			return this.GetData(currentRecordIndex, columnIndex);
		}
		#endregion

	
        #region IContainer2CoordsMapper Members


        public int DataSourceId
        {
            get
            {
                return -42;
            }
            set
            {
            }
        }


        public string GetDataSourceName(int dataSourceId)
        {
            return "";
        }

        #endregion

        /// <summary>
        /// Clears the reader's own field list and drops the project and reader references, so the
        /// container can't be used after this. The mapper reference is kept.
        /// </summary>
        public void Dispose()
        {
            this.project = null;
            _inputGardeLioReader.Fields.Clear();
            _inputGardeLioReader = null;
        }
    }
}
