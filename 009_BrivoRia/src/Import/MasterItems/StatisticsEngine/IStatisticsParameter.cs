/*
 * One statistic with a type and a byte rank, giving an int array per item and one int per group.
 */
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine
{
    public interface IStatisticsParameter
    {
        StatisticsParameterType Type { get; }

        byte Rank { get; }

        int[] CalculateInItem(MasterDataItem item);

        int CalculateInGroup(int[] value);
    }
}
