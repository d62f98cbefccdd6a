/*
 * Keeps one calculator and one integer total for each value of StatisticsParameterType. For every
 * group, CalculateStatistics sums each calculator's per-item vectors, which have length Rank, and
 * passes the sums to the calculator's group step. It then adds that group result to the running
 * total for the calculator's type. The totals are read back through the indexer.
 */
using System;
using System.Collections.Generic;
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems.StatisticsEngine
{
    public class StatisticsCalculator
    {
        public readonly Dictionary<StatisticsParameterType, int> Parameters;
        public readonly List<IStatisticsParameter> Calculators;
        public readonly List<StatisticsParameterType> ParamTypes;

        public StatisticsCalculator()
        {
            ParamTypes=new List<StatisticsParameterType>();
            // Enum order fixes the order of ParamTypes and Calculators, so Calculators[i] is
            // created from ParamTypes[i].
            foreach (var paramType in Enum.GetValues(typeof(StatisticsParameterType)))
            {
                ParamTypes.Add((StatisticsParameterType)paramType);
            }
            Parameters = new Dictionary<StatisticsParameterType, int>(ParamTypes.Count);
            Calculators=new List<IStatisticsParameter>(ParamTypes.Count);
            foreach (var paramType in ParamTypes)
            {
                // Seeding every type with 0 means the indexer and the += in CalculateStatistics
                // always find an existing key.
                Parameters.Add(paramType,0);
                Calculators.Add(StatisticsParameterFactory.CreateParameter(paramType));
            }
        }

        public Int32 this[StatisticsParameterType type]
        {
            get { return Parameters[type]; }
        }

        private void FlushParameters()
        {
            foreach (var paramType in ParamTypes)
            {
                Parameters[paramType] = 0;
            }
        }

        public  void CalculateStatistics(Dictionary<String,List<MasterDataItem>> productDictionary)
        {
            // Totals are reset so that they reflect only this call's dictionary.
            FlushParameters();
            foreach (var group in productDictionary.Values)
            {
                // A fresh array for each group keeps sums from one group out of the next.
                int[][] incResult = new int[Calculators.Count][];
                for (int i = 0; i < Calculators.Count; i++)
                {
                    incResult[i] = new int[(int) Calculators[i].Rank];
                    for (int j = 0; j < Calculators[i].Rank; j++)
                    {
                        incResult[i][j]=0;
                    }
                }
                foreach (var item in group)
                {
                    for (int i = 0; i < Calculators.Count;i++ )
                    {
                        // The result must have at least Rank entries. With Rank 2, items returning
                        // [1,0] and [1,1] sum to [2,1].
                        var result = Calculators[i].CalculateInItem(item);
                        for (int j = 0; j < Calculators[i].Rank; j++)
                        {
                            incResult[i][j]+= result[j];
                        }
                    }
                }
                for (int i = 0; i < Calculators.Count; i++)
                {
                    // Each group's result is added, so a total is the sum over all groups.
                    Parameters[Calculators[i].Type] += Calculators[i].CalculateInGroup(incResult[i]);
                }
            }
        }
    }
}
