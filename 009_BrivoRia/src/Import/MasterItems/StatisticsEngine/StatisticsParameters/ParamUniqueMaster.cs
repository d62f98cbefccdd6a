/*
 * This is a rank 2 parameter. Each item emits a pair, 1 in slot 0 and a master flag in slot 1, and
 * a group scores 1 only when value[0] is exactly 1 and value[1] is positive.
 */
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters
{
    public class ParamUniqueMaster : IStatisticsParameter
    {
        public StatisticsParameterType Type
        {
            get { return StatisticsParameterType.UniqueMaster; }
        }

        public byte Rank
        {
            get { return 2; }
        }

        public int CalculateInGroup(int[] value)
        {
            // For example, {1,1} gives 1, while {1,0} or {2,1} gives 0. The short-circuit || reads
            // value[1] only when value[0] equals 1.
            if (value[0] != 1 || value[1] <= 0) return 0;
            return 1;
        }

        public int[] CalculateInItem(MasterDataItem item)
        {
            return new[] { 1, item.Type == ProductItemType.Master ? 1 : 0 };
        }
    }
}
