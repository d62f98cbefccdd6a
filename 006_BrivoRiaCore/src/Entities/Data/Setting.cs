/*
 * Holds the string keys under which the database version and the restore-point date and
 * description are stored.
 */
namespace BrivoRia.Core.Entities.Data
{
    public class Setting
    {
        public const string DBVersion = "DB.VERSION";
        public const string RestorePointDateKey = "RESTORE_POINT.DATE";
        public const string RestorePointDescriptionKey = "RESTORE_POINT.DESCRIPTION";
    }
}
