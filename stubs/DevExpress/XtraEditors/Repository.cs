// Stands in for DevExpress.XtraEditors.Repository: the repository items that hold an editor's settings
// and events. An editor's Properties is one of these; a grid or bar creates an editor from one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private static readonly object EditValueChangedKey = new object();
        private static readonly object EditValueChangingKey = new object();
        private static readonly object ClickKey = new object();
        private static readonly object DoubleClickKey = new object();
        private static readonly object KeyDownKey = new object();
        private static readonly object KeyUpKey = new object();
        private static readonly object KeyPressKey = new object();
        private static readonly object MouseDownKey = new object();
        private static readonly object MouseUpKey = new object();
        private static readonly object MouseMoveKey = new object();
        private static readonly object EnterKey = new object();
        private static readonly object LeaveKey = new object();
        private static readonly object ValidatingKey = new object();
        private static readonly object CustomDisplayTextKey = new object();
        private static readonly object ParseEditValueKey = new object();
        private static readonly object FormatEditValueKey = new object();
        private static readonly object PropertiesChangedKey = new object();
        private static readonly object ModifiedKey = new object();

        private readonly AppearanceObject _appearance = new AppearanceObject();
        private readonly AppearanceObject _appearanceDisabled = new AppearanceObject();
        private readonly AppearanceObject _appearanceFocused = new AppearanceObject();
        private readonly AppearanceObject _appearanceReadOnly = new AppearanceObject();
        private readonly FormatInfo _displayFormat = new FormatInfo();
        private readonly FormatInfo _editFormat = new FormatInfo();
        private readonly UserLookAndFeel _lookAndFeel;
        private BaseEdit _ownerEdit;
        private int _lockUpdate;
        private bool _readOnly;
        private bool _autoHeight = true;
        private string _nullText = string.Empty;
        private BorderStyles _borderStyle;

        public RepositoryItem()
        {
            _lookAndFeel = new UserLookAndFeel(this);
            AllowFocused = true;
            _appearance.Changed += delegate { OnPropertiesChanged(); };
            _displayFormat.Changed += delegate { OnPropertiesChanged(); };
        }

        public BaseEdit OwnerEdit { get { return _ownerEdit; } }
        public bool IsLoading { get { return _lockUpdate > 0; } }
        public virtual string EditorTypeName { get { return "BaseEdit"; } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get { return _appearance; } }
        public AppearanceObject AppearanceDisabled { get { return _appearanceDisabled; } }
        public AppearanceObject AppearanceFocused { get { return _appearanceFocused; } }
        public AppearanceObject AppearanceReadOnly { get { return _appearanceReadOnly; } }
        public FormatInfo DisplayFormat { get { return _displayFormat; } }
        public FormatInfo EditFormat { get { return _editFormat; } }
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        /// <summary>
        /// Setting these auto-properties, like the other plain auto-properties of the item classes
        /// here, raises no PropertiesChanged in this stub, so neither the owner editor nor any
        /// editor made by CreateEditor hears of the new value; in DevExpress, changing a repository
        /// item's setting notifies its editors, and here only the setters that call
        /// OnPropertiesChanged do so.
        /// </summary>
        public bool AllowFocused { get; set; }
        public bool AllowMouseWheel { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public int EditValueChangedDelay { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }

        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnPropertiesChanged(); } }
        public bool AutoHeight { get { return _autoHeight; } set { _autoHeight = value; OnPropertiesChanged(); } }
        public BorderStyles BorderStyle { get { return _borderStyle; } set { _borderStyle = value; OnPropertiesChanged(); } }

        public virtual string NullText
        {
            get { return _nullText; }
            set { _nullText = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public event EventHandler EditValueChanged { add { Events.AddHandler(EditValueChangedKey, value); } remove { Events.RemoveHandler(EditValueChangedKey, value); } }
        public event ChangingEventHandler EditValueChanging { add { Events.AddHandler(EditValueChangingKey, value); } remove { Events.RemoveHandler(EditValueChangingKey, value); } }
        public event EventHandler Modified { add { Events.AddHandler(ModifiedKey, value); } remove { Events.RemoveHandler(ModifiedKey, value); } }
        public event EventHandler Click { add { Events.AddHandler(ClickKey, value); } remove { Events.RemoveHandler(ClickKey, value); } }
        public event EventHandler DoubleClick { add { Events.AddHandler(DoubleClickKey, value); } remove { Events.RemoveHandler(DoubleClickKey, value); } }
        public event KeyEventHandler KeyDown { add { Events.AddHandler(KeyDownKey, value); } remove { Events.RemoveHandler(KeyDownKey, value); } }
        public event KeyEventHandler KeyUp { add { Events.AddHandler(KeyUpKey, value); } remove { Events.RemoveHandler(KeyUpKey, value); } }
        public event KeyPressEventHandler KeyPress { add { Events.AddHandler(KeyPressKey, value); } remove { Events.RemoveHandler(KeyPressKey, value); } }
        public event MouseEventHandler MouseDown { add { Events.AddHandler(MouseDownKey, value); } remove { Events.RemoveHandler(MouseDownKey, value); } }
        public event MouseEventHandler MouseUp { add { Events.AddHandler(MouseUpKey, value); } remove { Events.RemoveHandler(MouseUpKey, value); } }
        public event MouseEventHandler MouseMove { add { Events.AddHandler(MouseMoveKey, value); } remove { Events.RemoveHandler(MouseMoveKey, value); } }
        public event EventHandler Enter { add { Events.AddHandler(EnterKey, value); } remove { Events.RemoveHandler(EnterKey, value); } }
        public event EventHandler Leave { add { Events.AddHandler(LeaveKey, value); } remove { Events.RemoveHandler(LeaveKey, value); } }
        public event CancelEventHandler Validating { add { Events.AddHandler(ValidatingKey, value); } remove { Events.RemoveHandler(ValidatingKey, value); } }
        public event CustomDisplayTextEventHandler CustomDisplayText { add { Events.AddHandler(CustomDisplayTextKey, value); } remove { Events.RemoveHandler(CustomDisplayTextKey, value); } }
        public event ConvertEditValueEventHandler ParseEditValue { add { Events.AddHandler(ParseEditValueKey, value); } remove { Events.RemoveHandler(ParseEditValueKey, value); } }
        public event ConvertEditValueEventHandler FormatEditValue { add { Events.AddHandler(FormatEditValueKey, value); } remove { Events.RemoveHandler(FormatEditValueKey, value); } }
        public event EventHandler PropertiesChanged { add { Events.AddHandler(PropertiesChangedKey, value); } remove { Events.RemoveHandler(PropertiesChangedKey, value); } }

        internal void SetOwnerEdit(BaseEdit edit)
        {
            _ownerEdit = edit;
        }

        /// <summary>The object an event of this item names as its sender: the editor, or the item itself.</summary>
        protected object EventSender { get { return (object)_ownerEdit ?? this; } }

        protected void RaiseEvent(object key, EventArgs e)
        {
            Delegate handler = Events[key];
            if (handler == null) return;
            try
            {
                handler.DynamicInvoke(EventSender, e);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        protected internal virtual void RaiseEditValueChanged(EventArgs e) { RaiseEvent(EditValueChangedKey, e); }
        protected internal virtual void RaiseEditValueChanging(ChangingEventArgs e) { RaiseEvent(EditValueChangingKey, e); }
        protected internal virtual void RaiseModified(EventArgs e) { RaiseEvent(ModifiedKey, e); }
        protected internal virtual void RaiseClick(EventArgs e) { RaiseEvent(ClickKey, e); }
        protected internal virtual void RaiseDoubleClick(EventArgs e) { RaiseEvent(DoubleClickKey, e); }
        protected internal virtual void RaiseKeyDown(KeyEventArgs e) { RaiseEvent(KeyDownKey, e); }
        protected internal virtual void RaiseKeyUp(KeyEventArgs e) { RaiseEvent(KeyUpKey, e); }
        protected internal virtual void RaiseKeyPress(KeyPressEventArgs e) { RaiseEvent(KeyPressKey, e); }
        protected internal virtual void RaiseMouseDown(MouseEventArgs e) { RaiseEvent(MouseDownKey, e); }
        protected internal virtual void RaiseMouseUp(MouseEventArgs e) { RaiseEvent(MouseUpKey, e); }
        protected internal virtual void RaiseMouseMove(MouseEventArgs e) { RaiseEvent(MouseMoveKey, e); }
        protected internal virtual void RaiseEnter(EventArgs e) { RaiseEvent(EnterKey, e); }
        protected internal virtual void RaiseLeave(EventArgs e) { RaiseEvent(LeaveKey, e); }
        protected internal virtual void RaiseValidating(CancelEventArgs e) { RaiseEvent(ValidatingKey, e); }
        protected internal virtual void RaiseCustomDisplayText(CustomDisplayTextEventArgs e) { RaiseEvent(CustomDisplayTextKey, e); }
        protected internal virtual void RaiseParseEditValue(ConvertEditValueEventArgs e) { RaiseEvent(ParseEditValueKey, e); }
        protected internal virtual void RaiseFormatEditValue(ConvertEditValueEventArgs e) { RaiseEvent(FormatEditValueKey, e); }

        public virtual void BeginInit()
        {
            _lockUpdate++;
        }

        public virtual void EndInit()
        {
            if (_lockUpdate > 0 && --_lockUpdate == 0) OnPropertiesChanged();
        }

        public void BeginUpdate()
        {
            BeginInit();
        }

        public void EndUpdate()
        {
            EndInit();
        }

        public void CancelUpdate()
        {
            if (_lockUpdate > 0) _lockUpdate--;
        }

        protected internal virtual void OnPropertiesChanged()
        {
            if (_lockUpdate > 0) return;
            if (_ownerEdit != null) _ownerEdit.OnPropertiesChanged();
            RaiseEvent(PropertiesChangedKey, EventArgs.Empty);
        }

        /// <summary>
        /// Makes a new editor of this item's kind with a copy of its settings and handlers. The editor
        /// follows later changes of the item's settings (items, data source ...) while it lives.
        /// </summary>
        public virtual BaseEdit CreateEditor()
        {
            BaseEdit editor = CreateEditorInstance();
            editor.Properties.Assign(this);
            EventHandler follow = delegate
            {
                if (!editor.IsDisposed) editor.Properties.AssignSettings(this);
            };
            PropertiesChanged += follow;
            editor.Disposed += delegate { PropertiesChanged -= follow; };
            return editor;
        }

        private bool _settingsOnly;

        /// <summary>Copies the settings of another item, not its handlers.</summary>
        internal void AssignSettings(RepositoryItem item)
        {
            _settingsOnly = true;
            try
            {
                Assign(item);
            }
            finally
            {
                _settingsOnly = false;
            }
        }

        protected virtual BaseEdit CreateEditorInstance()
        {
            return new TextEdit();
        }

        /// <summary>
        /// This stub's Assign, and each override below it, copies only the settings it names.
        /// Others, such as AllowMouseWheel, EditValueChangedDelay, the accessible texts,
        /// AllowHtmlDraw or a combo box's AutoComplete, keep the target's own values, whereas
        /// DevExpress's Assign copies the source item's settings in full.
        /// </summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null || item == this) return;
            BeginUpdate();
            try
            {
                Name = item.Name;
                Tag = item.Tag;
                _readOnly = item._readOnly;
                _autoHeight = item._autoHeight;
                _nullText = item._nullText;
                _borderStyle = item._borderStyle;
                AllowFocused = item.AllowFocused;
                EditValueChangedFiringMode = item.EditValueChangedFiringMode;
                _appearance.Assign(item._appearance);
                _appearanceDisabled.Assign(item._appearanceDisabled);
                _appearanceFocused.Assign(item._appearanceFocused);
                _appearanceReadOnly.Assign(item._appearanceReadOnly);
                _displayFormat.Assign(item._displayFormat);
                _editFormat.Assign(item._editFormat);
                _lookAndFeel.Assign(item._lookAndFeel);
                if (!_settingsOnly)
                {
                    // The editor gets the item's handlers, but not those that follow the item's own changes.
                    Delegate propertiesChanged = Events[PropertiesChangedKey];
                    Events.AddHandlers(item.Events);
                    Events[PropertiesChangedKey] = propertiesChanged;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>The text a cell or an unfocused editor shows for a value.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            return GetDisplayText(_displayFormat, editValue);
        }

        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = editValue == null || editValue is DBNull ? _nullText : FormatValue(format ?? _displayFormat, editValue);
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, text);
            RaiseCustomDisplayText(e);
            return e.DisplayText;
        }

        protected virtual string FormatValue(FormatInfo format, object editValue)
        {
            return format.GetDisplayText(editValue);
        }

        public virtual bool IsNullValue(object editValue)
        {
            return editValue == null || editValue is DBNull;
        }

        public virtual void ResetEvents()
        {
            Events.Dispose();
        }

        internal bool HasHandler(object key)
        {
            return Events[key] != null;
        }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItemCollection()
        {
        }

        public RepositoryItemCollection(object owner)
        {
            Owner = owner;
        }

        public object Owner { get; private set; }

        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }

        public RepositoryItem this[string name]
        {
            get
            {
                foreach (RepositoryItem item in List)
                    if (item.Name == name) return item;
                return null;
            }
        }

        public int Add(RepositoryItem item)
        {
            int index = List.IndexOf(item);
            return index >= 0 ? index : List.Add(item);
        }

        public RepositoryItem Add(string editorTypeName)
        {
            RepositoryItem item = EditorRegistry.CreateRepositoryItem(editorTypeName);
            Add(item);
            return item;
        }

        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items) Add(item);
        }

        public void Remove(RepositoryItem item)
        {
            List.Remove(item);
        }

        public bool Contains(RepositoryItem item)
        {
            return List.Contains(item);
        }

        public int IndexOf(RepositoryItem item)
        {
            return List.IndexOf(item);
        }
    }

    /// <summary>Creates a repository item from the editor type name (the way a repository's Add(string) does).</summary>
    internal static class EditorRegistry
    {
        public static RepositoryItem CreateRepositoryItem(string editorTypeName)
        {
            Type type = Type.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + editorTypeName.Replace("Edit", string.Empty) + "Edit")
                ?? Type.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + editorTypeName);
            if (type == null) return new RepositoryItemTextEdit();
            return (RepositoryItem)Activator.CreateInstance(type);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly MaskProperties _mask = new MaskProperties();
        private int _maxLength;
        private char _passwordChar;
        private bool _useSystemPasswordChar;
        private CharacterCasing _characterCasing;

        public override string EditorTypeName { get { return "TextEdit"; } }
        public MaskProperties Mask { get { return _mask; } }
        public int MaxLength { get { return _maxLength; } set { _maxLength = value; OnPropertiesChanged(); } }
        public char PasswordChar { get { return _passwordChar; } set { _passwordChar = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get { return _useSystemPasswordChar; } set { _useSystemPasswordChar = value; OnPropertiesChanged(); } }
        public CharacterCasing CharacterCasing { get { return _characterCasing; } set { _characterCasing = value; OnPropertiesChanged(); } }
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ValidateOnEnterKey { get; set; }
        public bool HideSelection { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public bool ShowNullValuePromptWhenFocused { get; set; }
        public bool AutoSize { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new TextEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemTextEdit source = item as RepositoryItemTextEdit;
            if (source == null) return;
            _mask.Assign(source._mask);
            _maxLength = source._maxLength;
            _passwordChar = source._passwordChar;
            _useSystemPasswordChar = source._useSystemPasswordChar;
            _characterCasing = source._characterCasing;
            NullValuePrompt = source.NullValuePrompt;
            ValidateOnEnterKey = source.ValidateOnEnterKey;
            AllowNullInput = source.AllowNullInput;
            OnPropertiesChanged();
        }

        protected override string FormatValue(FormatInfo format, object editValue)
        {
            string text = base.FormatValue(format, editValue);
            if (_useSystemPasswordChar) return new string('*', text.Length);
            if (_passwordChar != '\0') return new string(_passwordChar, text.Length);
            return text;
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private static readonly object ButtonClickKey = new object();
        private static readonly object ButtonPressedKey = new object();
        private readonly EditorButtonCollection _buttons = new EditorButtonCollection();
        private EditorButton _defaultButton;
        private TextEditStyles _textEditStyle;

        public RepositoryItemButtonEdit()
        {
            _defaultButton = CreateDefaultButtonInstance();
            if (_defaultButton != null) _buttons.Add(_defaultButton);
            _buttons.CollectionChanged += OnButtonsChanged;
        }

        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public EditorButtonCollection Buttons { get { return _buttons; } }
        public TextEditStyles TextEditStyle { get { return _textEditStyle; } set { _textEditStyle = value; OnPropertiesChanged(); } }
        public ButtonsStyle ButtonsStyle { get; set; }

        public event ButtonPressedEventHandler ButtonClick { add { Events.AddHandler(ButtonClickKey, value); } remove { Events.RemoveHandler(ButtonClickKey, value); } }
        public event ButtonPressedEventHandler ButtonPressed { add { Events.AddHandler(ButtonPressedKey, value); } remove { Events.RemoveHandler(ButtonPressedKey, value); } }

        protected virtual EditorButton CreateDefaultButtonInstance()
        {
            return new EditorButton(ButtonPredefines.Ellipsis);
        }

        /// <summary>Adds the button an editor of this kind has by default.</summary>
        public void CreateDefaultButton()
        {
            _buttons.Add(CreateDefaultButtonInstance() ?? new EditorButton());
        }

        private bool _replacingDefault;

        private void OnButtonsChanged(object sender, CollectionChangeEventArgs e)
        {
            // Buttons that the designer or the caller adds replace the one the item started with.
            if (e.Action == CollectionChangeAction.Add && _defaultButton != null && e.Element != _defaultButton && !_replacingDefault)
            {
                EditorButton defaultButton = _defaultButton;
                _defaultButton = null;
                _replacingDefault = true;
                _buttons.Remove(defaultButton);
                _replacingDefault = false;
            }
            else if (e.Action != CollectionChangeAction.Add && e.Element == null)
            {
                _defaultButton = null;
            }
            OnPropertiesChanged();
        }

        protected internal virtual void RaiseButtonClick(ButtonPressedEventArgs e) { RaiseEvent(ButtonClickKey, e); }
        protected internal virtual void RaiseButtonPressed(ButtonPressedEventArgs e) { RaiseEvent(ButtonPressedKey, e); }

        protected override BaseEdit CreateEditorInstance()
        {
            return new ButtonEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemButtonEdit source = item as RepositoryItemButtonEdit;
            if (source == null) return;
            _buttons.CollectionChanged -= OnButtonsChanged;
            _buttons.Assign(source._buttons);
            _defaultButton = null;
            _buttons.CollectionChanged += OnButtonsChanged;
            _textEditStyle = source._textEditStyle;
            OnPropertiesChanged();
        }
    }

    public enum ButtonsStyle { Default, Flat, HotFlat, UltraFlat, Simple, Style3D, Office2003 }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        private static readonly object ClosedKey = new object();
        private static readonly object CloseUpEventKey = new object();
        private static readonly object QueryPopUpKey = new object();
        private static readonly object PopupKey = new object();

        public RepositoryItemPopupBase()
        {
            ShowDropDown = ShowDropDown.SingleClick;
            PopupSizeable = true;
        }

        public override string EditorTypeName { get { return "PopupBaseEdit"; } }
        public bool PopupSizeable { get; set; }
        public bool ShowPopupCloseButton { get; set; }
        public bool ShowPopupShadow { get; set; }
        public Size PopupFormSize { get; set; }
        public Size PopupFormMinSize { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
        public bool ImmediatePopup { get; set; }
        public KeyShortcut CloseUpKey { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();

        public event ClosedEventHandler Closed { add { Events.AddHandler(ClosedKey, value); } remove { Events.RemoveHandler(ClosedKey, value); } }
        public event CloseUpEventHandler CloseUp { add { Events.AddHandler(CloseUpEventKey, value); } remove { Events.RemoveHandler(CloseUpEventKey, value); } }
        public event CancelEventHandler QueryPopUp { add { Events.AddHandler(QueryPopUpKey, value); } remove { Events.RemoveHandler(QueryPopUpKey, value); } }
        public event EventHandler Popup { add { Events.AddHandler(PopupKey, value); } remove { Events.RemoveHandler(PopupKey, value); } }

        protected override EditorButton CreateDefaultButtonInstance()
        {
            return new EditorButton(ButtonPredefines.Combo);
        }

        protected internal virtual void RaiseClosed(ClosedEventArgs e) { RaiseEvent(ClosedKey, e); }
        protected internal virtual void RaiseCloseUp(CloseUpEventArgs e) { RaiseEvent(CloseUpEventKey, e); }
        protected internal virtual void RaiseQueryPopUp(CancelEventArgs e) { RaiseEvent(QueryPopUpKey, e); }
        protected internal virtual void RaisePopup(EventArgs e) { RaiseEvent(PopupKey, e); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemPopupBase source = item as RepositoryItemPopupBase;
            if (source == null) return;
            PopupSizeable = source.PopupSizeable;
            PopupFormSize = source.PopupFormSize;
            ShowDropDown = source.ShowDropDown;
            ImmediatePopup = source.ImmediatePopup;
        }
    }

    public enum PopupBorderStyles { Default, NoBorder, Simple, Flat, Style3D }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private static readonly object SelectedIndexChangedKey = new object();
        private static readonly object SelectedValueChangedKey = new object();
        private readonly ComboBoxItemCollection _items;

        public RepositoryItemComboBox()
        {
            _items = CreateItemCollection();
            _items.CollectionChanged += delegate { OnPropertiesChanged(); };
            DropDownRows = 7;
            AutoComplete = true;
        }

        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public ComboBoxItemCollection Items { get { return _items; } }
        public int DropDownRows { get; set; }
        public bool Sorted { get; set; }
        public bool CycleOnDblClick { get; set; }
        public bool AutoComplete { get; set; }
        public bool CaseSensitiveSearch { get; set; }
        public bool UseCtrlScroll { get; set; }
        public int DropDownItemHeight { get; set; }
        public bool HighlightedItemStyle { get; set; }

        public event EventHandler SelectedIndexChanged { add { Events.AddHandler(SelectedIndexChangedKey, value); } remove { Events.RemoveHandler(SelectedIndexChangedKey, value); } }
        public event EventHandler SelectedValueChanged { add { Events.AddHandler(SelectedValueChangedKey, value); } remove { Events.RemoveHandler(SelectedValueChangedKey, value); } }

        protected virtual ComboBoxItemCollection CreateItemCollection()
        {
            return new ComboBoxItemCollection();
        }

        protected internal virtual void RaiseSelectedIndexChanged(EventArgs e) { RaiseEvent(SelectedIndexChangedKey, e); }
        protected internal virtual void RaiseSelectedValueChanged(EventArgs e) { RaiseEvent(SelectedValueChangedKey, e); }

        protected override BaseEdit CreateEditorInstance()
        {
            return new ComboBoxEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemComboBox source = item as RepositoryItemComboBox;
            if (source == null) return;
            _items.Assign(source._items);
            DropDownRows = source.DropDownRows;
            Sorted = source.Sorted;
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
        public new ImageComboBoxItemCollection Items { get { return (ImageComboBoxItemCollection)base.Items; } }
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }

        protected override ComboBoxItemCollection CreateItemCollection()
        {
            return new ImageComboBoxItemCollection();
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new ImageComboBoxEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemImageComboBox source = item as RepositoryItemImageComboBox;
            if (source == null) return;
            SmallImages = source.SmallImages;
            LargeImages = source.LargeImages;
            GlyphAlignment = source.GlyphAlignment;
        }

        protected override string FormatValue(FormatInfo format, object editValue)
        {
            ImageComboBoxItem item = Items.GetItem(editValue);
            return item != null ? item.Description : base.FormatValue(format, editValue);
        }
    }

    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        public override string EditorTypeName { get { return "MRUEdit"; } }
        public int MaxItemCount { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private static readonly object CheckedChangedKey = new object();
        private static readonly object CheckStateChangedKey = new object();
        private string _caption = "Check";
        private object _valueChecked = true;
        private object _valueUnchecked = false;
        private object _valueGrayed;
        private bool _allowGrayed;

        public override string EditorTypeName { get { return "CheckEdit"; } }
        public string Caption { get { return _caption; } set { _caption = value; OnPropertiesChanged(); } }
        public object ValueChecked { get { return _valueChecked; } set { _valueChecked = value; OnPropertiesChanged(); } }
        public object ValueUnchecked { get { return _valueUnchecked; } set { _valueUnchecked = value; OnPropertiesChanged(); } }
        public object ValueGrayed { get { return _valueGrayed; } set { _valueGrayed = value; OnPropertiesChanged(); } }
        public bool AllowGrayed { get { return _allowGrayed; } set { _allowGrayed = value; OnPropertiesChanged(); } }
        public CheckStyles CheckStyle { get; set; }
        public StyleIndeterminate NullStyle { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public HorzAlignment GlyphVAlignment { get; set; }
        public Image PictureChecked { get; set; }
        public Image PictureUnchecked { get; set; }
        public Image PictureGrayed { get; set; }
        public int RadioGroupIndex { get; set; }
        public bool FullFocusRect { get; set; }
        public bool AutoWidth { get; set; }
        public string DisplayValueChecked { get; set; }
        public string DisplayValueUnchecked { get; set; }
        public string DisplayValueGrayed { get; set; }

        public event EventHandler CheckedChanged { add { Events.AddHandler(CheckedChangedKey, value); } remove { Events.RemoveHandler(CheckedChangedKey, value); } }
        public event EventHandler CheckStateChanged { add { Events.AddHandler(CheckStateChangedKey, value); } remove { Events.RemoveHandler(CheckStateChangedKey, value); } }

        protected internal virtual void RaiseCheckedChanged(EventArgs e) { RaiseEvent(CheckedChangedKey, e); }
        protected internal virtual void RaiseCheckStateChanged(EventArgs e) { RaiseEvent(CheckStateChangedKey, e); }

        /// <summary>The check state a value stands for.</summary>
        public CheckState GetStateByValue(object value)
        {
            if (ValueEquals(value, _valueChecked)) return CheckState.Checked;
            if (ValueEquals(value, _valueUnchecked)) return CheckState.Unchecked;
            if (value is bool) return (bool)value ? CheckState.Checked : CheckState.Unchecked;
            return _allowGrayed || NullStyle == StyleIndeterminate.Grayed && value != null && !(value is DBNull)
                ? CheckState.Indeterminate : CheckState.Unchecked;
        }

        public object GetValueByState(CheckState state)
        {
            return state == CheckState.Checked ? _valueChecked : state == CheckState.Unchecked ? _valueUnchecked : _valueGrayed;
        }

        private static bool ValueEquals(object value, object expected)
        {
            if (Equals(value, expected)) return true;
            if (value == null || expected == null || value is DBNull) return false;
            return string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), Convert.ToString(expected, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new CheckEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemCheckEdit source = item as RepositoryItemCheckEdit;
            if (source == null) return;
            _caption = source._caption;
            _valueChecked = source._valueChecked;
            _valueUnchecked = source._valueUnchecked;
            _valueGrayed = source._valueGrayed;
            _allowGrayed = source._allowGrayed;
            CheckStyle = source.CheckStyle;
            NullStyle = source.NullStyle;
            DisplayValueChecked = source.DisplayValueChecked;
            DisplayValueUnchecked = source.DisplayValueUnchecked;
            DisplayValueGrayed = source.DisplayValueGrayed;
            GlyphAlignment = source.GlyphAlignment;
            OnPropertiesChanged();
        }

        protected override string FormatValue(FormatInfo format, object editValue)
        {
            CheckState state = GetStateByValue(editValue);
            if (state == CheckState.Checked) return DisplayValueChecked ?? "Checked";
            if (state == CheckState.Unchecked) return DisplayValueUnchecked ?? "Unchecked";
            return DisplayValueGrayed ?? "Indeterminate";
        }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = FormatValue(format ?? DisplayFormat, editValue);
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, text);
            RaiseCustomDisplayText(e);
            return e.DisplayText;
        }
    }

    public class RadioGroupItemCollection : CollectionBase
    {
        public event CollectionChangeEventHandler CollectionChanged;

        public RadioGroupItem this[int index] { get { return (RadioGroupItem)List[index]; } }

        public int Add(RadioGroupItem item)
        {
            return List.Add(item);
        }

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items) List.Add(item);
        }

        public int IndexOf(RadioGroupItem item)
        {
            return List.IndexOf(item);
        }

        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < List.Count; i++)
                if (Equals(this[i].Value, value)) return i;
            return -1;
        }

        public void Assign(RadioGroupItemCollection source)
        {
            Clear();
            foreach (RadioGroupItem item in source) Add(new RadioGroupItem(item.Value, item.Description, item.Enabled));
        }

        protected override void OnInsertComplete(int index, object value) { OnChanged(); }
        protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
        protected override void OnClearComplete() { OnChanged(); }

        private void OnChanged()
        {
            if (CollectionChanged != null) CollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private static readonly object SelectedIndexChangedKey = new object();
        private readonly RadioGroupItemCollection _items = new RadioGroupItemCollection();
        private int _columns;

        public RepositoryItemRadioGroup()
        {
            _items.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        public override string EditorTypeName { get { return "RadioGroup"; } }
        public RadioGroupItemCollection Items { get { return _items; } }
        public int Columns { get { return _columns; } set { _columns = value; OnPropertiesChanged(); } }
        public bool EnableFocusRect { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public RadioGroupItemsLayout ItemsLayout { get; set; }

        public event EventHandler SelectedIndexChanged { add { Events.AddHandler(SelectedIndexChangedKey, value); } remove { Events.RemoveHandler(SelectedIndexChangedKey, value); } }

        protected internal virtual void RaiseSelectedIndexChanged(EventArgs e) { RaiseEvent(SelectedIndexChangedKey, e); }

        protected override BaseEdit CreateEditorInstance()
        {
            return new RadioGroup();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemRadioGroup source = item as RepositoryItemRadioGroup;
            if (source == null) return;
            _items.Assign(source._items);
            _columns = source._columns;
        }

        protected override string FormatValue(FormatInfo format, object editValue)
        {
            int index = _items.GetItemIndexByValue(editValue);
            return index >= 0 ? _items[index].Description : base.FormatValue(format, editValue);
        }
    }

    public enum RadioGroupItemsLayout { Default, Column, Flow }

    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
    {
        protected override EditorButton CreateDefaultButtonInstance()
        {
            return new EditorButton(ButtonPredefines.SpinUp);
        }

        public SpinStyles SpinStyle { get; set; }
    }

    public enum SpinStyles { Vertical, Horizontal }

    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        private decimal _minValue;
        private decimal _maxValue;
        private decimal _increment = 1m;
        private bool _isFloatValue = true;

        public override string EditorTypeName { get { return "SpinEdit"; } }
        public decimal MinValue { get { return _minValue; } set { _minValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get { return _maxValue; } set { _maxValue = value; OnPropertiesChanged(); } }
        public decimal Increment { get { return _increment; } set { _increment = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get { return _isFloatValue; } set { _isFloatValue = value; OnPropertiesChanged(); } }
        public bool AllowNullInputValue { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new SpinEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemSpinEdit source = item as RepositoryItemSpinEdit;
            if (source == null) return;
            _minValue = source._minValue;
            _maxValue = source._maxValue;
            _increment = source._increment;
            _isFloatValue = source._isFloatValue;
            OnPropertiesChanged();
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars _scrollBars = ScrollBars.Vertical;
        private bool _wordWrap = true;

        public override string EditorTypeName { get { return "MemoEdit"; } }
        public ScrollBars ScrollBars { get { return _scrollBars; } set { _scrollBars = value; OnPropertiesChanged(); } }
        public bool WordWrap { get { return _wordWrap; } set { _wordWrap = value; OnPropertiesChanged(); } }
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
        public int LinesCount { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new MemoEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemMemoEdit source = item as RepositoryItemMemoEdit;
            if (source == null) return;
            _scrollBars = source._scrollBars;
            _wordWrap = source._wordWrap;
            AcceptsReturn = source.AcceptsReturn;
            AcceptsTab = source.AcceptsTab;
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit()
        {
            MinValue = DateTime.MinValue;
            MaxValue = DateTime.MaxValue;
        }

        public override string EditorTypeName { get { return "DateEdit"; } }
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public bool VistaEditTime { get; set; }
        public DefaultBoolean CalendarTimeEditing { get; set; }
        public bool ShowToday { get; set; }
        public bool ShowClear { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new DateEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemDateEdit source = item as RepositoryItemDateEdit;
            if (source == null) return;
            MinValue = source.MinValue;
            MaxValue = source.MaxValue;
        }

        protected override string FormatValue(FormatInfo format, object editValue)
        {
            if (editValue is DateTime && format.IsEmpty) return ((DateTime)editValue).ToShortDateString();
            return base.FormatValue(format, editValue);
        }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int _minimum;
        private int _maximum = 10;
        private int _tickFrequency = 1;
        private int _smallChange = 1;
        private int _largeChange = 5;

        public override string EditorTypeName { get { return "TrackBarControl"; } }
        public int Minimum { get { return _minimum; } set { _minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get { return _maximum; } set { _maximum = value; OnPropertiesChanged(); } }
        public int TickFrequency { get { return _tickFrequency; } set { _tickFrequency = value; OnPropertiesChanged(); } }
        public int SmallChange { get { return _smallChange; } set { _smallChange = value; OnPropertiesChanged(); } }
        public int LargeChange { get { return _largeChange; } set { _largeChange = value; OnPropertiesChanged(); } }
        public TickStyle TickStyle { get; set; } = TickStyle.BottomRight;
        public Orientation Orientation { get; set; }
        public bool ShowValueToolTip { get; set; }
        public bool AutoSize { get; set; }
        public bool ShowLabels { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new TrackBarControl();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemTrackBar source = item as RepositoryItemTrackBar;
            if (source == null) return;
            _minimum = source._minimum;
            _maximum = source._maximum;
            _tickFrequency = source._tickFrequency;
            _smallChange = source._smallChange;
            _largeChange = source._largeChange;
        }
    }

    public class RepositoryItemBaseProgressBar : RepositoryItem
    {
        private bool _showTitle;

        public bool ShowTitle { get { return _showTitle; } set { _showTitle = value; OnPropertiesChanged(); } }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public ProgressKind ProgressKind { get; set; }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public bool FlowAnimationEnabled { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemBaseProgressBar source = item as RepositoryItemBaseProgressBar;
            if (source == null) return;
            _showTitle = source._showTitle;
            ProgressViewStyle = source.ProgressViewStyle;
            ProgressKind = source.ProgressKind;
            StartColor = source.StartColor;
            EndColor = source.EndColor;
        }
    }

    public class RepositoryItemProgressBar : RepositoryItemBaseProgressBar
    {
        private int _minimum;
        private int _maximum = 100;
        private int _step = 10;
        private bool _percentView = true;

        public override string EditorTypeName { get { return "ProgressBarControl"; } }
        public int Minimum { get { return _minimum; } set { _minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get { return _maximum; } set { _maximum = value; OnPropertiesChanged(); } }
        public int Step { get { return _step; } set { _step = value; OnPropertiesChanged(); } }
        public bool PercentView { get { return _percentView; } set { _percentView = value; OnPropertiesChanged(); } }

        protected override BaseEdit CreateEditorInstance()
        {
            return new ProgressBarControl();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemProgressBar source = item as RepositoryItemProgressBar;
            if (source == null) return;
            _minimum = source._minimum;
            _maximum = source._maximum;
            _step = source._step;
            _percentView = source._percentView;
        }

        /// <summary>A position clamped into the bar's range.</summary>
        public int CheckPosition(int position)
        {
            return Math.Max(_minimum, Math.Min(_maximum, position));
        }

        protected override string FormatValue(FormatInfo format, object editValue)
        {
            if (!_percentView) return base.FormatValue(format, editValue);
            decimal value;
            if (!decimal.TryParse(Convert.ToString(editValue, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out value)) return string.Empty;
            int range = _maximum - _minimum;
            if (range <= 0) return "0%";
            return Math.Round((value - _minimum) * 100m / range) + "%";
        }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItemBaseProgressBar
    {
        private int _marqueeAnimationSpeed = 100;
        private bool _stopped;

        public override string EditorTypeName { get { return "MarqueeProgressBarControl"; } }
        public int MarqueeAnimationSpeed { get { return _marqueeAnimationSpeed; } set { _marqueeAnimationSpeed = value; OnPropertiesChanged(); } }
        public bool Stopped { get { return _stopped; } set { _stopped = value; OnPropertiesChanged(); } }
        public DevExpress.Utils.Drawing.ProgressAnimationMode ProgressAnimationMode { get; set; }
        public int MarqueeWidth { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new MarqueeProgressBarControl();
        }

        protected override string FormatValue(FormatInfo format, object editValue)
        {
            return editValue == null ? string.Empty : Convert.ToString(editValue, CultureInfo.CurrentCulture);
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode _sizeMode;

        public override string EditorTypeName { get { return "PictureEdit"; } }
        public PictureSizeMode SizeMode { get { return _sizeMode; } set { _sizeMode = value; OnPropertiesChanged(); } }
        public bool ShowMenu { get; set; }
        public double ZoomAccelerationFactor { get; set; }
        public ContentAlignment PictureAlignment { get; set; }
        public int CustomHeight { get; set; }
        public bool ShowZoomSubMenu { get; set; }
        public PictureStoreMode PictureStoreMode { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new PictureEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemPictureEdit source = item as RepositoryItemPictureEdit;
            if (source != null) _sizeMode = source._sizeMode;
        }

        protected override string FormatValue(FormatInfo format, object editValue)
        {
            return editValue is Image || editValue is byte[] ? string.Empty : base.FormatValue(format, editValue);
        }
    }

    public enum PictureStoreMode { Default, Image, ByteArray }

    public class RepositoryItemImageEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "ImageEdit"; } }
        public PictureSizeMode SizeMode { get; set; }
        public bool ShowMenu { get; set; }
        public Image Images { get; set; }

        protected override BaseEdit CreateEditorInstance()
        {
            return new ImageEdit();
        }

        protected override string FormatValue(FormatInfo format, object editValue)
        {
            return editValue is Image || editValue is byte[] ? string.Empty : base.FormatValue(format, editValue);
        }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        private static readonly object OpenLinkKey = new object();

        public RepositoryItemHyperLinkEdit()
        {
            SingleClick = true;
            LinkColor = Color.Blue;
        }

        public override string EditorTypeName { get { return "HyperLinkEdit"; } }
        public string Caption { get; set; }
        public Color LinkColor { get; set; }
        public bool SingleClick { get; set; }
        public KeyShortcut StartKey { get; set; }
        public string Image { get; set; }

        public event OpenLinkEventHandler OpenLink { add { Events.AddHandler(OpenLinkKey, value); } remove { Events.RemoveHandler(OpenLinkKey, value); } }

        protected override EditorButton CreateDefaultButtonInstance()
        {
            return null;
        }

        protected internal virtual void RaiseOpenLink(OpenLinkEventArgs e) { RaiseEvent(OpenLinkKey, e); }

        /// <summary>Raises OpenLink for a link value and, unless a handler took it, opens the link.</summary>
        internal void RaiseOpenLink(object editValue)
        {
            OpenLinkEventArgs e = new OpenLinkEventArgs(editValue);
            RaiseOpenLink(e);
            if (e.Handled || e.EditValue == null) return;
            string link = e.EditValue.ToString();
            if (link.Length == 0) return;
            try
            {
                System.Diagnostics.Process.Start(link);
            }
            catch (Exception)
            {
                // No program on this machine opens the link.
            }
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new HyperLinkEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemHyperLinkEdit source = item as RepositoryItemHyperLinkEdit;
            if (source == null) return;
            Caption = source.Caption;
            LinkColor = source.LinkColor;
            SingleClick = source.SingleClick;
        }

        protected override string FormatValue(FormatInfo format, object editValue)
        {
            return string.IsNullOrEmpty(Caption) ? base.FormatValue(format, editValue) : Caption;
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class ComboBoxItemCollection : CollectionBase
    {
        public event CollectionChangeEventHandler CollectionChanged;

        public object this[int index] { get { return List[index]; } set { List[index] = value; } }

        public int Add(object item)
        {
            return List.Add(item);
        }

        public void AddRange(object[] items)
        {
            BeginUpdate();
            foreach (object item in items) List.Add(item);
            EndUpdate();
        }

        public void AddRange(ICollection items)
        {
            BeginUpdate();
            foreach (object item in items) List.Add(item);
            EndUpdate();
        }

        public void Insert(int index, object item)
        {
            List.Insert(index, item);
        }

        public void Remove(object item)
        {
            List.Remove(item);
        }

        public bool Contains(object item)
        {
            return List.Contains(item);
        }

        public int IndexOf(object item)
        {
            return List.IndexOf(item);
        }

        public void Assign(ComboBoxItemCollection source)
        {
            BeginUpdate();
            Clear();
            foreach (object item in source) List.Add(item);
            EndUpdate();
        }

        private int _lockUpdate;

        public void BeginUpdate()
        {
            _lockUpdate++;
        }

        public void EndUpdate()
        {
            if (_lockUpdate > 0 && --_lockUpdate == 0) OnChanged(CollectionChangeAction.Refresh, null);
        }

        protected override void OnInsertComplete(int index, object value) { OnChanged(CollectionChangeAction.Add, value); }
        protected override void OnRemoveComplete(int index, object value) { OnChanged(CollectionChangeAction.Remove, value); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { OnChanged(CollectionChangeAction.Refresh, newValue); }
        protected override void OnClearComplete() { OnChanged(CollectionChangeAction.Refresh, null); }

        private void OnChanged(CollectionChangeAction action, object element)
        {
            if (_lockUpdate == 0 && CollectionChanged != null) CollectionChanged(this, new CollectionChangeEventArgs(action, element));
        }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] { get { return (ImageComboBoxItem)List[index]; } }

        public int Add(ImageComboBoxItem item)
        {
            return base.Add(item);
        }

        public void AddRange(ImageComboBoxItem[] items)
        {
            base.AddRange(items);
        }

        public void Add(string description, object value, int imageIndex)
        {
            Add(new ImageComboBoxItem(description, value, imageIndex));
        }

        public void AddEnum(Type enumType)
        {
            BeginUpdate();
            foreach (object value in Enum.GetValues(enumType))
                Add(new ImageComboBoxItem(value.ToString(), value, -1));
            EndUpdate();
        }

        public void AddEnum<T>()
        {
            AddEnum(typeof(T));
        }

        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem item in List)
                if (Equals(item.Value, value) || (item.Value != null && value != null && item.Value.ToString() == value.ToString() && item.Value.GetType() == value.GetType()))
                    return item;
            return null;
        }
    }
}
