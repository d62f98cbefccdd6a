// Stands in for DevExpress.XtraLayout: a LayoutControl places the controls of its items where the
// designer put them, scaled to its size, with each item's caption beside or above its control and
// group captions drawn around their items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all)
        {
        }

        public Padding(int left, int right, int top, int bottom)
            : this()
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int All { get { return Left; } set { Left = Right = Top = Bottom = value; } }
        public int Width { get { return Left + Right; } }
        public int Height { get { return Top + Bottom; } }

        public static readonly Padding Empty = new Padding(0);
    }
}

namespace DevExpress.XtraLayout
{
    using DevExpress.XtraLayout.Utils;

    public enum SizeConstraintsType { Default, SupportHorzAlignment, SupportVertAlignment, Custom }

    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }

    public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AlignWithChildren, AutoSize, CustomSize }

    public class OptionsCustomizationForm
    {
        public Rectangle? DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        private LayoutVisibility _visibility = LayoutVisibility.Always;

        protected BaseLayoutItem()
        {
            TextVisible = true;
            TextLocation = Locations.Left;
            TextToControlDistance = 5;
            Padding = new Utils.Padding(5, 5, 5, 5);
            Spacing = Utils.Padding.Empty;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public bool TextVisible { get; set; }
        public Locations TextLocation { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; }
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public object Tag { get; set; }
        public LayoutControlGroup Parent { get; internal set; }
        public bool AllowHotTrack { get; set; }
        public ContentAlignment ImageAlignment { get; set; }
        public Image Image { get; set; }

        public LayoutVisibility Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                LayoutControl owner = Owner;
                if (owner != null) owner.PerformLayout();
            }
        }

        public bool Visible { get { return _visibility == LayoutVisibility.Always || _visibility == LayoutVisibility.OnlyInRuntime; } }

        public int Width { get { return Size.Width; } }
        public int Height { get { return Size.Height; } }
        public Rectangle Bounds { get { return new Rectangle(Location, Size); } }

        internal LayoutControl Owner
        {
            get
            {
                BaseLayoutItem item = this;
                while (item.Parent != null) item = item.Parent;
                LayoutControlGroup root = item as LayoutControlGroup;
                return root == null ? null : root.OwnerControl;
            }
        }

        internal abstract void Arrange(LayoutControl owner, Rectangle bounds, bool visible);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Control _control;
        private Label _label;

        public LayoutControlItem()
        {
        }

        public LayoutControlItem(LayoutControl layoutControl, Control control) : this()
        {
            Control = control;
            Text = control == null ? null : control.Name;
            if (layoutControl != null) layoutControl.Root.AddItem(this);
        }

        public Control Control
        {
            get { return _control; }
            set
            {
                _control = value;
                LayoutControl owner = Owner;
                if (owner != null) owner.PerformLayout();
            }
        }

        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public ContentAlignment ControlAlignment { get; set; }

        internal override void Arrange(LayoutControl owner, Rectangle bounds, bool visible)
        {
            bounds = new Rectangle(bounds.Left + Padding.Left + Spacing.Left, bounds.Top + Padding.Top + Spacing.Top,
                bounds.Width - Padding.Width - Spacing.Width, bounds.Height - Padding.Height - Spacing.Height);
            bool showText = visible && TextVisible && !string.IsNullOrEmpty(Text);
            Rectangle controlBounds = bounds;
            if (showText)
            {
                if (_label == null)
                {
                    _label = new Label();
                    _label.AutoEllipsis = true;
                    owner.Controls.Add(_label);
                }
                _label.Text = Text;
                Size textSize = TextSize.Width > 0 || TextSize.Height > 0 ? TextSize : TextRenderer.MeasureText(Text, owner.Font);
                textSize = new Size(Math.Max(textSize.Width, 1), Math.Max(textSize.Height, owner.Font.Height));
                switch (TextLocation)
                {
                    case Locations.Top:
                        _label.Bounds = new Rectangle(bounds.Left, bounds.Top, bounds.Width, textSize.Height);
                        controlBounds = new Rectangle(bounds.Left, bounds.Top + textSize.Height + TextToControlDistance, bounds.Width, bounds.Height - textSize.Height - TextToControlDistance);
                        break;
                    case Locations.Bottom:
                        _label.Bounds = new Rectangle(bounds.Left, bounds.Bottom - textSize.Height, bounds.Width, textSize.Height);
                        controlBounds = new Rectangle(bounds.Left, bounds.Top, bounds.Width, bounds.Height - textSize.Height - TextToControlDistance);
                        break;
                    case Locations.Right:
                        _label.Bounds = new Rectangle(bounds.Right - textSize.Width, bounds.Top, textSize.Width, bounds.Height);
                        controlBounds = new Rectangle(bounds.Left, bounds.Top, bounds.Width - textSize.Width - TextToControlDistance, bounds.Height);
                        break;
                    default:
                        _label.Bounds = new Rectangle(bounds.Left, bounds.Top, textSize.Width, Math.Min(bounds.Height, Math.Max(textSize.Height, 20)));
                        _label.TextAlign = ContentAlignment.MiddleLeft;
                        controlBounds = new Rectangle(bounds.Left + textSize.Width + TextToControlDistance, bounds.Top, bounds.Width - textSize.Width - TextToControlDistance, bounds.Height);
                        break;
                }
                _label.Visible = true;
            }
            else if (_label != null)
            {
                _label.Visible = false;
            }
            if (_control == null) return;
            if (_control.Parent != owner && _control.Parent == null) owner.Controls.Add(_control);
            if (!visible)
            {
                _control.Visible = false;
                return;
            }
            controlBounds.Width = Math.Max(0, controlBounds.Width);
            controlBounds.Height = Math.Max(0, controlBounds.Height);
            if (MaxSize.Height > 0 && controlBounds.Height > MaxSize.Height) controlBounds.Height = MaxSize.Height;
            BaseEdit edit = _control as BaseEdit;
            if (edit != null && edit.Properties.AutoHeight && !(edit is MemoEdit) && !(edit is RadioGroup) && !(edit is PictureEdit))
                controlBounds.Height = Math.Min(controlBounds.Height, Math.Max(edit.Height, 20));
            _control.Bounds = controlBounds;
            _control.Visible = true;
        }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem()
        {
            TextVisible = false;
        }

        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }

        internal override void Arrange(LayoutControl owner, Rectangle bounds, bool visible)
        {
        }
    }

    /// <summary>
    /// Draws nothing in this stub, unlike DevExpress, where a separator item draws a thin line
    /// across its space.
    /// </summary>
    public class SimpleSeparator : EmptySpaceItem
    {
    }

    public class LayoutGroupItemCollection : CollectionBase
    {
        private readonly LayoutControlGroup _owner;

        internal LayoutGroupItemCollection(LayoutControlGroup owner)
        {
            _owner = owner;
        }

        public BaseLayoutItem this[int index] { get { return (BaseLayoutItem)List[index]; } }

        public int Add(BaseLayoutItem item)
        {
            return List.Add(item);
        }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items) List.Add(item);
        }

        public void Remove(BaseLayoutItem item)
        {
            List.Remove(item);
        }

        public bool Contains(BaseLayoutItem item)
        {
            return List.Contains(item);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((BaseLayoutItem)value).Parent = _owner;
            LayoutControl owner = _owner.Owner;
            if (owner != null) owner.PerformLayout();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((BaseLayoutItem)value).Parent = null;
        }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        private const int CaptionHeight = 20;
        private readonly LayoutGroupItemCollection _items;

        public LayoutControlGroup()
        {
            _items = new LayoutGroupItemCollection(this);
            GroupBordersVisible = true;
        }

        public LayoutGroupItemCollection Items { get { return _items; } }
        public bool GroupBordersVisible { get; set; }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public TextAlignModeGroup TextAlignMode { get; set; }
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        internal LayoutControl OwnerControl { get; set; }
        internal Rectangle ArrangedBounds { get; private set; }
        internal bool ArrangedVisible { get; private set; }

        public LayoutControlItem AddItem(string text, Control control)
        {
            LayoutControlItem item = new LayoutControlItem { Text = text, Control = control };
            AddItem(item);
            return item;
        }

        public BaseLayoutItem AddItem(BaseLayoutItem item)
        {
            // A new item goes below the items already there.
            int bottom = 0;
            foreach (BaseLayoutItem existing in _items) bottom = Math.Max(bottom, existing.Location.Y + existing.Size.Height);
            if (item.Size.IsEmpty) item.Size = new Size(Math.Max(Size.Width, 100), 30);
            item.Location = new Point(0, bottom);
            _items.Add(item);
            return item;
        }

        internal bool ShowsCaption { get { return GroupBordersVisible && TextVisible && Parent != null; } }

        internal override void Arrange(LayoutControl owner, Rectangle bounds, bool visible)
        {
            ArrangedBounds = bounds;
            ArrangedVisible = visible;
            Rectangle client = bounds;
            if (GroupBordersVisible && Parent != null)
            {
                int top = ShowsCaption && !string.IsNullOrEmpty(Text) ? CaptionHeight : 6;
                client = new Rectangle(bounds.Left + 6, bounds.Top + top, bounds.Width - 12, bounds.Height - top - 6);
            }
            // Children are placed where the designer put them, scaled from their extent to the group's client area.
            int extentWidth = 0, extentHeight = 0, originX = int.MaxValue, originY = int.MaxValue;
            foreach (BaseLayoutItem item in _items)
            {
                if (!item.Visible) continue;
                originX = Math.Min(originX, item.Location.X);
                originY = Math.Min(originY, item.Location.Y);
                extentWidth = Math.Max(extentWidth, item.Location.X + item.Size.Width);
                extentHeight = Math.Max(extentHeight, item.Location.Y + item.Size.Height);
            }
            if (originX == int.MaxValue) originX = originY = 0;
            extentWidth -= originX;
            extentHeight -= originY;
            // All visible items are stretched by the same factors, so a 100-wide item in a
            // 200-wide extent always takes half the client width. Unlike the DevExpress layout
            // engine, MinSize and SizeConstraintsType play no part here, and only MaxSize.Height
            // is applied later to the control.
            double scaleX = extentWidth > 0 ? client.Width / (double)extentWidth : 1;
            double scaleY = extentHeight > 0 ? client.Height / (double)extentHeight : 1;
            foreach (BaseLayoutItem item in _items)
            {
                bool itemVisible = visible && item.Visible;
                int left = client.Left + (int)Math.Round((item.Location.X - originX) * scaleX);
                int top = client.Top + (int)Math.Round((item.Location.Y - originY) * scaleY);
                int right = client.Left + (int)Math.Round((item.Location.X - originX + item.Size.Width) * scaleX);
                int bottom = client.Top + (int)Math.Round((item.Location.Y - originY + item.Size.Height) * scaleY);
                item.Arrange(owner, new Rectangle(left, top, right - left, bottom - top), itemVisible);
            }
        }

        internal void Paint(Graphics graphics, Font font)
        {
            if (!ArrangedVisible) return;
            if (ShowsCaption)
            {
                Rectangle frame = Rectangle.Inflate(ArrangedBounds, -2, -2);
                using (Pen pen = new Pen(SystemColors.ControlDark)) graphics.DrawRectangle(pen, frame);
                if (!string.IsNullOrEmpty(Text))
                {
                    Rectangle caption = new Rectangle(frame.Left + 1, frame.Top + 1, frame.Width - 1, CaptionHeight - 4);
                    graphics.FillRectangle(SystemBrushes.ControlLight, caption);
                    using (Font bold = new Font(font, FontStyle.Bold))
                        TextRenderer.DrawText(graphics, Text, bold, new Rectangle(caption.Left + 4, caption.Top, caption.Width - 8, caption.Height),
                            SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                }
            }
            foreach (BaseLayoutItem item in _items)
            {
                LayoutControlGroup group = item as LayoutControlGroup;
                if (group != null) group.Paint(graphics, font);
            }
        }
    }

    /// <summary>
    /// Draws no tabs in this stub: its items are laid out and shown together like a plain group,
    /// unlike DevExpress, which shows one tab page at a time.
    /// </summary>
    public class TabbedControlGroup : LayoutControlGroup
    {
    }

    public class LayoutControl : Control, ISupportInitialize, IStyleController
    {
        private LayoutControlGroup _root;
        private readonly UserLookAndFeel _lookAndFeel;
        private readonly OptionsCustomizationForm _optionsCustomizationForm = new OptionsCustomizationForm();
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private int _initCount;

        public LayoutControl()
        {
            _lookAndFeel = new UserLookAndFeel(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Root = new LayoutControlGroup { GroupBordersVisible = false, TextVisible = false };
        }

        public LayoutControlGroup Root
        {
            get { return _root; }
            set
            {
                if (_root != null) _root.OwnerControl = null;
                _root = value;
                if (_root != null) _root.OwnerControl = this;
                PerformLayout();
            }
        }

        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public OptionsCustomizationForm OptionsCustomizationForm { get { return _optionsCustomizationForm; } }
        public AppearanceObject Appearance { get { return _appearance; } }
        /// <summary>
        /// Customization is only stored in this stub, and right-clicking the control opens no
        /// customization menu or form as it would in DevExpress.
        /// </summary>
        public bool AllowCustomizationMenu { get; set; }
        public bool AllowCustomization { get; set; }
        public BorderStyle BorderStyle { get; set; }

        public LayoutControlItem AddItem(string text, Control control)
        {
            return _root.AddItem(text, control);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_initCount > 0 || _root == null) return;
            _root.Arrange(this, ClientRectangle, true);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_root != null) _root.Paint(e.Graphics, Font);
        }

        /// <summary>
        /// Only re-arranges the items in this stub, unlike DevExpress, where BestFit also resizes
        /// items to fit their content.
        /// </summary>
        public void BestFit()
        {
            PerformLayout();
        }

        public void BeginUpdate()
        {
            _initCount++;
        }

        public void EndUpdate()
        {
            if (_initCount > 0 && --_initCount == 0) PerformLayout();
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }
    }
}

namespace DevExpress.XtraLayout.Converter
{
    /// <summary>A designer tool that turned a form into a layout; at run time it does nothing.</summary>
    public class LayoutConverter : Component
    {
        public LayoutConverter()
        {
        }

        public LayoutConverter(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }
    }
}
