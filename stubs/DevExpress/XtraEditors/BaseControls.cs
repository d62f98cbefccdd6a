// Stands in for the DevExpress.XtraEditors forms, panels, labels and buttons, built on their WinForms
// counterparts (XtraForm is a Form, PanelControl a Panel, LabelControl a Label, SimpleButton a Button).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>Copies an AppearanceObject onto the WinForms control that shows it.</summary>
    internal static class AppearanceApplier
    {
        public static void Apply(Control control, AppearanceObject appearance)
        {
            if (appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty)
            {
                try
                {
                    control.BackColor = appearance.BackColor;
                }
                catch (ArgumentException)
                {
                    // The control cannot show a transparent colour; it keeps its own.
                }
            }
            if (appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty)
                control.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont && appearance.HasFont)
                control.Font = appearance.Font;
        }

        public static ContentAlignment ToContentAlignment(TextOptions options, ContentAlignment fallback)
        {
            if (options.HAlignment == HorzAlignment.Default && options.VAlignment == VertAlignment.Default) return fallback;
            int row = options.VAlignment == VertAlignment.Top ? 0 : options.VAlignment == VertAlignment.Bottom ? 2
                : options.VAlignment == VertAlignment.Center ? 1 : RowOf(fallback);
            int column = options.HAlignment == HorzAlignment.Near ? 0 : options.HAlignment == HorzAlignment.Far ? 2
                : options.HAlignment == HorzAlignment.Center ? 1 : ColumnOf(fallback);
            return (ContentAlignment)(1 << (row * 4 + column));
        }

        public static HorizontalAlignment ToHorizontalAlignment(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Center ? HorizontalAlignment.Center
                : alignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }

        private static int RowOf(ContentAlignment alignment)
        {
            int value = (int)alignment;
            return value >= 256 ? 2 : value >= 16 ? 1 : 0;
        }

        private static int ColumnOf(ContentAlignment alignment)
        {
            int value = (int)alignment;
            while (value >= 16) value >>= 4;
            return value == 4 ? 2 : value == 2 ? 1 : 0;
        }
    }

    public static class WindowsFormsSettings
    {
        public static TouchUIMode TouchUIMode { get; set; }
        public static DefaultBoolean AllowDpiScale { get; set; }
        public static bool AllowAutoFilterConditionChange { get; set; }

        /// <summary>
        /// EnableFormSkins has an empty body in this stub. In DevExpress it lets XtraForm paint
        /// skinned title bars and borders.
        /// </summary>
        public static void EnableFormSkins() { }
        /// <summary>
        /// SetDPIAware does nothing here. DevExpress marks the process as DPI-aware.
        /// </summary>
        public static void SetDPIAware() { }
        /// <summary>
        /// ForceDirectXPaint does nothing here. DevExpress switches its controls that support it to
        /// DirectX rendering.
        /// </summary>
        public static void ForceDirectXPaint() { }
    }

    public class XtraForm : Form
    {
        private readonly UserLookAndFeel _lookAndFeel;
        private readonly AppearanceObject _appearance = new AppearanceObject();

        public XtraForm()
        {
            _lookAndFeel = new UserLookAndFeel(this);
            _appearance.Changed += delegate { AppearanceApplier.Apply(this, _appearance); };
        }

        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public AppearanceObject Appearance { get { return _appearance; } }
        /// <summary>
        /// AllowFormSkin is only stored, so the form always keeps the plain WinForms caption and
        /// border. In DevExpress, a true value lets the form draw its caption and border with the
        /// current skin.
        /// </summary>
        public bool AllowFormSkin { get; set; }
        public bool AllowMdiBar { get; set; }
        public bool ShowMdiChildCaptionInParentTitle { get; set; }
        public DefaultBoolean FormBorderEffect { get; set; }
        public Color InactiveGlowColor { get; set; }
        public Color ActiveGlowColor { get; set; }
    }

    public class XtraUserControl : UserControl
    {
        private readonly UserLookAndFeel _lookAndFeel;
        private readonly AppearanceObject _appearance = new AppearanceObject();

        public XtraUserControl()
        {
            _lookAndFeel = new UserLookAndFeel(this);
            _appearance.Changed += delegate { AppearanceApplier.Apply(this, _appearance); };
        }

        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public AppearanceObject Appearance { get { return _appearance; } }

        /// <summary>
        /// A scaling parent scales the control's size too, as on .NET: the control has scaled its own
        /// children already, and the parent's designer has set the control back to its unscaled size.
        /// Mono moves such a control (one with its own AutoScaleMode) but leaves its size.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if (specified == BoundsSpecified.Location && AutoScaleMode != AutoScaleMode.Inherit) specified = BoundsSpecified.All;
            base.ScaleControl(factor, specified);
        }
    }

    public class XtraScrollableControl : ScrollableControl
    {
        private readonly UserLookAndFeel _lookAndFeel;
        private readonly AppearanceObject _appearance = new AppearanceObject();

        public XtraScrollableControl()
        {
            _lookAndFeel = new UserLookAndFeel(this);
            _appearance.Changed += delegate { AppearanceApplier.Apply(this, _appearance); };
            AutoScroll = true;
        }

        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public AppearanceObject Appearance { get { return _appearance; } }
    }

    public enum BaseButtonPaintStyle { Default, Light }

    public class SimpleButton : Button, ISupportInitialize
    {
        private readonly UserLookAndFeel _lookAndFeel;
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private ImageLocation _imageLocation = ImageLocation.Default;
        private BorderStyles _borderStyle;
        private object _imageList;
        private int _imageIndex = -1;

        public SimpleButton()
        {
            _lookAndFeel = new UserLookAndFeel(this);
            _appearance.Changed += OnAppearanceChanged;
            AllowFocus = true;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            UseVisualStyleBackColor = true;
        }

        public AppearanceObject Appearance { get { return _appearance; } }
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }
        /// <summary>
        /// AllowHtmlDraw is only stored, so the button always draws its text as plain text.
        /// DevExpress parses HTML-like tags such as bold or color in the caption when it is set.
        /// </summary>
        public bool AllowHtmlDraw { get; set; }
        public bool AutoWidthInLayoutControl { get; set; }
        /// <summary>
        /// StyleController is stored but never read here. In DevExpress the controller's shared
        /// appearance and border settings are copied onto the control.
        /// </summary>
        public IStyleController StyleController { get; set; }
        public BorderStyles ButtonStyle { get { return _borderStyle; } set { BorderStyle = value; } }
        public BaseButtonPaintStyle PaintStyle { get; set; }
        public DefaultBoolean ShowFocusRectangle { get; set; }
        /// <summary>
        /// ToolTip and the other tooltip properties here are only stored and never shown when the
        /// pointer rests on the button. DevExpress shows them as hints through its tooltip
        /// controller.
        /// </summary>
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public string ToolTipTitle { get; set; }

        public BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                FlatStyle = value == BorderStyles.NoBorder || value == BorderStyles.HotFlat || value == BorderStyles.Flat
                    || value == BorderStyles.UltraFlat ? FlatStyle.Flat : FlatStyle.Standard;
                if (value == BorderStyles.NoBorder) FlatAppearance.BorderSize = 0;
            }
        }

        public ImageLocation ImageLocation
        {
            get { return _imageLocation; }
            set
            {
                _imageLocation = value;
                ImageAlign = ImageLocationHelper.ToContentAlignment(value);
                TextImageRelation = ImageLocationHelper.ToTextImageRelation(value);
            }
        }

        public ImageAlignToText ImageToTextAlignment { get; set; }

        public new object ImageList
        {
            get { return _imageList; }
            set { _imageList = value; UpdateListImage(); }
        }

        public new int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; UpdateListImage(); }
        }

        private void UpdateListImage()
        {
            Image image = ImageCollection.GetImageListImage(_imageList, _imageIndex);
            if (image != null) Image = image;
        }

        private void OnAppearanceChanged(object sender, EventArgs e)
        {
            AppearanceApplier.Apply(this, _appearance);
            if (_appearance.Options.UseTextOptions)
                TextAlign = AppearanceApplier.ToContentAlignment(_appearance.TextOptions, TextAlign);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class CheckButton : SimpleButton
    {
        private bool _checked;

        public event EventHandler CheckedChanged;

        public CheckButton()
        {
        }

        public CheckButton(bool check) : this()
        {
            _checked = check;
        }

        public int GroupIndex { get; set; }
        public bool AllowAllUnchecked { get; set; }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
                if (value && GroupIndex > 0 && Parent != null)
                {
                    foreach (Control sibling in Parent.Controls)
                    {
                        CheckButton other = sibling as CheckButton;
                        if (other != null && other != this && other.GroupIndex == GroupIndex) other.Checked = false;
                    }
                }
                if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (!(Checked && GroupIndex > 0 && !AllowAllUnchecked)) Checked = !Checked;
            base.OnClick(e);
        }
    }

    public enum DropDownArrowStyle { Default, SplitButton, Show, Hide }

    /// <summary>A button with an arrow that opens its drop-down control (a popup menu).</summary>
    public class DropDownButton : SimpleButton
    {
        public DropDownButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public event EventHandler ArrowButtonClick;

        public DevExpress.Utils.Menu.IDXDropDownControl DropDownControl { get; set; }
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
        public bool ActAsDropDown { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public bool ShowArrowButton { get { return DropDownArrowStyle != DropDownArrowStyle.Hide; } set { DropDownArrowStyle = value ? DropDownArrowStyle.Default : DropDownArrowStyle.Hide; } }

        private const int ArrowWidth = 16;

        public void ShowDropDown()
        {
            if (DropDownControl != null) DropDownControl.Show(MenuManager, this, new Point(0, Height));
        }

        public void HideDropDown()
        {
            if (DropDownControl != null) DropDownControl.Hide();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ShowArrowButton) return;
            Rectangle arrow = new Rectangle(Width - ArrowWidth, 0, ArrowWidth, Height);
            using (Pen pen = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawLine(pen, arrow.Left, 4, arrow.Left, Height - 5);
            int cx = arrow.Left + ArrowWidth / 2, cy = Height / 2;
            e.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText,
                new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) });
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            if (ShowArrowButton && mevent.Button == MouseButtons.Left && (ActAsDropDown || mevent.X >= Width - ArrowWidth))
            {
                if (ArrowButtonClick != null) ArrowButtonClick(this, EventArgs.Empty);
                ShowDropDown();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Point point = PointToClient(Cursor.Position);
            if (ShowArrowButton && (ActAsDropDown || point.X >= Width - ArrowWidth)) return;
            base.OnClick(e);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private readonly UserLookAndFeel _lookAndFeel;
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private BorderStyles _borderStyle = BorderStyles.Default;

        public PanelControl()
        {
            _lookAndFeel = new UserLookAndFeel(this);
            _appearance.Changed += OnAppearanceChanged;
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public AppearanceObject Appearance { get { return _appearance; } }
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public Image ContentImage { get; set; }
        public ContentAlignment ContentImageAlignment { get; set; }
        public bool AllowTouchScroll { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D
                    : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        protected virtual void OnAppearanceChanged(object sender, EventArgs e)
        {
            AppearanceApplier.Apply(this, _appearance);
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (_appearance.Options.UseBackColor && !_appearance.BackColor2.IsEmpty)
            {
                using (DevExpress.Utils.Drawing.GraphicsCache cache = new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics))
                    _appearance.DrawBackground(cache, ClientRectangle);
            }
            if (ContentImage != null)
                e.Graphics.DrawImage(ContentImage, AlignImage(ContentImage.Size));
        }

        private Rectangle AlignImage(Size size)
        {
            Rectangle client = ClientRectangle;
            int x = client.Left, y = client.Top;
            int value = (int)ContentImageAlignment;
            if (value == 0) value = (int)ContentAlignment.MiddleCenter;
            if ((value & 0x222) != 0) x = client.Left + (client.Width - size.Width) / 2;
            if ((value & 0x444) != 0) x = client.Right - size.Width;
            if ((value & 0x070) != 0) y = client.Top + (client.Height - size.Height) / 2;
            if ((value & 0x700) != 0) y = client.Bottom - size.Height;
            return new Rectangle(new Point(x, y), size);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public enum GroupCaptionLocation { Default, Top, Bottom, Left, Right }

    /// <summary>A panel with a caption bar on top.</summary>
    public class GroupControl : PanelControl
    {
        private const int CaptionHeight = 20;
        private readonly AppearanceObject _appearanceCaption = new AppearanceObject();
        private bool _showCaption = true;

        public GroupControl()
        {
            _appearanceCaption.Changed += delegate { Invalidate(); };
            Padding = new Padding(2, CaptionHeight + 1, 2, 2);
        }

        public AppearanceObject AppearanceCaption { get { return _appearanceCaption; } }
        /// <summary>
        /// CaptionLocation is only stored. OnPaint always draws the caption bar across the top,
        /// whereas DevExpress can place the caption on any side of the group.
        /// </summary>
        public GroupCaptionLocation CaptionLocation { get; set; }
        public GroupElementLocation CaptionImageLocation { get; set; }
        public Image CaptionImage { get; set; }
        public Padding CaptionImagePadding { get; set; }

        public bool ShowCaption
        {
            get { return _showCaption; }
            set
            {
                _showCaption = value;
                Padding = new Padding(2, value ? CaptionHeight + 1 : 2, 2, 2);
                Invalidate();
            }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!_showCaption) return;
            Rectangle caption = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            Color back = _appearanceCaption.Options.UseBackColor && !_appearanceCaption.BackColor.IsEmpty
                ? _appearanceCaption.BackColor : SystemColors.ControlLight;
            using (Brush brush = new SolidBrush(back)) e.Graphics.FillRectangle(brush, caption);
            using (Pen pen = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawLine(pen, 0, CaptionHeight, ClientSize.Width, CaptionHeight);
            int textLeft = 4;
            if (CaptionImage != null)
            {
                e.Graphics.DrawImage(CaptionImage, new Rectangle(4, (CaptionHeight - 16) / 2, 16, 16));
                textLeft += 20;
            }
            Font font = _appearanceCaption.Options.UseFont && _appearanceCaption.HasFont ? _appearanceCaption.Font : new Font(Font, FontStyle.Bold);
            Color fore = _appearanceCaption.Options.UseForeColor && !_appearanceCaption.ForeColor.IsEmpty ? _appearanceCaption.ForeColor : ForeColor;
            TextRenderer.DrawText(e.Graphics, Text, font, new Rectangle(textLeft, 0, caption.Width - textLeft - 4, CaptionHeight), fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    public class LabelControl : Label, ISupportInitialize
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private readonly UserLookAndFeel _lookAndFeel;
        private LabelAutoSizeMode _autoSizeMode = LabelAutoSizeMode.Default;
        private BorderStyles _borderStyle = BorderStyles.Default;

        public LabelControl()
        {
            _lookAndFeel = new UserLookAndFeel(this);
            _appearance.Changed += OnAppearanceChanged;
            AutoSize = true;
        }

        public AppearanceObject Appearance { get { return _appearance; } }
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        /// <summary>
        /// AllowHtmlString is only stored, so the label shows its text as plain text. DevExpress
        /// formats HTML-like tags in the label text when it is true.
        /// </summary>
        public bool AllowHtmlString { get; set; }
        public IStyleController StyleController { get; set; }
        /// <summary>
        /// LineVisible and the other line properties are only stored, and no line is drawn here.
        /// DevExpress draws a line beside the label text when LineVisible is true.
        /// </summary>
        public bool LineVisible { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }
        public Locations LineLocation { get; set; }
        public bool ShowLineShadow { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipController ToolTipController { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == BorderStyles.Simple || value == BorderStyles.Flat ? System.Windows.Forms.BorderStyle.FixedSingle
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.None;
            }
        }

        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set
            {
                _autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                FitHeight();
            }
        }

        private void OnAppearanceChanged(object sender, EventArgs e)
        {
            AppearanceApplier.Apply(this, _appearance);
            if (_appearance.Options.UseTextOptions || _appearance.TextOptions.HAlignment != HorzAlignment.Default)
                TextAlign = AppearanceApplier.ToContentAlignment(_appearance.TextOptions, TextAlign);
            FitHeight();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        private bool _fitting;

        /// <summary>In vertical auto-size mode the label keeps its width and grows to show all wrapped lines.</summary>
        private void FitHeight()
        {
            if (_autoSizeMode != LabelAutoSizeMode.Vertical || _fitting || Width <= 0) return;
            _fitting = true;
            try
            {
                Size size = TextRenderer.MeasureText(Text ?? string.Empty, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
                int height = size.Height + Padding.Vertical + 2;
                if (Height != height) Height = height;
            }
            finally
            {
                _fitting = false;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SplitterControl : Splitter
    {
        private readonly UserLookAndFeel _lookAndFeel;

        public SplitterControl()
        {
            _lookAndFeel = new UserLookAndFeel(this);
        }

        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool ShowSplitGlyph { get; set; }
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// AllowCustomLookAndFeel is never read in this stub. DevExpress uses it to make its
        /// message boxes take the application's skin.
        /// </summary>
        public static bool AllowCustomLookAndFeel { get; set; }
        public static bool AllowHtmlText { get; set; }

        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// The lookAndFeel argument is ignored in this overload and the ones after it, so the
        /// system message box appears. DevExpress paints the dialog with the given look and feel.
        /// </summary>
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
