namespace Contracts
{
    /// <summary>
    /// The program keeps some of its own texts hidden behind numeric ids, and the table they come
    /// from is not part of the sources. Nothing here decodes them: each id stands for itself as a
    /// marker text, distinct for every id, that no word or code of letters can equal.
    /// </summary>
    internal static class StringLookup
    {
        public static string ee(int id)
        {
            return "[hidden text " + id + "]";
        }
    }
}
