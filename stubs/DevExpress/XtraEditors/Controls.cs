// Stands in for DevExpress.XtraEditors.Controls (and the plain enums of DevExpress.XtraEditors):
// editor buttons, list items and the event arguments of the editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum LabelLineOrientation { Default, Horizontal, Vertical }

    public enum FindMode { Default, Always, FindClick }

    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public enum GroupElementLocation { Default, BeforeText, AfterText }

    internal static class ImageLocationHelper
    {
        public static ContentAlignment ToContentAlignment(ImageLocation location)
        {
            switch (location)
            {
                case ImageLocation.TopCenter: return ContentAlignment.TopCenter;
                case ImageLocation.TopLeft: return ContentAlignment.TopLeft;
                case ImageLocation.TopRight: return ContentAlignment.TopRight;
                case ImageLocation.MiddleLeft: return ContentAlignment.MiddleLeft;
                case ImageLocation.MiddleRight: return ContentAlignment.MiddleRight;
                case ImageLocation.BottomCenter: return ContentAlignment.BottomCenter;
                case ImageLocation.BottomLeft: return ContentAlignment.BottomLeft;
                case ImageLocation.BottomRight: return ContentAlignment.BottomRight;
                default: return ContentAlignment.MiddleCenter;
            }
        }

        public static TextImageRelation ToTextImageRelation(ImageLocation location)
        {
            switch (location)
            {
                case ImageLocation.TopCenter:
                case ImageLocation.TopLeft:
                case ImageLocation.TopRight: return TextImageRelation.ImageAboveText;
                case ImageLocation.BottomCenter:
                case ImageLocation.BottomLeft:
                case ImageLocation.BottomRight: return TextImageRelation.TextAboveImage;
                case ImageLocation.MiddleRight: return TextImageRelation.TextBeforeImage;
                case ImageLocation.MiddleCenter: return TextImageRelation.Overlay;
                default: return TextImageRelation.ImageBeforeText;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    /// <summary>The input mask of a text editor: the stand-in checks typed text against it.</summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public bool SaveLiteral { get; set; }
        public bool ShowPlaceHolders { get; set; }
        public char PlaceHolder { get; set; }
        public bool BeepOnError { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }

        public void Assign(MaskProperties source)
        {
            MaskType = source.MaskType;
            EditMask = source.EditMask;
            UseMaskAsDisplayFormat = source.UseMaskAsDisplayFormat;
            IgnoreMaskBlank = source.IgnoreMaskBlank;
            SaveLiteral = source.SaveLiteral;
            ShowPlaceHolders = source.ShowPlaceHolders;
            PlaceHolder = source.PlaceHolder;
            BeepOnError = source.BeepOnError;
            AutoComplete = source.AutoComplete;
            Culture = source.Culture;
        }

        /// <summary>True when a text may stand in the editor under this mask.</summary>
        public bool IsMatch(string text)
        {
            if (string.IsNullOrEmpty(text)) return true;
            switch (MaskType)
            {
                case MaskType.Numeric:
                    decimal number;
                    return text == "-" || decimal.TryParse(text, System.Globalization.NumberStyles.Any, Culture ?? System.Globalization.CultureInfo.CurrentCulture, out number);
                case MaskType.RegEx:
                    if (string.IsNullOrEmpty(EditMask)) return true;
                    return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + EditMask + ")$")
                        || IsPrefixOfMatch(text);
                // Under DateTime, Simple, Regular or any other mask type this stub accepts every
                // text, unlike DevExpress editors, which restrict what can be typed under those
                // masks.
                default:
                    return true;
            }
        }

        private bool IsPrefixOfMatch(string text)
        {
            // A text being typed may be an incomplete match: it is kept if adding characters could still match.
            try
            {
                return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + EditMask + ")")
                    || System.Text.RegularExpressions.Regex.Match(text, "^(?:" + EditMask + ")$").Success;
            }
            catch (ArgumentException)
            {
                return true;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public enum ButtonPredefines { Ellipsis, Glyph, Combo, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear, Separator, SpinUp, SpinDown, SpinRight, SpinLeft, DropDown }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum EditValueChangedFiringMode { Default, Buffered }

    public enum ProgressViewStyle { Solid, Broken }

    public enum ProgressKind { Horizontal, Vertical }

    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }

    public enum ShowDropDown { SingleClick, DoubleClick, Never }

    public enum StyleIndeterminate { Grayed, Unchecked, Inactive }

    public enum CheckStyles { Standard, Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8, Style9, Style10, Style11, Style12, Style13, Style14, Style15, Style16, Radio, UserDefined }

    public enum FilterButtonShowMode { Default, SmartTag, Button }

    public enum PopupCloseMode { Normal, Cancel, CloseUpKey, ButtonClick, Immediate }

    public enum BestFitMode { None, BestFit, BestFitResizePopup }

    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }

    public enum ScrollBarVisibility { Auto, Visible, Hidden }

    /// <summary>A button of a ButtonEdit (or of an editor derived from it).</summary>
    public class EditorButton
    {
        private readonly SerializableAppearanceObject _appearance = new SerializableAppearanceObject();
        private ButtonPredefines _kind;
        private string _caption = string.Empty;
        private bool _enabled = true;
        private bool _visible = true;
        private Image _image;
        private int _width = -1;

        internal event EventHandler Changed;

        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            _kind = kind;
            Shortcut = KeyShortcut.Empty;
            ImageLocation = ImageLocation.MiddleCenter;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind)
        {
            _caption = caption ?? string.Empty;
            _width = width;
            _enabled = enabled;
            _visible = visible;
            IsLeft = isLeft;
            ImageLocation = imageLocation;
            _image = image;
            Shortcut = shortcut ?? KeyShortcut.Empty;
            if (appearance != null) _appearance.Assign(appearance);
            ToolTip = toolTip;
            Tag = tag;
            SuperTip = superTip;
            EnableImageTransparency = enableImageTransparency;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, appearance, toolTip, tag, superTip, true)
        {
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, appearance, toolTip, null, null, true)
        {
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, null, null, null, null, null, true)
        {
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, appearance, toolTip, tag, null, true)
        {
        }

        public ButtonPredefines Kind { get { return _kind; } set { _kind = value; OnChanged(); } }
        public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; OnChanged(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; OnChanged(); } }
        public bool Visible { get { return _visible; } set { _visible = value; OnChanged(); } }
        public Image Image { get { return _image; } set { _image = value; OnChanged(); } }
        public int Width { get { return _width; } set { _width = value; OnChanged(); } }
        public bool IsLeft { get; set; }
        public bool IsDefaultButton { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public AppearanceObject Appearance { get { return _appearance; } }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public bool EnableImageTransparency { get; set; }
        public EditorButtonCollection Collection { get; internal set; }

        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }

        public void Assign(EditorButton source)
        {
            _kind = source._kind;
            _caption = source._caption;
            _enabled = source._enabled;
            _visible = source._visible;
            _image = source._image;
            _width = source._width;
            IsLeft = source.IsLeft;
            IsDefaultButton = source.IsDefaultButton;
            ImageLocation = source.ImageLocation;
            Shortcut = source.Shortcut;
            _appearance.Assign(source._appearance);
            ToolTip = source.ToolTip;
            Tag = source.Tag;
            SuperTip = source.SuperTip;
            EnableImageTransparency = source.EnableImageTransparency;
            OnChanged();
        }

        /// <summary>The text the stand-in shows on the button when it has no picture.</summary>
        internal string GetGlyphText()
        {
            if (_caption.Length > 0) return _caption;
            switch (_kind)
            {
                case ButtonPredefines.Ellipsis: return "...";
                case ButtonPredefines.Combo:
                case ButtonPredefines.DropDown:
                case ButtonPredefines.Down:
                case ButtonPredefines.SpinDown: return "\u25BC";
                case ButtonPredefines.Up:
                case ButtonPredefines.SpinUp: return "\u25B2";
                case ButtonPredefines.Left:
                case ButtonPredefines.SpinLeft: return "\u25C4";
                case ButtonPredefines.Right:
                case ButtonPredefines.SpinRight: return "\u25BA";
                case ButtonPredefines.Close:
                case ButtonPredefines.Delete:
                case ButtonPredefines.Clear: return "\u00D7";
                case ButtonPredefines.OK: return "OK";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Redo: return "\u21B7";
                case ButtonPredefines.Undo: return "\u21B6";
                case ButtonPredefines.Search: return "\u2315";
                default: return string.Empty;
            }
        }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        public event CollectionChangeEventHandler CollectionChanged;

        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }

        public int Add(EditorButton button)
        {
            return List.Add(button);
        }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons) Add(button);
        }

        public void Insert(int index, EditorButton button)
        {
            List.Insert(index, button);
        }

        public void Remove(EditorButton button)
        {
            List.Remove(button);
        }

        public int IndexOf(EditorButton button)
        {
            return List.IndexOf(button);
        }

        public bool Contains(EditorButton button)
        {
            return List.Contains(button);
        }

        public int VisibleCount
        {
            get
            {
                int count = 0;
                foreach (EditorButton button in List) if (button.Visible) count++;
                return count;
            }
        }

        public void Assign(EditorButtonCollection source)
        {
            Clear();
            foreach (EditorButton button in source)
            {
                EditorButton copy = new EditorButton();
                copy.Assign(button);
                Add(copy);
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            EditorButton button = (EditorButton)value;
            button.Collection = this;
            button.Changed += OnButtonChanged;
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            EditorButton button = (EditorButton)value;
            button.Collection = null;
            button.Changed -= OnButtonChanged;
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, value));
        }

        protected override void OnClearComplete()
        {
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }

        private void OnButtonChanged(object sender, EventArgs e)
        {
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, sender));
        }

        private void OnCollectionChanged(CollectionChangeEventArgs e)
        {
            if (CollectionChanged != null) CollectionChanged(this, e);
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) : this(oldValue, newValue, false)
        {
        }

        public ChangingEventArgs(object oldValue, object newValue, bool cancel) : base(cancel)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode)
        {
            CloseMode = closeMode;
        }

        public PopupCloseMode CloseMode { get; private set; }
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value) : this(value, true, PopupCloseMode.Normal)
        {
        }

        public CloseUpEventArgs(object value, bool acceptValue, PopupCloseMode closeMode)
        {
            Value = value;
            AcceptValue = acceptValue;
            CloseMode = closeMode;
        }

        public object Value { get; set; }
        public bool AcceptValue { get; set; }
        public PopupCloseMode CloseMode { get; private set; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue)
        {
            EditValue = editValue;
        }

        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state)
        {
            Index = index;
            State = state;
        }

        public int Index { get; private set; }
        public CheckState State { get; private set; }
    }

    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class ItemCheckingEventArgs : CancelEventArgs
    {
        public ItemCheckingEventArgs(int index, CheckState newValue, CheckState oldValue)
        {
            Index = index;
            NewValue = newValue;
            OldValue = oldValue;
        }

        public int Index { get; private set; }
        public CheckState NewValue { get; set; }
        public CheckState OldValue { get; private set; }
    }

    public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);

    public class GetNotInListValueEventArgs : EventArgs
    {
        public GetNotInListValueEventArgs(string fieldName, int recordIndex)
        {
            FieldName = fieldName;
            RecordIndex = recordIndex;
        }

        public string FieldName { get; private set; }
        public int RecordIndex { get; private set; }
        public object Value { get; set; }
    }

    public delegate void GetNotInListValueEventHandler(object sender, GetNotInListValueEventArgs e);

    public class ListBoxItem
    {
        public ListBoxItem()
        {
        }

        public ListBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
        public object Tag { get; set; }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }
    }

    public class ComboBoxItem
    {
        public ComboBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem()
        {
            ImageIndex = -1;
        }

        public ImageComboBoxItem(object value) : this(value == null ? string.Empty : value.ToString(), value, -1)
        {
        }

        public ImageComboBoxItem(string description, object value) : this(description, value, -1)
        {
        }

        public ImageComboBoxItem(string description, int imageIndex) : this(description, null, imageIndex)
        {
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Description ?? (Value == null ? string.Empty : Value.ToString());
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem()
        {
            Enabled = true;
        }

        public RadioGroupItem(object value, string description) : this()
        {
            Value = value;
            Description = description;
        }

        public RadioGroupItem(object value, string description, bool enabled) : this(value, description)
        {
            Enabled = enabled;
        }

        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }

        public override string ToString()
        {
            return Description ?? string.Empty;
        }
    }

    public class CheckedListBoxItem : ListBoxItem
    {
        private CheckState _checkState;

        internal event EventHandler CheckStateChanged;

        public CheckedListBoxItem()
        {
            Enabled = true;
        }

        public CheckedListBoxItem(object value) : this(value, null, CheckState.Unchecked, true)
        {
        }

        public CheckedListBoxItem(object value, bool isChecked) : this(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked, true)
        {
        }

        public CheckedListBoxItem(object value, string description) : this(value, description, CheckState.Unchecked, true)
        {
        }

        public CheckedListBoxItem(object value, CheckState checkState) : this(value, null, checkState, true)
        {
        }

        public CheckedListBoxItem(object value, string description, CheckState checkState) : this(value, description, checkState, true)
        {
        }

        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled) : base(value)
        {
            Description = description;
            _checkState = checkState;
            Enabled = enabled;
        }

        public string Description { get; set; }
        public bool Enabled { get; set; }

        public CheckState CheckState
        {
            get { return _checkState; }
            set
            {
                if (_checkState == value) return;
                _checkState = value;
                if (CheckStateChanged != null) CheckStateChanged(this, EventArgs.Empty);
            }
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Description) ? base.ToString() : Description;
        }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo()
        {
            Visible = true;
            Width = 20;
        }

        public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName)
        {
        }

        public LookUpColumnInfo(string fieldName, string caption) : this()
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public LookUpColumnInfo(string fieldName, int width) : this(fieldName, fieldName)
        {
            Width = width;
        }

        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption)
        {
            Width = width;
        }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width)
        {
            FormatType = formatType;
            FormatString = formatString;
            Visible = visible;
            Alignment = alignment;
        }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment)
        {
            SortOrder = sortOrder;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public HorzAlignment Alignment { get; set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
    }

    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] { get { return (LookUpColumnInfo)List[index]; } }

        public LookUpColumnInfo this[string fieldName]
        {
            get
            {
                foreach (LookUpColumnInfo column in List)
                    if (column.FieldName == fieldName) return column;
                return null;
            }
        }

        public int Add(LookUpColumnInfo column)
        {
            return List.Add(column);
        }

        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (LookUpColumnInfo column in columns) Add(column);
        }

        public int VisibleCount
        {
            get
            {
                int count = 0;
                foreach (LookUpColumnInfo column in List) if (column.Visible) count++;
                return count;
            }
        }
    }
}
