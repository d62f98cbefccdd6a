using System.Data.Common;

namespace BrivoRia.Data
{
	/// <summary>
	/// The settings of a CSV source kept as one connection string: file, header row, delimiter,
	/// quotation, escape and comment characters, and encoding.
	/// </summary>
	public class CsvConnectionString : DbConnectionStringBuilder
	{
		public CsvConnectionString()
		{
		}

		public CsvConnectionString(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string FileName
		{
			get { return GetValue("FileName"); }
			set { this["FileName"] = value; }
		}

		public bool HasHeaders
		{
			get { return GetValue("HasHeaders") == bool.TrueString; }
			set { this["HasHeaders"] = value.ToString(); }
		}

		public string Delimiter
		{
			get { return GetValue("Delimiter"); }
			set { this["Delimiter"] = value; }
		}

		public string Quotation
		{
			get { return GetValue("Quotation"); }
			set { this["Quotation"] = value; }
		}

		public string Escape
		{
			get { return GetValue("Escape"); }
			set { this["Escape"] = value; }
		}

		public string Comment
		{
			get { return GetValue("Comment"); }
			set { this["Comment"] = value; }
		}

		public string EncodingName
		{
			get { return GetValue("EncodingName"); }
			set { this["EncodingName"] = value; }
		}

		private string GetValue(string key)
		{
			object value;
			return TryGetValue(key, out value) ? (string)value : string.Empty;
		}
	}
}
