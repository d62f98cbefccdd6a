/*
 * Builds an HTML page from plain text with highlighted stretches. Select and SelectAll record
 * ranges of the text with their own colours, and ClearSelection drops them. ToString turns the
 * default style, each range's CSS and the text into a page. Ranges are positions in Text, so Text
 * should be set before selecting and left unchanged until the page is built.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Web;
using System.Text.RegularExpressions;

namespace BrivoRia.Core.Entities
{
    public class RichTextBoxHtml
    {
        #region
        /// <summary>
        /// Each entry marks a start index and length in Text with a style. The list keeps insertion
        /// order, which decides the order of CSS rules and of tags that open at the same position.
        /// </summary>
        private readonly List<Range> _ranges;
        #endregion
        private string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        /// <summary>
        /// Turns carriage returns into line feeds, trims both ends and decodes HTML entities, so "a
        /// &amp;amp; b\r" becomes "a &amp; b". Null or empty input gives an empty string.
        /// </summary>
        private string ParseHtmlText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            text = text.Replace("\r", "\n");

            Regex regex = new Regex("\r|\n");

            for (Match m = regex.Match(text); m.Success; m = m.NextMatch())
                if (m.ToString().CompareTo("\r") == 0)
                    text = text.Replace(m.ToString(), "\n");
                else if (m.ToString().CompareTo("\n") != 0) 
                    text = text.Replace(m.ToString(), string.Empty);
                
            return HttpUtility.HtmlDecode(text.Trim());
        }
        private CommonStyle _style;
        private CommonStyle styleGet()
        {
            return _style;
        }

        private void styleSet(CommonStyle value)
        {
            _style = value;
        }
        
        public RichTextBoxHtml()
        {
            styleSet(CommonStyle.Default);
            _ranges = new List<Range>();
            
        }
        /// <summary>
        /// Unlike assigning Text directly, this path cleans the text with ParseHtmlText.
        /// </summary>
        public RichTextBoxHtml(string text) : this()
        {
            Text = ParseHtmlText(text);
        }

        
       

        public void Select(string text, Color foreColor, Color backColor)
        {
            Select(text, 0, foreColor, backColor);
        }

        /// <summary>
        /// Records the first case-insensitive match at or after startIndex as a range. Existing
        /// ranges that lie wholly inside the new one are removed, so selecting the same word twice
        /// keeps one range with the newer colours, while ranges that only overlap or enclose it
        /// stay.
        /// </summary>
        public void Select(string text, int startIndex, Color foreColor, Color backColor)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(Text) || startIndex < 0 || startIndex > Text.Length)
                return;

            

            int index = Text.IndexOf(text, startIndex, StringComparison.InvariantCultureIgnoreCase);
            if (index < 0) return;
            var style = new CommonStyle { ForeColor = foreColor, BackColor = backColor };
            var range = new Range { MyStyle = style, Start = index, Length = text.Length};
            _ranges.FindAll(r => r.Start >= range.Start && r.Start + r.Length <= range.Start + range.Length).ForEach(r => _ranges.Remove(r));
            _ranges.Add(range);
        }


        public void SelectAll(string text, Color foreColor, Color backColor)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(Text))
                return;

            // Moving on by one character rather than by the match length finds overlapping
            // matches: "aa" in "aaa" is selected at 0 and at 1, and both ranges stay because
            // neither lies inside the other.
            int index = 0;
            while (true)
            {
                index = Text.IndexOf(text, index, StringComparison.InvariantCultureIgnoreCase);
                if (index < 0) return;
                Select(text, index, foreColor, backColor);
                index++;
            }
        }

        public void ClearSelection()
        {
            _ranges.Clear();
        }


        private string StyleText()
        {
            var head = new StringBuilder(@"<html xmlns='http://www.w3.org/TR/REC-html40'> <style type='text/css'>");
            head.AppendLine(styleGet().CssText);
            foreach (var r in _ranges)
            {
                head.AppendLine(r.MyStyle.CssText);
            }
            head.AppendLine(@"</style></head>");
            

            head.AppendLine(BodyText());
            head.AppendLine("</html>");
            return head.ToString();
        }

        private string BodyText()
        {
            // HtmlBody is formatted twice: first with the class attribute, then the result serves
            // as the format for the body content.
            string bodyStart = string.Format(styleGet().HtmlBody, "class=a01");
            if (_ranges.Count == 0 || Text == null)
                return string.Format(bodyStart, HttpUtility.HtmlEncode(Text));

            var txBuilder = new StringBuilder();
            int j;
            // Runs one step past the last character so that ranges ending at the end of Text still
            // get their closing tags. At each position, closing tags come first in reverse list
            // order, then opening tags, then the character.
            for (var i = 0; i <= Text.Length; i++)
            {
                var styleEndTags = _ranges.FindAll(r => r.Start + r.Length == i);
                var styleBeginngTags = _ranges.FindAll(r => r.Start == i);

                for (j = styleEndTags.Count; j > 0; j--)
                    txBuilder.Append(styleEndTags[j - 1].MyStyle.SpanHtmlEndTag);

                for (j = 0; j < styleBeginngTags.Count; j++)
                    txBuilder.Append(styleBeginngTags[j].MyStyle.CSpanHtmlBeginTag);

                if (i < Text.Length)
                    txBuilder.Append(char.IsSurrogate(Text[i]) ? Text[i].ToString() : HttpUtility.HtmlEncode(Text[i].ToString()));
            }
            return string.Format(bodyStart, txBuilder);
        }

        public override string ToString()
        {
            return StyleText();
        }

        #region Вспомогательные классы
        class Range
        {
            CommonStyle style;

            public CommonStyle MyStyle
            {
                get { return style; }
                set { style = value; }
            }

            int start;

            public int Start
            {
                get { return start; }
                set { start = value; }
            }

            int length;

            public int Length
            {
                get { return length; }
                set { length = value; }
            }
        }
        #endregion
    }
}
