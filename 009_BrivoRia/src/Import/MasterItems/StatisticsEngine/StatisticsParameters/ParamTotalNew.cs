/*
 * Counts items whose type is New, using the same 0/1 item flag and pass-through group result as
 * the duplicate count.
 */
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters
{
    public class ParamTotalNew : IStatisticsParameter
    {
        public StatisticsParameterType Type
        {
            get { return StatisticsParameterType.TotalNew; }
        }

        public byte Rank
        {
            get { return 1; }
        }

        public int CalculateInGroup(int[] value)
        {
            // For example, {5} gives 5; no clamping is applied.
            return value[0];
        }

        public int[] CalculateInItem(MasterDataItem item)
        {
            return new[] { item.Type == ProductItemType.New ? 1 : 0 };
        }
    }
}
