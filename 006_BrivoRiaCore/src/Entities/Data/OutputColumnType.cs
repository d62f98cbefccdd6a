namespace BrivoRia.Core.Entities.Data
{
    /// <summary>
    /// Types of output columns
    /// </summary>
    public enum OutputColumnType : byte
    {
        /// <summary>
        /// Byte-backed, so values must stay within 0 to 255.
        /// </summary>
        AttributeColumn = 0,
        CategoryColumn = 1
    }
}
