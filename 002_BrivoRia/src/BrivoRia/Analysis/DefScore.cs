/*
 * Pairs a definition text with an integer score, which ScoringCalculator sums per definition from
 * matched rules.
 */
namespace BrivoRia.Analysis
{
    public class DefScore
    {
        private string _definition;
        private int _score;

        public DefScore()
        {
        }

        public string Definition
        {
            get { return _definition; }
            set { _definition = value; }
        }

        public int Score
        {
            get { return _score; }
            set { _score = value; }
        }

        public bool HasDefinition
        {
            // Needs both parts, so the empty, zero-score pair that GetMaxScore returns when there
            // are no rules reports false.
            get { return Score > 0 && !string.IsNullOrEmpty(Definition); }
        }
    }
}
