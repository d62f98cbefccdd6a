/*
 * Carries one definition's scoring result. The constructor fixes its name, calculated score,
 * matched item count and GalbeRelScore, and setting ScoredItemsCount derives a match percentage.
 */
namespace BrivoRia.BusinessLayer.Entities
{
    public class DefinitionScoringInfo
    {

        public DefinitionScoringInfo(string name, int score, int matchedItems, double miScore)
        {
            Name = name;
            CalcScore = score;
            MatchedItems = matchedItems;
            GalbeRelScore = miScore;
        }



        public string Name { get; private set; }

        public string Score
        {
            // Zero is shown as the fixed text, and any other value as its number.
            get { return CalcScore != 0 ? CalcScore.ToString() : "DNA [Calc Score Disabled]"; }
        }

        public int CalcScore { get; private set; }

        public int MatchedItems { get; private set; }

        public double RowsMatchedPercent { get; set; }

        /// <summary>
        /// The items scored in all; setting it gives RowsMatchedPercent, the share of them this
        /// definition matched.
        /// </summary>
        public int ScoredItemsCount
        {
            get { return scoredItemsCount; }
            set
            {
                scoredItemsCount = value;
                // Example: 3 matched out of 12 scored gives 25.0, and a zero count gives 0 instead
                // of dividing. RowsMatchedPercent stays publicly settable, so a later direct set
                // overrides this.
                RowsMatchedPercent = value != 0 ? MatchedItems * 100.0 / value : 0;
            }
        }

        private int scoredItemsCount;

        public double GalbeRelScore { get; private set; }

    }
}
