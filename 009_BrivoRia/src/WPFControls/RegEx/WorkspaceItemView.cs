namespace BrivoRia.WPFControls.RegEx
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Documents;

    /// <summary>
    /// The workspace's layout record of one item: its column (IndexX) and row (IndexY), the
    /// position computed for that cell, and the adorners drawn over the item.
    /// </summary>
    public class WorkspaceItemView
    {
        private int savedIndexX;
        private int savedIndexY;

        public WorkspaceItemView()
        {
            OverlayElements = new List<Adorner>();
        }

        public WorkspaceItemBase Item { get; set; }

        public int IndexX { get; set; }

        public int IndexY { get; set; }

        public Point Location { get; set; }

        public bool Selected
        {
            get { return Item.Selected; }
        }

        public List<Adorner> OverlayElements { get; private set; }

        /// <summary>
        /// Remembers the cell, so that a broken drag can put the item back with RestoreIndexes.
        /// </summary>
        public void SaveIndexes()
        {
            savedIndexX = IndexX;
            savedIndexY = IndexY;
        }

        public void RestoreIndexes()
        {
            IndexX = savedIndexX;
            IndexY = savedIndexY;
        }
    }
}
