namespace BrivoRia.Core.Common
{
    /// <summary>
    /// Text markers of a MultipleOutput written as one string: values are joined by
    /// ValuesSeparator, and a pattern value carries its id between the regex tags.
    /// </summary>
    public static class Constant
    {
        public const string ValuesSeparator = ";";
        public const string RegexOpenTag = "[";
        public const string RegexCloseTag = "]";
        /// <summary>
        /// Value, id, open tag, close tag: "12 mm" with id 5 gives "12 mm[5]".
        /// </summary>
        public const string RegexPattern = "{0}{2}{1}{3}";
    }
}
