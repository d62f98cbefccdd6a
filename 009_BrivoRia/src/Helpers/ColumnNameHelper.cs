/*
 * Hands out column names that stay unique among all names issued since the last Clear, adding a
 * numeric suffix when a name is taken. Matching can ignore case or not.
 */
using System.Collections.Generic;

namespace BrivoRia.Helpers
{
    public class ColumnNameHelper
    {
        private Dictionary<string, string> _existingNames;
        private bool _ignoreCase;

        public ColumnNameHelper(bool ignoreCase)
        {
            _existingNames = new Dictionary<string, string>();
            _ignoreCase = ignoreCase;
        }

        /// <summary>
        /// Defaults to case-insensitive matching.
        /// </summary>
        public ColumnNameHelper()
            : this(true)
        { 
        }

        public void Clear()
        {
            _existingNames.Clear();
        }

        public string GetUniqueName(string name)
        {
            var index = 0;
            var resultName = name;
            var nameKey = GetNameKey(resultName);

            // With ignoreCase on, asking for "id" after "Id" and "ID_1" were issued tries the keys
            // ID and ID_1, then returns "id_2".
            while (_existingNames.ContainsKey(nameKey))
            {
                index++;
                resultName = string.Format("{0}_{1}", name, index);
                nameKey = GetNameKey(resultName);
            }

            _existingNames.Add(nameKey, resultName);

            return resultName;
        }

        private string GetNameKey(string name)
        {
            return _ignoreCase ? name.ToUpper() : name;
        }
    }
}
