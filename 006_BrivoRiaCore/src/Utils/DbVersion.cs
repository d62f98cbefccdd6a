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

        // The names the program and the migration tool read the same versions under.
        None = Unknown,
        Unsupproted = Unknown,
        Pm2_7 = Db_2_7,
        OldDb = Db_2_7,
        Pm3_0 = Db_3_0,
        V3EAP = Db_3_0,
        Pm3_1 = Db_3_1,
        V3RC = Db_3_1,
        PmOther = Db_3_3,
        V3Stable = Db_3_3,
        UpdradableDb = Db_2_x,
    }
}
