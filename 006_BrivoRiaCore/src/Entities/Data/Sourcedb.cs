namespace BrivoRia.Core.Entities.Data
{
    /// <summary>
    /// Sources types.
    /// </summary>
    public enum SourceDb
    {
        /// <summary>
        /// Values are explicit and contiguous from 0 to 15; None stands for a source of unknown type.
        /// </summary>
        Excel = 0,
        Excel2007 = 1,
        Access = 2,
        Access2007 = 3,
        DBase = 4,
        CSV = 5,
        FixedWidthTextFile = 6,
        XML = 7,
        SqlServer = 8,
        Mysql = 9,
        Odbc = 10,
        DB2 = 11,
        OleUniversal = 12,
        DataTable = 13,
        JSON = 14,
        None = 15
    }
}
