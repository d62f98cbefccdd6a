/*
 * Carries a RawData object through an event together with two progress counters, TotalRows and
 * ProcessedRowNum. The constructor sets only the data; both counters start at zero until a caller
 * sets them.
 */
using System;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Core.Entities
{
    public class RawDataEventArgs : EventArgs
    {
        public RawDataEventArgs(RawData rawData)
        {
            RawData = rawData;
        }

        private RawData _rawData;
        public RawData RawData
        {
            get { return _rawData; }
            set { _rawData = value; }
        }

        private int _totalRows;
        public int TotalRows
        {
            get { return _totalRows; }
            set { _totalRows = value; }
        }

        private int _processedRowNum;
        public int ProcessedRowNum
        {
            get { return _processedRowNum; }
            set { _processedRowNum = value; }
        }
    }
}
