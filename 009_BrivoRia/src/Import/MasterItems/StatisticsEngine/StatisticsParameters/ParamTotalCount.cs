/*
 * Counts every item: each one emits 1 and the group result is value[0] unchanged. This is also the
 * parameter the factory returns for unlisted types.
 */
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters
{
    public class ParamTotalCount : IStatisticsParameter
    {
        public StatisticsParameterType Type => StatisticsParameterType.TotalCount;

        public byte Rank => 1;

        public int CalculateInGroup(int[] value)
        {
            return value[0];
        }

        public int[] CalculateInItem(MasterDataItem item)
        {
            return new[] { 1 };
        }
    }
}
