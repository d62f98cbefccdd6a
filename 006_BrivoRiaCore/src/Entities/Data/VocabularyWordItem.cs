/*
 * A vocabulary entry holding a word, its replacement text, a category, and a flag that disables
 * the entry.
 */
using System;

namespace BrivoRia.Core.Entities.Data
{
    public class VocabularyWordItem
    {
        public VocabularyWordItem()
        {

        }


        public Guid Id { get; set; }
        public string Word { get; set; }
        public string Replacement { get; set; }
        public string Category { get; set; }
        public bool IsDisabled { get; set; }
    }
}
