/*
 * Holds definition, property, vocabulary word and variation names, a score and the analyzed
 * string. The setters are private, so the constructor fixes all six values and outside code cannot
 * change them.
 */
namespace BrivoRia.BusinessLayer.Entities
{
    public class PathToApply
    {
        public PathToApply(string definition, string property, string vocabularyWord, string variation, int score, string analyzedString)
        {
            Definition = definition;
            Property = property;
            VocabularyWord = vocabularyWord;
            Variation = variation;
            Score = score;
            AnalyzedString = analyzedString;
        }

        public string Definition { get; private set; }
        public string Property { get; private set; }
        public string VocabularyWord { get; private set; }
        public string Variation { get; private set; }
        public int Score { get; private set; }
        public string AnalyzedString { get; private set; }

    }
}
