// Stands in for DevExpress.XtraSplashScreen and DevExpress.XtraWaitForm: the wait form is a small
// XtraForm with a caption, a description and a moving bar, shown and closed by SplashScreenManager;
// ProgressPanel shows the same inside a control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWaitForm
{
    /// <summary>A caption, a description and a moving bar.</summary>
    public class ProgressPanel : PanelControl
    {
        private readonly AppearanceObject _appearanceCaption = new AppearanceObject();
        private readonly AppearanceObject _appearanceDescription = new AppearanceObject();
        private readonly Label _caption = new Label();
        private readonly Label _description = new Label();
        private readonly MarqueeProgressBarControl _bar = new MarqueeProgressBarControl();
        private bool _autoWidth;

        public ProgressPanel()
        {
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _caption.Dock = DockStyle.Top;
            _caption.Height = 20;
            _caption.Font = new Font(Font.FontFamily, 10f);
            _caption.Text = "Please Wait";
            _description.Dock = DockStyle.Top;
            _description.Height = 16;
            _description.Text = "Loading ...";
            _bar.Dock = DockStyle.Bottom;
            _bar.Height = 12;
            Controls.Add(_bar);
            Controls.Add(_description);
            Controls.Add(_caption);
            _appearanceCaption.Changed += delegate { if (_appearanceCaption.Options.UseFont && _appearanceCaption.HasFont) _caption.Font = _appearanceCaption.Font; };
            _appearanceDescription.Changed += delegate { if (_appearanceDescription.Options.UseFont && _appearanceDescription.HasFont) _description.Font = _appearanceDescription.Font; };
            Size = new Size(246, 66);
        }

        public AppearanceObject AppearanceCaption { get { return _appearanceCaption; } }
        public AppearanceObject AppearanceDescription { get { return _appearanceDescription; } }
        public bool ShowCaption { get { return _caption.Visible; } set { _caption.Visible = value; } }
        public bool ShowDescription { get { return _description.Visible; } set { _description.Visible = value; } }
        public new ContentAlignment ContentAlignment { get; set; }
        /// <summary>
        /// AnimationSpeed, Image, ImageHorzOffset, WaitAnimationType, the ContentAlignment above
        /// and AutoHeight below are only stored in this stub and change nothing on screen, unlike
        /// DevExpress, where they shape the panel's animation, image and placement.
        /// </summary>
        public int AnimationSpeed { get; set; }
        public Image Image { get; set; }
        public int ImageHorzOffset { get; set; }
        public int WaitAnimationType { get; set; }

        public string Caption
        {
            get { return _caption.Text; }
            set { _caption.Text = value; FitWidth(); }
        }

        public string Description
        {
            get { return _description.Text; }
            set { _description.Text = value; FitWidth(); }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return Caption; }
            set { Caption = value; }
        }

        public bool AutoWidth
        {
            get { return _autoWidth; }
            set { _autoWidth = value; FitWidth(); }
        }

        public bool AutoHeight { get; set; }

        private void FitWidth()
        {
            if (!_autoWidth) return;
            int width = Math.Max(TextRenderer.MeasureText(_caption.Text ?? string.Empty, _caption.Font).Width,
                TextRenderer.MeasureText(_description.Text ?? string.Empty, _description.Font).Width);
            Width = Math.Max(120, width + 16);
        }
    }

    /// <summary>The form SplashScreenManager shows while work runs.</summary>
    public class WaitForm : XtraForm
    {
        private readonly ProgressPanel _panel = new ProgressPanel();

        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 76);
            _panel.Dock = DockStyle.Fill;
            Controls.Add(_panel);
        }

        public virtual void SetCaption(string caption)
        {
            _panel.Caption = caption;
        }

        public virtual void SetDescription(string description)
        {
            _panel.Description = description;
        }

        public virtual void ProcessCommand(Enum cmd, object arg)
        {
        }
    }

    public class DemoWaitForm : WaitForm
    {
    }
}

namespace DevExpress.XtraSplashScreen
{
    using DevExpress.XtraWaitForm;

    public enum ParentFormState { Locked, Unlocked }

    public enum SplashFormStartPosition { Default, Manual }

    /// <summary>Shows and closes a wait form over the application's forms.</summary>
    public class SplashScreenManager : Component
    {
        private static SplashScreenManager _default;
        private readonly Type _waitFormType;
        private Form _form;
        private Form _parent;

