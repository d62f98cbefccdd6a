using System;

namespace BrivoRia.WPFControls.HierarchyControls
{
    /// <summary>
    /// Raised by the hierarchy workspace after the user changed the hierarchy; Changes tells what
    /// changed.
    /// </summary>
    public class HierarchyChangedEventArgs : EventArgs
    {
        public HierarchyChangedEventArgs(HierarchyChanges changes)
        {
            Changes = changes;
        }

        public HierarchyChanges Changes { get; private set; }
    }
}
