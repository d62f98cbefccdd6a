using System;
using System.Collections.Generic;

namespace cymetix.Data.Format
{
    /// <summary>
    /// What is known about one word or phrase of a column: its group, how often it occurs, whether
    /// it is deleted and how urgent its replacement is.
    /// </summary>
    public class ReplacementInfo
    {
        public int GroupId;
        public bool ToDelete;
        public int DistinctCount;
        public int OriginalHashValue;
        public int ReplacementPriority;

        public ReplacementInfo(int groupId, bool toDelete)
        {
            GroupId = groupId;
            ToDelete = toDelete;
        }
    }

    /// <summary>
    /// One replacement to make in a value: Word is replaced by Replacement, or removed when
    /// ToDelete is set.
    /// </summary>
    public class ReplacingStep
    {
        public readonly string Word;
        public readonly string Replacement;
        public readonly bool ToDelete;
        public readonly int Priority;

        public ReplacingStep(string word, string replacement, bool toDelete, int priority)
        {
            Word = word;
            Replacement = replacement;
            ToDelete = toDelete;
            Priority = priority;
        }
    }

    /// <summary>
    /// The word replacements of one mapped column: each word or phrase the user gave a replacement
    /// (an empty replacement deletes it), edited through WordsVisualizator.
    /// </summary>
    public class WordReplacements
    {
        private readonly FieldFormatMapper fieldFormatMapper;
        private WordsVisualizator wordsVisualizator;

        public string Name = "";
        public int InputFieldIndex;
        public bool MultipleReplacements = true;

        /// <summary>
        /// Word or phrase to its replacement; "" deletes it.
        /// </summary>
        public readonly Dictionary<string, string> ReplacementsDictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public readonly Dictionary<string, ReplacementInfo> ReplacementInfoDictionary = new Dictionary<string, ReplacementInfo>(StringComparer.OrdinalIgnoreCase);

        public WordReplacements(FieldFormatMapper fieldFormatMapper, int inputFieldIndex)
        {
            this.fieldFormatMapper = fieldFormatMapper;
            InputFieldIndex = inputFieldIndex;
        }

        public WordsVisualizator WordsVisualizator
        {
            get
            {
                if (wordsVisualizator == null)
                {
                    wordsVisualizator = new WordsVisualizator(this, fieldFormatMapper);
                }
                return wordsVisualizator;
            }
        }

        /// <summary>
        /// The replacements that apply to the text: every phrase of up to maxWordsInPhrase
        /// consecutive words that has a replacement, highest priority first and, within a priority,
        /// longer phrases first (so "new york" goes before "york").
        /// </summary>
        public List<ReplacingStep> GetSortedReplacingSteps(string text, int maxWordsInPhrase, ref char[] whiteSpaces, bool longestFirst)
        {
            List<ReplacingStep> steps = new List<ReplacingStep>();
            Dictionary<string, bool> added = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            string[] words = text.Split(whiteSpaces, StringSplitOptions.RemoveEmptyEntries);
            for (int start = 0; start < words.Length; start++)
            {
                for (int count = 1; count <= maxWordsInPhrase && start + count <= words.Length; count++)
                {
                    string phrase = string.Join(" ", words, start, count);
                    string replacement;
                    if (!added.ContainsKey(phrase) && ReplacementsDictionary.TryGetValue(phrase, out replacement) && replacement != null)
                    {
                        added.Add(phrase, true);
                        ReplacementInfo info;
                        int priority = ReplacementInfoDictionary.TryGetValue(phrase, out info) ? info.ReplacementPriority : 0;
                        bool toDelete = replacement.Length == 0 || (info != null && info.ToDelete);
                        steps.Add(new ReplacingStep(phrase, replacement, toDelete, priority));
                    }
                }
            }
            steps.Sort(delegate(ReplacingStep a, ReplacingStep b)
            {
                int result = b.Priority.CompareTo(a.Priority);
                if (result == 0 && longestFirst)
                {
                    result = b.Word.Length.CompareTo(a.Word.Length);
                }
                return result;
            });
            return steps;
        }
    }
}
