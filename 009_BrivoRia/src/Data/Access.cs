/*
 * Provides an OLE DB reader for Access databases, with Access2007 as a variant for .accdb files.
 * Both set the provider on the inherited connection string builder, and when a password is given
 * they also set the Jet database password. ValidateFile runs before a connection opens and, if the
 * file is missing, creates it by copying a template database from the internal paths folder.
 * Tables whose names start with MSys are left out of table lists.
 */
using System;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using cymetix.XtraGridHelper;

namespace BrivoRia.Data
{
	class Access : OleDbHelper, IReader
	{
		public Access()
			: this("", "")
		{
		}

		/// <summary>
		/// An empty password adds nothing. Any other value turns on PersistSecurityInfo, so the
		/// password stays in the connection string after the connection opens.
		/// </summary>
		public Access(string fileName, string password)
			:base(fileName)
		{
			((OleDbConnectionStringBuilder)dbConnectionStringBuilder).Provider = GetOleDbProvider();

			if (password != String.Empty)
			{
				((OleDbConnectionStringBuilder)dbConnectionStringBuilder).
					PersistSecurityInfo = true;
				dbConnectionStringBuilder["Jet OLEDB:Database Password"] = password;
			}
			

		}

		/// <summary>
		/// The MSys prefix marks Access system tables, so "MSysObjects" is rejected and "Orders" is
		/// kept.
		/// </summary>
		protected override bool toAddTable(string tableName)
		{
			return !tableName.StartsWith("MSys");
		}

		/// <summary>
		/// Reads the whole NewMDB.mdb template into memory, then writes those bytes to fileName.
		/// </summary>
		public static void CreateEmptyMdb(string fileName)
		{
			byte[] empty;

			using (FileStream sr = new FileStream(System.IO.Path.Combine(BrivoRia.Core.Paths.Internal, "NewMDB.mdb"), FileMode.Open))
			{
				empty = new byte[sr.Length];
				sr.Read(empty, 0, (int)sr.Length);
			}

			// Create truncates an existing target, so no old bytes remain after the template.
			using (FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write))
			{
				fs.Write(empty, 0, empty.Length);
				fs.Close();
			}
		}
				
		public override string TypeIdentification
		{
			get
			{
				return BrivoRia.Core.Entities.Data.SourceDb.Access.ToString();
			}
		}

		public override string FileName
		{
			get
			{
				return (dbConnectionStringBuilder as OleDbConnectionStringBuilder).DataSource;
			}
			set
			{
				(dbConnectionStringBuilder as OleDbConnectionStringBuilder).DataSource = value;
			}
		}

		/// <summary>
		/// Connect calls this before opening, so connecting to a missing path creates an empty
		/// database there first.
		/// </summary>
		protected override void ValidateFile()
		{
			if (!System.IO.File.Exists(this.FileName))
			{
				CreateEmptyMdb(this.FileName);
			}
		}


	}
	class Access2007 : Access
	{
		public Access2007()
			: this("", "")
		{
		}

		public Access2007(string fileName, string password):base(fileName, password)
		{
			((OleDbConnectionStringBuilder)dbConnectionStringBuilder).Provider = GetOleDbProvider();

			if (password != String.Empty)
			{
				((OleDbConnectionStringBuilder)dbConnectionStringBuilder).
					PersistSecurityInfo = true;
				dbConnectionStringBuilder["Jet OLEDB:Database Password"] = password;
			}

		}

		protected override bool toAddTable(string tableName)
		{
			return !tableName.StartsWith("MSys");
		}

		/// <summary>
		/// Uses the same copy steps as the base method, but from NewACCDB.accdb. The new modifier
		/// hides Access.CreateEmptyMdb only for calls made through Access2007.
		/// </summary>
		public static new void CreateEmptyMdb(string fileName)
		{
			byte[] empty;
			using (FileStream sr = new FileStream(System.IO.Path.Combine(BrivoRia.Core.Paths.Internal, "NewACCDB.accdb"), FileMode.Open))
			{
				MemoryStream stream = new MemoryStream();
				empty = new byte[sr.Length];
				sr.Read(empty, 0, (int)sr.Length);
			}

			using (FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write))
			{
				fs.Write(empty, 0, empty.Length);
				fs.Close();
			}
		}

		public override string TypeIdentification
		{
			get
			{
				return BrivoRia.Core.Entities.Data.SourceDb.Access2007.ToString();
			}
		}

	}
}
