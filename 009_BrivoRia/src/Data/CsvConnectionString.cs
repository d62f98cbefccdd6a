using System.Data.Common;
using System.Linq;
using System.Text;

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

		/// <summary>
		/// The encoding whose name EncodingName holds, as the CSV dialog lists them; UTF-8 when
		/// none is named.
		/// </summary>
		public Encoding Encoding
		{
			get
			{
				return Encoding.GetEncodings().Select(info => info.GetEncoding())
					.FirstOrDefault(encoding => encoding.EncodingName == EncodingName) ?? Encoding.UTF8;
			}
		}

		private string GetValue(string key)
		{
			object value;
			return TryGetValue(key, out value) ? (string)value : string.Empty;
		}
	}
}
