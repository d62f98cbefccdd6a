namespace BrivoRia.Core.Utils
{
    /// <summary>
    /// Versions of matching DB  
    /// </summary>
    public enum DbVersion
    {
        Unknown = 0,
        Db_2_7 = 1,
        Db_3_0 = 2,
        Db_3_1 = 3,
        Db_3_3 = 4,
        /// <summary>
        /// Db_2_x is 5, after Db_3_3, so numeric order does not follow version order.
        /// </summary>
        Db_2_x = 5,
    }
}
