// Stands in for DevExpress.XtraRichEdit (DevExpress WinForms rich text editor): a WinForms RichTextBox underneath, with
// the plain text of its document, its options as set, and the syntax highlight service callers replace.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat
    {
        Undefined,
        PlainText,
        Rtf,
        Html,
        OpenXml,
        Mht,
        WordML,
        OpenDocument,
        ePub,
        Doc
    }

    public enum RichEditViewType
    {
        Simple,
        Draft,
        PrintLayout
    }

    public enum DocumentCapability
    {
        Default,
        Disabled,
        Enabled,
        Hidden
    }

    public enum RichEditCommentVisibility
    {
        Auto,
        Visible,
        Hidden
    }

    public enum RichEditScrollbarVisibility
    {
        Auto,
        Visible,
        Hidden
    }

    public class BehaviorOptions
    {
        public DocumentCapability ShowPopupMenu { get; set; }
    }

    public class CommentOptions
    {
        public bool ShowAllAuthors { get; set; }

        public RichEditCommentVisibility Visibility { get; set; }
    }

    public class CopyPasteOptions
    {
        public bool MaintainDocumentSectionSettings { get; set; }
    }

    public class FieldOptions
    {
        public bool UseCurrentCultureDateTimeFormat { get; set; }
    }

    public class MailMergeOptions
    {
        public bool KeepLastParagraph { get; set; }
    }

    public class RichEditControlOptions
    {
        public BehaviorOptions Behavior { get; } = new BehaviorOptions();

        public CommentOptions Comments { get; } = new CommentOptions();

        public CopyPasteOptions CopyPaste { get; } = new CopyPasteOptions();

        public FieldOptions Fields { get; } = new FieldOptions();

        public MailMergeOptions MailMerge { get; } = new MailMergeOptions();
    }

    public class RichEditAppearance
    {
        public AppearanceObject Text { get; } = new AppearanceObject();
    }

    public class SimpleView
    {
        private readonly RichTextBox box;

        internal SimpleView(RichTextBox box)
        {
            this.box = box;
        }

        public Color BackColor
        {
            get { return box.BackColor; }
            set { box.BackColor = value; }
        }
    }

    public class RichEditViewRepository
    {
        internal RichEditViewRepository(RichTextBox box)
        {
            SimpleView = new SimpleView(box);
        }

        public SimpleView SimpleView { get; private set; }
    }

    /// <summary>
    /// Plain text and HTML of a document, converted both ways.
    /// </summary>
    internal static class HtmlConverter
    {
        private static readonly Regex LineBreaks = new Regex(@"<\s*br\s*/?\s*>|<\s*/\s*(p|div|li|tr|h[1-6])\s*>", RegexOptions.IgnoreCase);
        private static readonly Regex Blocks = new Regex(@"<\s*(head|style|script)[^>]*>.*?<\s*/\s*\1\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Tags = new Regex("<[^>]*>");
        private static readonly Regex Spaces = new Regex(@"[ \t\r\n]+");

        public static string ToText(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }
            string text = Blocks.Replace(html, string.Empty);
            text = Spaces.Replace(text, " ");
            text = LineBreaks.Replace(text, "\n");
            text = Tags.Replace(text, string.Empty);
            text = WebUtility.HtmlDecode(text);
            return text.Replace(" \n", "\n").Replace("\n ", "\n").Trim(' ', '\n').Replace("\n", Environment.NewLine);
        }

        public static string FromText(string text)
        {
            var html = new StringBuilder("<html><body>");
            html.Append(WebUtility.HtmlEncode(text ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "<br>"));
            html.Append("</body></html>");
            return html.ToString();
        }
    }

    /// <summary>
    /// A rich text editor: a RichTextBox that raises this control's TextChanged and runs the syntax highlight service
    /// after each change.
    /// </summary>
    public class RichEditControl : Control
    {
        private readonly RichTextBox box;
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private bool highlighting;

        public RichEditControl()
        {
            box = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, DetectUrls = false };
            box.TextChanged += (s, e) =>
            {
                if (!highlighting)
                {
                    OnTextChanged(EventArgs.Empty);
                    RunSyntaxHighlight(false);
                }
            };
            Controls.Add(box);
            Document = new Document(box, this);
            // The options are only kept by this stub's control, and nothing in the control reads
            // them. So setting Behavior.ShowPopupMenu to Hidden still leaves the context menu
            // showing, unlike DevExpress, where it hides the popup menu.
            Options = new RichEditControlOptions();
            Appearance = new RichEditAppearance();
            Views = new RichEditViewRepository(box);
        }

        public Document Document { get; private set; }

        public RichEditControlOptions Options { get; private set; }

        public RichEditAppearance Appearance { get; private set; }

        public RichEditViewRepository Views { get; private set; }

        /// <summary>
        /// The view type is only stored in this stub, and the RichTextBox looks the same for every
        /// value. In DevExpress, setting it switches the control to that view.
        /// </summary>
        public RichEditViewType ActiveViewType { get; set; }

        public bool EnableToolTips { get; set; }

        public IDXMenuManager MenuManager { get; set; }

        public bool ReadOnly
        {
            get { return box.ReadOnly; }
            set { box.ReadOnly = value; }
        }

        public override string Text
        {
            get { return box != null ? box.Text : base.Text; }
            set
            {
                if (box != null)
                {
                    box.Text = value ?? string.Empty;
                }
            }
        }

        public void ReplaceService<T>(T newService) where T : class
        {
            services[typeof(T)] = newService;
        }

        private T GetService<T>() where T : class
        {
            object service;
            return services.TryGetValue(typeof(T), out service) ? (T)service : null;
        }

        public void ForceSyntaxHighlight()
        {
            RunSyntaxHighlight(true);
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            box.ContextMenuStrip = ContextMenuStrip;
        }

        private void RunSyntaxHighlight(bool force)
        {
            ISyntaxHighlightService service = GetService<ISyntaxHighlightService>();
            if (service == null || highlighting)
            {
                return;
            }
            if (force)
            {
                service.ForceExecute();
            }
            else
            {
                service.Execute();
            }
        }

        /// <summary>
        /// Colours ranges of the text without raising TextChanged, keeping the caret where it was.
        /// </summary>
        internal void ApplyFormatting(IEnumerable<SyntaxHighlightToken> tokens)
        {
            highlighting = true;
            int selectionStart = box.SelectionStart;
            int selectionLength = box.SelectionLength;
            try
            {
                box.SelectAll();
                box.SelectionColor = box.ForeColor;
                box.SelectionBackColor = box.BackColor;
                foreach (SyntaxHighlightToken token in tokens)
                {
                    if (token.Start < 0 || token.Length <= 0 || token.Start + token.Length > box.TextLength)
                    {
                        continue;
                    }
                    box.Select(token.Start, token.Length);
                    if (token.Properties != null && token.Properties.ForeColor.HasValue)
                    {
                        box.SelectionColor = token.Properties.ForeColor.Value;
                    }
                    if (token.Properties != null && token.Properties.BackColor.HasValue)
                    {
                        box.SelectionBackColor = token.Properties.BackColor.Value;
                    }
                }
            }
            finally
            {
                box.Select(selectionStart, selectionLength);
                highlighting = false;
            }
        }
    }

    /// <summary>
    /// A document without a control: converts between HTML and plain text.
    /// </summary>
    public class RichEditDocumentServer : IDisposable
    {
        private string text = string.Empty;

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; }
        }

        /// <summary>
        /// HtmlText holds only plain text in this stub. The getter wraps the text in a bare body
        /// with line breaks as br tags, and the setter drops every tag, head, style and script, so
        /// setting &lt;p&gt;a&lt;/p&gt;&lt;p&gt;b&lt;/p&gt; leaves just a and b on two lines.
        /// DevExpress keeps the document's fonts, colours and tables both ways.
        /// </summary>
        public string HtmlText
        {
            get { return HtmlConverter.FromText(text); }
            set { text = HtmlConverter.ToText(value); }
        }

        /// <summary>
        /// Disposing frees nothing in this stub, unlike DevExpress, where it releases the server's
        /// document.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public class SyntaxHighlightProperties
    {
        public Color? ForeColor { get; set; }

        public Color? BackColor { get; set; }
    }

    public class SyntaxHighlightToken
    {
        public SyntaxHighlightToken(int start, int length, SyntaxHighlightProperties properties)
        {
            Start = start;
            Length = length;
            Properties = properties;
        }

        public int Start { get; private set; }

        public int Length { get; private set; }

        public int End
        {
            get { return Start + Length; }
        }

        public SyntaxHighlightProperties Properties { get; set; }
    }

    /// <summary>
    /// The document of a rich edit control: its text and the colouring of ranges.
    /// </summary>
    public class Document
    {
        private readonly RichTextBox box;
        private readonly RichEditControl owner;

        internal Document(RichTextBox box, RichEditControl owner)
        {
            this.box = box;
            this.owner = owner;
        }

        public string Text
        {
            get { return box.Text; }
            set { box.Text = value ?? string.Empty; }
        }

        public int Length
        {
            get { return box.TextLength; }
        }

        public void ApplySyntaxHighlight(List<SyntaxHighlightToken> tokens)
        {
            owner.ApplyFormatting(tokens);
        }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    /// <summary>
    /// Colours the document after it changes; a control runs the service that replaced its own.
    /// </summary>
    public interface ISyntaxHighlightService
    {
        void Execute();

        void ForceExecute();
    }
}
