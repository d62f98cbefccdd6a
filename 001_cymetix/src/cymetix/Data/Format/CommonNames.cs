/*
 * Looks up a canonical form of a first name (the "Form Of" column) in a static dictionary. The
 * dictionary is loaded once from CommonNames.archive and keyed by lower-cased first name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace cymetix.Data.Format
{
    class CommonNames
    {
        public static Dictionary<string, string> CommonNamesDictionary = new Dictionary<string, string>();

        public static void LoadDictionary()
        {
            // Loads only while the dictionary is empty. Rows missing either column are skipped,
            // and for a repeated first name the first row wins.
            if (CommonNamesDictionary.Count == 0)
            {
                DataTable table = new DataTable("CommonNames");
				DataTableHelper.LoadTableFromResources(table, Path.Combine(gardelio.App.Paths.Internal, "CommonNames.archive"));

                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow row = table.Rows[i];
                    if (row["Form Of"] != DBNull.Value && row["FirstName"] != DBNull.Value)
                    {
                        string fName = ((string)row["FirstName"]).ToLower();
                        string cName = (string)row["Form Of"];
                        
                        string strCommonName;
                        if (!CommonNamesDictionary.TryGetValue(fName, out strCommonName))
                            CommonNamesDictionary.Add(fName, cName);
                    }
                }
            }
        }

        /// <summary>
        /// Lower-casing makes the lookup case-insensitive. An unknown name returns an empty string,
        /// which callers treat as "keep the original name".
        /// </summary>
        public static string Get(string name)
        {
            if (CommonNamesDictionary.Count == 0) LoadDictionary();

            string result;
            if (!CommonNamesDictionary.TryGetValue(name.ToLower(), out result))
                result = "";

            return result;
        }

    }
}
