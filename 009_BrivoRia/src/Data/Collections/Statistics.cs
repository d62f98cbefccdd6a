namespace BrivoRia.Data.Collections
{
    /// <summary>
    /// Standardization statistics of a project's mastering, kept with the saved project state.
    /// </summary>
    public class Statistics
    {
    }
}
