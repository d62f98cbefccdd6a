/*
 * Carries the data of a words-added event: property and definition identifiers, the added words
 * and the variation generation options. Only the options stay settable after construction.
 */
using BrivoRia.Entity;
using System;
using System.Collections.Generic;

namespace BrivoRia.EventArguments
{
  public sealed class WordsAddedEventArgs : EventArgs
  {
    #region Fields

    private Guid _propertyId;

    private Guid _definitionId;

    private List<string> _words;

    private WordVariationGenerationOptions _variationGenerationOptions;

    #endregion

    public WordsAddedEventArgs(Guid propertyId, Guid definitionId, List<string> words, WordVariationGenerationOptions variationGenerationOptions)
    {
      PropertyId = propertyId;
      DefinitionId = definitionId;
      // The caller's list is stored by reference, not copied, so later changes to it show through
      // Words.
      Words = words;
      _variationGenerationOptions = variationGenerationOptions;
    }

    public Guid PropertyId
    {
      get { return _propertyId; }
      private set { _propertyId = value; }
    }

    public Guid DefinitionId 
    {
      get { return _definitionId; }
      private set { _definitionId = value; }
    }

    public List<string> Words
    {
      get { return _words; }
      private set { _words = value; }
    }

    public WordVariationGenerationOptions VariationGenerationOptions
    {
      get { return _variationGenerationOptions; }
      // This setter is public, unlike the others, so any holder of these args can replace the
      // options after construction.
      set { _variationGenerationOptions = value; }
    }
  }
}
