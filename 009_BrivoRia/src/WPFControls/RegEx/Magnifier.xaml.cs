using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace BrivoRia.WPFControls.RegEx
{
    /// <summary>
    /// Interaction logic for Magnifier.xaml
    /// </summary>
    public partial class Magnifier
    {
        /// <summary>
        /// Viewbox is shrunk to 90% of the zoomed size.
        /// </summary>
        private const double DefaultZoomMagnifier = 0.9;
        private double origZoom = 1; // Initial zoom factor

        /// <summary>
        /// Magnifier constructor and initialization.
        /// </summary>
        public Magnifier()
        {
            InitializeComponent();
        }

        public event EventHandler ActivateChanged;

        /// <summary>
        /// Zoom factor.
        /// </summary>
        public double Zoom
        {
            get { return DefaultZoomMagnifier * origZoom; }
        }

        /// <summary>
        /// Reaction of the slider event.
        /// </summary>
        /// <param name="value">New zoom factor.</param>
        public void UpdateZoom(double value)
        {
            origZoom = value;
            // Size is only recomputed once the magnifier shape has been assigned; the brush and
            // preview rectangle must also be set by then.
            if (MagnifierFill != null)
                UpdateSize();
        }

        /// <summary>
        /// Visual brush used in the magnifier to reflect zoom border.
        /// </summary>
        public VisualBrush CurrentVisualBrush { get; set; }

        /// <summary>
        /// Source or current image.
        /// </summary>
        public Canvas Source { get; set; }

        /// <summary>
        /// Scrollviewer.
        /// </summary>
        public ScrollViewer Scroll { get; set; }

        /// <summary>
        /// Magnifier border.
        /// </summary>
        public System.Windows.Shapes.Rectangle MagnifierFill { get; set; }

        /// <summary>
        /// Preview rectangle.
        /// </summary>
        public System.Windows.Shapes.Rectangle PreviewRectangle { get; set; }

        /// <summary>
        /// Flag is activated or not.
        /// </summary>
        public bool IsActivated { get; set; }

        /// <summary>
        /// When zoom changed, update size of the border.
        /// </summary>
        private void UpdateSize()
        {
            // Viewbox size is the magnifier's on-screen size times Zoom (0.9 * origZoom). Example:
            // a 200x100 fill with origZoom 2 gives a 360x180 viewbox.
            double width = MagnifierFill.ActualWidth * Zoom;
            double height = MagnifierFill.ActualHeight * Zoom;
            var rect = new Rect(0, 0, width, height);

            CurrentVisualBrush.Viewbox = rect;

            // Dividing by origZoom turns the viewbox size back into source-canvas units, so the
            // frame marks exactly the magnified area; with the numbers above, 180.5x90.5. An
            // origZoom of zero makes this infinite.
            PreviewRectangle.Width = width / origZoom + 0.5;
            PreviewRectangle.Height = height / origZoom + 0.5;
            PreviewRectangle.StrokeThickness = 1;
        }

        /// <summary>
        /// Event handler for mouse move when button is clicked.
        /// </summary>
        /// <remarks>Current location of the cursor is lying under magnifier.
        /// The area below should be shown in window.</remarks>
        /// <param name="sender">Who cause the event.</param>
        /// <param name="e">Event arguments- current mouse state.</param>
        public void MouseMove(object sender, MouseEventArgs e)
        {
            Point currentPoint = e.GetPosition(Source);
            Rect rect = CurrentVisualBrush.Viewbox;
            // Viewbox is in origZoom-scaled source units, so the cursor point is scaled by
            // origZoom before centring the box on it. When there is no scrollable range
            // horizontally, the content is centred in the viewport, so half the
            // viewport-minus-extent gap is added; when it scrolls, no offset is added.
            rect.X = currentPoint.X * origZoom + (Scroll.ScrollableWidth > 0 ? 0 : (Scroll.ViewportWidth - Scroll.ExtentWidth) / 2) - (rect.Width / 2);
            rect.Y = currentPoint.Y * origZoom + (Scroll.ScrollableHeight > 0 ? 0 : (Scroll.ViewportHeight - Scroll.ExtentHeight) / 2) - (rect.Height / 2);
            CurrentVisualBrush.Viewbox = rect;

            // Centres the preview frame on the cursor using its rendered size, which lags one
            // layout pass behind a size change.
            Canvas.SetLeft(PreviewRectangle, currentPoint.X - (PreviewRectangle.ActualWidth / 2));
            Canvas.SetTop(PreviewRectangle, currentPoint.Y - (PreviewRectangle.ActualHeight / 2));
        }

        private void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            IsActivated = true;

            // Listeners get the toggle button as sender, not this control.
            if (ActivateChanged != null)
                ActivateChanged(sender,e);
        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            IsActivated = false;

            if (ActivateChanged != null)
                ActivateChanged(sender, e);
        }
    }
}
