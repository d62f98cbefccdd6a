// Stands in for DevExpress.XtraEditors.BaseControl / BaseEdit: an editor is a WinForms control that hosts
// the matching WinForms input control, holds its EditValue and raises its repository item's events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseControl : Control, ISupportInitialize
    {
        private string _toolTip;
        private ToolTip _nativeToolTip;

        public BaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// SuperTip, ToolTipController, ToolTipTitle and ToolTipIconType are only stored in this
        /// stub, and nothing here reads them. DevExpress shows the super tip and the tool tip's
        /// title and icon. Here only the ToolTip text is shown, through a plain WinForms ToolTip.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }
        public ToolTipController ToolTipController { get; set; }
        /// <summary>
        /// Only stored in this stub: BaseEdit never reads it, and ApplyProperties takes appearance
        /// from the repository item alone. DevExpress editors take their appearance from the style
        /// controller they name.
        /// </summary>
        public IStyleController StyleController { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }

        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;
                if (_nativeToolTip == null) _nativeToolTip = new ToolTip();
                _nativeToolTip.SetToolTip(this, value);
                foreach (Control child in Controls) _nativeToolTip.SetToolTip(child, value);
            }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _nativeToolTip != null) _nativeToolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class BaseEdit : BaseControl
    {
        private readonly RepositoryItem _properties;
        private readonly Control _innerControl;
        private object _editValue;
        private object _oldEditValue;
        private int _updatingInner;
        private int _initCount;
        private string _errorText = string.Empty;
        private System.Windows.Forms.ErrorProvider _errorProvider;

        public BaseEdit()
        {
            _properties = CreateRepositoryItem();
            _properties.SetOwnerEdit(this);
            SetStyle(ControlStyles.Selectable, false);
            _innerControl = CreateInnerControl();
            if (_innerControl != null)
            {
                _innerControl.Dock = DockStyle.Fill;
                HookInnerControl(_innerControl);
                Controls.Add(_innerControl);
            }
            ApplyProperties();
            RefreshInnerControl();
        }

        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItem();
        }

        protected virtual Control CreateInnerControl()
        {
            return null;
        }

        protected override Size DefaultSize { get { return new Size(100, 20); } }

        /// <summary>The WinForms control that shows and takes the value.</summary>
        protected Control InnerControl { get { return _innerControl; } }

        public RepositoryItem Properties { get { return _properties; } }
        public virtual string EditorTypeName { get { return _properties.EditorTypeName; } }
        public UserLookAndFeel LookAndFeel { get { return _properties.LookAndFeel; } }
        public BorderStyles BorderStyle { get { return _properties.BorderStyle; } set { _properties.BorderStyle = value; } }
        public object OldEditValue { get { return _oldEditValue; } }
        public bool IsModified { get; set; }
        public bool IsLoading { get { return _initCount > 0; } }
        public bool InplaceType { get; set; }
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
        public bool EnterMoveNextControl { get; set; }
        /// <summary>
        /// ErrorIconAlignment and ErrorIcon are only stored here. The error that ErrorText shows
        /// always uses the private WinForms ErrorProvider's default icon and placement. In
        /// DevExpress these properties set the icon and where it stands.
        /// </summary>
        public ErrorIconAlignment ErrorIconAlignment { get; set; }
        public Image ErrorIcon { get; set; }

        public override bool Focused { get { return ContainsFocus; } }

        public object EditValue
        {
            get { return _editValue; }
            set { SetEditValue(value, true); }
        }

        public override string Text
        {
            get { return GetEditorText(); }
            set { SetEditorText(value); }
        }

        public string ErrorText
        {
            get { return _errorText; }
            set
            {
                _errorText = value ?? string.Empty;
                if (_errorProvider == null)
                {
                    if (_errorText.Length == 0) return;
                    _errorProvider = new System.Windows.Forms.ErrorProvider();
                    _errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                }
                _errorProvider.SetError(this, _errorText);
            }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                if (_innerControl != null) SetInnerBackColor(value);
            }
        }

        public event EventHandler EditValueChanged { add { _properties.EditValueChanged += value; } remove { _properties.EditValueChanged -= value; } }
        public event ChangingEventHandler EditValueChanging { add { _properties.EditValueChanging += value; } remove { _properties.EditValueChanging -= value; } }
        public event EventHandler Modified { add { _properties.Modified += value; } remove { _properties.Modified -= value; } }
        public event CustomDisplayTextEventHandler CustomDisplayText { add { _properties.CustomDisplayText += value; } remove { _properties.CustomDisplayText -= value; } }
        public event ConvertEditValueEventHandler ParseEditValue { add { _properties.ParseEditValue += value; } remove { _properties.ParseEditValue -= value; } }
        public event ConvertEditValueEventHandler FormatEditValue { add { _properties.FormatEditValue += value; } remove { _properties.FormatEditValue -= value; } }
        public event EventHandler PropertiesChanged { add { _properties.PropertiesChanged += value; } remove { _properties.PropertiesChanged -= value; } }

        protected bool IsUpdatingInner { get { return _updatingInner > 0; } }

        /// <summary>Sets the value; fromCode is false when the user changed it in the inner control.</summary>
        protected void SetEditValue(object value, bool fromCode)
        {
            if (ValuesEqual(_editValue, value))
            {
                if (fromCode && !ReferenceEquals(_editValue, value))
                {
                    _editValue = value;
                    RefreshInnerControl();
                }
                return;
            }
            ChangingEventArgs changing = new ChangingEventArgs(_editValue, value);
            OnEditValueChanging(changing);
            if (changing.Cancel)
            {
                if (!fromCode) RefreshInnerControl();
                return;
            }
            _oldEditValue = _editValue;
            _editValue = changing.NewValue;
            if (fromCode || !ValuesEqual(changing.NewValue, value)) RefreshInnerControl();
            if (!fromCode)
            {
                IsModified = true;
                _properties.RaiseModified(EventArgs.Empty);
            }
            OnEditValueChanged();
        }

        /// <summary>Called by the inner control when the user changed the value.</summary>
        protected void OnInnerEditValueChanged(object value)
        {
            if (IsUpdatingInner) return;
            SetEditValue(value, false);
        }

        protected static bool ValuesEqual(object left, object right)
        {
            bool leftNull = left == null || left is DBNull;
            bool rightNull = right == null || right is DBNull;
            if (leftNull || rightNull) return leftNull && rightNull;
            return Equals(left, right);
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            _properties.RaiseEditValueChanging(e);
        }

        protected virtual void OnEditValueChanged()
        {
            _properties.RaiseEditValueChanged(EventArgs.Empty);
            base.OnTextChanged(EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // TextChanged is raised with the edit value.
        }

        protected virtual string GetEditorText()
        {
            return _properties == null ? string.Empty : _properties.GetDisplayText(_editValue);
        }

        protected virtual void SetEditorText(string text)
        {
            EditValue = text;
        }

        /// <summary>Writes EditValue into the inner control without raising the user-change path.</summary>
        protected void RefreshInnerControl()
        {
            _updatingInner++;
            try
            {
                UpdateInnerControl();
            }
            finally
            {
                _updatingInner--;
            }
            Invalidate();
        }

        protected virtual void UpdateInnerControl()
        {
        }

        protected internal virtual void OnPropertiesChanged()
        {
            if (_initCount > 0) return;
            _updatingInner++;
            try
            {
                ApplyProperties();
            }
            finally
            {
                _updatingInner--;
            }
            RefreshInnerControl();
        }

        /// <summary>Copies the repository item's settings onto the inner control.</summary>
        protected virtual void ApplyProperties()
        {
            AppearanceObject appearance = _properties.Appearance;
            Control target = _innerControl ?? this;
            if (appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty) SetInnerBackColor(appearance.BackColor);
            if (appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty) target.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont && appearance.HasFont) Font = appearance.Font;
        }

        private void SetInnerBackColor(Color color)
        {
            Control target = _innerControl ?? this;
            try
            {
                target.BackColor = color;
            }
            catch (ArgumentException)
            {
                // A transparent colour the inner control cannot show.
            }
        }

        private void HookInnerControl(Control inner)
        {
            inner.KeyDown += delegate(object s, KeyEventArgs e) { OnKeyDown(e); };
            inner.KeyUp += delegate(object s, KeyEventArgs e) { OnKeyUp(e); };
            inner.KeyPress += delegate(object s, KeyPressEventArgs e) { OnKeyPress(e); };
            inner.Click += delegate(object s, EventArgs e) { OnClick(e); };
            inner.DoubleClick += delegate(object s, EventArgs e) { OnDoubleClick(e); };
            inner.MouseDown += delegate(object s, MouseEventArgs e) { OnMouseDown(Translate(inner, e)); };
            inner.MouseUp += delegate(object s, MouseEventArgs e) { OnMouseUp(Translate(inner, e)); };
            inner.MouseMove += delegate(object s, MouseEventArgs e) { OnMouseMove(Translate(inner, e)); };
            inner.MouseWheel += delegate(object s, MouseEventArgs e) { OnMouseWheel(Translate(inner, e)); };
            inner.MouseEnter += delegate(object s, EventArgs e) { OnMouseEnter(e); };
            inner.MouseLeave += delegate(object s, EventArgs e) { OnMouseLeave(e); };
            inner.MouseHover += delegate(object s, EventArgs e) { OnMouseHover(e); };
        }

        /// <summary>Hooks a further child (a button, a radio item) so that its input reaches the editor's events.</summary>
        protected void HookChildControl(Control child)
        {
            HookInnerControl(child);
        }

        private static MouseEventArgs Translate(Control inner, MouseEventArgs e)
        {
            return new DXMouseEventArgs(e.Button, e.Clicks, e.X + inner.Left, e.Y + inner.Top, e.Delta);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Mono shrinks a docked multi-line text box when its handle is made; laying out again restores it.
            PerformLayout();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (_innerControl != null && _innerControl.CanFocus) _innerControl.Focus();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            _properties.RaiseClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            _properties.RaiseDoubleClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled) _properties.RaiseKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Enter && EnterMoveNextControl && Parent != null)
            {
                Parent.SelectNextControl(this, true, true, true, true);
                e.Handled = true;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!e.Handled) _properties.RaiseKeyUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled) _properties.RaiseKeyPress(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _properties.RaiseMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _properties.RaiseMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _properties.RaiseMouseMove(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            _properties.RaiseEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            _properties.RaiseLeave(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (!e.Cancel) _properties.RaiseValidating(e);
        }

        /// <summary>Runs the editor's validation as leaving it would; false when a handler cancelled it.</summary>
        public virtual bool DoValidate()
        {
            CancelEventArgs e = new CancelEventArgs();
            OnValidating(e);
            if (e.Cancel) return false;
            OnValidated(EventArgs.Empty);
            return true;
        }

        public virtual void Reset()
        {
            EditValue = null;
        }

        /// <summary>
        /// An empty body in this base class. In DevExpress text editors, SelectAll selects the
        /// editor's whole text.
        /// </summary>
        public virtual void SelectAll()
        {
        }

        /// <summary>
        /// This stub ignores both the message and the key arguments and only focuses the inner
        /// control. In DevExpress, SendKey passes the key on to the editor, so the editor acts on
        /// it.
        /// </summary>
        public void SendKey(Message message, KeyEventArgs e)
        {
            if (_innerControl != null) _innerControl.Focus();
        }

        public void SendKey(KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        /// <summary>
        /// errorType is ignored, so each error type shows the same WinForms icon. DevExpress picks
        /// the error icon from the error type.
        /// </summary>
        public void SetErrorText(string text, ErrorType errorType)
        {
            ErrorText = text;
        }

        public override void BeginInit()
        {
            _initCount++;
            _properties.BeginInit();
        }

        public override void EndInit()
        {
            _properties.EndInit();
            if (_initCount > 0 && --_initCount == 0) OnPropertiesChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _errorProvider != null) _errorProvider.Dispose();
            base.Dispose(disposing);
        }

        protected static string ToText(object value)
        {
            return value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A component whose appearance the editors that name it follow (a LayoutControl).</summary>
    public interface IStyleController
    {
        DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; }
    }

    public class StyleController : System.ComponentModel.Component, IStyleController
    {
        private readonly DevExpress.LookAndFeel.UserLookAndFeel _lookAndFeel;

        public StyleController()
        {
            _lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this);
        }

        public StyleController(System.ComponentModel.IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject AppearanceFocused { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
    }
}
