using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrivoRia.Controls.Navigation
{
    /// <summary>
    /// One workflow step of NavigationControl: its picture, name and description. A click on an
    /// enabled item raises Selected; the selected item is drawn highlighted.
    /// </summary>
    public class NavigationItem : UserControl
    {
        private Image image;
        private Image disabledImage;
        private bool isSelected;
        private string navigationName;
        private string navigationDescription;

        [Category("Navigation")]
        public event EventHandler Selected;

        public NavigationItem()
        {
            // All drawing happens in OnPaint, double-buffered. ResizeRedraw repaints on every
            // resize because the layout below depends on the size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        [Category("Navigation")]
        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        [Category("Navigation")]
        public Image DisabledImage
        {
            get { return disabledImage; }
            set { disabledImage = value; Invalidate(); }
        }

        [Category("Navigation")]
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Setting the same value again skips the repaint.
                if (isSelected == value) return;
                isSelected = value;
                Invalidate();
            }
        }

        [Category("Navigation")]
        public string NavigationName
        {
            get { return navigationName; }
            set { navigationName = value; Invalidate(); }
        }

        [Category("Navigation")]
        public string NavigationDescription
        {
            get { return navigationDescription; }
            set { navigationDescription = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // A disabled item still passes the click to the base class, but it is neither selected
            // nor raises Selected.
            if (!Enabled) return;
            // The item is highlighted before Selected is raised, so handlers already see
            // IsSelected true. Other items are not deselected here.
            IsSelected = true;
            Selected?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Content is laid out inside the padding, while the background fills the whole client
            // area.
            var bounds = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            using (var back = new SolidBrush(isSelected ? ControlPaint.Light(BackColor) : BackColor))
            {
                e.Graphics.FillRectangle(back, ClientRectangle);
            }
            if (isSelected)
            {
                ControlPaint.DrawBorder(e.Graphics, bounds, Color.White, ButtonBorderStyle.Solid);
            }

            int textLeft = bounds.Left + 4;
            // A disabled item falls back to the normal image when it has no disabled image.
            Image shown = Enabled ? image : disabledImage ?? image;
            if (shown != null)
            {
                // The picture is square and at most 32 px. It shrinks to fit the height with 4 px
                // above and below, e.g. an inner height of 30 gives 22.
                int side = Math.Min(32, bounds.Height - 8);
                e.Graphics.DrawImage(shown, bounds.Left + 4, bounds.Top + (bounds.Height - side) / 2, side, side);
                // Text starts 6 px after the picture, e.g. 4 + 32 + 6 = 42 px past the left
                // padding.
                textLeft += side + 6;
            }

            Color textColor = Enabled ? ForeColor : SystemColors.GrayText;
            using (var nameFont = new Font(Font.FontFamily, Font.Size + 2, FontStyle.Bold))
            {
                var nameBounds = new Rectangle(textLeft, bounds.Top + 4, bounds.Right - textLeft, nameFont.Height);
                TextRenderer.DrawText(e.Graphics, navigationName, nameFont, nameBounds, textColor, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                // The description fills the height left under the name, 2 px below it, and wraps
                // at words.
                var descriptionBounds = new Rectangle(textLeft, nameBounds.Bottom + 2, bounds.Right - textLeft, bounds.Bottom - nameBounds.Bottom - 2);
                TextRenderer.DrawText(e.Graphics, navigationDescription, Font, descriptionBounds, textColor, TextFormatFlags.Left | TextFormatFlags.WordBreak);
            }
        }
    }
}
