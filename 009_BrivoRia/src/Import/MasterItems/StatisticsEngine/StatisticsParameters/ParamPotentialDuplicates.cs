/*
 * Every item emits 1 regardless of type, and the group result counts all but one of them as
 * potential duplicates.
 */
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters
{
    public class ParamPotentialDuplicates : IStatisticsParameter
    {
        public StatisticsParameterType Type
        {
            get { return StatisticsParameterType.PotentialDuplicates; }
        }

        public byte Rank
        {
            get { return 1; }
        }

        public int CalculateInGroup(int[] value)
        {
            // For example, {1} or {0} gives 0 and {4} gives 3; the guard keeps the result from
            // going negative.
            if (value[0] <= 1) return 0;
            return value[0] - 1;
        }

        public int[] CalculateInItem(MasterDataItem item)
        {
            return new[] { 1 };
        }
    }
}
