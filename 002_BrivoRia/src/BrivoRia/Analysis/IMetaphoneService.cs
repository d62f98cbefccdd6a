/*
 * Declares two value sets: match kinds, which default to Unknown at zero, and export modes.
 */
namespace BrivoRia.Analysis
{
    public enum MatchType
    {
        Unknown = 0,
        Exact,
        Acronym,
        Abridgement,
        Mixed
    }

    public enum ExportWordVariationsMode
    {
        /// <summary>
        /// Each non-zero mode is a separate bit, and None is the zero default.
        /// </summary>
        None = 0x0,
        IncludeOnlyMatchedWord = 0x1,
        IncludeAllWords = 0x2
    }
}
