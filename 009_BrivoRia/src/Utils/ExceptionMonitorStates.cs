/*
 * Tells whether the exception monitor has seen errors; NoError is the default.
 */
namespace BrivoRia.Utils
{
    public enum ExceptionMonitorStates
    {
        NoError,
        HasErrors
    }
}
