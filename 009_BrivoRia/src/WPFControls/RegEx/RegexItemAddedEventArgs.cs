namespace BrivoRia.WPFControls.RegEx
{
    using System;

    /// <summary>
    /// Raised before a regular expression item joins the workspace canvas.
    /// </summary>
    public class RegexItemAddedEventArgs : EventArgs
    {
        public RegexItemAddedEventArgs(WorkspaceRegExItem item)
        {
            Item = item;
        }

        public WorkspaceRegExItem Item { get; private set; }
    }
}
