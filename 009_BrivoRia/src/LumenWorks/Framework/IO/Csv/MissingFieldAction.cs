/*
 * Chooses how a CSV record with too few fields is handled: error, empty or null.
 */
namespace LumenWorks.Framework.IO.Csv
{
    public enum MissingFieldAction
    {
        ParseError,
        ReplaceByEmpty,
        ReplaceByNull
    }
}
