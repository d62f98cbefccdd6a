/*
 * Counts a group once if it holds any master item. Each item emits 1 when it is a master and 0
 * otherwise, and the group result is 1 when value[0] is positive.
 */
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters
{
    public class ParamGroupsWithMaster : IStatisticsParameter
    {
        public StatisticsParameterType Type
        {
            get { return StatisticsParameterType.GroupsWithMaster; }
        }

        public byte Rank
        {
            get { return 1; }
        }

        public int CalculateInGroup(int[] value)
        {
            // For example, {2} gives 1 and {0} gives 0; a negative input also gives 0.
            if (value[0] <= 0) return 0;
            return 1;
        }

        public int[] CalculateInItem(MasterDataItem item)
        {
            return new[] { item.Type == ProductItemType.Master ? 1 : 0 };
        }
    }
}
