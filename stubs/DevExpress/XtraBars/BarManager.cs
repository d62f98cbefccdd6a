// Stands in for DevExpress.XtraBars.BarManager (DevExpress WinForms bars): each bar is a WinForms ToolStrip placed in the
// BarDockControl of its side of the manager's form; popup menus are ContextMenuStrips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        private Control form;
        private int initCount;

        public BarManager()
        {
            Bars = new Bars(this);
            DockControls = new BarDockControls(this);
            Items = new BarManagerItems(this);
            RepositoryItems = new RepositoryItemCollection();
        }

        public BarManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public Bars Bars { get; private set; }

        public BarDockControls DockControls { get; private set; }

        public BarManagerItems Items { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        /// <summary>
        /// The form or user control whose dock controls show the bars.
        /// </summary>
        public Control Form
        {
            get { return form; }
            set { form = value; UpdateLayout(); }
        }

        public int MaxItemId { get; set; }

        /// <summary>
        /// Setting MainMenu or StatusBar has no effect on layout in this stub: such a bar is laid
        /// out like any other. In DevExpress, the main menu and the status bar each span their
        /// whole row, and the status bar sits at the bottom of the form.
        /// </summary>
        public Bar MainMenu { get; set; }

        public Bar StatusBar { get; set; }

        public BarAndDockingController Controller { get; set; }

        public DockManager DockManager { get; set; }

        public object Images { get; set; }

        /// <summary>
        /// Neither MdiMenuMergeStyle nor UseAltKeyForMenu is read in this stub. In DevExpress, the
        /// first controls how an MDI child's bars merge into the parent's, and the second lets the
        /// Alt key activate the main menu.
        /// </summary>
        public BarMdiMenuMergeStyle MdiMenuMergeStyle { get; set; }

        public bool UseAltKeyForMenu { get; set; }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
            {
                initCount--;
            }
            UpdateLayout();
        }

        /// <summary>
        /// Puts every bar's strip into the dock control of its side, top rows first.
        /// </summary>
        internal void UpdateLayout()
        {
            if (initCount > 0 || form == null)
            {
                return;
            }
            var hosts = new Dictionary<Control, List<Bar>>();
            foreach (Bar bar in Bars)
            {
                Control host = GetHost(bar);
                if (host == null)
                {
                    continue;
                }
                List<Bar> bars;
                if (!hosts.TryGetValue(host, out bars))
                {
                    hosts[host] = bars = new List<Bar>();
                }
                bars.Add(bar);
            }
            foreach (KeyValuePair<Control, List<Bar>> pair in hosts)
            {
                Control host = pair.Key;
                host.SuspendLayout();
                foreach (Bar bar in pair.Value)
                {
                    host.Controls.Remove(bar.Strip);
                }
                bool vertical = host.Dock == DockStyle.Left || host.Dock == DockStyle.Right;
                // The last control added docks first, so the bars of the lowest row go in last.
                foreach (Bar bar in pair.Value.OrderByDescending(b => b.DockRow).ThenByDescending(b => b.DockCol))
                {
                    bar.Strip.Dock = vertical ? DockStyle.Left : DockStyle.Top;
                    if (vertical)
                    {
                        bar.Strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                    }
                    host.Controls.Add(bar.Strip);
                }
                host.ResumeLayout();
            }
            foreach (BarDockControl dockControl in DockControls)
            {
                dockControl.UpdateSize();
            }
            foreach (Control host in hosts.Keys)
            {
                (host as StandaloneBarDockControl)?.UpdateSize();
            }
        }

        private Control GetHost(Bar bar)
        {
            if (bar.DockStyle == BarDockStyle.Standalone)
            {
                return bar.StandaloneBarDockControl;
            }
            DockStyle side;
            switch (bar.DockStyle)
            {
                case BarDockStyle.Left:
                    side = DockStyle.Left;
                    break;
                case BarDockStyle.Right:
                    side = DockStyle.Right;
                    break;
                case BarDockStyle.Bottom:
                    side = DockStyle.Bottom;
                    break;
                // Any other dock style, including a floating bar, lands in the top dock control
                // here. DevExpress shows a floating bar in its own small window at FloatLocation,
                // which this stub never reads.
                default:
                    side = DockStyle.Top;
                    break;
            }
            BarDockControl host = DockControls.FirstOrDefault(d => d.Dock == side);
            if (host == null)
            {
                host = new BarDockControl { Dock = side };
                DockControls.Add(host);
                form.Controls.Add(host);
            }
            return host;
        }
    }

    public class Bars : BarsCollectionBase<Bar>
    {
        private readonly BarManager manager;

        internal Bars(BarManager manager)
        {
            this.manager = manager;
        }

        protected override void OnItemAdded(Bar bar)
        {
            bar.Manager = manager;
            manager.UpdateLayout();
        }
    }

    public class BarDockControls : BarsCollectionBase<BarDockControl>
    {
        private readonly BarManager manager;

        internal BarDockControls(BarManager manager)
        {
            this.manager = manager;
        }

        protected override void OnItemAdded(BarDockControl dockControl)
        {
            dockControl.Manager = manager;
        }
    }

    public class BarManagerItems : BarsCollectionBase<BarItem>
    {
        private readonly BarManager manager;

        internal BarManagerItems(BarManager manager)
        {
            this.manager = manager;
        }

        protected override void OnItemAdded(BarItem item)
        {
            if (item.Manager == null)
            {
                item.Manager = manager;
            }
        }
    }

    /// <summary>
    /// None of these options changes the strip in this stub. In DevExpress, UseWholeRow, for
    /// example, stretches the bar across its whole row, and MultiLine wraps its links onto more
    /// rows.
    /// </summary>
    public class BarOptions
    {
        public bool AllowDelete { get; set; }

        public bool AllowQuickCustomization { get; set; }

        public bool AllowRename { get; set; }

        public bool DisableClose { get; set; }

        public bool DisableCustomization { get; set; }

        public bool DrawBorder { get; set; }

        public bool DrawDragBorder { get; set; }

        public bool DrawSizeGrip { get; set; }

        public bool MultiLine { get; set; }

        public bool UseWholeRow { get; set; }
    }

    /// <summary>
    /// A toolbar: a ToolStrip that shows its links.
    /// </summary>
    public class Bar : Component
    {
        private ToolStrip strip;
        private bool visible = true;
        private BarDockStyle dockStyle = BarDockStyle.Top;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
            OptionsBar = new BarOptions();
            ItemLinks.CollectionChanged += (s, e) => Rebuild();
        }

        public string BarName { get; set; }

        public string Text { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarDockStyle DockStyle
        {
            get { return dockStyle; }
            set { dockStyle = value; Manager?.UpdateLayout(); }
        }

        public BarCanDockStyle CanDockStyle { get; set; }

        public Point FloatLocation { get; set; }

        public Size FloatSize { get; set; }

        public BarOptions OptionsBar { get; private set; }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public LinksInfo LinksPersistInfo { get; private set; }

        public BarManager Manager { get; internal set; }

        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (strip != null)
                {
                    strip.Visible = value;
                    (strip.Parent as BarDockControl)?.UpdateSize();
                    (strip.Parent as StandaloneBarDockControl)?.UpdateSize();
                }
            }
        }

        internal ToolStrip Strip
        {
            get
            {
                if (strip == null)
                {
                    // The grip is hidden and nothing lets the user drag a bar to another row or
                    // side in this stub. DevExpress bars show a drag border by default that the
                    // user can drag.
                    strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Visible = visible, Text = Text, Tag = this };
                    BarItem.FillItems(strip.Items, ItemLinks, false);
                }
                return strip;
            }
        }

        /// <summary>
        /// The height (or width) that the shown bars of a dock control take.
        /// </summary>
        internal static int ShownStripsSize(Control host, bool vertical)
        {
            int size = 0;
            foreach (Control control in host.Controls)
            {
                var bar = control.Tag as Bar;
                if (bar != null && bar.Visible)
                {
                    size += vertical ? control.PreferredSize.Width : control.PreferredSize.Height;
                }
            }
            return size;
        }

        public Control GetBarControl()
        {
            return Strip;
        }

        private void Rebuild()
        {
            if (strip != null)
            {
                BarItem.FillItems(strip.Items, ItemLinks, false);
            }
        }
    }

    /// <summary>
    /// The strip along one side of the manager's form that holds the bars docked there.
    /// </summary>
    [ToolboxItem(false)]
    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }

        internal void UpdateSize()
        {
            bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
            int size = Bar.ShownStripsSize(this, vertical);
            if (vertical)
            {
                Width = size;
            }
            else
            {
                Height = size;
            }
        }
    }

    public class StandaloneBarDockControl : Control
    {
        public BarManager Manager { get; set; }

        internal void UpdateSize()
        {
            Height = Bar.ShownStripsSize(this, false);
        }
    }

    public class BarAndDockingControllerProperties
    {
        public bool AllowLinkLighting { get; set; }

        public Size DefaultGlyphSize { get; set; }

        public Size DefaultLargeGlyphSize { get; set; }
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController()
        {
            PropertiesBar = new BarAndDockingControllerProperties();
        }

        public BarAndDockingController(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public BarAndDockingControllerProperties PropertiesBar { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A control that drops down below a button, as a menu.
    /// </summary>
    public abstract class PopupControl : Component
    {
        public abstract void ShowPopup(Point screenPoint);

        internal abstract void FillMenu(ToolStripItemCollection items);
    }

    /// <summary>
    /// A menu of links, shown as a ContextMenuStrip.
    /// </summary>
    public class PopupMenu : PopupControl, ISupportInitialize, IDXDropDownControl
    {
        private ContextMenuStrip menu;

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public PopupMenu(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public LinksInfo LinksPersistInfo { get; private set; }

        public BarManager Manager { get; set; }

        public RibbonControl Ribbon { get; set; }

        public MenuDrawMode MenuDrawMode { get; set; }

        public string Name { get; set; }

        public bool Visible
        {
            get { return menu != null && menu.Visible; }
        }

        public override void ShowPopup(Point screenPoint)
        {
            Menu.Show(screenPoint);
        }

        public void Show(IDXMenuManager manager, Control control, Point pos)
        {
            ShowPopup(control.PointToScreen(pos));
        }

        public void Hide()
        {
            menu?.Close();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal override void FillMenu(ToolStripItemCollection items)
        {
            BarItem.FillItems(items, ItemLinks, true);
        }

        private ContextMenuStrip Menu
        {
            get
            {
                if (menu == null)
                {
                    menu = new ContextMenuStrip();
                }
                FillMenu(menu.Items);
                return menu;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                menu?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
