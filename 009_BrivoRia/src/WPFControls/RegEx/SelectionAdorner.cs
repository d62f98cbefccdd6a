namespace BrivoRia.WPFControls.RegEx
{
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    /// <summary>
    /// Frames a selected workspace item.
    /// </summary>
    public class SelectionAdorner : Adorner
    {
        private static readonly Pen FramePen = new Pen(Brushes.RoyalBlue, 2) { DashStyle = DashStyles.Dash };

        public SelectionAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var rect = new Rect(AdornedElement.RenderSize);
            // The frame grows 2 units on each side, so the 2-wide pen clears the element's edge;
            // for example, 100×20 becomes 104×24.
            rect.Inflate(2, 2);
            // An alpha of 32 out of 255 gives a tint about 12% opaque.
            drawingContext.DrawRectangle(new SolidColorBrush(Color.FromArgb(32, 65, 105, 225)), FramePen, rect);
        }
    }
}
