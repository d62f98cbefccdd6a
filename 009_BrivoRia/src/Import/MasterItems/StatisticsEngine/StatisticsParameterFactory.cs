/*
 * Builds the statistics parameter object for a given type and creates a fresh instance on every
 * call. Each parameter class reports its own Type and Rank and supplies its per-item and per-group
 * calculations.
 */
using BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters;

namespace BrivoRia.Import.MasterItems.StatisticsEngine
{
    public static class StatisticsParameterFactory
    {
        /// <summary>
        /// Each listed type maps to the class whose Type property returns that same member.
        /// </summary>
        public static IStatisticsParameter CreateParameter(StatisticsParameterType type)
        {
            switch (type)
            {
                case StatisticsParameterType.TotalCount: return new ParamTotalCount();
                case StatisticsParameterType.TotalUnique: return new ParamTotalUnique();
                case StatisticsParameterType.TotalDuplicates: return new ParamTotalDuplicates();
                case StatisticsParameterType.TotalUniqueWithDuplicates: return new ParamTotalUniqueWithDuplicates();
                case StatisticsParameterType.TotalUniqueWithoutDuplicates: return new ParamTotalUniqueWithoutDuplicates();
                case StatisticsParameterType.MasterCount: return new ParamMasterCount();
                case StatisticsParameterType.NonMasterCount: return new ParamNonMasterCount();
                case StatisticsParameterType.GroupsWithMaster: return new ParamGroupsWithMaster();
                case StatisticsParameterType.GroupsWithoutMaster: return new ParamGroupsWithoutMaster();
                case StatisticsParameterType.UniqueWithDuplicatesAndMaster: return new ParamUniqueWithDuplicatesAndMaster();
                case StatisticsParameterType.UniqueMaster: return new ParamUniqueMaster();
                case StatisticsParameterType.TotalNew: return new ParamTotalNew();
                case StatisticsParameterType.PotentialDuplicates: return new ParamPotentialDuplicates();
                // Unlisted values fall back to a total-count parameter, whose Type reports
                // TotalCount rather than the value asked for, so results keyed by Type will appear
                // under TotalCount.
                default: return new ParamTotalCount();
            }
        }
    }
}
