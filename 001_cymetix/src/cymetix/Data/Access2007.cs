/*
 * Connects to an Access 2007 database file through OLE DB and makes new, empty databases by
 * copying a template file. The constructor sets the OLE DB provider on the connection-string
 * builder held by the base class, and adds the database password only when one is given. FileName
 * reads and writes the builder's DataSource, so changing it changes the file the connection opens.
 */
using System;
using System.IO;
using System.Data.OleDb;
using cymetix.EncryptDecrypt;
using BrivoRia.Core.Entities.Data;

namespace cymetix.Data
{
	public class Access2007 : Access 
	{
        #region Constructors

        public Access2007():this("","")
        {
			
        }
		public Access2007(string fileName,string password) : base(fileName,password)
		{
			((OleDbConnectionStringBuilder)dbConnectionStringBuilder).Provider = GetOleDbProvider();
			// An empty password leaves PersistSecurityInfo and the password key off the connection
			// string.
			if(password != String.Empty)
			{
				((OleDbConnectionStringBuilder)dbConnectionStringBuilder).PersistSecurityInfo = true;
                dbConnectionStringBuilder["Jet OLEDB:Database Password"] = password;
			}
		}
            
		protected override bool toAddTable(string tableName)
		{
			// Tables whose names start with MSys, the prefix Access gives its system tables, are
			// rejected. The check is case-sensitive.
			return !tableName.StartsWith("MSys");
		}
        #endregion
        #region Capabilities
        /// <summary>
        /// Reads the whole template file, NewACCDB.accdb in the internal application directory,
        /// into memory, then writes those bytes to fileName.
        /// </summary>
        public static void CreateEmptyMdb(string fileName)
		{
            byte[] bytes;
            using (FileStream fi = new FileStream(Path.Combine(gardelio.App.Paths.Internal, "NewACCDB.accdb"), FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                bytes = new byte[fi.Length];
                fi.Read(bytes, 0, (int)fi.Length);

            }
            // Create truncates an existing target, so no old bytes remain after the copy.
            using (FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
            }
		}
        #endregion

		public override string TypeIdentification
		{
			get { return SourceDb.Access2007.ToString(); }
		}

        public override string FileName 
        {
            get { return ((OleDbConnectionStringBuilder)dbConnectionStringBuilder).DataSource; }
            set { ((OleDbConnectionStringBuilder)dbConnectionStringBuilder).DataSource = value; }
        }
    }
}
