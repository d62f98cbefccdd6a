/*
 * One text variant of a vocabulary word, linked to it by the numeric VocabularyWordId.
 */
namespace BrivoRia.Core.Entities.Data
{
    public class WordVariation
    {
        public WordVariation()
        {

        }


        public long Id { get; set; }
        public string Text { get; set; }
        public long VocabularyWordId { get; set; }
    }
}
