/*
 * Bundles the settings for one background indexing run into a single object. It holds the indexer,
 * the project, two score thresholds and two filtering flags.
 */
namespace cymetix.FuzzyDups
{
    public class ResultIndexerBackgroundArguments
    {
        /// <summary>
        /// All fields are readonly and assigned only in the constructor, so the bundle itself
        /// cannot change after creation. The ResultIndexer and Project it references can still
        /// change.
        /// </summary>
        public readonly ResultIndexer ResultIndexer;
        public readonly DataMatch.Project Project;
        public readonly float FuzzyLevel;
        public readonly float FastCandidateLevel;
        public readonly bool ExcludeRecordsWhereAnyFieldHasMatchScoreZero;
        public readonly bool FindDuplicatesWithinDifferentTablesOnly;

        public ResultIndexerBackgroundArguments(ResultIndexer resultIndexer,
                                                DataMatch.Project project,
                                                float fuzzyLevel,
                                                float fastCandidateLevel,
                                                bool excludeRecordsWhereAnyFieldHasMatchScoreZero,
                                                bool findDuplicatesWithinDifferentTablesOnly)
        {
            ResultIndexer = resultIndexer;
            Project = project;
            FuzzyLevel = fuzzyLevel;
            FastCandidateLevel = fastCandidateLevel;
            ExcludeRecordsWhereAnyFieldHasMatchScoreZero = excludeRecordsWhereAnyFieldHasMatchScoreZero;
            FindDuplicatesWithinDifferentTablesOnly = findDuplicatesWithinDifferentTablesOnly;
        }
    }
}
