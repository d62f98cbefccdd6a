using System;
using System.ComponentModel;

// ReSharper disable once CheckNamespace
namespace BrivoRia.Core.Enumerators
{
    /// <summary>
    /// Flags of reg expr defined parts
    /// </summary>
    [Flags()]
    public enum MatchingSettingType
    {
        /// <summary>
        /// One bit per setting so exclusions combine. The hyphen appears in both the Punctuation
        /// and Math descriptions.
        /// </summary>
        [Description("Punctuation (. , ! ? : ; -)")]
        ExcludePunctuation = 0x1,
        [Description("Math ( + - * / )")]
        ExcludeMath = 0x2,
        [Description("Brackets ( () {} [] <> )")]
        ExcludeBrackets = 0x4,
        [Description("Quotes ( \" ' )")]
        ExcludeQuotes = 0x8,
        [Description("Symbols ( @ # $ % ^ | \\ ~ )")]
        ExcludeSymbols = 0x10
    }
}
