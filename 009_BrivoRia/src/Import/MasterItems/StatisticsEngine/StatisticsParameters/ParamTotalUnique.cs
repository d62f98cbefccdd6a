/*
 * Scores every group as 1 without reading its input, so the result is a count of groups whatever
 * items they hold.
 */
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters
{
    public class ParamTotalUnique : IStatisticsParameter
    {
        public StatisticsParameterType Type
        {
            get { return StatisticsParameterType.TotalUnique; }
        }

        public byte Rank
        {
            get { return 1; }
        }

        public int CalculateInGroup(int[] value)
        {
            return 1;
        }

        public int[] CalculateInItem(MasterDataItem item)
        {
            // Every item gets 0 here, which has no effect on the result because CalculateInGroup
            // ignores value entirely.
            return new[] { 0 };
        }
    }
}
