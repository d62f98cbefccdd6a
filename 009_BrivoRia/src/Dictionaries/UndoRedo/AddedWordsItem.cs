/*
 * Holds a property id, a definition id, a list of words and the options for generating their
 * variations, and only the options can be replaced after construction.
 */
using System;
using System.Collections.Generic;
using BrivoRia.BusinessLayer;
using BrivoRia.Entity;

namespace BrivoRia.Dictionaries.UndoRedo
{
    public sealed class AddedWordsItem
    {
        private Guid _propertyId;
        private Guid _definitionId;
        private List<string> _words;
        private WordVariationGenerationOptions _variationsGenerationOptions;

        /// <summary>
        /// With this constructor nothing starts null: both ids are Guid.Empty, and the list and
        /// options are new instances.
        /// </summary>
        public AddedWordsItem():this(Guid.Empty, Guid.Empty, new List<string>(), new WordVariationGenerationOptions())
        {

        }
        /// <summary>
        /// The list is kept by reference, not copied, so later changes the caller makes to it show
        /// through Words.
        /// </summary>
        public AddedWordsItem(Guid propertyId, Guid definitionId, List<string> words, WordVariationGenerationOptions variationOptions)
        {
            PropertyId = propertyId;
            DefinitionId = definitionId;
            Words = words;
            _variationsGenerationOptions = variationOptions;
        }

        public Guid PropertyId { get { return _propertyId; }
            private set{ _propertyId = value; }}

        public Guid DefinitionId { get { return _definitionId; }
            private set { _definitionId = value; }}

        public List<string> Words { get { return _words; }
            private set { _words = value; }}

        /// <summary>
        /// This is the only public setter.
        /// </summary>
        public WordVariationGenerationOptions VariationsGenerationOptions { get{ return _variationsGenerationOptions; }
            set { _variationsGenerationOptions=value; }}
    }
}
