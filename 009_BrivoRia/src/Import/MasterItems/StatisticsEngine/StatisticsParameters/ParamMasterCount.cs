/*
 * Counts master items. Each item emits 1 for a master and 0 otherwise, and the group result passes
 * value[0] through unchanged.
 */
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters
{
    public class ParamMasterCount : IStatisticsParameter
    {
        public StatisticsParameterType Type
        {
            get { return StatisticsParameterType.MasterCount; }
        }
        
        public byte Rank 
        {
            get { return 1; }
        }
        
        public int CalculateInGroup(int[] value)
        {
            // No clamping is applied, so whatever reaches value[0] becomes the group result; for
            // example, {4} gives 4.
            return value[0];
        }
        
        public int[] CalculateInItem(MasterDataItem item)
        {
            return new[] { item.Type == ProductItemType.Master ? 1 : 0 };
        }
    }
}
