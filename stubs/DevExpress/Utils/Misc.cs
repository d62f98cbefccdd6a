// Stands in for DevExpress.Utils helpers: FormatInfo, KeyShortcut, ImageCollection, DXMouseEventArgs,
// and the DevExpress.Utils.Drawing / .Menu / .Paint types that callers name.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }

    public enum Locations { Default, Top, Bottom, Left, Right }

    /// <summary>A format type and string, applied to a value to give its display text.</summary>
    public class FormatInfo
    {
        private FormatType _formatType;
        private string _formatString = string.Empty;

        public event EventHandler Changed;

        public FormatType FormatType { get { return _formatType; } set { _formatType = value; OnChanged(); } }
        public string FormatString { get { return _formatString; } set { _formatString = value ?? string.Empty; OnChanged(); } }
        public IFormatProvider Format { get; set; }

        public bool IsEmpty { get { return _formatType == FormatType.None && _formatString.Length == 0; } }

        public void Assign(FormatInfo info)
        {
            _formatType = info._formatType;
            _formatString = info._formatString;
            Format = info.Format;
            OnChanged();
        }

        public void Reset()
        {
            _formatType = FormatType.None;
            _formatString = string.Empty;
            OnChanged();
        }

        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (_formatType != FormatType.None && _formatString.Length > 0)
            {
                try
                {
                    if (_formatString.Contains("{"))
                        return string.Format(Format ?? CultureInfo.CurrentCulture, _formatString, value);
                    IFormattable formattable = value as IFormattable;
                    if (formattable != null)
                        return formattable.ToString(_formatString, Format ?? CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>Which parts of a layout a view saves and restores; FullLayout is all of them.</summary>
    public class OptionsLayoutBase
    {
        private static readonly OptionsLayoutBase _fullLayout = new OptionsLayoutBase();

        public static OptionsLayoutBase FullLayout { get { return _fullLayout; } }
    }

    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);

        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public KeyShortcut(Keys key1, Keys key2) : this(key1 | key2)
        {
        }

        public Keys Key { get; private set; }
        public bool IsExist { get { return Key != Keys.None; } }

        public override string ToString()
        {
            return Key == Keys.None ? string.Empty : new KeysConverter().ConvertToString(Key);
        }
    }

    /// <summary>Mouse arguments whose Handled flag stops the control's own handling.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta)
            : base(buttons, clicks, x, y, delta)
        {
        }

        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta, bool handled)
            : this(buttons, clicks, x, y, delta)
        {
            Handled = handled;
        }

        public bool Handled { get; set; }
        public bool IsHMouseWheel { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            DXMouseEventArgs args = e as DXMouseEventArgs;
            return args ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }

        public static DXMouseEventArgs GetMouseArgs(Control control, EventArgs e)
        {
            DXMouseEventArgs args = e as DXMouseEventArgs;
            if (args != null) return args;
            MouseEventArgs mouse = e as MouseEventArgs;
            if (mouse != null) return GetMouseArgs(mouse);
            Point point = control == null ? Cursor.Position : control.PointToClient(Cursor.Position);
            return new DXMouseEventArgs(Control.MouseButtons, 0, point.X, point.Y, 0);
        }
    }

    /// <summary>Images of an ImageCollection as the designer stores them in resources.</summary>
    [Serializable]
    public class ImageCollectionStreamer : ISerializable
    {
        private readonly List<Image> _images = new List<Image>();

        public ImageCollectionStreamer()
        {
        }

        public ImageCollectionStreamer(ImageCollection collection)
        {
            if (collection != null) _images.AddRange(collection.Images);
        }

        protected ImageCollectionStreamer(SerializationInfo info, StreamingContext context)
        {
            int count = info.GetInt32("Count");
            for (int i = 0; i < count; i++)
                _images.Add((Image)info.GetValue("Image" + i, typeof(Image)));
        }

        public IList<Image> Images { get { return _images; } }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Count", _images.Count);
            for (int i = 0; i < _images.Count; i++)
                info.AddValue("Image" + i, _images[i], typeof(Image));
        }
    }

    public class ImageCollectionImages : List<Image>
    {
        private readonly Dictionary<string, Image> _keyed = new Dictionary<string, Image>();

        public Image this[string key]
        {
            get
            {
                Image image;
                return _keyed.TryGetValue(key, out image) ? image : null;
            }
        }

        public void Add(Image image, string key)
        {
            Add(image);
            _keyed[key] = image;
        }

        public bool ContainsKey(string key)
        {
            return _keyed.ContainsKey(key);
        }
    }

    /// <summary>An indexed list of images for bars, ribbons and editors.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageCollectionImages _images = new ImageCollectionImages();
        private Size _imageSize = new Size(16, 16);

        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public ImageCollectionImages Images { get { return _images; } }
        public Size ImageSize { get { return _imageSize; } set { _imageSize = value; } }
        public Color TransparentColor { get; set; }
        public int Count { get { return _images.Count; } }

        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer(this); }
            set
            {
                _images.Clear();
                if (value != null) _images.AddRange(value.Images);
            }
        }

        public void AddImage(Image image)
        {
            _images.Add(image);
        }

        public void AddImage(Image image, string key)
        {
            _images.Add(image, key);
        }

        public void Clear()
        {
            _images.Clear();
        }

        public static Image GetImageListImage(object images, int index)
        {
            ImageCollection collection = images as ImageCollection;
            if (collection != null)
                return index >= 0 && index < collection.Count ? collection.Images[index] : null;
            ImageList list = images as ImageList;
            if (list != null)
                return index >= 0 && index < list.Images.Count ? list.Images[index] : null;
            return null;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ProgressAnimationMode { Default, Cycle, PingPong }

    public enum ImageLayoutMode { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Stretch, ZoomInside, ZoomOutside, StretchHorizontal, StretchVertical, Squeeze }

    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>What a painter draws: its bounds, state and appearance.</summary>
    public class ObjectInfoArgs
    {
        public ObjectInfoArgs()
        {
        }

        public ObjectInfoArgs(GraphicsCache cache)
        {
            Cache = cache;
        }

        public GraphicsCache Cache { get; set; }
        public Graphics Graphics { get { return Cache == null ? null : Cache.Graphics; } }
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
    }

    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
        private AppearanceObject _appearance = new AppearanceObject();

        public AppearanceObject Appearance { get { return _appearance; } set { _appearance = value ?? new AppearanceObject(); } }
    }

    /// <summary>Draws one kind of element.</summary>
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e)
        {
            StyleObjectInfoArgs styled = e as StyleObjectInfoArgs;
            if (styled != null && e.Cache != null)
                styled.Appearance.DrawBackground(e.Cache, e.Bounds);
        }

        public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs info)
        {
            if (painter == null || info == null) return;
            GraphicsCache previous = info.Cache;
            info.Cache = cache;
            try
            {
                painter.DrawObject(info);
            }
            finally
            {
                info.Cache = previous;
            }
        }
    }

    public class DrawElementInfo
    {
        public DrawElementInfo(ObjectPainter painter, ObjectInfoArgs info)
        {
            ElementPainter = painter;
            ElementInfo = info;
            Visible = true;
        }

        public ObjectPainter ElementPainter { get; set; }
        public ObjectInfoArgs ElementInfo { get; set; }
        public bool Visible { get; set; }
    }

    public class DrawElementInfoCollection : List<DrawElementInfo>
    {
    }

    public partial class GraphicsCache
    {
        public Brush GetGradientBrush(Rectangle rect, Color startColor, Color endColor, LinearGradientMode mode)
        {
            if (rect.Width <= 0 || rect.Height <= 0 || endColor.IsEmpty) return new SolidBrush(startColor);
            return new LinearGradientBrush(rect, startColor, endColor, mode);
        }
    }
}

