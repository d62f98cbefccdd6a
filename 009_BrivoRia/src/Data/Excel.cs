using System;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.Common;
using System.Data.OleDb;
using BrivoRia.Storage;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Collections.Generic;
using System.Linq;

namespace BrivoRia.Data
{
	public class Excel : OleDbHelper
	{
		public Excel()
			: this("")
		{
		}

		public Excel(string fileName)
			: base(fileName)
		{
			// Mode=0x10 sets the OLE DB share mode used when opening the workbook.
			dbConnectionStringBuilder["Extended Properties"] = "Excel 8.0;Mode=0x10";
            ((OleDbConnectionStringBuilder)dbConnectionStringBuilder).Provider = GetOleDbProvider();		}

		/// <summary>
		/// Here the first parameter is the workbook path, not a schema. It replaces the connection
		/// settings without Mode and returns the result of the base call.
		/// </summary>
		public override bool CreateTable(string fileName, string tableName, List<Field> fields, bool withOverwriteDialog)
		{
			dbConnectionStringBuilder = new OleDbConnectionStringBuilder();
			((OleDbConnectionStringBuilder)dbConnectionStringBuilder).DataSource = fileName;
			((OleDbConnectionStringBuilder)dbConnectionStringBuilder).Provider = GetOleDbProvider();
			dbConnectionStringBuilder["Extended Properties"] = "Excel 8.0";
			return base.CreateTable("", tableName, fields, withOverwriteDialog);
		}

		public override string TypeIdentification
		{
			get
			{
				return BrivoRia.Core.Entities.Data.SourceDb.Excel.ToString();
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
	}

	 public static class Excel2007Helper {

    /// <summary>
    /// Given a cell name, parses the specified cell to get the column index.
    /// </summary>
    /// <param name="cellReference">Address of the cell (ie. B2)</param>
    /// <returns>One-based column index (ie. 2 for B)</returns>
    public static int? GetColumnIndex(string cellReference) {
      if (string.IsNullOrEmpty(cellReference))
        return null;

      string name = GetUpperLettersOnly(cellReference);
      // Starting at -1 and adding 1 at the end cancels out: "AB" gives 1*26 + 2 = 28.
      int number = -1;
      int pow = 1;

      // Letters are read right to left in base 26 with A=1, so Z=26 and AA=27.
      foreach (char c in name.ToCharArray().Reverse()) {
        number += pow * (c - 'A' + 1);
        pow *= 26;
      }
      return number + 1;
    }

    public static string GetUpperLettersOnly(string cellReference) {
      if (string.IsNullOrEmpty(cellReference))
        return string.Empty;

      int length = 0;
      // Stops at the first digit: "B12" gives "B". With no digits the whole string is kept.
      while (!Char.IsDigit(cellReference[length])) {
        length++;
        if (length >= cellReference.Length)
          break;
      }

      return cellReference.Substring(0, length).ToUpper();
    }

    /// <summary>
    /// Ensures column header uniqueness by appending an index
    /// whenever we encounter a duplicate
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="existingNames"></param>
    /// <returns></returns>
    public static string GetUniqueColumnName(string columnName,
                                             HashSet<string> existingNames) {
      int i = 0;
      // Suffixes build on each other: a second "Name" becomes "Name_1", but if that is taken too
      // the next try is "Name_1_2".
      while (existingNames.Contains(columnName))
        columnName = string.Format("{0}_{1}", columnName, ++i);

      existingNames.Add(columnName); // once returned, this column name will exist
      return columnName;
    }
  }
}
