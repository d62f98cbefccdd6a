namespace BrivoRia.WPFControls.RegEx
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// An item on the designer workspace: where the workspace last placed it, whether it is
    /// selected, and a PropertyChanged event for changes that alter the built expression.
    /// </summary>
    public class WorkspaceItemBase : UserControl
    {
        public event EventHandler PropertyChanged;

        /// <summary>
        /// The canvas position the workspace moved the item to; the item is animated there.
        /// </summary>
        public Point Location { get; set; }

        public bool Selected { get; set; }

        protected virtual void OnPropertyChanged(EventArgs e)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, e);
        }
    }
}
