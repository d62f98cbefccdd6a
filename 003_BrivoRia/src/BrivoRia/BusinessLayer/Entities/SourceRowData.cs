using System.Collections.Generic;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.BusinessLayer.Entities
{
    /// <summary>
    /// One raw row and the borders of every occurrence of a word in it.
    /// </summary>
    public class SourceRowData
    {
        public SourceRowData(RawData dataRow)
        {
            DataRow = dataRow;
            WordBorders = new List<TextBorder>();
        }

        public SourceRowData(RawData dataRow, int startPos, int finishPos)
            : this(dataRow)
        {
            AddBorder(startPos, finishPos);
        }

        public RawData DataRow { get; private set; }

        /// <summary>
        /// The text of the raw row.
        /// </summary>
        public string Data
        {
            get { return DataRow != null ? DataRow.Data : null; }
        }

        public List<TextBorder> WordBorders { get; private set; }

        /// <summary>
        /// The parts of the row shown around the word, one line per occurrence.
        /// </summary>
        public string PartOfText { get; set; }

        public void AddBorder(int startPos, int finishPos)
        {
            WordBorders.Add(new TextBorder(startPos, finishPos));
        }
    }
}
