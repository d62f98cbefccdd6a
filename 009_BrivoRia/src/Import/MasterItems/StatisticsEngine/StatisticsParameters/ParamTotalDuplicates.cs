/*
 * Counts items whose type is Duplicate. Each item emits a 0/1 flag, and the group result passes
 * value[0] through, so {2} gives 2.
 */
using System;
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters
{
    public class ParamTotalDuplicates : IStatisticsParameter
    {
        public StatisticsParameterType Type
        {
            get { return StatisticsParameterType.TotalDuplicates; }
        }

        public byte Rank
        {
            get { return 1; }
        }

        public int CalculateInGroup(int[] value)
        {
            return value[0];
        }

        public int[] CalculateInItem(MasterDataItem item)
        {
            return new[] { item.Type == ProductItemType.Duplicate ? 1 : 0 };
        }
    }
}
