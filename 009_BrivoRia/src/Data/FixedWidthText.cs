/*
 * Reads fixed-width text files through the OLE DB text driver. The connection's data source is the
 * file's folder, with the first row taken as headers. The Extended Properties and provider are set
 * on the shared connection string builder in both constructors.
 */
using System.Data.Common;
using System.Data.OleDb;

using System.IO;

using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Data
{
	/// <summary>
	/// Fixed width text data source.
	/// </summary>
	public class FixedWidthText : OleDbHelper, IReader, ISimpleReader, IFields
	{

        #region Constructors

        public FixedWidthText() : this("")
        {}

        /// <summary>
        /// The base class gets the folder holding the file, e.g. "C:\\in\\list.prn" gives "C:\\in";
        /// a null or empty name is passed on unchanged.
        /// </summary>
        public FixedWidthText(string fileName) : base(string.IsNullOrEmpty(fileName) ? fileName : Path.GetDirectoryName(fileName))
        {
                commonSettings();
        }

        private void commonSettings()
        {
            // Text driver options: first line holds column names, and columns are fixed width.
            dbConnectionStringBuilder["Extended Properties"] = "text;HDR=Yes;FMT=Fixed";
            (dbConnectionStringBuilder as OleDbConnectionStringBuilder).Provider = GetOleDbProvider();
        }

		public override bool CreateTable(string fileName, string tableName, System.Collections.Generic.List<Field> fields, bool withOverwriteDialog)
		{
            // The file name argument is replaced with an empty string before the base class
            // creates the table.
            return base.CreateTable("", tableName, fields, withOverwriteDialog);
		}

        #endregion

        #region Accesssors


        public override string TypeIdentification
        {
            get
            {
                return SourceDb.FixedWidthTextFile.ToString();
            }
        }

		public override string FileName
		{
			// Reads and writes the builder's DataSource, which the constructor set to the folder.
			get { return (dbConnectionStringBuilder as OleDbConnectionStringBuilder).DataSource; }
			set { (dbConnectionStringBuilder as OleDbConnectionStringBuilder).DataSource = value; }
		}

        #endregion

	
	}
}
