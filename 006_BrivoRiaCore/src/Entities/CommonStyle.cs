using System.Drawing;

namespace BrivoRia.Core.Entities
{
    /// <summary>
    /// Colours of a span of RichTextBoxHtml text and the CSS and HTML that show them. Each pair of
    /// colours gets its own CSS class; the default style is the class of the whole body.
    /// </summary>
    public class CommonStyle
    {
        private const string DefaultClassName = "a01";

        private string _className;

        public CommonStyle()
        {
            ForeColor = Color.Black;
            BackColor = Color.White;
        }

        public static CommonStyle Default
        {
            get { return new CommonStyle { _className = DefaultClassName }; }
        }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        private string ClassName
        {
            get { return _className ?? string.Format("c{0:X8}{1:X8}", ForeColor.ToArgb(), BackColor.ToArgb()); }
        }

        public string CssText
        {
            get
            {
                return string.Format(".{0} {{ color: {1}; background-color: {2}; }}", ClassName,
                                     ColorTranslator.ToHtml(ForeColor), ColorTranslator.ToHtml(BackColor));
            }
        }

        /// <summary>
        /// The body markup: {0} takes the class attribute, and the {{0}} left after that takes the text.
        /// </summary>
        public string HtmlBody
        {
            get { return "<body><p {0}>{{0}}</p></body>"; }
        }

        public string CSpanHtmlBeginTag
        {
            get { return string.Format("<span class={0}>", ClassName); }
        }

        public string SpanHtmlEndTag
        {
            get { return "</span>"; }
        }
    }
}
