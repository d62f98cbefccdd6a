/*
 * Holds a caption, a description and a list of exception words for a dictionary.
 */
using System.Collections.Generic;

namespace BrivoRia.Dictionaries
{
    public class DictionaryException
    {
        public string DictionaryCaption { get; set; }
        public string DictionaryDiscription { get; set; }
        public List<string> ExceptionWords { get; set; }

        public DictionaryException()
        {
            // Starts empty, so words can be added right after construction without a null check.
            ExceptionWords = new List<string>();
        }
    }
}
