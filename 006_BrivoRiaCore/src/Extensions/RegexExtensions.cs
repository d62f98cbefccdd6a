using System.Linq;
using System.Text.RegularExpressions;

namespace BrivoRia.Core.Extensions
{
    public static class RegexExtensions
    {
        /// <summary>
        /// Returns the pattern text inside the named group "(?&lt;name&gt;...)" by counting
        /// parentheses from the character after the opening marker. For
        /// "(?&lt;year&gt;\d{4}(-\d{2})?)x" and "year", the inner "(" raises the depth to 2, the
        /// next ")" lowers it to 1, and the final ")" brings it to 0, giving "\d{4}(-\d{2})?". It
        /// returns null for an empty name, a null regex, an unknown group or an unclosed group.
        /// </summary>
        public static string GetSubRegex(this Regex regex, string groupName)
        {
            if (string.IsNullOrEmpty(groupName)
                || regex == null
                || !regex.GetGroupNames().Contains(groupName))
            {
                return null;
            }

            var regexForWork = regex.ToString();
            if (string.IsNullOrEmpty(regexForWork))
            {
                return null;
            }

            var groupStartWord = $"(?<{groupName}>";
            var groupStart = regexForWork.IndexOf(groupStartWord) + groupStartWord.Length;
            var depth = 1;
            for (var endOfOurGroup = groupStart; endOfOurGroup < regexForWork.Length; endOfOurGroup++)
            {
                if (regexForWork[endOfOurGroup] == '(')
                {
                    depth++;
                }

                if (regexForWork[endOfOurGroup] == ')')
                {
                    depth--;
                }

                if (depth == 0)
                {
                    return regexForWork.Substring(groupStart, endOfOurGroup - groupStart);
                }
            }

            return null;
        }
    }
}
