/*
 * Pairs a WordsRow with the StringFormattedField that owns it, for priority matching. StringValue
 * is the row's Replacement when that is non-empty, otherwise its Word. WordValue is always the
 * Word used for searching.
 */
using DataMatch;

namespace cymetix.Data.Format
{
    public class StringsAndPriorities
    {
        private readonly WordsVisualizator.WordsRow wordsRow;
        public readonly StringFormattedField StringFormattedField;

        public string StringValue
        {
            get {
                if (!string.IsNullOrEmpty(wordsRow.Replacement)) return wordsRow.Replacement;
                return wordsRow.Word; }
        }

        public string WordValue
        {
            get { return wordsRow.Word; }
        }

        public int Priority
        {
            get { return wordsRow.Priority; }
        }

        public StringsAndPriorities(WordsVisualizator.WordsRow wordsRow, StringFormattedField stringFormattedField)
        {
            this.wordsRow = wordsRow;
            StringFormattedField = stringFormattedField;
        }
    }
}
