namespace BrivoRia.WPFControls.RegEx
{
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    /// <summary>
    /// Shows a faded copy of an item while it is dragged; the copy follows the item's
    /// RenderTransform.
    /// </summary>
    public class DraggedElementAdorner : Adorner
    {
        private readonly VisualBrush brush;

        public DraggedElementAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            brush = new VisualBrush(adornedElement) { Opacity = 0.5 };
            IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(brush, null, new Rect(AdornedElement.RenderSize));
        }
    }
}
