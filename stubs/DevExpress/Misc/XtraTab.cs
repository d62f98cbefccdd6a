// Stands in for DevExpress.XtraTab: XtraTabControl is a WinForms TabControl whose XtraTabPages can be
// hidden or disabled, and which raises SelectedPageChanging/SelectedPageChanged around a page switch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }

    public enum TabOrientation { Default, Horizontal, Vertical }

    public enum TabButtonShowMode { Default, Always, WhenNeeded, Never }

    public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }

    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InActiveTabPageHeaderAndOnMouseHover, InAllTabPagesAndTabControlHeader, InTabControlHeader }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage Page { get; private set; }
        public XtraTabPage PrevPage { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage Page { get; private set; }
        public XtraTabPage PrevPage { get; private set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    /// <summary>
    /// These appearance objects are only held in this stub and never applied to the headers or the
    /// page area, unlike DevExpress, where they set the colors and fonts that are painted.
    /// </summary>
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class XtraTabPage : TabPage
    {
        private bool _pageVisible = true;
        private bool _pageEnabled = true;
        private readonly PageAppearance _appearance = new PageAppearance();

        public XtraTabPage()
        {
            UseVisualStyleBackColor = true;
            ImageIndex = -1;
        }

        public XtraTabPage(string text) : this()
        {
            Text = text;
        }

        public XtraTabControl TabControl { get; internal set; }
        public PageAppearance Appearance { get { return _appearance; } }
        /// <summary>
        /// Image, ImageIndex, TooltipTitle, SuperTip, ShowCloseButton and TabPageWidth are only
        /// stored in this stub and change nothing on screen, while a DevExpress page draws its
        /// image and close button and shows its tooltips.
        /// </summary>
        public Image Image { get; set; }
        public new int ImageIndex { get; set; }
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
        public string TooltipTitle { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public DefaultBoolean ShowCloseButton { get; set; }
        public int TabPageWidth { get; set; }

        public bool PageVisible
        {
            get { return _pageVisible; }
            set
            {
                if (_pageVisible == value) return;
                _pageVisible = value;
                if (TabControl != null) TabControl.SyncPages();
            }
        }

        public bool PageEnabled
        {
            get { return _pageEnabled; }
            set
            {
                _pageEnabled = value;
                Enabled = value;
            }
        }
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>, IList
    {
        private readonly List<XtraTabPage> _pages = new List<XtraTabPage>();
        private readonly XtraTabControl _owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            _owner = owner;
        }

        public int Count { get { return _pages.Count; } }

        public XtraTabPage this[int index] { get { return _pages[index]; } }

        public XtraTabPage Add(string text)
        {
            XtraTabPage page = new XtraTabPage(text);
            Add(page);
            return page;
        }

        public XtraTabPage Add()
        {
            return Add(string.Empty);
        }

        public void Add(XtraTabPage page)
        {
            Insert(_pages.Count, page);
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages)
            {
                if (_pages.Contains(page)) continue;
                page.TabControl = _owner;
                _pages.Add(page);
            }
            _owner.SyncPages();
        }

        public void Insert(int index, XtraTabPage page)
        {
            if (page == null || _pages.Contains(page)) return;
            page.TabControl = _owner;
            _pages.Insert(Math.Min(index, _pages.Count), page);
            _owner.SyncPages();
        }

        public void Remove(XtraTabPage page)
        {
            if (!_pages.Remove(page)) return;
            page.TabControl = null;
            _owner.SyncPages();
        }

        public void RemoveAt(int index)
        {
            Remove(_pages[index]);
        }

        public void Clear()
        {
            foreach (XtraTabPage page in _pages) page.TabControl = null;
            _pages.Clear();
            _owner.SyncPages();
        }

        public bool Contains(XtraTabPage page)
        {
            return _pages.Contains(page);
        }

        public int IndexOf(XtraTabPage page)
        {
            return _pages.IndexOf(page);
        }

        public IEnumerator<XtraTabPage> GetEnumerator()
        {
            return _pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _pages.GetEnumerator();
        }

        int IList.Add(object value) { Add((XtraTabPage)value); return _pages.Count - 1; }
        bool IList.Contains(object value) { return _pages.Contains(value as XtraTabPage); }
        int IList.IndexOf(object value) { return _pages.IndexOf(value as XtraTabPage); }
        void IList.Insert(int index, object value) { Insert(index, (XtraTabPage)value); }
        void IList.Remove(object value) { Remove((XtraTabPage)value); }
        object IList.this[int index] { get { return _pages[index]; } set { throw new NotSupportedException(); } }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)_pages).CopyTo(array, index); }
        object ICollection.SyncRoot { get { return this; } }
        bool ICollection.IsSynchronized { get { return false; } }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly XtraTabPageCollection _pages;
        private readonly UserLookAndFeel _lookAndFeel;
        private readonly PageAppearance _appearancePage = new PageAppearance();
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private XtraTabPage _current;
        private int _syncing;
        private bool _codeChange;
        private TabHeaderLocation _headerLocation;
        private DefaultBoolean _showTabHeader = DefaultBoolean.Default;
        private Size _itemSize;
        private TabSizeMode _sizeMode;
        private TabAppearance _tabAppearance;

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        /// <summary>
        /// Nothing in this stub draws a close button or calls OnCloseButtonClick, so this event is
        /// never raised, unlike DevExpress, which raises it when a close button is clicked.
        /// </summary>
        public event EventHandler CloseButtonClick;

        public XtraTabControl()
        {
            _pages = new XtraTabPageCollection(this);
            _lookAndFeel = new UserLookAndFeel(this);
        }

        public new XtraTabPageCollection TabPages { get { return _pages; } }
        /// <summary>
        /// The look-and-feel object is created but never read here, so skins set through it leave
        /// the plain WinForms look unchanged, unlike DevExpress, which paints with the chosen skin.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public PageAppearance AppearancePage { get { return _appearancePage; } }
        public AppearanceObject Appearance { get { return _appearance; } }
        /// <summary>
        /// These header settings, HeaderAutoFill, Images and TabPageWidth are only stored in this
        /// stub and do not affect the WinForms headers, as they do in DevExpress.
        /// </summary>
        public TabOrientation HeaderOrientation { get; set; }
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }
        public TabButtons HeaderButtons { get; set; }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public DefaultBoolean HeaderAutoFill { get; set; }
        public object Images { get; set; }
        public int TabPageWidth { get; set; }

        public DefaultBoolean MultiLine
        {
            get { return Multiline ? DefaultBoolean.True : DefaultBoolean.False; }
            set { Multiline = value == DefaultBoolean.True; }
        }

        public TabHeaderLocation HeaderLocation
        {
            get { return _headerLocation; }
            set
            {
                _headerLocation = value;
                Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left
                    : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top;
                if (value == TabHeaderLocation.Left || value == TabHeaderLocation.Right) Multiline = true;
            }
        }

        /// <summary>False hides the page headers: only the selected page's content shows.</summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return _showTabHeader; }
            set
            {
                if (_showTabHeader == value) return;
                if (value == DefaultBoolean.False)
                {
                    _itemSize = ItemSize;
                    _sizeMode = SizeMode;
                    _tabAppearance = Appearance_;
                    Appearance_ = TabAppearance.FlatButtons;
                    ItemSize = new Size(0, 1);
                    SizeMode = TabSizeMode.Fixed;
                }
                else if (_showTabHeader == DefaultBoolean.False)
                {
                    Appearance_ = _tabAppearance;
                    SizeMode = _sizeMode;
                    ItemSize = _itemSize;
                }
                _showTabHeader = value;
            }
        }

        private TabAppearance Appearance_ { get { return base.Appearance; } set { base.Appearance = value; } }

        public XtraTabPage SelectedTabPage
        {
            get { return _current; }
            set { SelectPage(value); }
        }

        public int SelectedTabPageIndex
        {
            get { return _pages.IndexOf(_current); }
            set { SelectPage(value >= 0 && value < _pages.Count ? _pages[value] : null); }
        }

        private void SelectPage(XtraTabPage page)
        {
            if (page == _current || page == null || !page.PageVisible || !_pages.Contains(page)) return;
            TabPageChangingEventArgs changing = new TabPageChangingEventArgs(_current, page);
            OnSelectedPageChanging(changing);
            if (changing.Cancel) return;
            _codeChange = true;
            try
            {
                base.SelectedTab = page;
            }
            finally
            {
                _codeChange = false;
            }
            CheckCurrentChanged();
        }

        /// <summary>Puts the visible pages, in order, into the WinForms tab control.</summary>
        internal void SyncPages()
        {
            _syncing++;
            try
            {
                SuspendLayout();
                XtraTabPage keep = _current;
                List<TabPage> visible = new List<TabPage>();
                foreach (XtraTabPage page in _pages)
                    if (page.PageVisible) visible.Add(page);
                bool same = base.TabPages.Count == visible.Count;
                for (int i = 0; same && i < visible.Count; i++) same = base.TabPages[i] == visible[i];
                if (!same)
                {
                    base.TabPages.Clear();
                    base.TabPages.AddRange(visible.ToArray());
                }
                if (keep != null && visible.Contains(keep)) base.SelectedTab = keep;
                else if (visible.Count > 0 && base.SelectedIndex < 0) base.SelectedIndex = 0;
                ResumeLayout();
            }
            finally
            {
                _syncing--;
            }
            CheckCurrentChanged();
        }

        private void CheckCurrentChanged()
        {
            XtraTabPage page = base.SelectedTab as XtraTabPage;
            if (page == _current) return;
            XtraTabPage previous = _current;
            _current = page;
            OnSelectedPageChanged(new TabPageChangedEventArgs(previous, page));
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (_syncing > 0 || _codeChange || e.Cancel) return;
            XtraTabPage page = e.TabPage as XtraTabPage;
            if (page == null || page == _current) return;
            if (!page.PageEnabled)
            {
                e.Cancel = true;
                return;
            }
            TabPageChangingEventArgs changing = new TabPageChangingEventArgs(_current, page);
            OnSelectedPageChanging(changing);
            e.Cancel = changing.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (_syncing > 0 || _codeChange) return;
            CheckCurrentChanged();
        }

        protected virtual void OnSelectedPageChanging(TabPageChangingEventArgs e)
        {
            if (SelectedPageChanging != null) SelectedPageChanging(this, e);
        }

        protected virtual void OnSelectedPageChanged(TabPageChangedEventArgs e)
        {
            if (SelectedPageChanged != null) SelectedPageChanged(this, e);
        }

        protected virtual void OnCloseButtonClick(EventArgs e)
        {
            if (CloseButtonClick != null) CloseButtonClick(this, e);
        }

        public void MakePageVisible(XtraTabPage page)
        {
            if (page != null) page.PageVisible = true;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
