/*
 * Gathers, for one word, every row it occurs in and the start and finish positions of each
 * occurrence, keyed by the row's RawData. AddBorder and AddRawData register occurrences and raise
 * the counters and the Changed flag. GetRawData, GetWordPos and GetTextBorder read the gathered
 * positions back for a given row.
 */
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.BusinessLayer.Entities
{
    public class BaseElementOfDictionary {
        private Dictionary<RawData, SourceRowData> _sourceDataRow = new Dictionary<RawData, SourceRowData>();

        /// <summary>
        /// A word-built element starts as New with ProjectWordId -1; the parameterless constructor
        /// sets neither.
        /// </summary>
        public BaseElementOfDictionary(string word) {
            New = true;
            Word = word;
            ProjectWordId = -1;
        }

        public BaseElementOfDictionary() {

        }

        public string Word { get; set; }

        public long ProjectWordId { get; set; }
        
        public int WordsCount { get; set; }

        public int RecordsCount { get; set; }

        public float Weight { get; set; }

        public bool Changed { get; set; }

        public bool New { get; set; }

        public Dictionary<RawData, SourceRowData> SourceDataRow {
            get { return _sourceDataRow; }
        }

        /// <summary>
        /// RecordsCount grows in AddBorder only when the row is new, so it counts distinct rows.
        /// </summary>
        public void AddRawData(RawData rawItem, int startPos, int finishPos) {
            AddBorder(rawItem, startPos, finishPos);
            Changed = true;
        }

        public void AddBorder(RawData rawItem, int startPos, int finishPos) {
            SourceRowData item;
            // TryGetValue leaves item null for a row not yet seen, which selects the new-entry
            // branch.
            _sourceDataRow.TryGetValue(rawItem, out item);
            if (item != null)
                item.AddBorder(startPos, finishPos);
            else {
                item = new SourceRowData(rawItem, startPos, finishPos);
                _sourceDataRow.Add(rawItem, item);
                RecordsCount++;
            }
            
            // Counts every occurrence: two calls for the same row give RecordsCount 1 and
            // WordsCount 2.
            WordsCount++;

            Changed = true;
        }

        public List<RawData> GetRawData() {
            return _sourceDataRow.Select(d => d.Value.DataRow).ToList();
        }

        public List<int> GetWordPos(RawData rawData) {
            // The indexer throws KeyNotFoundException for a row that was never added.
            var item = _sourceDataRow[rawData];
            if (item != null) {
                return item.WordBorders.Select(d => d.StartPos).ToList();
            }
            return null;
        }

        public List<TextBorder> GetTextBorder(RawData rawData) {
            var item = _sourceDataRow[rawData];
            if (item != null) {
                return item.WordBorders;
            }
            return null;
        }

        /// <summary>
        /// Only the rows are removed; WordsCount, RecordsCount and Changed keep their values.
        /// </summary>
        public void SourceDataRowClear() {
            _sourceDataRow.Clear();
        }
    }
}
