namespace BrivoRia
{
    /// <summary>
    /// Values the processing tasks share.
    /// </summary>
    public static class GlobalData
    {
        /// <summary>
        /// Records or words handled in one page of a long task.
        /// </summary>
        public const int PageSize = 1000;
    }
}
