// Stands in for DevExpress.XtraEditors.RichTextEdit and RepositoryItemRichTextEdit: the value is a
// document (HTML, RTF or plain text) shown as its text in a RichTextBox and in grid cells.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Turns a document value into plain text: HTML by removing tags and decoding entities, RTF by
    /// loading it into a RichTextBox. That text is what grid cells and the editor's RichTextBox
    /// show.
    /// </summary>
    public class RichTextEditScrollbarOptions
    {
        public RichEditScrollbarVisibility Visibility { get; set; }
    }

    public class RepositoryItemRichTextEdit : RepositoryItem
    {
        private DocumentFormat _documentFormat = DocumentFormat.Rtf;

        public override string EditorTypeName { get { return "RichTextEdit"; } }
        public DocumentFormat DocumentFormat { get { return _documentFormat; } set { _documentFormat = value; OnPropertiesChanged(); } }
        public bool AcceptsTab { get; set; }
        public string EncodingWebName { get; set; }
        public bool ShowCaretInReadOnly { get; set; }
        public int CustomHeight { get; set; }
        public int MaxHeight { get; set; }
        /// <summary>
        /// These scrollbar options, like CustomHeight and MaxHeight, are only stored here and
        /// nothing applies them; in DevExpress they set the scrollbars and row height of the
        /// editor.
        /// </summary>
        public RichTextEditScrollbarOptions OptionsVerticalScrollbar { get; } = new RichTextEditScrollbarOptions();
        public RichTextEditScrollbarOptions OptionsHorizontalScrollbar { get; } = new RichTextEditScrollbarOptions();

        protected override BaseEdit CreateEditorInstance()
        {
            return new RichTextEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemRichTextEdit source = item as RepositoryItemRichTextEdit;
            if (source == null) return;
            _documentFormat = source._documentFormat;
            AcceptsTab = source.AcceptsTab;
            EncodingWebName = source.EncodingWebName;
            ShowCaretInReadOnly = source.ShowCaretInReadOnly;
        }

        /// <summary>The plain text of a document value in this item's format.</summary>
        internal string GetPlainText(object value)
        {
            string text = value == null || value is DBNull ? string.Empty : Convert.ToString(value);
            if (_documentFormat == DocumentFormat.Html || Regex.IsMatch(text, @"<\s*(html|body|span|font|p|br|b|div)\b", RegexOptions.IgnoreCase))
            {
                text = Regex.Replace(text, @"<\s*br\s*/?\s*>", "\n", RegexOptions.IgnoreCase);
                text = Regex.Replace(text, @"<\s*(style|head|script)[^>]*>.*?<\s*/\s*\1\s*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                text = Regex.Replace(text, "<[^>]*>", string.Empty);
                return WebUtility.HtmlDecode(text).Trim();
            }
            if (_documentFormat == DocumentFormat.Rtf && text.StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                using (RichTextBox box = new RichTextBox())
                {
                    try
                    {
                        box.Rtf = text;
                        return box.Text;
                    }
                    catch (ArgumentException)
                    {
                        return text;
                    }
                }
            }
            return text;
        }

        protected override string FormatValue(FormatInfo format, object editValue)
        {
            return GetPlainText(editValue);
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class RichTextEdit : BaseEdit
    {
        private RichTextBox _box;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRichTextEdit();
        }

        protected override Control CreateInnerControl()
        {
            _box = new RichTextBox();
            // Typing stores the box's plain text as the edit value, so formatting is lost; the
            // DevExpress editor keeps the value as a document in its DocumentFormat.
            _box.TextChanged += delegate { if (!IsUpdatingInner) OnInnerEditValueChanged(_box.Text); };
            return _box;
        }

        public new RepositoryItemRichTextEdit Properties { get { return (RepositoryItemRichTextEdit)base.Properties; } }

        protected override string GetEditorText()
        {
            return _box == null ? string.Empty : _box.Text;
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (_box == null) return;
            _box.ReadOnly = Properties.ReadOnly;
            _box.AcceptsTab = Properties.AcceptsTab;
        }

        protected override void UpdateInnerControl()
        {
            if (_box != null) _box.Text = Properties.GetPlainText(EditValue);
        }
    }
}