namespace DevExpress.Utils.Drawing.Helpers
{
    public static class NativeVista
    {
        public static bool IsVista
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6; }
        }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>What shows menus for a control (a BarManager); editors hand it to their drop-downs.</summary>
    public interface IDXMenuManager
    {
    }

    /// <summary>A control that a DropDownButton opens (a popup menu).</summary>
    public interface IDXDropDownControl
    {
        void Show(IDXMenuManager manager, Control control, Point pos);
        void Hide();
        bool Visible { get; }
    }

    public class DXMenuItem
    {
        public DXMenuItem()
        {
            Enabled = true;
            Visible = true;
        }

        public DXMenuItem(string caption) : this()
        {
            Caption = caption;
        }

        public DXMenuItem(string caption, EventHandler click) : this(caption)
        {
            if (click != null) Click += click;
        }

        public event EventHandler Click;

        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }

        public void GenerateClickEvent()
        {
            if (Click != null) Click(this, EventArgs.Empty);
        }

        internal virtual ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption, Image);
            item.Enabled = Enabled;
            item.Visible = Visible;
            item.Click += delegate { GenerateClickEvent(); };
            return item;
        }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem()
        {
        }

        public DXMenuCheckItem(string caption, bool check) : base(caption)
        {
            Checked = check;
        }

        public bool Checked { get; set; }

        internal override ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem item = (ToolStripMenuItem)base.CreateToolStripItem();
            item.Checked = Checked;
            item.Click += delegate { Checked = !Checked; };
            return item;
        }
    }

    public class DXMenuItemCollection : List<DXMenuItem>
    {
    }

    public class DXSubMenuItem : DXMenuItem
    {
        private readonly DXMenuItemCollection _items = new DXMenuItemCollection();

        public DXSubMenuItem()
        {
        }

        public DXSubMenuItem(string caption) : base(caption)
        {
        }

        public DXMenuItemCollection Items { get { return _items; } }

        internal override ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem item = (ToolStripMenuItem)base.CreateToolStripItem();
            foreach (DXMenuItem child in _items)
            {
                if (child.BeginGroup && item.DropDownItems.Count > 0) item.DropDownItems.Add(new ToolStripSeparator());
                item.DropDownItems.Add(child.CreateToolStripItem());
            }
            return item;
        }
    }

    /// <summary>A context menu, shown as a WinForms ContextMenuStrip.</summary>
    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu()
        {
        }

        public void ShowPopup(Control control, Point point)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem child in Items)
            {
                if (child.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(child.CreateToolStripItem());
            }
            strip.Show(control, point);
        }
    }
}

namespace DevExpress.Utils.Paint
{
    /// <summary>The painting helper of DevExpress; the stand-in paints with GDI+ directly.</summary>
    public class XPaint
    {
        public static XPaint Graphics { get { return new XPaint(); } }
    }
}
