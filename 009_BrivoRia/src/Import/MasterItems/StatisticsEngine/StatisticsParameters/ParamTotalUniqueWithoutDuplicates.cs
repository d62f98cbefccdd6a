/*
 * Counts groups with exactly one item. Every item emits 1, and a group scores 1 only when value[0]
 * equals 1.
 */
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters
{
    public class ParamTotalUniqueWithoutDuplicates : IStatisticsParameter
    {
        public StatisticsParameterType Type
        {
            get { return StatisticsParameterType.TotalUniqueWithoutDuplicates; }
        }

        public byte Rank
        {
            get { return 1; }
        }

        public int CalculateInGroup(int[] value)
        {
            // {1} gives 1, while {0}, {2} or any other value gives 0; for values of 1 or more this
            // is the complement of the with-duplicates parameter.
            if (value[0] != 1) return 0;
            return 1; //count in group if 1
        }

        public int[] CalculateInItem(MasterDataItem item)
        {
            return new[] { 1 };
        }
    }
}
