using System;

namespace BrivoRia.WPFControls.HierarchyControls
{
    /// <summary>
    /// Raised by the hierarchy workspace to ask its host for the raw data line it works on; the
    /// handler sets CurrentString, which stays empty when there is none.
    /// </summary>
    public class QueryCurrentStringEventArgs : EventArgs
    {
        public QueryCurrentStringEventArgs()
        {
            CurrentString = string.Empty;
        }

        public string CurrentString { get; set; }
    }
}
