namespace BrivoRia.Entity
{
    /// <summary>
    /// A result of a search over the project's data, held by DataStorage while the project is open.
    /// </summary>
    public class DMSearchResult
    {
    }
}
