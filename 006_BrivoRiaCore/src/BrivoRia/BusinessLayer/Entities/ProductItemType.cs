namespace BrivoRia.BusinessLayer.Entities
{
    /// <summary>
    /// Types of product items.
    /// </summary>
    public enum ProductItemType : byte
    {
        /// <summary>
        /// Byte-backed with explicit values. New is 0, so a default value is New.
        /// </summary>
        New = 0,
        Master = 1,
        Duplicate = 2
    }
}
