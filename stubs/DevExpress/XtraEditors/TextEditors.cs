// Stands in for the DevExpress text editors (TextEdit, ButtonEdit, PopupBaseEdit, ComboBoxEdit,
// ImageComboBoxEdit, MRUEdit, MemoEdit, SpinEdit, DateEdit, HyperLinkEdit) on TextBox, ComboBox,
// NumericUpDown, DateTimePicker and LinkLabel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Each editor wraps a WinForms control made by CreateInnerControl. Values flow from EditValue
    /// to that control through UpdateInnerControl, and the user's edits flow back through
    /// OnInnerEditValueChanged, with IsUpdatingInner keeping a write-back from echoing. TextEdit
    /// converts between value and text with FormatEditText and ParseEditText, and ButtonEdit adds a
    /// panel of real Buttons for the editor buttons. PopupBaseEdit hosts CreatePopupControl's
    /// content in a ToolStripDropDown, which ComboBoxEdit and DateEdit replace with their control's
    /// own drop-down.
    /// </summary>
    public class TextEdit : BaseEdit
    {
        private string _lastValidText = string.Empty;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        protected override Control CreateInnerControl()
        {
            TextBox textBox = new TextBox();
            textBox.TextChanged += delegate { OnInnerTextChanged(); };
            return textBox;
        }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        /// <summary>The text box of the editor (DevExpress names it the mask box).</summary>
        public TextBoxBase MaskBox { get { return InnerControl as TextBoxBase; } }

        public int SelectionStart
        {
            get
            {
                if (InnerControl is TextBoxBase) return ((TextBoxBase)InnerControl).SelectionStart;
                if (InnerControl is ComboBox) return ((ComboBox)InnerControl).SelectionStart;
                return 0;
            }
            set
            {
                if (InnerControl is TextBoxBase) ((TextBoxBase)InnerControl).SelectionStart = value;
                else if (InnerControl is ComboBox) ((ComboBox)InnerControl).SelectionStart = value;
            }
        }

        public int SelectionLength
        {
            get
            {
                if (InnerControl is TextBoxBase) return ((TextBoxBase)InnerControl).SelectionLength;
                if (InnerControl is ComboBox) return ((ComboBox)InnerControl).SelectionLength;
                return 0;
            }
            set
            {
                if (InnerControl is TextBoxBase) ((TextBoxBase)InnerControl).SelectionLength = value;
                else if (InnerControl is ComboBox) ((ComboBox)InnerControl).SelectionLength = value;
            }
        }

        public string SelectedText
        {
            get
            {
                if (InnerControl is TextBoxBase) return ((TextBoxBase)InnerControl).SelectedText;
                if (InnerControl is ComboBox) return ((ComboBox)InnerControl).SelectedText;
                return string.Empty;
            }
            set
            {
                if (InnerControl is TextBoxBase) ((TextBoxBase)InnerControl).SelectedText = value;
                else if (InnerControl is ComboBox) ((ComboBox)InnerControl).SelectedText = value;
            }
        }

        public override void SelectAll()
        {
            if (InnerControl is TextBoxBase) ((TextBoxBase)InnerControl).SelectAll();
            else if (InnerControl is ComboBox) ((ComboBox)InnerControl).SelectAll();
        }

        public void DeselectAll()
        {
            SelectionLength = 0;
        }

        public void Select(int start, int length)
        {
            SelectionStart = start;
            SelectionLength = length;
        }

        public void ScrollToCaret()
        {
            if (InnerControl is TextBoxBase) ((TextBoxBase)InnerControl).ScrollToCaret();
        }

        public void Copy() { if (InnerControl is TextBoxBase) ((TextBoxBase)InnerControl).Copy(); }
        public void Cut() { if (InnerControl is TextBoxBase) ((TextBoxBase)InnerControl).Cut(); }
        public void Paste() { if (InnerControl is TextBoxBase) ((TextBoxBase)InnerControl).Paste(); }
        public void Undo() { if (InnerControl is TextBoxBase) ((TextBoxBase)InnerControl).Undo(); }

        protected override string GetEditorText()
        {
            return InnerControl == null ? string.Empty : InnerControl.Text;
        }

        protected override void SetEditorText(string text)
        {
            EditValue = text;
        }

        /// <summary>The text the editor shows for a value while it is edited.</summary>
        protected virtual string FormatEditText(object value)
        {
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
            Properties.RaiseFormatEditValue(e);
            if (e.Handled) value = e.Value;
            if (value == null || value is DBNull) return string.Empty;
            if (value is string) return (string)value;
            // The inner box shows one text whether or not it has focus, so DisplayFormat serves as
            // the edit format when EditFormat is empty; DevExpress uses DisplayFormat only while
            // the editor is not being edited.
            if (!Properties.EditFormat.IsEmpty) return Properties.EditFormat.GetDisplayText(value);
            if (!Properties.DisplayFormat.IsEmpty) return Properties.DisplayFormat.GetDisplayText(value);
            IFormattable formattable = value as IFormattable;
            if (formattable != null && Properties.Mask.MaskType == MaskType.Numeric && !string.IsNullOrEmpty(Properties.Mask.EditMask))
            {
                try
                {
                    return formattable.ToString(Properties.Mask.EditMask, Properties.Mask.Culture ?? CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                }
            }
            return ToText(value);
        }

        /// <summary>The value a typed text stands for.</summary>
        protected virtual object ParseEditText(string text)
        {
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(text);
            Properties.RaiseParseEditValue(e);
            if (e.Handled) return e.Value;
            if (Properties.Mask.MaskType == MaskType.Numeric)
            {
                decimal number;
                if (text.Length == 0) return null;
                if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number)) return number;
            }
            return text;
        }

        protected virtual void OnInnerTextChanged()
        {
            if (IsUpdatingInner) return;
            string text = InnerControl.Text;
            if (!Properties.Mask.IsMatch(text))
            {
                TextBoxBase box = InnerControl as TextBoxBase;
                int caret = box == null ? 0 : Math.Max(0, box.SelectionStart - 1);
                RefreshInnerText(_lastValidText);
                if (box != null) box.SelectionStart = Math.Min(caret, _lastValidText.Length);
                return;
            }
            _lastValidText = text;
            OnInnerEditValueChanged(ParseEditText(text));
        }

        private void RefreshInnerText(string text)
        {
            bool wasUpdating = IsUpdatingInner;
            SetInnerTextSilently(text);
        }

        private void SetInnerTextSilently(string text)
        {
            // Writing the text back goes through RefreshInnerControl's guard.
            _pendingText = text;
            RefreshInnerControl();
            _pendingText = null;
        }

        private string _pendingText;

        protected override void UpdateInnerControl()
        {
            if (InnerControl == null) return;
            string text = _pendingText ?? FormatEditText(EditValue);
            if (InnerControl.Text != text) InnerControl.Text = text;
            _lastValidText = text;
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            TextBox textBox = InnerControl as TextBox;
            if (textBox == null) return;
            RepositoryItemTextEdit properties = Properties;
            textBox.ReadOnly = properties.ReadOnly || IsTextReadOnly();
            // A MaxLength of 0 falls back to the TextBox default of 32767 characters, so text is
            // capped here, while in DevExpress 0 means no limit.
            textBox.MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            textBox.UseSystemPasswordChar = properties.UseSystemPasswordChar;
            textBox.PasswordChar = properties.PasswordChar;
            textBox.CharacterCasing = properties.CharacterCasing;
            if (properties.Appearance.TextOptions.HAlignment != HorzAlignment.Default)
                textBox.TextAlign = AppearanceApplier.ToHorizontalAlignment(properties.Appearance.TextOptions.HAlignment);
            // Every border style other than NoBorder, Simple and Flat included, becomes the sunken
            // 3D border, whereas DevExpress draws each style differently.
            textBox.BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                : System.Windows.Forms.BorderStyle.Fixed3D;
        }

        protected virtual bool IsTextReadOnly()
        {
            return false;
        }
    }

    public class ButtonEdit : TextEdit
    {
        private Panel _buttonPanel;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick { add { Properties.ButtonClick += value; } remove { Properties.ButtonClick -= value; } }
        public event ButtonPressedEventHandler ButtonPressed { add { Properties.ButtonPressed += value; } remove { Properties.ButtonPressed -= value; } }

        protected override bool IsTextReadOnly()
        {
            return Properties.TextEditStyle != TextEditStyles.Standard;
        }

        /// <summary>True for the buttons the stand-in draws itself (the inner control draws the rest).</summary>
        protected virtual bool ShowsButton(EditorButton button)
        {
            return button.Visible;
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (InnerControl != null)
                InnerControl.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
            RebuildButtons();
        }

        private void RebuildButtons()
        {
            List<EditorButton> buttons = new List<EditorButton>();
            foreach (EditorButton button in Properties.Buttons)
                if (ShowsButton(button)) buttons.Add(button);
            if (_buttonPanel != null)
            {
                Controls.Remove(_buttonPanel);
                _buttonPanel.Dispose();
                _buttonPanel = null;
            }
            if (buttons.Count == 0) return;
            bool hideText = Properties.TextEditStyle == TextEditStyles.HideTextEditor;
            _buttonPanel = new Panel();
            _buttonPanel.Dock = hideText ? DockStyle.Fill : DockStyle.Right;
            int width = 0;
            for (int i = buttons.Count - 1; i >= 0; i--)
            {
                EditorButton editorButton = buttons[i];
                Button button = new Button();
                button.Tag = editorButton;
                button.Enabled = editorButton.Enabled;
                button.Image = editorButton.Image;
                button.Text = editorButton.Image == null ? editorButton.GetGlyphText() : editorButton.Caption;
                button.TextImageRelation = TextImageRelation.ImageBeforeText;
                button.Font = new Font(Font.FontFamily, Math.Max(6f, Font.Size - 1f));
                button.Padding = Padding.Empty;
                button.Margin = Padding.Empty;
                button.TabStop = false;
                int buttonWidth = editorButton.Width > 0 ? editorButton.Width
                    : Math.Max(20, TextRenderer.MeasureText(button.Text, button.Font).Width + 8 + (editorButton.Image == null ? 0 : editorButton.Image.Width));
                button.Width = buttonWidth;
                button.Dock = hideText && buttons.Count == 1 ? DockStyle.Fill : DockStyle.Right;
                if (!string.IsNullOrEmpty(editorButton.ToolTip) || editorButton.SuperTip != null)
                {
                    ToolTip tip = new ToolTip();
                    tip.SetToolTip(button, !string.IsNullOrEmpty(editorButton.ToolTip) ? editorButton.ToolTip : editorButton.SuperTip.ToString());
                    button.Disposed += delegate { tip.Dispose(); };
                }
                button.MouseDown += OnButtonMouseDown;
                button.Click += OnButtonClick;
                _buttonPanel.Controls.Add(button);
                width += buttonWidth;
            }
            _buttonPanel.Width = width;
            Controls.Add(_buttonPanel);
            if (InnerControl != null) InnerControl.BringToFront();
        }

        private void OnButtonMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            EditorButton button = (EditorButton)((Control)sender).Tag;
            Properties.RaiseButtonPressed(new ButtonPressedEventArgs(button));
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            EditorButton button = (EditorButton)((Control)sender).Tag;
            if (Properties.ReadOnly && button.Kind != ButtonPredefines.Glyph && button.Kind != ButtonPredefines.Ellipsis) return;
            OnEditorButtonClick(button);
        }

        protected virtual void OnEditorButtonClick(EditorButton button)
        {
            Properties.RaiseButtonClick(new ButtonPressedEventArgs(button));
        }

        /// <summary>Acts as a click on a button of the editor.</summary>
        public void PerformClick(EditorButton button)
        {
            if (button == null) return;
            Properties.RaiseButtonPressed(new ButtonPressedEventArgs(button));
            OnEditorButtonClick(button);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            foreach (EditorButton button in Properties.Buttons)
            {
                if (button.Visible && button.Enabled && button.Shortcut != null && button.Shortcut.IsExist && button.Shortcut.Key == e.KeyData)
                {
                    PerformClick(button);
                    e.Handled = true;
                    return;
                }
            }
        }
    }

    public class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown _dropDown;
        private PopupCloseMode _closeMode;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupBase();
        }

        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

        public event ClosedEventHandler Closed { add { Properties.Closed += value; } remove { Properties.Closed -= value; } }
        public event CloseUpEventHandler CloseUp { add { Properties.CloseUp += value; } remove { Properties.CloseUp -= value; } }
        public event CancelEventHandler QueryPopUp { add { Properties.QueryPopUp += value; } remove { Properties.QueryPopUp -= value; } }
        public event EventHandler Popup { add { Properties.Popup += value; } remove { Properties.Popup -= value; } }

        public virtual bool IsPopupOpen { get { return _dropDown != null && _dropDown.Visible; } }

        /// <summary>The control the drop-down shows; null when this editor has none.</summary>
        protected virtual Control CreatePopupControl()
        {
            return null;
        }

        /// <summary>The value the drop-down offers when it closes.</summary>
        protected virtual object GetPopupEditValue()
        {
            return EditValue;
        }

        public virtual void ShowPopup()
        {
            if (IsPopupOpen || Properties.ReadOnly) return;
            CancelEventArgs query = new CancelEventArgs();
            Properties.RaiseQueryPopUp(query);
            if (query.Cancel) return;
            Control content = CreatePopupControl();
            if (content == null) return;
            Size size = Properties.PopupFormSize.IsEmpty ? new Size(Math.Max(Width, 150), Math.Max(content.Height, 120)) : Properties.PopupFormSize;
            content.Size = size;
            ToolStripControlHost host = new ToolStripControlHost(content);
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            host.Size = size;
            _dropDown = new ToolStripDropDown();
            _dropDown.AutoSize = false;
            _dropDown.Padding = Padding.Empty;
            _dropDown.Size = new Size(size.Width + 2, size.Height + 2);
            _dropDown.Items.Add(host);
            _closeMode = PopupCloseMode.Normal;
            ToolStripDropDown dropDown = _dropDown;
            _dropDown.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs e)
            {
                if (_dropDown != dropDown) return;
                _dropDown = null;
                OnPopupClosed(_closeMode);
                dropDown.Dispose();
            };
            _dropDown.Show(this, new Point(0, Height));
            Properties.RaisePopup(EventArgs.Empty);
        }

        public virtual void ClosePopup()
        {
            ClosePopup(PopupCloseMode.Normal);
        }

        public virtual void CancelPopup()
        {
            ClosePopup(PopupCloseMode.Cancel);
        }

        protected void ClosePopup(PopupCloseMode mode)
        {
            if (_dropDown == null) return;
            _closeMode = mode;
            _dropDown.Close();
        }

        protected virtual void OnPopupClosed(PopupCloseMode mode)
        {
            CloseUpEventArgs closeUp = new CloseUpEventArgs(GetPopupEditValue(), mode != PopupCloseMode.Cancel, mode);
            Properties.RaiseCloseUp(closeUp);
            if (closeUp.AcceptValue) OnInnerEditValueChanged(closeUp.Value);
            Properties.RaiseClosed(new ClosedEventArgs(mode));
        }

        protected override void OnEditorButtonClick(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown)
            {
                if (IsPopupOpen) ClosePopup();
                else ShowPopup();
            }
            base.OnEditorButtonClick(button);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
            {
                ShowPopup();
                e.Handled = true;
            }
        }
    }

    public class ComboBoxEdit : PopupBaseEdit
    {
        private ComboBox _comboBox;
        private int _lastIndex = -1;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        protected override Control CreateInnerControl()
        {
            _comboBox = new ComboBox();
            _comboBox.SelectedIndexChanged += OnComboSelectedIndexChanged;
            _comboBox.TextChanged += OnComboTextChanged;
            _comboBox.DropDown += delegate
            {
                // The user opened the list with the drop-down arrow (or its keys): that is pressing the combo button.
                if (!_showingPopup) RaiseDropDownButton();
                Properties.RaisePopup(EventArgs.Empty);
            };
            _comboBox.DropDownClosed += delegate
            {
                Properties.RaiseCloseUp(new CloseUpEventArgs(EditValue));
                Properties.RaiseClosed(new ClosedEventArgs(PopupCloseMode.Normal));
            };
            return _comboBox;
        }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public event EventHandler SelectedIndexChanged { add { Properties.SelectedIndexChanged += value; } remove { Properties.SelectedIndexChanged -= value; } }
        public event EventHandler SelectedValueChanged { add { Properties.SelectedValueChanged += value; } remove { Properties.SelectedValueChanged -= value; } }

        protected ComboBox ComboBox { get { return _comboBox; } }

        public override bool IsPopupOpen { get { return _comboBox.DroppedDown || base.IsPopupOpen; } }

        public int SelectedIndex
        {
            get { return FindItemIndex(EditValue); }
            set
            {
                if (value < 0 || value >= Properties.Items.Count) EditValue = null;
                else EditValue = GetItemValue(Properties.Items[value]);
            }
        }

        public object SelectedItem
        {
            get
            {
                int index = SelectedIndex;
                return index >= 0 ? Properties.Items[index] : null;
            }
            set
            {
                int index = Properties.Items.IndexOf(value);
                if (index >= 0) SelectedIndex = index;
                else EditValue = value;
            }
        }

        /// <summary>The edit value an item stands for.</summary>
        protected virtual object GetItemValue(object item)
        {
            return item;
        }

        protected virtual int FindItemIndex(object value)
        {
            if (value == null || value is DBNull) return -1;
            int index = Properties.Items.IndexOf(value);
            if (index >= 0) return index;
            string text = ToText(value);
            for (int i = 0; i < Properties.Items.Count; i++)
                if (ToText(GetItemValue(Properties.Items[i])) == text) return i;
            return -1;
        }

        protected override bool ShowsButton(EditorButton button)
        {
            return button.Visible && button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown;
        }

        public override void ShowPopup()
        {
            if (Properties.ReadOnly) return;
            CancelEventArgs query = new CancelEventArgs();
            Properties.RaiseQueryPopUp(query);
            if (query.Cancel) return;
            _showingPopup = true;
            try { _comboBox.DroppedDown = true; }
            finally { _showingPopup = false; }
        }

        private bool _showingPopup;

        private void RaiseDropDownButton()
        {
            foreach (EditorButton button in Properties.Buttons)
            {
                if (button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown) continue;
                Properties.RaiseButtonPressed(new ButtonPressedEventArgs(button));
                Properties.RaiseButtonClick(new ButtonPressedEventArgs(button));
                return;
            }
        }

        public override void ClosePopup()
        {
            _comboBox.DroppedDown = false;
        }

        /// <summary>
        /// This closes the list the same way ClosePopup does and raises CloseUp with the current
        /// value, unlike DevExpress, where cancelling closes without accepting the popup's value.
        /// </summary>
        public override void CancelPopup()
        {
            _comboBox.DroppedDown = false;
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (_comboBox == null) return;
            RepositoryItemComboBox properties = Properties;
            _comboBox.DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            // A read-only combo is disabled and greyed out here, whereas a read-only DevExpress
            // editor stays enabled and can still take focus.
            _comboBox.Enabled = !properties.ReadOnly;
            _comboBox.MaxDropDownItems = Math.Max(1, properties.DropDownRows);
            _comboBox.Sorted = false;
            _comboBox.BeginUpdate();
            _comboBox.Items.Clear();
            foreach (object item in properties.Items) _comboBox.Items.Add(item);
            _comboBox.EndUpdate();
        }

        protected override void UpdateInnerControl()
        {
            if (_comboBox == null) return;
            int index = FindItemIndex(EditValue);
            if (index >= _comboBox.Items.Count) index = -1;
            _comboBox.SelectedIndex = index;
            if (index < 0 && _comboBox.DropDownStyle == ComboBoxStyle.DropDown)
                _comboBox.Text = FormatEditText(EditValue);
            if (index != _lastIndex)
            {
                _lastIndex = index;
                _indexChangedPending = true;
            }
        }

        private bool _indexChangedPending;

        protected override void OnEditValueChanged()
        {
            int index = FindItemIndex(EditValue);
            if (index != _lastIndex || _indexChangedPending)
            {
                _lastIndex = index;
                _indexChangedPending = false;
                Properties.RaiseSelectedIndexChanged(EventArgs.Empty);
                Properties.RaiseSelectedValueChanged(EventArgs.Empty);
            }
            base.OnEditValueChanged();
        }

        private void OnComboSelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsUpdatingInner) return;
            int index = _comboBox.SelectedIndex;
            if (index < 0 || index >= Properties.Items.Count) return;
            OnInnerEditValueChanged(GetItemValue(Properties.Items[index]));
        }

        private void OnComboTextChanged(object sender, EventArgs e)
        {
            if (IsUpdatingInner || _comboBox.DropDownStyle != ComboBoxStyle.DropDown) return;
            if (_comboBox.SelectedIndex >= 0 && _comboBox.Text == _comboBox.GetItemText(_comboBox.SelectedItem)) return;
            OnInnerEditValueChanged(ParseEditText(_comboBox.Text));
        }

        protected override void OnInnerTextChanged()
        {
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (Properties.CycleOnDblClick && Properties.Items.Count > 0 && !Properties.ReadOnly)
                SelectedIndex = (SelectedIndex + 1) % Properties.Items.Count;
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemImageComboBox();
        }

        protected override Control CreateInnerControl()
        {
            Control control = base.CreateInnerControl();
            ComboBox combo = (ComboBox)control;
            combo.DrawMode = DrawMode.OwnerDrawFixed;
            combo.DrawItem += OnDrawItem;
            return control;
        }

        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }

        protected override object GetItemValue(object item)
        {
            ImageComboBoxItem imageItem = item as ImageComboBoxItem;
            return imageItem != null ? imageItem.Value : item;
        }

        protected override int FindItemIndex(object value)
        {
            ImageComboBoxItem item = Properties.Items.GetItem(value);
            return item != null ? Properties.Items.IndexOf(item) : base.FindItemIndex(value);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (ComboBox != null) ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Properties.Items.Count) return;
            ImageComboBoxItem item = Properties.Items[e.Index];
            int left = e.Bounds.Left + 2;
            Image image = ImageCollection.GetImageListImage(Properties.SmallImages, item.ImageIndex);
            if (image != null)
            {
                int size = Math.Min(16, e.Bounds.Height);
                e.Graphics.DrawImage(image, new Rectangle(left, e.Bounds.Top + (e.Bounds.Height - size) / 2, size, size));
                left += size + 3;
            }
            TextRenderer.DrawText(e.Graphics, item.Description, e.Font, new Rectangle(left, e.Bounds.Top, e.Bounds.Right - left, e.Bounds.Height),
                e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }
    }

    public class MRUEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMRUEdit();
        }

        public new RepositoryItemMRUEdit Properties { get { return (RepositoryItemMRUEdit)base.Properties; } }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            string text = Text;
            if (string.IsNullOrEmpty(text)) return;
            Properties.Items.Remove(text);
            Properties.Items.Insert(0, text);
            while (Properties.MaxItemCount > 0 && Properties.Items.Count > Properties.MaxItemCount)
                Properties.Items.RemoveAt(Properties.Items.Count - 1);
        }
    }

    public class MemoEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoEdit();
        }

        protected override Control CreateInnerControl()
        {
            TextBox textBox = (TextBox)base.CreateInnerControl();
            textBox.Multiline = true;
            textBox.AutoSize = false;
            textBox.AcceptsReturn = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            return textBox;
        }

        protected override Size DefaultSize { get { return new Size(100, 96); } }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        /// <summary>
        /// Only stored; it has no effect on the text box.
        /// </summary>
        public bool UseOptimizedRendering { get; set; }

        public string[] Lines
        {
            get { return ((TextBox)InnerControl).Lines; }
            set { EditValue = string.Join(Environment.NewLine, value); }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            TextBox textBox = InnerControl as TextBox;
            if (textBox == null) return;
            textBox.ScrollBars = Properties.ScrollBars;
            textBox.WordWrap = Properties.WordWrap;
            textBox.AcceptsReturn = Properties.AcceptsReturn;
            textBox.AcceptsTab = Properties.AcceptsTab;
        }
    }

    public class BaseSpinEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemBaseSpinEdit();
        }

        public new RepositoryItemBaseSpinEdit Properties { get { return (RepositoryItemBaseSpinEdit)base.Properties; } }

        public event EventHandler ValueChanged { add { Properties.EditValueChanged += value; } remove { Properties.EditValueChanged -= value; } }

        protected override bool ShowsButton(EditorButton button)
        {
            // The first button is the spin button, which the up-down control draws, whatever its kind.
            return button.Visible && button.Index != 0 && button.Kind != ButtonPredefines.SpinUp && button.Kind != ButtonPredefines.SpinDown
                && button.Kind != ButtonPredefines.SpinLeft && button.Kind != ButtonPredefines.SpinRight;
        }
    }

    public class SpinEdit : BaseSpinEdit
    {
        private NumericUpDown _upDown;

        public SpinEdit()
        {
            if (EditValue == null) SetEditValue(0m, true);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemSpinEdit();
        }

        protected override Control CreateInnerControl()
        {
            _upDown = new NumericUpDown();
            _upDown.Minimum = decimal.MinValue;
            _upDown.Maximum = decimal.MaxValue;
            _upDown.ValueChanged += delegate { if (!IsUpdatingInner) OnInnerEditValueChanged(_upDown.Value); };
            _upDown.TextChanged += delegate
            {
                if (IsUpdatingInner) return;
                decimal value;
                if (decimal.TryParse(_upDown.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out value)
                    && value >= _upDown.Minimum && value <= _upDown.Maximum)
                    OnInnerEditValueChanged(Properties.IsFloatValue ? value : Math.Round(value));
            };
            return _upDown;
        }

        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        public decimal Value
        {
            get
            {
                object value = EditValue;
                if (value == null || value is DBNull) return 0m;
                try
                {
                    return Convert.ToDecimal(value, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                    return 0m;
                }
            }
            set { EditValue = value; }
        }

        protected override string GetEditorText()
        {
            return _upDown == null ? string.Empty : _upDown.Text;
        }

        protected override void SetEditorText(string text)
        {
            decimal value;
            EditValue = decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out value) ? (object)value : null;
        }

        protected override void OnInnerTextChanged()
        {
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (_upDown == null) return;
            RepositoryItemSpinEdit properties = Properties;
            bool limited = properties.MinValue != properties.MaxValue;
            _upDown.Minimum = limited ? properties.MinValue : decimal.MinValue;
            _upDown.Maximum = limited ? properties.MaxValue : decimal.MaxValue;
            _upDown.Increment = properties.Increment;
            _upDown.ReadOnly = properties.ReadOnly;
            _upDown.InterceptArrowKeys = !properties.ReadOnly;
            _upDown.DecimalPlaces = DecimalPlaces(Value);
            if (properties.Appearance.TextOptions.HAlignment != HorzAlignment.Default)
                _upDown.TextAlign = AppearanceApplier.ToHorizontalAlignment(properties.Appearance.TextOptions.HAlignment);
        }

        private int DecimalPlaces(decimal value)
        {
            if (!Properties.IsFloatValue) return 0;
            int places = FormatDecimals(Properties.Mask.EditMask);
            if (places < 0) places = FormatDecimals(Properties.DisplayFormat.FormatString);
            int scale = (decimal.GetBits(value)[3] >> 16) & 0xFF;
            return Math.Min(10, Math.Max(Math.Max(places, 0), scale));
        }

        private static int FormatDecimals(string format)
        {
            if (string.IsNullOrEmpty(format)) return -1;
            int digits;
            if (format.Length > 1 && "nNfFpP".IndexOf(format[0]) >= 0 && int.TryParse(format.Substring(1), out digits)) return digits;
            int dot = format.IndexOf('.');
            if (dot >= 0)
            {
                int count = 0;
                for (int i = dot + 1; i < format.Length && (format[i] == '0' || format[i] == '#'); i++) count++;
                return count;
            }
            return -1;
        }

        protected override void UpdateInnerControl()
        {
            if (_upDown == null) return;
            decimal value = Value;
            if (!Properties.IsFloatValue) value = Math.Round(value);
            _upDown.DecimalPlaces = DecimalPlaces(value);
            _upDown.Value = Math.Max(_upDown.Minimum, Math.Min(_upDown.Maximum, value));
        }

        protected override void OnEditValueChanging(ChangingEventArgs e)
        {
            if (e.NewValue != null && !(e.NewValue is DBNull) && !(e.NewValue is decimal))
            {
                decimal number;
                if (decimal.TryParse(Convert.ToString(e.NewValue, CultureInfo.CurrentCulture), NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                    e.NewValue = number;
            }
            base.OnEditValueChanging(e);
        }
    }

    public class DateEdit : PopupBaseEdit
    {
        private DateTimePicker _picker;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemDateEdit();
        }

        protected override Control CreateInnerControl()
        {
            _picker = new DateTimePicker();
            _picker.Format = DateTimePickerFormat.Short;
            _picker.ValueChanged += delegate
            {
                if (IsUpdatingInner) return;
                _picker.Format = DateTimePickerFormat.Short;
                ApplyFormat();
                OnInnerEditValueChanged(_picker.Value);
            };
            return _picker;
        }

        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override bool ShowsButton(EditorButton button)
        {
            return button.Visible && button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown;
        }

        protected override string GetEditorText()
        {
            return EditValue is DateTime ? _picker.Text : string.Empty;
        }

        protected override void SetEditorText(string text)
        {
            DateTime value;
            EditValue = DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out value) ? (object)value : null;
        }

        protected override void OnInnerTextChanged()
        {
        }

        /// <summary>
        /// This only sends Alt+Down to the picker. It skips the ReadOnly check and the QueryPopUp
        /// event that the base ShowPopup applies, both of which DevExpress honours before opening.
        /// </summary>
        public override void ShowPopup()
        {
            _picker.Focus();
            SendKeys.Send("%{DOWN}");
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (_picker == null) return;
            // As in ComboBoxEdit, ReadOnly disables the picker rather than only blocking edits as
            // DevExpress does.
            _picker.Enabled = !Properties.ReadOnly;
            _picker.MinDate = Properties.MinValue < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : Properties.MinValue;
            _picker.MaxDate = Properties.MaxValue > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : Properties.MaxValue;
            ApplyFormat();
        }

        private void ApplyFormat()
        {
            string format = !Properties.EditFormat.IsEmpty ? Properties.EditFormat.FormatString : Properties.DisplayFormat.FormatString;
            if (!string.IsNullOrEmpty(format) && format.Length > 1)
            {
                _picker.Format = DateTimePickerFormat.Custom;
                _picker.CustomFormat = format;
            }
        }

        protected override void UpdateInnerControl()
        {
            if (_picker == null) return;
            object value = EditValue;
            if (value is DateTime)
            {
                ApplyFormat();
                if (_picker.Format == DateTimePickerFormat.Custom && _picker.CustomFormat == " ") _picker.Format = DateTimePickerFormat.Short;
                DateTime date = (DateTime)value;
                if (date < _picker.MinDate) date = _picker.MinDate;
                if (date > _picker.MaxDate) date = _picker.MaxDate;
                _picker.Value = date;
            }
            else
            {
                _picker.Format = DateTimePickerFormat.Custom;
                _picker.CustomFormat = " ";
            }
        }
    }

    public class HyperLinkEdit : ButtonEdit
    {
        private LinkLabel _link;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemHyperLinkEdit();
        }

        protected override Control CreateInnerControl()
        {
            // A LinkLabel takes no typing, so the value changes only through EditValue, whereas
            // the DevExpress editor keeps an editable text part.
            _link = new LinkLabel();
            _link.AutoSize = false;
            _link.TextAlign = ContentAlignment.MiddleLeft;
            _link.LinkClicked += delegate { ShowBrowser(EditValue); };
            return _link;
        }

        public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }

        public event OpenLinkEventHandler OpenLink { add { Properties.OpenLink += value; } remove { Properties.OpenLink -= value; } }

        /// <summary>Raises OpenLink, then opens the link unless a handler did.</summary>
        public void ShowBrowser(object linkValue)
        {
            Properties.RaiseOpenLink(linkValue);
        }

        protected override string GetEditorText()
        {
            return _link == null ? string.Empty : _link.Text;
        }

        protected override void OnInnerTextChanged()
        {
        }

        protected override void UpdateInnerControl()
        {
            if (_link == null) return;
            _link.Text = Properties.GetDisplayText(EditValue);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (_link != null) _link.LinkColor = Properties.LinkColor;
        }
    }
}
