// Stands in for DevExpress.XtraBars bar items (DevExpress WinForms bars): buttons, check items, sub menus, static
// texts and editors, each shown as the matching WinForms ToolStripItem.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarItem
    {
        private bool down;

        public BarButtonStyle ButtonStyle { get; set; }

        /// <summary>
        /// The pressed state of a check-style button.
        /// </summary>
        public bool Down
        {
            get { return down; }
            set
            {
                if (down != value)
                {
                    down = value;
                    RaiseChanged();
                }
            }
        }

        protected internal override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
            {
                Down = !Down;
            }
            base.OnClick(link);
        }

        internal override void UpdateView(ToolStripItem view, BarItemLink link, bool inMenu)
        {
            base.UpdateView(view, link, inMenu);
            var button = view as ToolStripButton;
            if (button != null)
            {
                button.Checked = Down;
            }
            var menuItem = view as ToolStripMenuItem;
            if (menuItem != null)
            {
                menuItem.Checked = Down;
            }
        }
    }

    /// <summary>
    /// Drawn like any BarButtonItem, which picks Glyph ahead of LargeGlyph. DevExpress draws a
    /// large button with the large glyph above the caption.
    /// </summary>
    public class BarLargeButtonItem : BarButtonItem
    {
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public event ItemClickEventHandler CheckedChanged;

        public CheckBoxVisibility CheckBoxVisibility { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    RaiseChanged();
                    CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
                }
            }
        }

        /// <summary>
        /// The checked state for data binding.
        /// </summary>
        public bool BindableChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        /// <summary>
        /// A click toggles the check before ItemClick, so handlers read the new state.
        /// </summary>
        protected internal override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }

        internal override void UpdateView(ToolStripItem view, BarItemLink link, bool inMenu)
        {
            base.UpdateView(view, link, inMenu);
            var button = view as ToolStripButton;
            if (button != null)
            {
                button.Checked = Checked;
            }
            var menuItem = view as ToolStripMenuItem;
            if (menuItem != null)
            {
                menuItem.Checked = Checked;
            }
        }
    }

    /// <summary>
    /// Shown as a checked button or menu item, not as the toggle switch that DevExpress draws.
    /// </summary>
    public class BarToggleSwitchItem : BarCheckItem
    {
    }

    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// TextAlignment is stored but never applied to the label.
        /// </summary>
        public StringAlignment TextAlignment { get; set; }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            if (inMenu)
            {
                return base.CreateToolStripItem(link, inMenu);
            }
            var label = new ToolStripLabel();
            label.Click += (s, e) => OnClick(link);
            label.DoubleClickEnabled = true;
            label.DoubleClick += (s, e) => OnDoubleClick(link);
            return label;
        }

        internal override void UpdateView(ToolStripItem view, BarItemLink link, bool inMenu)
        {
            base.UpdateView(view, link, inMenu);
            if (!inMenu)
            {
                view.DisplayStyle = view.Image != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            }
        }
    }

    /// <summary>
    /// A sub menu: a drop-down button on a bar, a menu item with children in a menu.
    /// </summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
            ItemLinks.CollectionChanged += (s, e) => RaiseChanged();
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public LinksInfo LinksPersistInfo { get; private set; }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            view.DropDownOpening += (s, e) => FillItems(view.DropDownItems, ItemLinks, true);
            if (!inMenu)
            {
                view.Click += (s, e) => OnClick(link);
            }
            return view;
        }

        internal override void UpdateView(ToolStripItem view, BarItemLink link, bool inMenu)
        {
            base.UpdateView(view, link, inMenu);
            FillItems(((ToolStripDropDownItem)view).DropDownItems, ItemLinks, true);
        }
    }

    /// <summary>
    /// Shows the links of its list in place, where its own link stands.
    /// </summary>
    public class BarLinkContainerItem : BarSubItem
    {
    }

    /// <summary>
    /// An item that hosts an editor made by its repository item.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private RepositoryItem edit;
        private int editWidth = 100;

        public event EventHandler EditValueChanged;

        public event ItemClickEventHandler HiddenEditor;

        public RepositoryItem Edit
        {
            get { return edit; }
            set { if (!Equals(edit, value)) { edit = value; RaiseChanged(); } }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (!Equals(editValue, value))
                {
                    editValue = value;
                    RaiseChanged();
                    EditValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public int EditWidth
        {
            get { return editWidth; }
            set { if (!Equals(editWidth, value)) { editWidth = value; RaiseChanged(); } }
        }

        public int Width
        {
            get { return EditWidth; }
            set { EditWidth = value; }
        }

        public HorzAlignment CaptionAlignment { get; set; }

        public Font Font
        {
            get { return Control.DefaultFont; }
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            Control editor = Edit != null ? (Control)Edit.CreateEditor() : new TextBox();
            var host = new ToolStripControlHost(editor);
            var baseEdit = editor as BaseEdit;
            if (baseEdit != null)
            {
                baseEdit.EditValue = EditValue;
                baseEdit.EditValueChanged += (s, e) => EditValue = baseEdit.EditValue;
            }
            else
            {
                editor.TextChanged += (s, e) => EditValue = editor.Text;
            }
            editor.Leave += (s, e) => HiddenEditor?.Invoke(this, new ItemClickEventArgs(this, link));
            return host;
        }

        internal override void UpdateView(ToolStripItem view, BarItemLink link, bool inMenu)
        {
            view.Enabled = Enabled;
            view.Available = (Visibility == BarItemVisibility.Always || Visibility == BarItemVisibility.OnlyInRuntime) && (link == null || link.Visible);
            view.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            view.ToolTipText = GetToolTipText();
            view.AutoSize = false;
            view.Width = link != null && link.Width > 0 ? link.Width : EditWidth;
            Control editor = ((ToolStripControlHost)view).Control;
            var baseEdit = editor as BaseEdit;
            if (baseEdit != null)
            {
                if (!Equals(baseEdit.EditValue, EditValue))
                {
                    baseEdit.EditValue = EditValue;
                }
            }
            else if (editor.Text != Convert.ToString(EditValue))
            {
                editor.Text = Convert.ToString(EditValue);
            }
        }
    }
}
