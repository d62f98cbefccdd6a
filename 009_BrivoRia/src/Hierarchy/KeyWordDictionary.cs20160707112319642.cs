/*
 * Records one word to highlight: its text, highlight type, start position and length. Optional
 * flags pad Word with a space before or after, but Length always counts the unpadded word.
 */
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Hierarchy
{
    public class KeyWordDictionary
    {
        public string Word { get; set; }
        public WordType TypeWord { get; set; }
        public int StartPos { get; set; }
        public int Length { get; set; }
        public KeyWordDictionary(string word, WordType type, int start = 0, bool addWhiteSpaseBefore = false, bool addWhiteSpaseAfter = false)
        {
            Word = (addWhiteSpaseBefore ? " " : "") + word + (addWhiteSpaseAfter ? " " : "");
            StartPos = start;
            Length = word.Length;
            TypeWord = type;
        }
    }
}
