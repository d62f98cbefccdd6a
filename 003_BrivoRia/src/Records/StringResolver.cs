namespace Records
{
    /// <summary>
    /// The program keeps some of its own texts hidden behind numeric ids, and the table they come
    /// from is not part of the sources. Nothing here decodes them: each id stands for itself as a
    /// marker text, distinct for every id.
    /// </summary>
    internal static class StringResolver
    {
        public static string DecodeString(int id)
        {
            return "[hidden text " + id + "]";
        }
    }
}
