/*
 * Counts groups holding more than one item. Every item emits 1, and a group scores 1 once value[0]
 * exceeds 1.
 */
using System;
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters
{
    public class ParamTotalUniqueWithDuplicates : IStatisticsParameter
    {
        public StatisticsParameterType Type
        {
            get { return StatisticsParameterType.TotalUniqueWithDuplicates; }
        }

        public byte Rank
        {
            get { return 1; }
        }

        public int CalculateInGroup(int[] value)
        {
            // For example, {1} gives 0, {2} gives 1 and {7} still gives 1, so a group counts once
            // however large it is.
            if (value[0] <= 1) return 0;
            return 1;
        }

        public int[] CalculateInItem(MasterDataItem item)
        {
            return new[] { 1 };
        }
    }
}
