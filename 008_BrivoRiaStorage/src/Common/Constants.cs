namespace BrivoRia.Common.Definitions
{
    public static class Constants
    {
        public static class RegexPatterns
        {
            /// <summary>
            /// A part of an output column rule: "%id%". {prg} stands for the "?" of the named group
            /// and {0} for the pattern of the id.
            /// </summary>
            public const string OUTPUT_COLUMN_RULE_REGEX_PART = "%({prg}<search>{0})%";

            public const string GUID = @"[{(]?[0-9a-fA-F]{8}[-]?([0-9a-fA-F]{4}[-]?){3}[0-9a-fA-F]{12}[)}]?";
        }
    }
}
