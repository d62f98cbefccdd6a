// Stands in for DevExpress.XtraBars.Ribbon (DevExpress WinForms ribbon): the ribbon is a control docked at the top that
// holds a header ToolStrip (application menu, page tabs, quick access items) and a ToolStrip with the groups of the
// selected page; the status bar is a ToolStrip docked at the bottom.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Categories here are a bare list that no page belongs to and Rebuild never reads, so no
    /// contextual tabs appear, unlike DevExpress, where a category groups its pages under a colored
    /// header.
    /// </summary>
    public enum RibbonControlStyle
    {
        Default,
        Office2007,
        Office2010,
        Office2013,
        MacOffice,
        TabletOffice,
        OfficeUniversal,
        Office2019
    }

    public enum ShowPageHeadersMode
    {
        Default,
        Show,
        Hide,
        ShowOnMultiplePages
    }

    [Flags]
    public enum RibbonItemStyles
    {
        Default = 0,
        Large = 1,
        SmallWithText = 2,
        SmallWithoutText = 4,
        All = 7
    }

    public enum RibbonVisibility
    {
        Auto,
        Visible,
        Hidden
    }

    public class RibbonBarManager : BarManager
    {
        internal RibbonBarManager()
        {
        }
    }

    public class RibbonExpandCollapseItem : BarButtonItem
    {
    }

    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar(RibbonControl ribbon)
        {
            ItemLinks = new BarItemLinkCollection { InQuickAccessToolbar = true };
            ItemLinks.CollectionChanged += (s, e) => ribbon.RequestRebuild();
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        /// <summary>
        /// ShowCustomizeItem is stored only and adds nothing to the header here, unlike DevExpress,
        /// which adds a customize drop-down to the quick access toolbar.
        /// </summary>
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonPageCollection : BarsCollectionBase<RibbonPage>
    {
        private readonly RibbonControl ribbon;

        internal RibbonPageCollection(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
            CollectionChanged += (s, e) => ribbon.RequestRebuild();
        }

        protected override void OnItemAdded(RibbonPage page)
        {
            page.Ribbon = ribbon;
        }
    }

    public class RibbonPageGroupCollection : BarsCollectionBase<RibbonPageGroup>
    {
        private readonly RibbonPage page;

        internal RibbonPageGroupCollection(RibbonPage page)
        {
            this.page = page;
            CollectionChanged += (s, e) => page.Ribbon?.RequestRebuild();
        }

        protected override void OnItemAdded(RibbonPageGroup group)
        {
            group.Page = page;
        }
    }

    public class RibbonPageCategoryCollection : BarsCollectionBase<RibbonPageCategory>
    {
    }

    [ToolboxItem(false)]
    public class RibbonPage : Component
    {
        private bool visible = true;
        private string text;

        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection(this);
        }

        public RibbonPageGroupCollection Groups { get; private set; }

        public RibbonControl Ribbon { get; internal set; }

        public string Name { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; Ribbon?.RequestRebuild(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Ribbon?.RequestRebuild(); }
        }
    }

    [ToolboxItem(false)]
    public class RibbonPageGroup : Component
    {
        private bool visible = true;

        public RibbonPageGroup()
        {
            ItemLinks = new BarItemLinkCollection { InRibbonGroup = true };
            ItemLinks.CollectionChanged += (s, e) => Page?.Ribbon?.RequestRebuild();
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public RibbonPage Page { get; internal set; }

        public string Name { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// ShowCaptionButton is stored only; Rebuild draws no group captions or caption buttons,
        /// unlike DevExpress, which shows each group's caption and the optional button beside it.
        /// </summary>
        public bool ShowCaptionButton { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Page?.Ribbon?.RequestRebuild(); }
        }
    }

    [ToolboxItem(false)]
    public class RibbonPageCategory : Component
    {
        public Color Color { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

    }

    /// <summary>
    /// The ribbon: a header strip with the application menu, the page tabs and the quick access items, over a strip
    /// with the items of the selected page's groups.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize, IDXMenuManager
    {
        private readonly ToolStrip headerStrip;
        private readonly ToolStrip pageStrip;
        private RibbonPage selectedPage;
        private bool minimized;
        private int initCount;

        public RibbonControl()
        {
            Manager = new RibbonBarManager();
            Pages = new RibbonPageCollection(this);
            PageCategories = new RibbonPageCategoryCollection();
            Toolbar = new RibbonQuickAccessToolbar(this);
            ExpandCollapseItem = new RibbonExpandCollapseItem();
            headerStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
            pageStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, ImageScalingSize = new Size(16, 16) };
            Controls.Add(pageStrip);
            Controls.Add(headerStrip);
            Dock = DockStyle.Top;
            Rebuild();
        }

        public RibbonBarManager Manager { get; private set; }

        public BarManagerItems Items
        {
            get { return Manager.Items; }
        }

        public RepositoryItemCollection RepositoryItems
        {
            get { return Manager.RepositoryItems; }
        }

        public RibbonPageCollection Pages { get; private set; }

        public RibbonPageCategoryCollection PageCategories { get; private set; }

        public RibbonQuickAccessToolbar Toolbar { get; private set; }

        public RibbonExpandCollapseItem ExpandCollapseItem { get; private set; }

        public RibbonStatusBar StatusBar { get; set; }

        /// <summary>
        /// The popup menu shown by the application button.
        /// </summary>
        public object ApplicationButtonDropDownControl { get; set; }

        public string ApplicationButtonText { get; set; }

        public Image ApplicationIcon { get; set; }

        public DefaultBoolean ShowApplicationButton { get; set; } = DefaultBoolean.Default;

        /// <summary>
        /// Only Hide changes anything here: ShowOnMultiplePages shows the tabs even for a single
        /// page, unlike DevExpress, which hides them then.
        /// </summary>
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }

        /// <summary>
        /// RibbonStyle, AutoSizeItems and the Show...Button settings are stored only and Rebuild
        /// never reads them, whereas DevExpress changes the ribbon's look and buttons by them.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }

        public DefaultBoolean ShowExpandCollapseButton { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean ShowFullScreenButton { get; set; } = DefaultBoolean.Default;

        public bool ShowToolbarCustomizeItem { get; set; }

        public bool ShowCategoryInCaption { get; set; }

        public bool AllowMinimizeRibbon { get; set; }

        public bool AutoSizeItems { get; set; }

        public BarAndDockingController Controller { get; set; }

        public object Images { get; set; }

        public object LargeImages { get; set; }

        public int MaxItemId { get; set; }

        /// <summary>
        /// A minimized ribbon shows only its header; picking a page tab opens it again.
        /// </summary>
        public bool Minimized
        {
            get { return minimized; }
            set { minimized = value; RequestRebuild(); }
        }

        /// <summary>
        /// Internal here, where DevExpress makes it public.
        /// </summary>
        internal RibbonPage SelectedPage
        {
            get { return selectedPage ?? Pages.FirstOrDefault(p => p.Visible); }
            set
            {
                selectedPage = value;
                RequestRebuild();
            }
        }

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
            RequestRebuild();
        }

        internal void RequestRebuild()
        {
            if (initCount == 0)
            {
                Rebuild();
            }
        }

        private void Rebuild()
        {
            SuspendLayout();
            BarItem.ClearItems(headerStrip.Items);
            // Only a drop-down control that is a PopupControl gives an application button here;
            // any other value leaves the header without one, while DevExpress also accepts an
            // application menu or a backstage view.
            var applicationMenu = ApplicationButtonDropDownControl as PopupControl;
            if (applicationMenu != null && ShowApplicationButton != DefaultBoolean.False)
            {
                var applicationButton = new ToolStripDropDownButton(string.IsNullOrEmpty(ApplicationButtonText) ? "File" : ApplicationButtonText, ApplicationIcon);
                applicationButton.DropDownOpening += (s, e) => applicationMenu.FillMenu(applicationButton.DropDownItems);
                applicationMenu.FillMenu(applicationButton.DropDownItems);
                headerStrip.Items.Add(applicationButton);
            }
            RibbonPage page = SelectedPage;
            if (ShowPageHeadersMode != ShowPageHeadersMode.Hide)
            {
                foreach (RibbonPage headerPage in Pages.Where(p => p.Visible))
                {
                    RibbonPage target = headerPage;
                    var tab = new ToolStripButton(headerPage.Text) { Checked = headerPage == page && !minimized };
                    tab.Click += (s, e) =>
                    {
                        SelectedPage = target;
                        Minimized = false;
                    };
                    headerStrip.Items.Add(tab);
                }
            }
            if (Toolbar.ItemLinks.Count > 0)
            {
                if (headerStrip.Items.Count > 0)
                {
                    headerStrip.Items.Add(new ToolStripSeparator());
                }
                BarItem.AddItems(headerStrip.Items, Toolbar.ItemLinks, false);
            }
            BarItem.ClearItems(pageStrip.Items);
            if (page != null && page.Visible)
            {
                foreach (RibbonPageGroup group in page.Groups.Where(g => g.Visible))
                {
                    if (pageStrip.Items.Count > 0)
                    {
                        pageStrip.Items.Add(new ToolStripSeparator());
                    }
                    BarItem.AddItems(pageStrip.Items, group.ItemLinks, false);
                }
            }
            bool showHeader = headerStrip.Items.Count > 0;
            bool showPage = !minimized && pageStrip.Items.Count > 0;
            headerStrip.Visible = showHeader;
            pageStrip.Visible = showPage;
            Height = (showHeader ? headerStrip.PreferredSize.Height : 0) + (showPage ? pageStrip.PreferredSize.Height : 0);
            ResumeLayout();
            LayoutStrips();
        }

        // Mono's ToolStrip leaves items added while it was hidden unplaced (invisible) until it is laid out again.
        private void LayoutStrips()
        {
            headerStrip.PerformLayout();
            pageStrip.PerformLayout();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            LayoutStrips();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            LayoutStrips();
        }
    }

    /// <summary>
    /// The ribbon's status bar: a strip docked at the bottom of the form.
    /// </summary>
    public class RibbonStatusBar : Control
    {
        private readonly ToolStrip strip;

        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection();
            strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Fill };
            Controls.Add(strip);
            Dock = DockStyle.Bottom;
            ItemLinks.CollectionChanged += (s, e) => BarItem.FillItems(strip.Items, ItemLinks, false);
            Height = strip.PreferredSize.Height;
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public RibbonControl Ribbon { get; set; }
    }

    /// <summary>
    /// A form with a ribbon and a status bar, both held in its Controls.
    /// </summary>
    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        /// <summary>
        /// Stored only; nothing in this stub hides the ribbon by it, unlike DevExpress, where
        /// Hidden hides the ribbon.
        /// </summary>
        public RibbonVisibility RibbonVisibility { get; set; }
    }
}
