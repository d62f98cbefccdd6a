/*
 * Builds DevExpress chart data from a name-to-count dictionary, either as points on one series or
 * as one single-bar series per name. The name-list overloads walk the requested names in order and
 * skip any that are missing from the dictionary. Each Separator marker becomes a zero-valued blank
 * entry whose argument is a run of spaces one longer than the previous separator's. The extension
 * methods add the built points or series straight to an existing series or chart.
 */
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Import.MasterItems.StatisticsEngine;
using DevExpress.XtraCharts;

namespace BrivoRia.Import.MasterItems
{
    public static class ChartControlExtensions
    {
        #region Семейство методов AddPoints()

        /// <summary>
        /// Marker in paramNames that asks for a blank gap entry instead of a dictionary lookup.
        /// </summary>
        public const string Separator = "->";

        public static SeriesPoint[] CreateSeriesPoints(Dictionary<string, int> points,
            params string[] paramNames)
        {
            var separatorsCount = 0;

            // Order comes from paramNames, not from the dictionary; a name that is neither a key
            // nor the separator is dropped, so points[p] below never misses.
            var list = paramNames.Where(p => points.ContainsKey(p) || Separator.Equals(p)).Select(
                p =>
                {
                    if (!Separator.Equals(p))
                        return new SeriesPoint(p, points[p]);

                    const char space = ' ';
                    // Example: names A, ->, B, -> give arguments A, one space, B, two spaces, so
                    // no two gap points share an argument; the counter starts at zero on each call
                    // because ToArray enumerates the query once.
                    return new SeriesPoint(new string(space, ++separatorsCount), 0);
                });

            return list.ToArray();
        }

        public static SeriesPoint[] CreateSeriesPoints(Dictionary<string, int> points)
        {
            // Points follow the dictionary's own enumeration order, one point per key.
            var list = points.Select(
                p => new SeriesPoint(p.Key, new[] { p.Value, }));

            return list.ToArray();
        }

        public static void AddPointsDictionary(this Series series, Dictionary<string, int> points,
            params string[] paramNames)
        {
            series.Points.AddRange(CreateSeriesPoints(points, paramNames));
        }
        #endregion

        #region Семейство методов Add

        /// <summary>
        /// Returns a bar series with visible labels and a bar width of 5, holding no points yet.
        /// </summary>
        private static Series GetOnePointSeries(string name, bool showInLegend)
        {
            var series = new Series(name, ViewType.Bar)
            {
                ShowInLegend = showInLegend,
                LabelsVisibility = DevExpress.Utils.DefaultBoolean.True,
            };

            ((BarSeriesView)series.View).BarWidth = 5;
            return series;
        }

        private static void AddPointToSeries(Series series, string Text, double value)
        {
            var sp = new SeriesPoint(Text, value);
            series.Points.Add(sp);
        }

        private static Series GetSeriesItemWithPoint(string name, bool showInLegend, double value)
        {
            var result = GetOnePointSeries(name, showInLegend);
            AddPointToSeries(result, name, value);
            // The colour is looked up from the series name, so a separator series gets its colour
            // from its string of spaces.
            result.View.Color = StatisticsEngineHelper.GetColorByName(name);
            return result;
        }

        public static Series[] CreateSeries(Dictionary<string, int> points, params string[] paramNames)
        {
            var separatorsCount = 0;

            var list = paramNames.Where(p => points.ContainsKey(p) || Separator.Equals(p)).Select(
                p =>
                {
                    if (!Separator.Equals(p))
                        return GetSeriesItemWithPoint(p, true, points[p]);

                    const char space = ' ';
                    // The gap series stays out of the legend and carries a zero bar; its name is
                    // numbered the same way as in CreateSeriesPoints.
                    return GetSeriesItemWithPoint(new string(space, ++separatorsCount), false, 0);
                });

            return list.ToArray();
        }

        public static void AddSeriesToChart(this ChartControl chart, Dictionary<string, int> points,
            params string[] paramNames)
        {
            var newSeries = CreateSeries(points, paramNames);
            chart.Series.AddRange(newSeries);
        }
        #endregion
    }
}
