/*
 * Counts items that are not masters, with the flag inverted relative to the master count, so an
 * item of any type other than Master counts.
 */
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters
{
    public class ParamNonMasterCount : IStatisticsParameter
    {
        public StatisticsParameterType Type
        {
            get { return StatisticsParameterType.NonMasterCount; }
        }

        public byte Rank
        {
            get { return 1; }
        }

        public int CalculateInGroup(int[] value)
        {
            // The group result is value[0] unchanged; for example, {3} gives 3.
            return value[0];
        }

        public int[] CalculateInItem(MasterDataItem item)
        {
            return new[] { item.Type == ProductItemType.Master ? 0 : 1 };
        }
    }
}
