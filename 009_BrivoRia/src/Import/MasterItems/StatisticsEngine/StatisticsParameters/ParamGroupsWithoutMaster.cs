/*
 * Mirrors the with-master parameter. Items emit the same master flag, but a group scores 1 only
 * when value[0] is exactly zero.
 */
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters
{
    public class ParamGroupsWithoutMaster : IStatisticsParameter
    {
        public StatisticsParameterType Type
        {
            get { return StatisticsParameterType.GroupsWithoutMaster; }
        }

        public byte Rank
        {
            get { return 1; }
        }

        public int CalculateInGroup(int[] value)
        {
            // So {0} gives 1, while any nonzero value, such as {1}, {3} or a negative one, gives
            // 0.
            if (value[0] != 0) return 0;
            return 1;
        }

        public int[] CalculateInItem(MasterDataItem item)
        {
            return new[] { item.Type == ProductItemType.Master ? 1 : 0 };
        }
    }
}
