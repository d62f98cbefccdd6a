/*
 * Exposes an in-memory DataTable through the reader interfaces in two ways: as a forward-only
 * cursor through Read and Value, and as random access by row and column through GetData and
 * SetData. Fields are built once, from the column names, at construction. Members that would need
 * a database throw NotSupportedException, and the connection and configuration members do nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrivoRia.Data;
using cymetix.XtraGridHelper;

namespace BrivoRia.Data
{
	public class DataTableReader : ISimpleReader, IDisposable, IContainer2CoordsMapper
	{
		#region private data members

		private DataTable dataTable;

		private readonly Fields fields;

		/// <summary>
		/// The cursor starts before the first row, so Value is only valid after Read has returned
		/// true.
		/// </summary>
		private int currentDataRowPosition = -1;

		private string fileName = "somefilename";

		#endregion

		#region constructor
		public DataTableReader(DataTable dataTable)
		{
			this.dataTable = dataTable;
			fields = new Fields();
			foreach (DataColumn col in dataTable.Columns)
			{
				fields.Add(new Field() { Name = col.ColumnName });
			}
		}
		#endregion

		#region IReader Members

		public Fields Fields
		{
			get { return fields; }
		}

		public void ExecuteReader(string cmdText, bool toDetermineFields)
		{
			throw new NotSupportedException();
		}

		public void MarkFieldsForRead()
		{
		}

		/// <summary>
		/// Advances only while a next row exists. With 3 rows, calls return true, true, true, then
		/// false, and the position stays at 2.
		/// </summary>
		public bool Read()
		{
			if (currentDataRowPosition < (dataTable.Rows.Count - 1))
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

		public object Value(int columnIndex)
		{
			return dataTable.Rows[currentDataRowPosition][columnIndex];
		}

		public int DataSourceId { get; set; }

		public string GetDataSourceName(int dataSourceId)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// TableName comes from the DataTable itself, and DisplayData is reported as true whatever
		/// the property holds.
		/// </summary>
		public ReaderConfiguration GetConfiguration()
		{
			return
				new ReaderConfiguration
					{
						DataSourceId = DataSourceId,
						ConfigurationString = null,
						ColumnsSettings = Fields.SaveColumnsSettings(),
						DataSourceTypeDescription = TypeIdentification,
						SchemaName = null,
						TableName = dataTable.TableName,
						FileName = FileName,
						DisplayData = true
					};
		}


		public void SetConfiguration(ReaderConfiguration configuration)
		{
		}

		public void ReadTable(ReaderConfiguration configuration, bool toDetermineFields)
		{
		}

		/// <summary>
		/// ignores any parameters and just returns DataTable
		/// </summary>
		public DataTable GetTables()
		{
			return dataTable;
		}

		public bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog)
		{
			throw new NotSupportedException();
		}

		public void InsertValues(string tableName, List<object> values, List<Field> fields)
		{
			throw new NotSupportedException();
		}

		public void Connect()
		{
		}

		public void Disconnect()
		{
		}

		public string TypeIdentification
		{
			get { return BrivoRia.Core.Entities.Data.SourceDb.DataTable.ToString(); }
		}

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

		/// <summary>
		/// Drops the table reference, so any member that reads dataTable afterwards throws. A
		/// second Dispose does nothing.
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

		#region IContainer2CoordsMapper members

		/// <summary>
		/// Works on absolute indexes and ignores the Read cursor.
		/// </summary>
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
