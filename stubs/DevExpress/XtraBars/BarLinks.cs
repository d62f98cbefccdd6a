// Stands in for DevExpress.XtraBars (DevExpress WinForms bars): item links, their collections and the designer's LinkPersistInfo.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A list that tells its owner when it changes, so the owner can show its content again.
    /// </summary>
    public class BarsCollectionBase<T> : Collection<T>
    {
        internal event EventHandler CollectionChanged;

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected virtual void OnItemAdded(T item)
        {
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            OnItemAdded(item);
            OnChanged();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            OnItemAdded(item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        protected void OnChanged()
        {
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// One place where an item is shown: a bar, a sub menu, a ribbon group, a popup menu, a status bar.
    /// </summary>
    public class BarItemLink
    {
        private bool visible = true;
        private bool beginGroup;
        private string caption;

        internal BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }

        internal BarItemLinkCollection Links { get; set; }

        internal bool BeginGroup
        {
            get { return beginGroup; }
            set { beginGroup = value; Links?.NotifyChanged(); }
        }

        internal bool Visible
        {
            get { return visible; }
            set { visible = value; Item.RaiseChanged(); }
        }

        internal string Caption
        {
            get { return caption ?? Item.Caption; }
            set { caption = value; Item.RaiseChanged(); }
        }

        internal BarItemPaintStyle? UserPaintStyle { get; set; }

        internal BarItemPaintStyle PaintStyle
        {
            get { return UserPaintStyle ?? Item.PaintStyle; }
        }

        internal int Width { get; set; }
    }

    public class BarItemLinkCollection : BarsCollectionBase<BarItemLink>
    {
        /// <summary>
        /// Links of a ribbon page group show their captions, as ribbon items do.
        /// </summary>
        internal bool InRibbonGroup { get; set; }

        /// <summary>The links of a ribbon's quick access toolbar: their items show their captions beside their glyphs.</summary>
        internal bool InQuickAccessToolbar { get; set; }

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item);
            Add(link);
            link.BeginGroup = beginGroup;
            return link;
        }

        internal void NotifyChanged()
        {
            OnChanged();
        }

        protected override void OnItemAdded(BarItemLink link)
        {
            link.Links = this;
            link.Item.Links.Add(link);
        }

        protected override void RemoveItem(int index)
        {
            BarItemLink link = this[index];
            link.Item.Links.Remove(link);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (BarItemLink link in this)
            {
                link.Item.Links.Remove(link);
            }
            base.ClearItems();
        }
    }

    /// <summary>
    /// The designer's description of a link; adding it to a LinksPersistInfo list creates the link.
    /// </summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
            : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
            Visible = true;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle)
            : this(item, false)
        {
            UserDefine = userDefine;
            PaintStyle = paintStyle;
        }

        /// <summary>
        /// The mostRecentlyUsed argument is ignored in this stub, while DevExpress keeps it with
        /// the link's other persisted settings.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width)
            : this(item, beginGroup)
        {
            UserDefine = userDefine;
            Caption = caption;
            Visible = visible;
            Width = width;
        }

        /// <summary>
        /// The shortcut argument is ignored in this stub as well, so the created link gets no key
        /// combination from it, unlike DevExpress, which applies the persisted shortcut to the
        /// link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, object shortcut, BarItemPaintStyle paintStyle)
            : this(userDefine, item, caption, beginGroup, mostRecentlyUsed, visible, width)
        {
            PaintStyle = paintStyle;
        }

        internal BarItem Item { get; set; }

        internal bool BeginGroup { get; set; }

        internal BarLinkUserDefines UserDefine { get; set; }

        internal string Caption { get; set; }

        internal bool Visible { get; set; }

        internal int Width { get; set; }

        internal BarItemPaintStyle PaintStyle { get; set; }

        internal BarItemLink CreateLink(BarItemLinkCollection links)
        {
            BarItemLink link = links.Add(Item, BeginGroup);
            if ((UserDefine & BarLinkUserDefines.Caption) != 0)
            {
                link.Caption = Caption;
            }
            if ((UserDefine & BarLinkUserDefines.PaintStyle) != 0)
            {
                link.UserPaintStyle = PaintStyle;
            }
            if ((UserDefine & BarLinkUserDefines.Width) != 0)
            {
                link.Width = Width;
            }
            link.Visible = Visible;
            return link;
        }
    }

    /// <summary>
    /// The LinksPersistInfo list of a bar, sub item or popup menu: each entry becomes a link of its owner.
    /// </summary>
    public class LinksInfo : BarsCollectionBase<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection links;

        internal LinksInfo(BarItemLinkCollection links)
        {
            this.links = links;
        }

        protected override void OnItemAdded(LinkPersistInfo info)
        {
            if (info.Item != null)
            {
                info.CreateLink(links);
            }
        }
    }
}
