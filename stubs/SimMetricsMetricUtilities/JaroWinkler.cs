// Stands in for SimMetricsMetricUtilities.JaroWinkler of the older SimMetrics library; the measure is
// SimMetrics.Net's JaroWinkler (NuGet).
namespace SimMetricsMetricUtilities
{
    public class JaroWinkler
    {
        private readonly SimMetrics.Net.Metric.JaroWinkler metric = new SimMetrics.Net.Metric.JaroWinkler();

        public double GetSimilarity(string firstWord, string secondWord)
        {
            return metric.GetSimilarity(firstWord, secondWord);
        }
    }
}
