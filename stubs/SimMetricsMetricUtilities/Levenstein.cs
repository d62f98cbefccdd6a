// Stands in for SimMetricsMetricUtilities.Levenstein of the older SimMetrics library; the measure is
// SimMetrics.Net's Levenstein (NuGet).
namespace SimMetricsMetricUtilities
{
    public class Levenstein
    {
        private readonly SimMetrics.Net.Metric.Levenstein metric = new SimMetrics.Net.Metric.Levenstein();

        public double GetSimilarity(string firstWord, string secondWord)
        {
            return metric.GetSimilarity(firstWord, secondWord);
        }
    }
}
