/*
 * Chooses whether migration writes into the current database or into a new one.
 */
namespace BrivoRia.Import.Migration
{
    public enum MigrationMode
    {
        MigrateToCurrentDB,
        MigrateToNewDB
    }
}
