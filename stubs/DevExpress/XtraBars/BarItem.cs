// Stands in for DevExpress.XtraBars.BarItem (DevExpress WinForms bars): an item is shown as a WinForms ToolStripItem
// wherever a link of it stands, and raises ItemClick when that ToolStripItem is clicked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();

    }

    [ToolboxItem(false)]
    public class BarItem : Component
    {
        private static readonly Regex HtmlTag = new Regex("<[^>]*>");

        private string caption;
        private Image glyph;
        private Image largeGlyph;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private BarItemPaintStyle paintStyle;
        private BarItemLinkAlignment alignment;
        private SuperToolTip superTip;
        private string hint;

        internal event EventHandler Changed;

        public event ItemClickEventHandler ItemClick;

        public event ItemClickEventHandler ItemDoubleClick;

        public BarItem()
        {
            Links = new List<BarItemLink>();
            ItemAppearance = new BarItemAppearances();
        }

        public string Caption
        {
            get { return caption; }
            set { if (!Equals(caption, value)) { caption = value; RaiseChanged(); } }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { if (!Equals(glyph, value)) { glyph = value; RaiseChanged(); } }
        }

        public Image LargeGlyph
        {
            get { return largeGlyph; }
            set { if (!Equals(largeGlyph, value)) { largeGlyph = value; RaiseChanged(); } }
        }

        public Image GlyphDisabled { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { if (!Equals(enabled, value)) { enabled = value; RaiseChanged(); } }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { if (!Equals(visibility, value)) { visibility = value; RaiseChanged(); } }
        }

        public BarItemPaintStyle PaintStyle
        {
            get { return paintStyle; }
            set { if (!Equals(paintStyle, value)) { paintStyle = value; RaiseChanged(); } }
        }

        public BarItemLinkAlignment Alignment
        {
            get { return alignment; }
            set { if (!Equals(alignment, value)) { alignment = value; RaiseChanged(); } }
        }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set { if (!Equals(superTip, value)) { superTip = value; RaiseChanged(); } }
        }

        public string Hint
        {
            get { return hint; }
            set { if (!Equals(hint, value)) { hint = value; RaiseChanged(); } }
        }

        public string Description { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public Guid CategoryGuid { get; set; }

        public BorderStyles Border { get; set; }

        public RibbonItemStyles RibbonStyle { get; set; }

        public int SmallWithoutTextWidth { get; set; }

        public DefaultBoolean AllowHtmlText { get; set; } = DefaultBoolean.Default;

        public BarItemAppearances ItemAppearance { get; private set; }

        public BarManager Manager { get; set; }

        /// <summary>
        /// The links that show this item.
        /// </summary>
        internal List<BarItemLink> Links { get; private set; }

        internal void RaiseChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected internal virtual void OnClick(BarItemLink link)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        protected internal virtual void OnDoubleClick(BarItemLink link)
        {
            ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        /// <summary>
        /// Makes the ToolStripItem that shows this item for one link; it follows the item's later changes.
        /// </summary>
        internal ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = CreateToolStripItem(link, inMenu);
            view.Tag = link;
            EventHandler changed = (s, e) => UpdateView(view, link, inMenu);
            Changed += changed;
            view.Disposed += (s, e) => Changed -= changed;
            view.MouseEnter += (s, e) => view.ToolTipText = GetToolTipText();
            UpdateView(view, link, inMenu);
            return view;
        }

        internal virtual ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            view.Click += (s, e) => OnClick(link);
            view.DoubleClickEnabled = true;
            view.DoubleClick += (s, e) => OnDoubleClick(link);
            return view;
        }

        internal virtual void UpdateView(ToolStripItem view, BarItemLink link, bool inMenu)
        {
            string text = link != null ? link.Caption : Caption;
            if (AllowHtmlText == DefaultBoolean.True && text != null)
            {
                // The tags are removed and the bare text is shown. DevExpress renders the HTML
                // formatting instead of dropping it.
                text = HtmlTag.Replace(text, string.Empty);
            }
            BarItemPaintStyle style = link != null ? link.PaintStyle : PaintStyle;
            Image image = !Enabled && GlyphDisabled != null ? GlyphDisabled : Glyph ?? LargeGlyph;
            view.Text = text;
            view.Image = image;
            if (inMenu || image == null || style == BarItemPaintStyle.CaptionGlyph)
            {
                view.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            }
            else if (style == BarItemPaintStyle.Caption)
            {
                view.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
            else
            {
                view.DisplayStyle = ToolStripItemDisplayStyle.Image;
            }
            if (!inMenu && link != null && link.Links != null && link.Links.InRibbonGroup)
            {
                ShowAsRibbonItem(view);
            }
            if (!inMenu && link != null && link.Links != null && link.Links.InQuickAccessToolbar && !string.IsNullOrEmpty(text))
            {
                view.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            }
            view.Enabled = Enabled;
            view.Available = (Visibility == BarItemVisibility.Always || Visibility == BarItemVisibility.OnlyInRuntime) && (link == null || link.Visible);
            view.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            AppearanceObject appearance = ItemAppearance.Normal;
            if (appearance.Options.UseFont && appearance.Font != null)
            {
                view.Font = appearance.Font;
            }
            if (appearance.Options.UseForeColor)
            {
                view.ForeColor = appearance.ForeColor;
            }
            if (link != null && link.Width > 0 && !inMenu)
            {
                view.AutoSize = false;
                view.Width = link.Width;
            }
            view.ToolTipText = GetToolTipText();
        }

        /// <summary>
        /// In a ribbon group an item shows its caption, under its large glyph when it has one.
        /// </summary>
        private void ShowAsRibbonItem(ToolStripItem view)
        {
            bool small = (RibbonStyle & (RibbonItemStyles.SmallWithText | RibbonItemStyles.SmallWithoutText)) != 0 && (RibbonStyle & RibbonItemStyles.Large) == 0;
            if (!small && LargeGlyph != null)
            {
                view.Image = LargeGlyph;
                view.ImageScaling = ToolStripItemImageScaling.None;
                view.TextImageRelation = TextImageRelation.ImageAboveText;
            }
            if (view.Image == null)
            {
                view.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
            else
            {
                view.DisplayStyle = RibbonStyle == RibbonItemStyles.SmallWithoutText ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            }
        }

        /// <summary>
        /// The tip is plain text in the WinForms tool tip. Separators are dropped and the super
        /// tip's layout and images are not drawn.
        /// </summary>
        internal string GetToolTipText()
        {
            if (SuperTip == null)
            {
                return Hint ?? string.Empty;
            }
            var text = new StringBuilder();
            foreach (object tipItem in SuperTip.Items)
            {
                var toolTipItem = tipItem as ToolTipItem;
                if (toolTipItem != null && !string.IsNullOrEmpty(toolTipItem.Text))
                {
                    if (text.Length > 0)
                    {
                        text.AppendLine();
                    }
                    text.Append(toolTipItem.Text);
                }
                var titleItem = tipItem as ToolTipTitleItem;
                if (titleItem != null && toolTipItem == null && !string.IsNullOrEmpty(titleItem.Text))
                {
                    if (text.Length > 0)
                    {
                        text.AppendLine();
                    }
                    text.Append(titleItem.Text);
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Fills a strip or menu with the views of the links, a separator before each link that begins a group.
        /// </summary>
        internal static void FillItems(ToolStripItemCollection target, IEnumerable<BarItemLink> links, bool inMenu)
        {
            ClearItems(target);
            AddItems(target, links, inMenu);
        }

        internal static void ClearItems(ToolStripItemCollection target)
        {
            foreach (ToolStripItem old in new List<ToolStripItem>(ToEnumerable(target)))
            {
                target.Remove(old);
                old.Dispose();
            }
        }

        internal static void AddItems(ToolStripItemCollection target, IEnumerable<BarItemLink> links, bool inMenu)
        {
            foreach (BarItemLink link in links)
            {
                if (link.BeginGroup && target.Count > 0)
                {
                    target.Add(new ToolStripSeparator());
                }
                target.Add(link.Item.CreateView(link, inMenu));
            }
        }

        private static IEnumerable<ToolStripItem> ToEnumerable(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
            }
        }
    }
}
