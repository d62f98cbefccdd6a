// Stands in for DevExpress.Utils appearance types (AppearanceObject and friends): plain holders of colours,
// font and text options that the stand-in controls copy onto their WinForms counterparts.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum HKeyPrefix { Default, None, Show, Hide }

    public class TextOptions
    {
        private HorzAlignment _hAlignment;
        private VertAlignment _vAlignment;
        private WordWrap _wordWrap;
        private Trimming _trimming;
        private HKeyPrefix _hotkeyPrefix;
        internal event EventHandler Changed;

        public HorzAlignment HAlignment { get { return _hAlignment; } set { _hAlignment = value; OnChanged(); } }
        public VertAlignment VAlignment { get { return _vAlignment; } set { _vAlignment = value; OnChanged(); } }
        public WordWrap WordWrap { get { return _wordWrap; } set { _wordWrap = value; OnChanged(); } }
        public Trimming Trimming { get { return _trimming; } set { _trimming = value; OnChanged(); } }
        public HKeyPrefix HotkeyPrefix { get { return _hotkeyPrefix; } set { _hotkeyPrefix = value; OnChanged(); } }

        public void Assign(TextOptions options)
        {
            _hAlignment = options._hAlignment;
            _vAlignment = options._vAlignment;
            _wordWrap = options._wordWrap;
            _trimming = options._trimming;
            _hotkeyPrefix = options._hotkeyPrefix;
            OnChanged();
        }

        /// <summary>
        /// The stub always sets EllipsisCharacter trimming and ignores the Trimming and
        /// HotkeyPrefix values, unlike DevExpress, which applies both to the StringFormat it
        /// returns.
        /// </summary>
        public StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat();
            format.Alignment = ToStringAlignment(_hAlignment);
            format.LineAlignment = _vAlignment == VertAlignment.Top ? StringAlignment.Near
                : _vAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (_wordWrap != WordWrap.Wrap)
                format.FormatFlags |= StringFormatFlags.NoWrap;
            format.Trimming = StringTrimming.EllipsisCharacter;
            return format;
        }

        internal static StringAlignment ToStringAlignment(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Center ? StringAlignment.Center
                : alignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
        }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }

        public void Assign(AppearanceOptions options)
        {
            UseBackColor = options.UseBackColor;
            UseForeColor = options.UseForeColor;
            UseFont = options.UseFont;
            UseBorderColor = options.UseBorderColor;
            UseTextOptions = options.UseTextOptions;
            UseImage = options.UseImage;
        }
    }

    public class AppearanceOptionsEx : AppearanceOptions
    {
    }

    /// <summary>Colours, font and text options of a control or of a part of it.</summary>
    public class AppearanceObject : IDisposable
    {
        private Color _backColor = Color.Empty;
        private Color _backColor2 = Color.Empty;
        private Color _foreColor = Color.Empty;
        private Color _borderColor = Color.Empty;
        private Font _font;
        private Font _deltaFont;
        private FontStyle _fontStyleDelta;
        private Image _image;
        private LinearGradientMode _gradientMode = LinearGradientMode.Horizontal;
        private readonly TextOptions _textOptions = new TextOptions();
        private readonly AppearanceOptions _options;

        public event EventHandler Changed;

        public AppearanceObject() : this(new AppearanceOptions())
        {
        }

        protected AppearanceObject(AppearanceOptions options)
        {
            _options = options;
            _textOptions.Changed += delegate { OnChanged(); };
        }

        public AppearanceObject(AppearanceObject parent) : this()
        {
            if (parent != null) Assign(parent);
        }

        public Color BackColor { get { return _backColor; } set { _backColor = value; _options.UseBackColor = true; OnChanged(); } }
        public Color BackColor2 { get { return _backColor2; } set { _backColor2 = value; OnChanged(); } }
        public Color ForeColor2 { get; set; }
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; _options.UseForeColor = true; OnChanged(); } }
        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; _options.UseBorderColor = true; OnChanged(); } }
        public Font Font
        {
            get
            {
                Font font = _font ?? Control_DefaultFont;
                if (_fontStyleDelta == FontStyle.Regular || (font.Style & _fontStyleDelta) == _fontStyleDelta) return font;
                if (_deltaFont == null || _deltaFont.FontFamily.Name != font.FontFamily.Name || _deltaFont.Size != font.Size || _deltaFont.Style != (font.Style | _fontStyleDelta))
                    _deltaFont = new Font(font, font.Style | _fontStyleDelta);
                return _deltaFont;
            }
            set { _font = value; _options.UseFont = value != null; OnChanged(); }
        }

        /// <summary>A style added to the font (bold, italic ...).</summary>
        public FontStyle FontStyleDelta
        {
            get { return _fontStyleDelta; }
            set { _fontStyleDelta = value; _options.UseFont = true; OnChanged(); }
        }
        public Image Image { get { return _image; } set { _image = value; _options.UseImage = value != null; OnChanged(); } }
        public LinearGradientMode GradientMode { get { return _gradientMode; } set { _gradientMode = value; OnChanged(); } }
        public TextOptions TextOptions { get { return _textOptions; } }
        public AppearanceOptions Options { get { return _options; } }
        public string Name { get; set; }

        internal bool HasFont { get { return _font != null || _fontStyleDelta != FontStyle.Regular; } }

        private static Font Control_DefaultFont { get { return System.Windows.Forms.Control.DefaultFont; } }

        public virtual void Assign(AppearanceObject source)
        {
            if (source == null) return;
            _backColor = source._backColor;
            _backColor2 = source._backColor2;
            _foreColor = source._foreColor;
            _borderColor = source._borderColor;
            _font = source._font;
            _fontStyleDelta = source._fontStyleDelta;
            _image = source._image;
            _gradientMode = source._gradientMode;
            _options.Assign(source._options);
            _textOptions.Assign(source._textOptions);
            OnChanged();
        }

        public virtual void Reset()
        {
            _backColor = _backColor2 = _foreColor = _borderColor = Color.Empty;
            _font = null;
            _fontStyleDelta = FontStyle.Regular;
            _image = null;
            _options.Assign(new AppearanceOptions());
            OnChanged();
        }

        public Color GetBackColor() { return _backColor; }
        public Color GetForeColor() { return _foreColor; }
        public Font GetFont() { return Font; }
        public StringFormat GetStringFormat() { return _textOptions.GetStringFormat(); }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            DrawString(cache, text, bounds, GetStringFormat());
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
        {
            using (Brush brush = new SolidBrush(_foreColor.IsEmpty ? SystemColors.ControlText : _foreColor))
                cache.Graphics.DrawString(text, Font, brush, bounds, format);
        }

        public void DrawBackground(GraphicsCache cache, Rectangle bounds)
        {
            if (_backColor.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0) return;
            if (_backColor2.IsEmpty)
            {
                using (Brush brush = new SolidBrush(_backColor)) cache.Graphics.FillRectangle(brush, bounds);
            }
            else
            {
                using (Brush brush = new LinearGradientBrush(bounds, _backColor, _backColor2, _gradientMode))
                    cache.Graphics.FillRectangle(brush, bounds);
            }
        }

        public SizeF CalcTextSize(Graphics g, string text, int width)
        {
            return g.MeasureString(text, Font, width);
        }

        /// <summary>The text's size wrapped at width; an empty text measures one line.</summary>
        public Size CalcTextSizeInt(Graphics g, string text, int width)
        {
            System.Windows.Forms.TextFormatFlags flags = System.Windows.Forms.TextFormatFlags.WordBreak | System.Windows.Forms.TextFormatFlags.NoPadding;
            Size size = g == null
                ? System.Windows.Forms.TextRenderer.MeasureText(string.IsNullOrEmpty(text) ? " " : text, Font, new Size(Math.Max(1, width), int.MaxValue), flags)
                : System.Windows.Forms.TextRenderer.MeasureText(g, string.IsNullOrEmpty(text) ? " " : text, Font, new Size(Math.Max(1, width), int.MaxValue), flags);
            if (string.IsNullOrEmpty(text)) size.Width = 0;
            return size;
        }

        protected virtual void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        public void Dispose()
        {
        }
    }

    public class AppearanceObjectEx : AppearanceObject
    {
        public AppearanceObjectEx() : base(new AppearanceOptionsEx())
        {
        }

        public new AppearanceOptionsEx Options { get { return (AppearanceOptionsEx)base.Options; } }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
        public SerializableAppearanceObject()
        {
        }

        public SerializableAppearanceObject(AppearanceObject source) : this()
        {
            Assign(source);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    using System.Windows.Forms;

    /// <summary>A Graphics with the brushes and pens a painter asks for.</summary>
    public partial class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public GraphicsCache(System.Windows.Forms.PaintEventArgs e) : this(e.Graphics)
        {
        }

        public Graphics Graphics { get; private set; }

        /// <summary>
        /// Each call creates a new brush that this stub never keeps or disposes, unlike the
        /// DevExpress GraphicsCache, which reuses brushes and pens by colour and frees them when it
        /// is disposed.
        /// </summary>
        public Brush GetSolidBrush(Color color) { return new SolidBrush(color); }

        public Pen GetPen(Color color) { return new Pen(color); }

        public void FillRectangle(Brush brush, Rectangle rect) { Graphics.FillRectangle(brush, rect); }

        public void FillRectangle(Color color, Rectangle rect)
        {
            using (Brush brush = new SolidBrush(color)) Graphics.FillRectangle(brush, rect);
        }

        public void DrawRectangle(Pen pen, Rectangle rect) { Graphics.DrawRectangle(pen, rect); }

        public void DrawString(string text, Font font, Brush brush, Rectangle rect, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, rect, format);
        }

        public void Dispose()
        {
        }
    }
}
