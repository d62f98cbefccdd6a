// Stands in for DevExpress.Utils tool tips (SuperToolTip, ToolTipController and their items),
// shown through a WinForms ToolTip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    public enum ToolTipIconSize { Small, Large }

    public enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, Fixed }

    public enum ToolTipAnchor { Default, Cursor, Object }

    public abstract class BaseToolTipItem
    {
        internal abstract string PlainText { get; }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();

        public string Text { get; set; }
        public Image Image { get; set; }
        public int LeftIndent { get; set; }
        public bool AllowHtmlText { get; set; }
        public AppearanceObject Appearance { get { return _appearance; } }

        internal override string PlainText { get { return Text; } }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class ToolTipSeparatorItem : BaseToolTipItem
    {
        internal override string PlainText { get { return string.Empty; } }
    }

    public class ToolTipItemCollection : List<BaseToolTipItem>
    {
        public ToolTipItem Add(string text)
        {
            ToolTipItem item = new ToolTipItem { Text = text };
            Add(item);
            return item;
        }

        public ToolTipTitleItem AddTitle(string text)
        {
            ToolTipTitleItem item = new ToolTipTitleItem { Text = text };
            Add(item);
            return item;
        }

        public ToolTipSeparatorItem AddSeparator()
        {
            ToolTipSeparatorItem item = new ToolTipSeparatorItem();
            Add(item);
            return item;
        }
    }

    public class SuperToolTipSetupArgs
    {
        private readonly ToolTipTitleItem _title = new ToolTipTitleItem();
        private readonly ToolTipItem _contents = new ToolTipItem();
        private readonly ToolTipTitleItem _footer = new ToolTipTitleItem();

        public ToolTipTitleItem Title { get { return _title; } }
        public ToolTipItem Contents { get { return _contents; } }
        public ToolTipTitleItem Footer { get { return _footer; } }
        public bool ShowFooterSeparator { get; set; }
        public bool AllowHtmlText { get; set; }
    }

    /// <summary>A tool tip of several items (title, text, separators).</summary>
    public class SuperToolTip
    {
        private readonly ToolTipItemCollection _items = new ToolTipItemCollection();

        public ToolTipItemCollection Items { get { return _items; } }
        public int MaxWidth { get; set; }
        public bool AllowHtmlText { get; set; }
        public bool FixedTooltipWidth { get; set; }
        public bool IsEmpty { get { return _items.Count == 0; } }

        public void Setup(SuperToolTipSetupArgs args)
        {
            _items.Clear();
            if (!string.IsNullOrEmpty(args.Title.Text)) _items.Add(args.Title);
            if (!string.IsNullOrEmpty(args.Contents.Text)) _items.Add(args.Contents);
            if (!string.IsNullOrEmpty(args.Footer.Text))
            {
                if (args.ShowFooterSeparator) _items.Add(new ToolTipSeparatorItem());
                _items.Add(args.Footer);
            }
        }

        /// <summary>
        /// Items join as raw text, one per line, and any HTML tags stay in the text rather than
        /// being rendered as DevExpress does when AllowHtmlText is set.
        /// </summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            foreach (BaseToolTipItem item in _items)
            {
                string line = item.PlainText;
                if (line == null) continue;
                if (text.Length > 0) text.AppendLine();
                text.Append(line);
            }
            return text.ToString();
        }
    }

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        private SuperToolTip _superTip;

        public ToolTipControllerShowEventArgs()
        {
            ToolTipLocation = ToolTipLocation.Default;
            ShowBeak = true;
        }

        public string ToolTip { get; set; }
        public string Title { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipIconType IconType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipAnchor ToolTipAnchor { get; set; }
        public Image ToolTipImage { get; set; }
        public Control SelectedControl { get; set; }
        public object SelectedObject { get; set; }
        public bool ShowBeak { get; set; }
        public bool Show { get; set; }
        public int AutoHide { get; set; }

        public SuperToolTip SuperTip
        {
            get { return _superTip ?? (_superTip = new SuperToolTip()); }
            set { _superTip = value; }
        }

        internal string GetText()
        {
            if (_superTip != null && !_superTip.IsEmpty) return _superTip.ToString();
            if (string.IsNullOrEmpty(Title)) return ToolTip;
            return Title + Environment.NewLine + ToolTip;
        }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo()
        {
        }

        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text)
        {
            Title = title;
        }

        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipIconType IconType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, ToolTipControlInfo info, Point controlMousePosition)
        {
            SelectedControl = control;
            SelectedObject = selectedObject;
            Info = info;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; private set; }
        public object SelectedObject { get; set; }
        public ToolTipControlInfo Info { get; set; }
        public Point ControlMousePosition { get; private set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

    /// <summary>Shows hints for its client controls through a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        private static ToolTipController _default;
        private readonly ToolTip _toolTip = new ToolTip();
        private readonly Dictionary<Control, ToolTipIconType> _iconTypes = new Dictionary<Control, ToolTipIconType>();
        private readonly List<Control> _clients = new List<Control>();
        private Control _shownOn;
        private object _activeObject;

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        public event ToolTipControllerBeforeShowEventHandler BeforeShow;

        public ToolTipController()
        {
            InitialDelay = 500;
            AutoPopDelay = 5000;
            ShowBeak = false;
            ShowShadow = true;
        }

        public ToolTipController(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public static ToolTipController DefaultController
        {
            get { return _default ?? (_default = new ToolTipController()); }
        }

        public int InitialDelay { get { return _toolTip.InitialDelay; } set { _toolTip.InitialDelay = value; } }
        public int AutoPopDelay { get { return _toolTip.AutoPopDelay; } set { _toolTip.AutoPopDelay = value; } }
        public int ReshowDelay { get { return _toolTip.ReshowDelay; } set { _toolTip.ReshowDelay = value; } }
        public bool ShowBeak { get; set; }
        public bool ShowShadow { get; set; }
        public bool Rounded { get; set; }
        public bool AllowHtmlText { get; set; }
        public bool Active { get { return _toolTip.Active; } set { _toolTip.Active = value; } }
        public bool KeepWhileHovered { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipIconSize IconSize { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public readonly AppearanceObject Appearance = new AppearanceObject();

        public ToolTipControllerShowEventArgs CreateShowArgs()
        {
            ToolTipControllerShowEventArgs args = new ToolTipControllerShowEventArgs();
            args.ToolTipType = ToolTipType;
            args.ShowBeak = ShowBeak;
            return args;
        }

        public void SetToolTip(Control control, string text)
        {
            _toolTip.SetToolTip(control, text);
        }

        public string GetToolTip(Control control)
        {
            return _toolTip.GetToolTip(control);
        }

        /// <summary>
        /// The control argument is ignored. The title goes on the one WinForms ToolTip that all
        /// client controls share, so it applies to every hint the controller shows. In DevExpress,
        /// SetTitle sets a title for each control separately.
        /// </summary>
        public void SetTitle(Control control, string title)
        {
            _toolTip.ToolTipTitle = title;
        }

        /// <summary>
        /// The super tip is flattened to its plain text. Its items, images and appearance are not
        /// drawn as they are in DevExpress.
        /// </summary>
        public void SetSuperTip(Control control, SuperToolTip superTip)
        {
            _toolTip.SetToolTip(control, superTip == null ? null : superTip.ToString());
        }

        /// <summary>
        /// The icon type is stored for each control but never read when a hint is shown. A
        /// DevExpress hint shows that icon.
        /// </summary>
        public void SetToolTipIconType(Control control, ToolTipIconType type)
        {
            _iconTypes[control] = type;
        }

        /// <summary>Hooks a control (and the controls inside it), so that the GetActiveObjectInfo handlers pick its hints as the mouse moves.</summary>
        public void AddClientControl(Control control)
        {
            if (control == null || _clients.Contains(control)) return;
            _clients.Add(control);
            Hook(control, control);
        }

        public void RemoveClientControl(Control control)
        {
            if (control == null || !_clients.Remove(control)) return;
            Unhook(control);
        }

        private readonly Dictionary<Control, Control> _hooked = new Dictionary<Control, Control>();

        private void Hook(Control control, Control client)
        {
            if (_hooked.ContainsKey(control)) return;
            _hooked[control] = client;
            control.MouseMove += OnClientMouseMove;
            control.MouseLeave += OnClientMouseLeave;
            control.ControlAdded += OnClientControlAdded;
            foreach (Control child in control.Controls) Hook(child, client);
        }

        private void Unhook(Control control)
        {
            if (!_hooked.Remove(control)) return;
            control.MouseMove -= OnClientMouseMove;
            control.MouseLeave -= OnClientMouseLeave;
            control.ControlAdded -= OnClientControlAdded;
            foreach (Control child in control.Controls) Unhook(child);
        }

        private void OnClientControlAdded(object sender, ControlEventArgs e)
        {
            Control client;
            if (_hooked.TryGetValue((Control)sender, out client)) Hook(e.Control, client);
        }

        private void OnClientMouseMove(object sender, MouseEventArgs e)
        {
            if (GetActiveObjectInfo == null) return;
            Control source = (Control)sender;
            Control control;
            if (!_hooked.TryGetValue(source, out control)) return;
            Point point = source == control ? e.Location : control.PointToClient(source.PointToScreen(e.Location));
            ToolTipControllerGetActiveObjectInfoEventArgs args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, null, null, point);
            GetActiveObjectInfo(this, args);
            if (args.Info == null)
            {
                if (_activeObject != null) HideHint();
                return;
            }
            if (Equals(args.Info.Object, _activeObject)) return;
            // The hint is shown right away on the mouse move that finds a new object, with no wait
            // for InitialDelay as DevExpress applies.
            ToolTipControllerShowEventArgs show = CreateShowArgs();
            show.SelectedControl = control;
            show.ToolTip = args.Info.Text;
            show.Title = args.Info.Title;
            if (args.Info.SuperTip != null) show.SuperTip = args.Info.SuperTip;
            if (BeforeShow != null) BeforeShow(this, show);
            if (control.IsHandleCreated) ShowHintAt(show, control, new Point(point.X + 16, point.Y + 16));
            _activeObject = args.Info.Object;
        }

        private void OnClientMouseLeave(object sender, EventArgs e)
        {
            HideHint();
        }

        public void ShowHint(string toolTip)
        {
            ShowHint(toolTip, ToolTipLocation.Default);
        }

        public void ShowHint(string toolTip, string title)
        {
            ShowHint(new ToolTipControllerShowEventArgs { ToolTip = toolTip, Title = title });
        }

        /// <summary>
        /// The location is carried in the args but never read when showing. The hint always appears
        /// 16 pixels right of and below the point, whatever ToolTipLocation is given.
        /// </summary>
        public void ShowHint(string toolTip, ToolTipLocation location)
        {
            ShowHint(new ToolTipControllerShowEventArgs { ToolTip = toolTip, ToolTipLocation = location });
        }

        public void ShowHint(string toolTip, Point cursorPosition)
        {
            ShowHint(new ToolTipControllerShowEventArgs { ToolTip = toolTip }, cursorPosition);
        }

        public void ShowHint(ToolTipControllerShowEventArgs args)
        {
            ShowHint(args, Cursor.Position);
        }

        public void ShowHint(ToolTipControllerShowEventArgs args, Point screenPosition)
        {
            if (BeforeShow != null) BeforeShow(this, args);
            Control owner = args.SelectedControl ?? Form.ActiveForm;
            if (owner == null || !owner.IsHandleCreated) return;
            ShowHintAt(args, owner, owner.PointToClient(new Point(screenPosition.X + 16, screenPosition.Y + 16)));
        }

        private void ShowHintAt(ToolTipControllerShowEventArgs args, Control owner, Point clientPoint)
        {
            string text = args.GetText();
            if (string.IsNullOrEmpty(text)) return;
            HideHint();
            _shownOn = owner;
            _toolTip.Show(text, owner, clientPoint, AutoPopDelay);
        }

        public void HideHint()
        {
            _activeObject = null;
            if (_shownOn == null) return;
            if (!_shownOn.IsDisposed) _toolTip.Hide(_shownOn);
            _shownOn = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Control control in _clients.ToArray()) RemoveClientControl(control);
                _hooked.Clear();
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
