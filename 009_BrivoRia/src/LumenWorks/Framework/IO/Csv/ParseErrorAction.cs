/*
 * Chooses the response to a CSV parse error: raise an event, skip the line, or throw.
 */
namespace LumenWorks.Framework.IO.Csv
{
    public enum ParseErrorAction
    {
        RaiseEvent,
        AdvanceToNextLine,
        ThrowException
    }
}
