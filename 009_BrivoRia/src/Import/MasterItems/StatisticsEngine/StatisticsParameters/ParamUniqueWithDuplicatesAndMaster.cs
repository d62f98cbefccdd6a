/*
 * This is a rank 2 parameter that pairs an item count in slot 0 with a master flag in slot 1. A
 * group scores 1 when value[0] exceeds 1 and value[1] is positive.
 */
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters
{
    public class ParamUniqueWithDuplicatesAndMaster : IStatisticsParameter
    {
        public StatisticsParameterType Type
        {
            get { return StatisticsParameterType.UniqueWithDuplicatesAndMaster; }
        }

        public byte Rank
        {
            get { return 2; }
        }

        public int CalculateInGroup(int[] value)
        {
            // For example, {3,1} gives 1, while {3,0} or {1,1} gives 0. The short-circuit || reads
            // value[1] only when value[0] exceeds 1.
            if (value[0] <= 1 || value[1] <= 0) return 0;
            return 1;
        }

        public int[] CalculateInItem(MasterDataItem item)
        {
            return new[] { 1, item.Type == ProductItemType.Master ? 1 : 0 };
        }
    }
}
