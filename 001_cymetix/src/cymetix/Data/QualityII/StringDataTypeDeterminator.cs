/*
 * Keeps an ordered list of guessers. The constructor adds one per predefined regex, then load
 * appends the user types stored as an XML DataTable with Description and Regex columns. Add
 * replaces an entry by exact, case-sensitive description. Save writes back only the entries whose
 * description is not a predefined name. GetAllMatchedRegexes tries every guesser, so one value can
 * match several types.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace cymetix.Data.QualityII
{
    /// <summary>
    /// The regular-expression types a text value can be recognised as: the predefined ones and
    /// those the user saved (kept in StringTypes.xml in the data folder).
    /// </summary>
    public class StringDataTypeDeterminator
    {
        private const string descriptionColumn = "Description";
        private const string regexColumn = "Regex";
        private readonly PredefinedStringTypes predefinedStringTypes;
        private readonly List<StringTypeGuesser> guessers = new List<StringTypeGuesser>();

        public StringDataTypeDeterminator(PredefinedStringTypes predefinedStringTypes)
        {
            this.predefinedStringTypes = predefinedStringTypes;
            foreach (KeyValuePair<string, string> pair in predefinedStringTypes.Regexes)
            {
                guessers.Add(new StringTypeGuesser(pair.Value, pair.Key, StringTypeGuesser.Types.Regex));
            }
            // Loading comes after the predefined entries. A saved type with a predefined
            // description therefore replaces that entry in the list for this session, though Save
            // will not write it again.
            load();
        }

        private static string fileName
        {
            get { return Path.Combine(gardelio.App.Paths.DataPath, "StringTypes.xml"); }
        }

        public int RecordCount
        {
            get { return guessers.Count; }
        }

        public StringTypeGuesser this[int index]
        {
            get { return guessers[index]; }
        }

        /// <summary>
        /// The type with that description, or null.
        /// </summary>
        public StringTypeGuesser this[string description]
        {
            get
            {
                foreach (StringTypeGuesser guesser in guessers)
                {
                    if (guesser.Description == description)
                    {
                        return guesser;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Adds a type, or replaces the one with the same description.
        /// </summary>
        public void Add(string description, string regex)
        {
            // The replacement is appended, so it moves to the end of the list instead of keeping
            // its old position.
            StringTypeGuesser existing = this[description];
            if (existing != null)
            {
                guessers.Remove(existing);
            }
            guessers.Add(new StringTypeGuesser(regex, description, StringTypeGuesser.Types.Regex));
        }

        /// <summary>
        /// Guessers match the whole trimmed value, so "12345" matches both "US Zip" and "Number",
        /// and both are returned in list order.
        /// </summary>
        public List<StringTypeGuesserCommon> GetAllMatchedRegexes(string text)
        {
            List<StringTypeGuesserCommon> result = new List<StringTypeGuesserCommon>();
            foreach (StringTypeGuesser guesser in guessers)
            {
                if (guesser.IsMatch(text))
                {
                    result.Add(guesser);
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the types that are not predefined.
        /// </summary>
        public void Save()
        {
            DataTable table = createTable();
            foreach (StringTypeGuesser guesser in guessers)
            {
                if (!predefinedStringTypes.Regexes.ContainsKey(guesser.Description))
                {
                    // The text written is the regex the guesser was built from, which its
                    // constructor stores in MatchingRegexFromFisrtGroup.
                    table.Rows.Add(guesser.Description, guesser.RegexStepList.MatchingRegexFromFisrtGroup);
                }
            }
            // WriteSchema stores the column definitions with the rows; load reads the file into a
            // table created with the same two columns.
            table.WriteXml(fileName, XmlWriteMode.WriteSchema);
        }

        private void load()
        {
            if (File.Exists(fileName))
            {
                DataTable table = createTable();
                table.ReadXml(fileName);
                foreach (DataRow row in table.Rows)
                {
                    // Rows go through Add, so a description repeated in the file keeps its last
                    // regex.
                    Add((string)row[descriptionColumn], (string)row[regexColumn]);
                }
            }
        }

        private static DataTable createTable()
        {
            DataTable table = new DataTable("StringTypes");
            table.Columns.Add(descriptionColumn, typeof(string));
            table.Columns.Add(regexColumn, typeof(string));
            return table;
        }
    }
}
