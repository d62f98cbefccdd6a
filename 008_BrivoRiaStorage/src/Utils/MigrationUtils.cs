/*
 * Builds a plain-text summary of an older database before migration: it opens a data context on
 * the given connection string and counts rows in its tables, as the two flags choose.
 */
using System.Linq;
using System.Text;
using BrivoRia.Storage.Migration;

namespace BrivoRia.Storage.Utils
{
    public static class MigrationUtils
    {
        /// <summary>
        /// Describes what a database of the older structure holds for the migration: the version,
        /// then the counts of the hierarchy tables and of the source data, as each flag asks.
        /// </summary>
        public static string GetOldDbDetails(string dbVersion, string connectionString, bool isHaveHierarchy, bool isHaveSourceData)
        {
            var details = new StringBuilder();
            // AppendLine adds Environment.NewLine after each entry, so the text has one item per
            // line, e.g. "DB version: 2", then "Definitions: 14", and so on.
            details.AppendFormat("DB version: {0}", dbVersion);
            details.AppendLine();
            // Each Count() goes to the database as its own COUNT query while the context is alive;
            // the context is disposed before the text is returned.
            using (var db = new OldDMDataContext(connectionString))
            {
                if (isHaveHierarchy)
                {
                    // Only Definitions is filtered, counting rows whose IsDeleted is false; every
                    // other table is counted in full.
                    details.AppendFormat("Definitions: {0}", db.Definitions.Count(d => !d.IsDeleted));
                    details.AppendLine();
                    details.AppendFormat("Attributes: {0}", db.Properties.Count());
                    details.AppendLine();
                    details.AppendFormat("Patterns: {0}", db.Regexps.Count());
                    details.AppendLine();
                    details.AppendFormat("Rules: {0}", db.Rules.Count());
                    details.AppendLine();
                    details.AppendFormat("Vocabulary words: {0}", db.VocabularyWords.Count());
                    details.AppendLine();
                    details.AppendFormat("Output formats: {0}", db.Formats.Count());
                    details.AppendLine();
                }
                // With both flags false the result holds only the version line and its line break.
                if (isHaveSourceData)
                {
                    details.AppendFormat("Data sources: {0}", db.DataSets.Count());
                    details.AppendLine();
                    details.AppendFormat("Products: {0}", db.ProductItems.Count());
                    details.AppendLine();
                }
            }
            return details.ToString();
        }
    }
}