        public SplashScreenManager()
        {
        }

        /// <summary>
        /// The stub ignores useFadeIn and useFadeOut, so the form appears and disappears at once;
        /// DevExpress fades it in and out when they are true.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) : this()
        {
            _parent = parentForm;
            _waitFormType = splashFormType;
        }

        public SplashScreenManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        /// <summary>The manager of the wait form that is shown now; null when none is.</summary>
        public static SplashScreenManager Default { get { return _default; } }

        public bool IsSplashFormVisible { get { return _form != null && !_form.IsDisposed && _form.Visible; } }

        public Type ActiveSplashFormTypeInfo { get { return _waitFormType; } }

        public static void ShowDefaultWaitForm()
        {
            ShowDefaultWaitForm(null, null);
        }

        public static void ShowDefaultWaitForm(string caption, string description)
        {
            ShowForm(null, typeof(WaitForm), true, true, false);
            if (caption != null) _default.SetWaitFormCaption(caption);
            if (description != null) _default.SetWaitFormDescription(description);
        }

        public static void ShowDefaultWaitForm(Form parentForm, bool useFadeIn, bool useFadeOut, string caption, string description)
        {
            ShowForm(parentForm, typeof(WaitForm), useFadeIn, useFadeOut, false);
            if (caption != null) _default.SetWaitFormCaption(caption);
            if (description != null) _default.SetWaitFormDescription(description);
        }

        public static void ShowForm(Type type)
        {
            ShowForm(null, type, true, true, false);
        }

        public static void ShowForm(Form parentForm, Type type)
        {
            ShowForm(parentForm, type, true, true, false);
        }

        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut)
        {
            ShowForm(parentForm, type, useFadeIn, useFadeOut, false);
        }

        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (_default != null && _default.IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("A splash form is already shown.");
                return;
            }
            SplashScreenManager manager = new SplashScreenManager(parentForm, type, useFadeIn, useFadeOut);
            manager.ShowWaitForm();
            _default = manager;
        }

        public static void CloseForm()
        {
            CloseForm(false);
        }

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            if (_default == null)
            {
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("No splash form is shown.");
                return;
            }
            SplashScreenManager manager = _default;
            _default = null;
            manager.CloseWaitForm();
        }

        public static void CloseDefaultWaitForm()
        {
            CloseForm(false);
        }

        /// <summary>
        /// This stub creates and shows the form on the calling thread and pumps messages once with
        /// Application.DoEvents, unlike DevExpress, which runs the wait form on its own UI thread.
        /// While the caller's thread is busy here, the bar does not move and the form does not
        /// repaint until messages are pumped again.
        /// </summary>
        public void ShowWaitForm()
        {
            if (IsSplashFormVisible) return;
            _form = (Form)Activator.CreateInstance(_waitFormType ?? typeof(WaitForm));
            _form.TopMost = true;
            if (_parent == null) _parent = Form.ActiveForm;
            if (_parent != null && !_parent.IsDisposed && _parent.Visible)
            {
                _form.StartPosition = FormStartPosition.Manual;
                _form.Location = new Point(_parent.Left + (_parent.Width - _form.Width) / 2, _parent.Top + (_parent.Height - _form.Height) / 2);
            }
            _form.Show();
            _form.Refresh();
            Application.DoEvents();
        }

        public void CloseWaitForm()
        {
            if (_form == null) return;
            Form form = _form;
            _form = null;
            if (!form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
            if (_parent != null && !_parent.IsDisposed && _parent.Visible) _parent.Activate();
            if (_default == this) _default = null;
        }

        public void SetWaitFormCaption(string caption)
        {
            WaitForm form = _form as WaitForm;
            if (form == null) return;
            form.SetCaption(caption);
            form.Refresh();
        }

        public void SetWaitFormDescription(string description)
        {
            WaitForm form = _form as WaitForm;
            if (form == null) return;
            form.SetDescription(description);
            form.Refresh();
        }

        public void SendCommand(Enum cmd, object arg)
        {
            WaitForm form = _form as WaitForm;
            if (form != null) form.ProcessCommand(cmd, arg);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) CloseWaitForm();
            base.Dispose(disposing);
        }
    }
}
