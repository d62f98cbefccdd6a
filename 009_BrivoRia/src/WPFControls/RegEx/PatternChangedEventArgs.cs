namespace BrivoRia.WPFControls.RegEx
{
    using System;
    using System.Collections.Generic;
    using BusinessLayer.RegularExpression;
    using BrivoRia.Storage.MsSqlStorage;

    /// <summary>
    /// Raised when the user combined the selected items into a new pattern: the pattern and the
    /// relations to its parts.
    /// </summary>
    public class PatternChangedEventArgs : EventArgs
    {
        public PatternChangedEventArgs(Regexp pattern, List<RegexpRelationItem> relations)
        {
            Pattern = pattern;
            Relations = relations;
        }

        public Regexp Pattern { get; private set; }

        public List<RegexpRelationItem> Relations { get; private set; }
    }
}
