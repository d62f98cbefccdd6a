/*
 * Holds one word variation together with its usage count and a checked flag; the constructor sets
 * all three, and each can be changed later through its property.
 */
namespace BrivoRia.Vocabulary.WordVariations
{
    public class WordVariationItem
    {
        private string _variation;
        private int _usageCount;
        private bool _checked;

        public WordVariationItem(string variation, int usageCount, bool isChecked)
        {
            _variation = variation;
            _usageCount = usageCount;
            _checked = isChecked;
        }

        public string Variation { get { return _variation; } set { _variation = value; } }

        public int UsageCount { get { return _usageCount; } set { _usageCount = value; } }

        public bool Checked { get { return _checked; } set { _checked = value; } }
    }
}
