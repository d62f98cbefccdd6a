/*
 * Reads and writes delimited text files. Reading wraps a LumenWorks CsvReader created by
 * ReadTable, which must run before Read, Value or FieldCount are used. Writing needs no
 * connection: CreateTable overwrites the file in FileName with a quoted header line, and each
 * InsertValues call appends one record. GetConfiguration and SetConfiguration turn the file name
 * and the delimiter, quote, escape and comment characters into a key=value configuration string
 * and back, along with the column settings held in Fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Utils;
using LumenWorks.Framework.IO.Csv;

namespace BrivoRia.Data
{
	internal class Text : IReader, ISimpleReader, IFields, IDisposable
	{
		#region Fields

		/// <summary>
		/// These public statics are copied into each instance's fields when it is created, so
		/// changing them affects only later instances.
		/// </summary>
		public static char defaultDelimiter = ',';
		public static char defaultQuote = '"';
		public static char defaultComment = '#';
		public static char defaultEscape = '"';

		#region Configuration Fields

		/// <summary>
		/// These are the key names inside the saved configuration string. Renaming one stops older
		/// saved strings from loading, because SetConfiguration looks each key up by these names.
		/// </summary>
		private struct ConfigurationFields
		{
			public static string FileName
			{
				get { return "FileName"; }
			}

			public static string HasHeaders
			{
				get { return "HasHeaders"; }
			}

			public static string Delimiter
			{
				get { return "Delimiter"; }
			}

			public static string Quote
			{
				get { return "Quotation"; }
			}

			public static string Escape
			{
				get { return "Escape"; }
			}

			public static string Comment
			{
				get { return "Comment"; }
			}
		}

		#endregion

		private readonly Fields fields = new Fields();
		private CsvReader csv;
		private string fileName;
		private string[] headers;
		private int dataSourceId;
		private int fieldCount;

		private char comment = defaultComment;
		private DbConnectionStringBuilder connStringBuilder = new DbConnectionStringBuilder();
		private char delimiter = defaultDelimiter;
		private Encoding encoding = Encoding.UTF8;
		private char escape = defaultEscape;
		private bool hasHeaders = true;
		private char quote = defaultQuote;

		#endregion

		#region Constructors

		public Text()
		{
		}

		public Text(string fileName)
		{
			this.fileName = fileName;
		}

		public Text(string fileName, bool hasHeaders, char delimiter, char quote, char escape, char comment)
		{
			this.fileName = fileName;
			this.hasHeaders = hasHeaders;
			this.delimiter = delimiter;
			this.quote = quote;
			this.escape = escape;
			this.comment = comment;
		}

		/// <summary>
		/// The file is read and written in the given encoding; the other constructors use UTF-8.
		/// </summary>
		public Text(string fileName, bool hasHeaders, char delimiter, char quote, char escape, char comment, Encoding encoding)
			: this(fileName, hasHeaders, delimiter, quote, escape, comment)
		{
			this.encoding = encoding;
		}

		#endregion

		#region Properties

		public bool DisplayData { get; set; }

		public bool HasHeaders
		{
			get { return hasHeaders; }
			set { hasHeaders = value; }
		}

		public char Delimiter
		{
			get { return delimiter; }
			set { delimiter = value; }
		}

		public char Quote
		{
			get { return quote; }
			set { quote = value; }
		}

		public char Comment
		{
			get { return comment; }
			set { comment = value; }
		}

		public char Escape
		{
			get { return escape; }
			set { escape = value; }
		}

		private DbConnectionStringBuilder ConnStringBuilder
		{
			get { return connStringBuilder; }
			set { connStringBuilder = value; }
		}

		#endregion

		#region Implementation of IReader

		public ReaderConfiguration GetConfiguration()
		{
			var result = new ReaderConfiguration();

			// A fresh builder replaces any builder left by SetConfiguration, so keys from a loaded
			// string that are not written here are dropped.
			ConnStringBuilder = new DbConnectionStringBuilder();
			ConnStringBuilder[ConfigurationFields.FileName] = FileName;
			ConnStringBuilder[ConfigurationFields.HasHeaders] = HasHeaders.ToString();
			ConnStringBuilder[ConfigurationFields.Delimiter] = Delimiter;
			ConnStringBuilder[ConfigurationFields.Quote] = Quote;
			ConnStringBuilder[ConfigurationFields.Escape] = Escape;
			ConnStringBuilder[ConfigurationFields.Comment] = Comment;

			result.DataSourceId = DataSourceId;
			result.ConfigurationString = ConnStringBuilder.ToString();
			result.SelectCmd = "";
			result.ColumnsSettings = Fields.SaveColumnsSettings();
			result.DataSourceTypeDescription = TypeIdentification;


			// The file name is also reported as the table name, with an empty schema.
			result.TableName = FileName;
			result.FileName = FileName;
			result.SchemaName = "";
			result.DisplayData = DisplayData;

			return result;
		}

		public void SetConfiguration(ReaderConfiguration configuration)
		{
			ConnStringBuilder = new DbConnectionStringBuilder {ConnectionString = configuration.ConfigurationString};
			// Each key must be present, because the builder's indexer throws for a missing key.
			// Each character value must also be non-empty, because only its first character is
			// taken.
			FileName = ConnStringBuilder[ConfigurationFields.FileName].ToString();
			HasHeaders = Convert.ToBoolean(ConnStringBuilder[ConfigurationFields.HasHeaders]);
			Delimiter = ConnStringBuilder[ConfigurationFields.Delimiter].ToString()[0];
			Quote = ConnStringBuilder[ConfigurationFields.Quote].ToString()[0];
			Escape = ConnStringBuilder[ConfigurationFields.Escape].ToString()[0];
			Comment = ConnStringBuilder[ConfigurationFields.Comment].ToString()[0];
			dataSourceId = configuration.DataSourceId;

			Fields.LoadColumnsSettings(configuration.ColumnsSettings);
			DisplayData = configuration.DisplayData;
		}

		#endregion

		#region Implementation of IReader

		public void ExecuteReader(string fileName, bool toDetermineFields)
		{
		}

		public void ReadTable(string schemaName, string fileName, bool toDetermineFields)
		{
			// The file is opened from the fileName argument, not the FileName property, using the
			// configured encoding; the final false turns value trimming off.
			csv = new CsvReader(new StreamReader(fileName, encoding), HasHeaders, Delimiter, Quote, Escape, Comment, false);

			// The count is taken once here and kept for the FieldCount property.
			fieldCount = csv.FieldCount;
			if (HasHeaders)
			{
				headers = csv.GetFieldHeaders();
			}
			else
			{
				// Without a header line the columns get generated names; for example, three
				// columns become Col0, Col1 and Col2.
				headers = new string[fieldCount];
				for (int i = 0; i < fieldCount; i++)
				{
					headers[i] = "Col" + i;
				}
			}
			if (toDetermineFields)
			{
				// When asked, Fields is rebuilt from the headers with names only, replacing any
				// loaded column settings.
				Fields.Clear();
				foreach (string name in headers)
				{
					var field = new Field {Name = name};
					Fields.Add(field);
				}
			}
		}

		public DataTable GetTables()
		{
			return null;
		}

		public void MarkFieldsForRead()
		{
			Fields.ExtractFieldsForRead();
		}

		public bool Read()
		{
			// Each true result moves to the next record, which Value then reads by column index.
			return csv.ReadNextRecord();
		}

		public object Value(int columnIndex)
		{
			return csv[columnIndex];
		}

		public int FieldCount
		{
			get { return fieldCount; }
		}

		public Fields Fields
		{
			get { return fields; }
		}

		#endregion

		#region Implementation of IDataProvider

		public bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog)
		{
			string escs = escape.ToString();
			string moreEscapes = escs + escs;

			// The false append flag overwrites any existing file, so CreateTable has to run before
			// InsertValues adds rows.
			using (var writer = new StreamWriter(fileName, false, encoding))
			{
				for (int i = 0; i < fields.Count; i++)
				{
					// Each escape character in a name is doubled; for example, with escape '"' the
					// name a"b is written as "a""b".
					string value = fields[i].Name.Replace(escs, moreEscapes);

					writer.Write(quote);
					writer.Write(value);
					writer.Write(quote);

					if (i < fields.Count - 1)
						writer.Write(delimiter);
				}
				// Lines end with a bare line feed, here and in InsertValues.
				writer.Write("\n");
				writer.Close();
			}
			return true;
		}

		public void InsertValues(string tableName, List<object> values, List<Field> dataFields)
		{
			string escs = escape.ToString();
			string moreEscapes = escs + escs;

			using (var writer = new StreamWriter(fileName, true, encoding))
			{
				for (int i = 0; i < dataFields.Count; i++)
				{
					Field field = dataFields[i];
					// values and dataFields are paired by index, so values needs at least as many
					// items as dataFields.
					object value = values[i];
					// Null and DBNull both become the text NULL.
					string stringValue = (value == DBNull.Value || value == null) ? "NULL" : value.ToString().Replace(escs, moreEscapes);

					// Numbers are written unquoted unless their text contains the delimiter; for
					// example, 1,5 under a comma delimiter is quoted so it stays one field.
					if (NumberUtils.IsNumber(value) && stringValue.IndexOf(delimiter) < 0)
					{
						writer.Write(stringValue);
					}
					else if (field.Type == typeof(bool) && value != null && value != DBNull.Value)
					{
						// A null value in a bool field goes to the quoted branch below.
						writer.Write(((bool) value) ? "1" : "0");
					}
					else
					{
						// DateTime values are rewritten from their own ToString text, so the
						// escape doubling above is not applied to them.
						if (field.Type == typeof(DateTime))
							stringValue = value.ToString();
						writer.Write(quote);
						writer.Write(stringValue);
						writer.Write(quote);
					}
					if (i < dataFields.Count - 1)
						writer.Write(delimiter);
				}
				writer.Write("\n");
				writer.Close();
			}
		}

		/// <summary>
		/// There is nothing to open or close, because each write opens and closes its own
		/// StreamWriter.
		/// </summary>
		public void Connect()
		{
		}

		public void Disconnect()
		{
		}

		public string TypeIdentification
		{
			get { return SourceDb.CSV.ToString(); }
		}

		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		public int DataSourceId
		{
			get { return dataSourceId; }
			set { dataSourceId = value; }
		}

		public string GetDataSourceName(int dataSourceId)
		{
			return "";
		}

		#endregion

		#region Implementation of IDisposable

		/// <summary>
		/// Releases the reader created by ReadTable; the writers are already closed by their using
		/// blocks.
		/// </summary>
		public void Dispose()
		{
			if (csv != null)
				csv.Dispose();
		}

		#endregion
	}
}
