using System.Collections.Generic;
using BrivoRia.Core.Extensions;

namespace Records
{
    /// <summary>
    /// Builds the variations of words from the words alone, without the vocabulary.
    /// </summary>
    internal sealed class DataWordHelper
    {
        public static readonly DataWordHelper Instance = new DataWordHelper();

        private DataWordHelper()
        {
        }

        /// <summary>
        /// Adds to the word's list each variation of the word that the list lacks.
        /// </summary>
        public void GenerateWordWithoutVocabulary(KeyValuePair<string, List<string>> word, GenerationOptions options)
        {
            foreach (var variation in word.Key.GenerateVariations(options))
            {
                if (!word.Value.Contains(variation))
                    word.Value.Add(variation);
            }
        }
    }
}
