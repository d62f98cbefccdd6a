/*
 * Stores DataColumnInfo entries in insertion order and also keys them by ResultTableIndex, so an
 * entry can be reached by position or by result-table column. Clear empties both stores together.
 */
using System.Collections.Generic;

namespace cymetix.FuzzyDups
{
    public class DataColumnInfos
    {
        private List<DataColumnInfo> internalScoreColumnsList =
                                 new List<DataColumnInfo>();

        private Dictionary<int, DataColumnInfo> internalScoreColumnsDictionary =
                                 new Dictionary<int, DataColumnInfo>();

        public DataColumnInfo this[int index]
        {
            get { return internalScoreColumnsList[index]; }
        }

        public int Count => internalScoreColumnsList.Count;

        /// <summary>
        /// Returns null when no entry has that result-table index, instead of throwing.
        /// </summary>
        public DataColumnInfo GetDataColumnInfoFromResultTableIndex(
                                                    int resultTableIndex)
        {
            DataColumnInfo DataColumnInfo;
            internalScoreColumnsDictionary.TryGetValue(
                                           resultTableIndex,
                                           out DataColumnInfo);
            return DataColumnInfo;
        }

        /// <summary>
        /// Dictionary.Add throws for a ResultTableIndex that is already present, so each
        /// result-table index can be registered only once.
        /// </summary>
        public void Add(DataColumnInfo DataColumnInfo)
        {
            internalScoreColumnsList.Add(DataColumnInfo);
            internalScoreColumnsDictionary.Add(DataColumnInfo.ResultTableIndex,
                                               DataColumnInfo);
        }

        public void Clear()
        {
            internalScoreColumnsList.Clear();
            internalScoreColumnsDictionary.Clear();
        }
    }
}
