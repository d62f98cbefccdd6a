namespace BrivoRia.WPFControls.RegEx
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Raised by the designer workspace when its selection changed; holds the selected items.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(List<WorkspaceRegExItem> selectedItems)
        {
            SelectedItems = selectedItems;
        }

        public List<WorkspaceRegExItem> SelectedItems { get; private set; }
    }
}
