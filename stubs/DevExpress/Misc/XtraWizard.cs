// Stands in for DevExpress.XtraWizard: a WizardControl shows one page at a time with a caption band and
// Back / Next / Finish / Cancel buttons, raising its page changing/changed and button events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraWizard
{
    public enum Direction { Forward, Backward }

    public enum WizardStyle { Wizard97, WizardAero }

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage Page { get; private set; }
        public BaseWizardPage PrevPage { get; private set; }
        public Direction Direction { get; private set; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage Page { get; set; }
        public BaseWizardPage PrevPage { get; private set; }
        public Direction Direction { get; private set; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page)
        {
            Page = page;
        }

        public BaseWizardPage Page { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public class BaseWizardPage : Panel
    {
        private bool _allowBack = true;
        private bool _allowNext = true;
        private bool _allowCancel = true;
        private bool _allowFinish = true;
        private bool _pageVisible = true;
        private string _text;

        public BaseWizardPage()
        {
            Dock = DockStyle.Fill;
        }

        public event EventHandler PageInit;
        /// <summary>
        /// Nothing in this stub raises PageValidating or PageRollback, unlike DevExpress, where a
        /// page is validated before a forward move and rolled back on a move back.
        /// </summary>
        public event EventHandler PageValidating;
        public event EventHandler PageCommit;
        public event EventHandler PageRollback;

        public WizardControl Owner { get; internal set; }

        /// <summary>False skips the page when the wizard moves back and forth.</summary>
        public new bool Visible
        {
            get { return _pageVisible; }
            set { _pageVisible = value; }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return _text ?? string.Empty; }
            set { _text = value; OnPageChanged(); }
        }

        public bool AllowBack { get { return _allowBack; } set { _allowBack = value; OnPageChanged(); } }
        public bool AllowNext { get { return _allowNext; } set { _allowNext = value; OnPageChanged(); } }
        public bool AllowCancel { get { return _allowCancel; } set { _allowCancel = value; OnPageChanged(); } }
        public bool AllowFinish { get { return _allowFinish; } set { _allowFinish = value; OnPageChanged(); } }

        internal void ShowContent(bool show)
        {
            base.Visible = show;
        }

        internal void RaisePageInit()
        {
            if (PageInit != null) PageInit(this, EventArgs.Empty);
        }

        internal void RaisePageCommit()
        {
            if (PageCommit != null) PageCommit(this, EventArgs.Empty);
        }

        protected void OnPageChanged()
        {
            if (Owner != null) Owner.UpdatePageView();
        }
    }

    public class WizardPage : BaseWizardPage
    {
        private string _descriptionText;

        public string DescriptionText
        {
            get { return _descriptionText; }
            set { _descriptionText = value; OnPageChanged(); }
        }
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        private readonly Label _introduction = new Label();

        public WelcomeWizardPage()
        {
            _introduction.Dock = DockStyle.Top;
            _introduction.AutoSize = false;
            _introduction.Height = 60;
            _introduction.Padding = new Padding(8);
            _introduction.Visible = false;
            Controls.Add(_introduction);
            AllowBack = false;
        }

        /// <summary>Shown above the page's own controls; an empty text takes no room.</summary>
        public string IntroductionText
        {
            get { return _introduction.Text; }
            set
            {
                _introduction.Text = value;
                _introduction.Visible = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// ProceedText is only stored and never shown in this stub, whereas the DevExpress welcome
        /// page displays it below its text.
        /// </summary>
        public string ProceedText { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Docking takes the last child first: the text keeps the top, the page's controls fill the rest.
            if (e.Control != _introduction) _introduction.SendToBack();
        }
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        private readonly Label _finish = new Label();

        public CompletionWizardPage()
        {
            _finish.Dock = DockStyle.Top;
            _finish.AutoSize = false;
            _finish.Height = 60;
            _finish.Padding = new Padding(8);
            _finish.Visible = false;
            Controls.Add(_finish);
        }

        /// <summary>Shown above the page's own controls; an empty text takes no room.</summary>
        public string FinishText
        {
            get { return _finish.Text; }
            set
            {
                _finish.Text = value;
                _finish.Visible = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// This is only stored and never shown here, unlike the DevExpress completion page, which
        /// displays it.
        /// </summary>
        public string ProceedText { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != _finish) _finish.SendToBack();
        }
    }

    public class WizardPageCollection : CollectionBase, IEnumerable<BaseWizardPage>
    {
        private readonly WizardControl _owner;

        internal WizardPageCollection(WizardControl owner)
        {
            _owner = owner;
        }

        public BaseWizardPage this[int index] { get { return (BaseWizardPage)List[index]; } }

        public int Add(BaseWizardPage page)
        {
            return List.Add(page);
        }

        public void AddRange(BaseWizardPage[] pages)
        {
            foreach (BaseWizardPage page in pages) List.Add(page);
        }

        public void Remove(BaseWizardPage page)
        {
            List.Remove(page);
        }

        public int IndexOf(BaseWizardPage page)
        {
            return List.IndexOf(page);
        }

        public bool Contains(BaseWizardPage page)
        {
            return List.Contains(page);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            _owner.OnPageAdded((BaseWizardPage)value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            _owner.OnPageRemoved((BaseWizardPage)value);
        }

        IEnumerator<BaseWizardPage> IEnumerable<BaseWizardPage>.GetEnumerator()
        {
            foreach (BaseWizardPage page in List) yield return page;
        }
    }

    public class WizardControl : Control, ISupportInitialize
    {
        private readonly WizardPageCollection _pages;
        private readonly Panel _header = new Panel();
        private readonly Label _title = new Label();
        private readonly Label _description = new Label();
        private readonly Panel _footer = new Panel();
        private readonly Panel _body = new Panel();
        private readonly Button _backButton = new Button();
        private readonly Button _nextButton = new Button();
        private readonly Button _cancelButton = new Button();
        private readonly UserLookAndFeel _lookAndFeel;
        private BaseWizardPage _selectedPage;
        private int _initCount;

        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event CancelEventHandler CancelClick;
        public event CancelEventHandler FinishClick;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        /// <summary>
        /// This stub has no Help button, so HelpClick is never raised, while the DevExpress wizard
        /// raises it when its Help button is clicked.
        /// </summary>
        public event EventHandler HelpClick;

        public WizardControl()
        {
            _pages = new WizardPageCollection(this);
            _lookAndFeel = new UserLookAndFeel(this);
            _title.Dock = DockStyle.Top;
            _title.Height = 24;
            _title.Font = new Font(Font, FontStyle.Bold);
            _title.Padding = new Padding(8, 4, 8, 0);
            _description.Dock = DockStyle.Fill;
            _description.Padding = new Padding(16, 2, 8, 0);
            _header.Dock = DockStyle.Top;
            _header.Height = 56;
            _header.BackColor = SystemColors.Window;
            _header.Controls.Add(_description);
            _header.Controls.Add(_title);
            _body.Dock = DockStyle.Fill;
            _footer.Dock = DockStyle.Bottom;
            _footer.Height = 40;
            SetupButton(_cancelButton, "Cancel", 8);
            SetupButton(_nextButton, "Next >", 96);
            SetupButton(_backButton, "< Back", 184);
            _backButton.Click += delegate { SelectPrevPage(); };
            _nextButton.Click += delegate { OnNextOrFinish(); };
            _cancelButton.Click += delegate { OnCancel(); };
            Controls.Add(_body);
            Controls.Add(_footer);
            Controls.Add(_header);
            UpdatePageView();
        }

        private void SetupButton(Button button, string text, int right)
        {
            button.Text = text;
            button.Size = new Size(80, 24);
            button.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            button.Location = new Point(_footer.Width - right - button.Width, 8);
            _footer.Controls.Add(button);
        }

        protected override Size DefaultSize { get { return new Size(500, 400); } }

        public WizardPageCollection Pages { get { return _pages; } }
        /// <summary>
        /// The look-and-feel object is created but never read, so skins set through it leave this
        /// stub's plain WinForms look unchanged, unlike DevExpress, which paints with the chosen
        /// skin.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        /// <summary>
        /// WizardStyle, Image, HeaderImage, ImageWidth, UseAcceptButton, UseCancelButton and
        /// AllowPagePadding are only stored here, whereas in DevExpress they choose the Wizard97 or
        /// Aero layout, draw the images, make Next/Finish and Cancel the form's accept and cancel
        /// buttons, and pad the page content.
        /// </summary>
        public WizardStyle WizardStyle { get; set; }
        public Image Image { get; set; }
        public Image HeaderImage { get; set; }
        public int ImageWidth { get; set; }
        public bool UseAcceptButton { get; set; }
        public bool UseCancelButton { get; set; }
        public string NextText { get { return _nextText; } set { _nextText = value; UpdatePageView(); } }
        public string PreviousText { get { return _backButton.Text; } set { _backButton.Text = value; } }
        public string CancelText { get { return _cancelButton.Text; } set { _cancelButton.Text = value; } }
        public string FinishText { get { return _finishText; } set { _finishText = value; UpdatePageView(); } }
        public bool AllowPagePadding { get; set; }

        private string _nextText = "Next >";
        private string _finishText = "Finish";

        public BaseWizardPage SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                if (value == null || value == _selectedPage || !_pages.Contains(value)) return;
                int from = _pages.IndexOf(_selectedPage);
                int to = _pages.IndexOf(value);
                ChangePage(value, to >= from ? Direction.Forward : Direction.Backward);
            }
        }

        public int SelectedPageIndex
        {
            get { return _pages.IndexOf(_selectedPage); }
            set { if (value >= 0 && value < _pages.Count) SelectedPage = _pages[value]; }
        }

        internal void OnPageAdded(BaseWizardPage page)
        {
            page.Owner = this;
            if (page.Parent != _body) _body.Controls.Add(page);
            page.ShowContent(false);
            if (_selectedPage == null && page.Visible)
            {
                _selectedPage = page;
                page.RaisePageInit();
            }
            UpdatePageView();
        }

        internal void OnPageRemoved(BaseWizardPage page)
        {
            page.Owner = null;
            if (_selectedPage == page) _selectedPage = null;
            UpdatePageView();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The designer adds the pages to Controls as well as to Pages: they belong in the page area.
            BaseWizardPage page = e.Control as BaseWizardPage;
            if (page != null)
            {
                Controls.Remove(page);
                _body.Controls.Add(page);
                page.ShowContent(page == _selectedPage);
            }
        }

        private BaseWizardPage FindPage(int start, int step)
        {
            for (int i = start; i >= 0 && i < _pages.Count; i += step)
                if (_pages[i].Visible) return _pages[i];
            return null;
        }

        public bool SelectNextPage()
        {
            BaseWizardPage next = FindPage(_pages.IndexOf(_selectedPage) + 1, 1);
            return next != null && ChangePage(next, Direction.Forward);
        }

        public bool SelectPrevPage()
        {
            if (_selectedPage != null && !_selectedPage.AllowBack) return false;
            WizardCommandButtonClickEventArgs click = new WizardCommandButtonClickEventArgs(_selectedPage);
            if (PrevClick != null) PrevClick(this, click);
            if (click.Handled) return false;
            BaseWizardPage prev = FindPage(_pages.IndexOf(_selectedPage) - 1, -1);
            return prev != null && ChangePage(prev, Direction.Backward);
        }

        private bool ChangePage(BaseWizardPage page, Direction direction)
        {
            BaseWizardPage previous = _selectedPage;
            WizardPageChangingEventArgs changing = new WizardPageChangingEventArgs(previous, page, direction);
            if (SelectedPageChanging != null) SelectedPageChanging(this, changing);
            if (changing.Cancel || changing.Page == null) return false;
            if (direction == Direction.Forward && previous != null) previous.RaisePageCommit();
            _selectedPage = changing.Page;
            _selectedPage.RaisePageInit();
            UpdatePageView();
            if (SelectedPageChanged != null) SelectedPageChanged(this, new WizardPageChangedEventArgs(previous, _selectedPage, direction));
            return true;
        }

        private bool IsLastPage
        {
            get { return _selectedPage is CompletionWizardPage || FindPage(_pages.IndexOf(_selectedPage) + 1, 1) == null; }
        }

        private void OnNextOrFinish()
        {
            if (_selectedPage == null) return;
            if (IsLastPage)
            {
                CancelEventArgs finish = new CancelEventArgs();
                if (FinishClick != null) FinishClick(this, finish);
                if (!finish.Cancel) CloseOwnerForm(DialogResult.OK);
                return;
            }
            WizardCommandButtonClickEventArgs click = new WizardCommandButtonClickEventArgs(_selectedPage);
            if (NextClick != null) NextClick(this, click);
            if (!click.Handled) SelectNextPage();
        }

        private void OnCancel()
        {
            CancelEventArgs cancel = new CancelEventArgs();
            if (CancelClick != null) CancelClick(this, cancel);
            if (!cancel.Cancel) CloseOwnerForm(DialogResult.Cancel);
        }

        private void CloseOwnerForm(DialogResult result)
        {
            Form form = FindForm();
            if (form == null) return;
            form.DialogResult = result;
            form.Close();
        }

        internal void UpdatePageView()
        {
            if (_initCount > 0) return;
            foreach (BaseWizardPage page in _pages) page.ShowContent(page == _selectedPage);
            bool interior = _selectedPage is WizardPage;
            // A welcome or completion page shows only its title in the band, as the real control does.
            _header.Visible = _selectedPage != null && (interior || _selectedPage.Text.Length > 0);
            _description.Visible = interior;
            _title.Dock = interior ? DockStyle.Top : DockStyle.Fill;
            _title.TextAlign = interior ? ContentAlignment.TopLeft : ContentAlignment.MiddleLeft;
            _title.Text = _selectedPage == null ? string.Empty : _selectedPage.Text;
            WizardPage wizardPage = _selectedPage as WizardPage;
            _description.Text = wizardPage == null ? string.Empty : wizardPage.DescriptionText;
            bool last = _selectedPage != null && IsLastPage;
            bool first = _selectedPage != null && FindPage(_pages.IndexOf(_selectedPage) - 1, -1) == null;
            _backButton.Enabled = _selectedPage != null && _selectedPage.AllowBack && !first;
            _nextButton.Text = last ? _finishText : _nextText;
            _nextButton.Enabled = _selectedPage != null && (last ? _selectedPage.AllowFinish : _selectedPage.AllowNext);
            _cancelButton.Enabled = _selectedPage == null || _selectedPage.AllowCancel;
            if (!interior && _selectedPage != null) _selectedPage.BringToFront();
        }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0 && --_initCount == 0) UpdatePageView();
        }
    }
}
