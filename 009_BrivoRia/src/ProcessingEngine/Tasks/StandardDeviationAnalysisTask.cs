/*
 * Flags numeric cells of a table that stray from the typical value of their group. Rows are
 * grouped by the path built from their Item Category columns, and each double column under that
 * path forms its own group. Each group's mean and standard deviation are computed after dropping
 * zeros and trimming tails while kurtosis stays high, and every cell is graded by its distance
 * from the mean in standard deviations. Grades go into CellStates, keyed by row and then column.
 */
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using DevExpress.XtraPrinting.Native;
using MathNet.Numerics.Statistics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskAttribute("Analyze attribute values with respect to its distribution")]
    public class StandardDeviationAnalysisTask : BaseTask<StandardDeviationAnalysisTaskData>
    {
        #region Work
        protected override TaskWorkResult Execute(StandardDeviationAnalysisTaskData data)
        {
            Data.Stage = "Evaluating standard deviations for attribute values set...";

            var valuesByPath = GroupAttributeValuesByPath(data);
            // A negative or NaN deviation, as passed for small groups, gives NotApplicable; a zero
            // deviation puts any value off the mean infinitely far. With mean 10, deviation 2 and
            // default factors 2 and 3, the value 11 is 0.5 away and Good, 15 is 2.5 and NotBad, 17
            // is 3.5 and Bad; exactly 2 is NotBad since the comparisons are strict.
            Func<double, double, double, DeviationCellState> stateCalculator = (val, mean, stdDev) =>
            {
                if (stdDev < 0 || double.IsNaN(stdDev)) return DeviationCellState.NotApplicable;

                var deviation = stdDev == 0
                    ? (val == mean ? 0 : double.PositiveInfinity)
                    : Math.Abs(val - mean) / stdDev;
                if (deviation < data.MinFactor)
                    return DeviationCellState.Good;

                if (deviation < data.MaxFactor)
                    return DeviationCellState.NotBad;

                return DeviationCellState.Bad;
            };

            // The first state stored for a row and column is kept; later ones for the same cell
            // are ignored.
            Action<StandardDeviationAnalysisTask.CellInfo, double, double> outputFiller = (cell, mean, stdDev) =>
                    {
                        if (data.CellStates.ContainsKey(cell.Row))
                        {
                            if (!data.CellStates[cell.Row].ContainsKey(cell.Column))
                            {
                                data.CellStates[cell.Row].Add(cell.Column, stateCalculator(cell.Value, mean, stdDev));
                            }
                        }
                        else
                        {
                            data.CellStates.Add(cell.Row, new Dictionary<DataColumn, DeviationCellState>
                                                          {
                                                              { cell.Column, stateCalculator(cell.Value, mean, stdDev) }
                                                          });
                        }
                    };

            InitProgress(valuesByPath.Count);
            // Groups are processed in parallel, one progress step per group.
            valuesByPath.Values.AsParallel().ForEach(valuesInPath =>
                    {
                        // Groups of fewer than 4 values get the -1 sentinel, which the calculator
                        // maps to NotApplicable.
                        if (valuesInPath.Count < 4)
                        {
                            valuesInPath.ForEach(x => outputFiller(x, -1, -1));
                        }
                        else
                        {
                            var result = CalculateMeanAndStdDev(valuesInPath);
                            // Every cell in the group is graded, including zeros and tail values
                            // excluded from the statistics.
                            valuesInPath.ForEach(x => outputFiller(x, result.Item1, result.Item2));
                        }
                        DoProgressStep();
                    });

            Data.Stage = "Standard deviations evaluations are finished...";

            return new TaskWorkResult();
        }
        private static Tuple<double, double> CalculateMeanAndStdDev(IEnumerable<CellInfo> valuesInPath)
        {
            // Sorting ascending makes the index-based trimming below cut the low and high tails.
            var filteredValues = valuesInPath.Where(ci => ci.Value != 0).OrderBy(ci => ci.Value).ToList();
            var stat = filteredValues.Select(ci => ci.Value).SkewnessKurtosis();

            // Item2 is the kurtosis and Item1 the skewness: positive skew drops the top 10
            // percent, negative skew the bottom 10 percent, zero skew 5 percent at each end. The
            // index test is strict on both sides, so 100 values with positive skew keep indexes 1
            // to 89, 89 values.
            while (Math.Abs(stat.Item2) > 10)
            {
                int lowerThreshold = (int)(filteredValues.Count * 0.05);
                int upperThreshold = (int)(filteredValues.Count * 0.95);
                if (stat.Item1 > 0)
                {
                    lowerThreshold = (int)(filteredValues.Count * 0.00);
                    upperThreshold = (int)(filteredValues.Count * 0.90);
                }
                else if (stat.Item1 < 0)
                {
                    lowerThreshold = (int)(filteredValues.Count * 0.10);
                    upperThreshold = (int)(filteredValues.Count * 1.00);
                }
                filteredValues = filteredValues.Where((ci, idx) => idx > lowerThreshold && idx < upperThreshold).ToList();
                stat = filteredValues.Select(ci => ci.Value).SkewnessKurtosis();
            }

            // Item1 is the mean and Item2 the standard deviation; fewer than two remaining values
            // give NaN, which grades as NotApplicable.
            return filteredValues.Select(ci => ci.Value).MeanStandardDeviation();
        }
        private static IDictionary<string, List<CellInfo>> GroupAttributeValuesByPath(StandardDeviationAnalysisTaskData data)
        {
            var valuesByPath = new ConcurrentDictionary<string, List<CellInfo>>();

            data.StandardizationTable.Rows.Cast<DataRow>().AsParallel().ForEach(row =>
            {
                var hierarchyData = new List<string>(4);
                var txt = string.Format("Item Category {0}", 1);
                var idx = 2;
                // Category columns are read in order from Item Category 1 until one is missing or
                // null, so categories Tools and Drills yield the path Tools->Drills; a row with
                // none yields an empty path.
                while (data.StandardizationTable.Columns.Contains(txt) && !row.IsNull(txt))
                {
                    // A non-string category value becomes null and joins as an empty segment.
                    hierarchyData.Add(row[txt] as string);
                    txt = string.Format("Item Category {0}", idx);
                    idx++;
                }
                var fullPathForRow = string.Join("->", hierarchyData);
                hierarchyData.Clear();

                CollectValuesWithinOneRow(data.StandardizationTable.Columns.Cast<DataColumn>(), row, fullPathForRow, valuesByPath);
            });

            return valuesByPath;
        }
        private static void CollectValuesWithinOneRow(
            IEnumerable<DataColumn> dataColumns,
            DataRow dataRow,
            string categoryPathStr,
            IDictionary<string, List<CellInfo>> valuesByPath)
        {
            // Only double-typed columns with a value contribute; a Weight column in a
            // Tools->Drills row goes into the group Tools->Drills->Weight.
            dataColumns.AsParallel().Where(column => column.DataType == typeof(double) && !dataRow.IsNull(column.ColumnName)).ForEach(
                column =>
                {
                    var value = (double)dataRow[column.ColumnName];
                    var cell = new CellInfo(
                        dataRow, column, value);

                    var fullPathForCell = categoryPathStr + "->" + column.ColumnName;

                    if (!valuesByPath.ContainsKey(fullPathForCell))
                    {
                        valuesByPath.Add(fullPathForCell, new List<CellInfo>());
                    }
                    valuesByPath[fullPathForCell].Add(cell);
                });
        }

        #region Support Classes

        /// <summary>
        /// Keeps the source row and column so grades can be written back against the original cell.
        /// </summary>
        private class CellInfo
        {
            #region Public 
            public DataRow Row { get; }
            public DataColumn Column { get; }
            public double Value { get; }
            #endregion
            public CellInfo(DataRow row, DataColumn column, double value)
            {
                Row = row;
                Column = column;
                Value = value;
            }
        }

        #endregion

        #endregion
    }

    [EngineTaskDataAttribute("Analyze attribute values with respect to its distribution")]
    public class StandardDeviationAnalysisTaskData
    {
        #region Public

        public DataTable StandardizationTable
        {
            get;
        }
        public double MinFactor
        {
            get;
        }
        public double MaxFactor
        {
            get;
        }
        public Dictionary<DataRow,
            Dictionary<DataColumn, DeviationCellState>>
        CellStates
        {
            get;
        }

        #endregion

        /// <summary>
        /// Defaults grade under 2 deviations Good, under 3 NotBad, else Bad; the results dictionary
        /// is pre-sized to rows times columns.
        /// </summary>
        public StandardDeviationAnalysisTaskData(DataTable initTable, double minFactor = 2, double maxFactor = 3)
        {
            StandardizationTable = initTable;
            MinFactor = minFactor;
            MaxFactor = maxFactor;
            CellStates = new Dictionary<DataRow, Dictionary<DataColumn, DeviationCellState>>(initTable.Rows.Count * initTable.Columns.Count);
        }
    }
}
