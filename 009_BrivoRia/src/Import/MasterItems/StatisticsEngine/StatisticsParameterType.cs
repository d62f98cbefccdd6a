/*
 * Thirteen statistic kinds: totals, unique and duplicate counts, master versus non-master counts,
 * groups with or without master, new and potential duplicates.
 */
namespace BrivoRia.Import.MasterItems.StatisticsEngine
{
    public enum StatisticsParameterType
    {
        TotalCount,
        TotalUnique,
        TotalDuplicates,
        TotalUniqueWithDuplicates,
        TotalUniqueWithoutDuplicates,
        MasterCount,
        NonMasterCount,
        GroupsWithMaster,
        GroupsWithoutMaster,
        UniqueWithDuplicatesAndMaster,
        UniqueMaster,
        TotalNew,
        PotentialDuplicates
    }
}
