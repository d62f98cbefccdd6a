/*
 * Opens Access database files through the OLE DB helper it extends. The constructor writes the
 * provider, and a database password when one is given, into the connection string builder it
 * shares with the base class, and FileName reads and writes that builder's data source. toAddTable
 * rejects table names starting with "MSys". CreateEmptyMdb makes a new database file by copying a
 * template file byte for byte.
 */
using System;
using System.IO;
using BrivoRia.Core.Entities.Data;

namespace cymetix.Data
{
	public class Access : OleDbHelper, IGardeLioReader
	{
		/// <summary>
		/// Passes an empty file name and password, so no password entries are added; the file can
		/// be set later through FileName.
		/// </summary>
		public Access()
			: this("", "")
		{ }

		public Access (string fileName, string password)
			: base(fileName)
		{
			(dbConnectionStringBuilder as System.Data.OleDb.OleDbConnectionStringBuilder).Provider = this.GetOleDbProvider();

			// An empty password leaves PersistSecurityInfo and the Jet password key out of the
			// connection string.
			if (password != System.String.Empty)
			{
				(dbConnectionStringBuilder as System.Data.OleDb.OleDbConnectionStringBuilder).PersistSecurityInfo = true;
				dbConnectionStringBuilder["Jet OLEDB:Database Password"] = password;
			}
		}

		override protected bool toAddTable(string tableName)
		{
			return !(tableName.StartsWith("MSys"));
		}

		public static void CreateEmptyMdb(string fileName)
		{
			byte[] buffer;
			// The whole template is read into memory before the target is opened; FileMode.Create
			// below overwrites any file already at fileName.
			using (FileStream stream = new FileStream(System.IO.Path.Combine(gardelio.App.Paths.Internal, "NewMDB.mdb"), FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				buffer = new byte[stream.Length];
				stream.Read(buffer, 0, (int)stream.Length);
			}
			using (FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write))
			{
				fs.Write(buffer, 0, buffer.Length);
				fs.Close();
			}
		}

		override public string TypeIdentification
		{
			get { return SourceDb.Access.ToString(); }
		}
		override public string FileName
		{
			get { return (dbConnectionStringBuilder as System.Data.OleDb.OleDbConnectionStringBuilder).DataSource; }
			set { (dbConnectionStringBuilder as System.Data.OleDb.OleDbConnectionStringBuilder).DataSource = value; }
		}
	}
}
