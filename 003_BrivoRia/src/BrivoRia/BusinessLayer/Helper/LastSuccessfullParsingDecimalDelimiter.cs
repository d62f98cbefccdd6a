/*
 * Declares three delimiter outcomes; Undefined is last, so the default value is
 * ReplaceCommaWithDot.
 */
namespace BrivoRia.BusinessLayer.Helper
{
    public enum LastSuccessfullParsingDecimalDelimiter
    {
        ReplaceCommaWithDot,
        ReplaceDotWithComma,
        Undefined
    }
}
