// Stands in for DevExpress.XtraBars.Docking (DevExpress WinForms dock panels): a dock panel is a WinForms panel docked
// at its side of the form, with its caption above the control container that holds its content.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010;
using Microsoft.Win32;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle
    {
        Float,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

    public enum DockVisibility
    {
        Visible,
        Hidden,
        AutoHide
    }

    public class DockPanelCollection : BarsCollectionBase<DockPanel>
    {
        private readonly DockManager manager;

        internal DockPanelCollection(DockManager manager)
        {
            this.manager = manager;
        }

        protected override void OnItemAdded(DockPanel panel)
        {
            panel.DockManager = manager;
        }
    }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager()
        {
            RootPanels = new DockPanelCollection(this);
            TopZIndexControls = new List<string>();
        }

        public DockManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public Control Form { get; set; }

        public BarAndDockingController Controller { get; set; }

        public IDXMenuManager MenuManager { get; set; }

        public DockPanelCollection RootPanels { get; private set; }

        /// <summary>
        /// Type names of the controls that stay above the dock panels.
        /// </summary>
        public List<string> TopZIndexControls { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Keeps each panel's visibility and size under the key, by panel ID.
        /// </summary>
        public void SaveLayoutToRegistry(string path)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path + "\\DockManager"))
            {
                foreach (DockPanel panel in RootPanels)
                {
                    // Only visibility and size of the root panels are written here, as
                    // "visibility;width;height" per panel ID. DevExpress's saved layout also
                    // restores where each panel is docked, floated or tabbed, which this stub
                    // neither writes nor reads back.
                    key.SetValue(panel.ID.ToString(), string.Format("{0};{1};{2}", panel.Visibility, panel.Width, panel.Height));
                }
            }
        }

        public void RestoreLayoutFromRegistry(string path)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path + "\\DockManager"))
            {
                if (key == null)
                {
                    return;
                }
                foreach (DockPanel panel in RootPanels)
                {
                    var value = key.GetValue(panel.ID.ToString()) as string;
                    if (value == null)
                    {
                        continue;
                    }
                    string[] parts = value.Split(';');
                    DockVisibility visibility;
                    int width, height;
                    if (parts.Length == 3 && Enum.TryParse(parts[0], out visibility) && int.TryParse(parts[1], out width) && int.TryParse(parts[2], out height))
                    {
                        panel.Visibility = visibility;
                        panel.Size = new Size(width, height);
                    }
                }
            }
        }
    }

    public class DockPanelOptions
    {
        public bool AllowDockAsTabbedDocument { get; set; }

        public bool AllowDockBottom { get; set; }

        public bool AllowDockFill { get; set; }

        public bool AllowDockTop { get; set; }

        public bool AllowFloating { get; set; }

        public bool FloatOnDblClick { get; set; }

        public bool ShowCloseButton { get; set; }

        public bool ShowMaximizeButton { get; set; }
    }

    /// <summary>
    /// A panel docked at a side of its form; its caption is drawn above its control container.
    /// </summary>
    public class DockPanel : Panel
    {
        private const int CaptionHeight = 20;
        private DockingStyle dock = DockingStyle.Left;
        private DockVisibility visibility = DockVisibility.Visible;

        public DockPanel()
        {
            Options = new DockPanelOptions();
            Padding = new Padding(0, CaptionHeight, 0, 0);
            base.Dock = DockStyle.Left;
        }

        public DockManager DockManager { get; internal set; }

        public Guid ID { get; set; }

        public DockPanelOptions Options { get; private set; }

        public Size OriginalSize { get; set; }

        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                switch (value)
                {
                    case DockingStyle.Top:
                        base.Dock = DockStyle.Top;
                        break;
                    case DockingStyle.Bottom:
                        base.Dock = DockStyle.Bottom;
                        break;
                    case DockingStyle.Left:
                        base.Dock = DockStyle.Left;
                        break;
                    case DockingStyle.Right:
                        base.Dock = DockStyle.Right;
                        break;
                    case DockingStyle.Fill:
                        base.Dock = DockStyle.Fill;
                        break;
                    // Float only undocks the panel within its parent in this stub. DevExpress
                    // moves a floating panel into its own window.
                    default:
                        base.Dock = DockStyle.None;
                        break;
                }
            }
        }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                // AutoHide shows the panel docked in full in this stub, just like Visible.
                // DevExpress collapses an auto-hidden panel to a tab at the form's edge that
                // slides the panel out on demand.
                Visible = value != DockVisibility.Hidden;
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var container = e.Control as ControlContainer;
            if (container != null)
            {
                container.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Only the caption's text is drawn in this stub, and Options such as ShowCloseButton are
        /// never read. DevExpress draws a close button in the caption by default.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var caption = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            Invalidate();
        }
    }

    /// <summary>
    /// The area of a dock panel under its caption that holds the panel's content.
    /// </summary>
    public class ControlContainer : Panel
    {
    }

    /// <summary>
    /// A button in the header of a dashboard document.
    /// </summary>
    public class CustomHeaderButton : IButton
    {
        public CustomHeaderButton()
        {
            Visible = true;
            Enabled = true;
        }

        /// <summary>
        /// Several arguments are dropped in this stub: imageIndex, imageLocation, groupIndex,
        /// isLeft, imageUri and visibleIndex. The DevExpress button keeps each of them as a
        /// property.
        /// </summary>
        public CustomHeaderButton(string caption, Image image, int imageIndex, HorizontalImageLocation imageLocation, ButtonStyle style, string toolTip, bool isChecked, int groupIndex, bool enabled, SuperToolTip superTip, bool useCaption, bool isLeft, bool visible, AppearanceObject appearance, object imageUri, object tag, int visibleIndex)
        {
            Caption = caption;
            Image = image;
            Style = style;
            ToolTip = toolTip;
            Checked = isChecked;
            Enabled = enabled;
            SuperTip = superTip;
            UseCaption = useCaption;
            Visible = visible;
            Appearance = appearance;
            Tag = tag;
        }

        public string Caption { get; set; }

        public Image Image { get; set; }

        public ButtonStyle Style { get; set; }

        public string ToolTip { get; set; }

        public bool Checked { get; set; }

        public bool Enabled { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public bool UseCaption { get; set; }

        public bool Visible { get; set; }

        public AppearanceObject Appearance { get; set; }

        public object Tag { get; set; }
    }
}
