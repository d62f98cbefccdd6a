/*
 * Maps a first name to a gender code ("M", "F", "M & F", "F & M", or "?" when unknown) using a
 * static dictionary filled from gender.archive on the first lookup.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace cymetix.Data.Format
{
    public class Gender
    {
        private static Dictionary<string, string> genderDictionary = new Dictionary<string, string>();

        public static string Undefined { get { return "?"; } }
        public static string Male { get { return "M"; } }
        public static string MaleAndFemale { get { return "M & F"; } }
        public static string Female { get { return "F"; } }
        public static string FemaleAndMale { get { return "F & M"; } }

        /// <summary>
        /// Keys are lower-cased first names; when a name appears more than once, the first row's
        /// gender is kept.
        /// </summary>
        private static void loadDictionary()
        {
            DataTable table = new DataTable("Gender");
			DataTableHelper.LoadTableFromResources(table, Path.Combine(gardelio.App.Paths.Internal, "gender.archive"));
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                string name = ((string)row["FirstName"]).ToLower();
                string gender = (string)row["Gender"];
                string geners;
                if (!genderDictionary.TryGetValue(name, out geners))
                    genderDictionary.Add(name, gender);
            }
        }

        public static string Get(string name)
        {
            // Loading is triggered by an empty dictionary, so if the table yields no rows the load
            // is attempted again on every call.
            if (genderDictionary.Count == 0)
                loadDictionary();

            string value;
            if (!genderDictionary.TryGetValue(name.ToLower(), out value))
                value = Undefined;

            return value;
        }	
		
    }
}
