/*
 * Matches a source element against every other element of ElementsDictionary by the items each one
 * yields from GetRegexp; any item in common is enough. Matching candidates get IsOneRegexp set and
 * are returned in a list, and no score is computed. Null comes back when the source or the
 * dictionary is missing or empty, and an empty list when nothing is shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BrivoRia.Dictionaries.Entity;

namespace BrivoRia.Dictionaries
{
    class CustomDictionaryRegexp : CustomDictionaryOfProject
    {
        public override List<BrivoRia.Dictionaries.Entity.ElementOfDictionary> GetEqualElements(BrivoRia.Dictionaries.Entity.ElementOfDictionary sourceElement)
        {
            if ((sourceElement != null) && (ElementsDictionary != null))
                if (ElementsDictionary.Count > 0)
                {
                    List<BrivoRia.Dictionaries.Entity.ElementOfDictionary> equalDictionary = new List<BrivoRia.Dictionaries.Entity.ElementOfDictionary>();
                    // Each candidate is tested once, so no guard against double adding is needed.
                    foreach (BrivoRia.Dictionaries.Entity.ElementOfDictionary tmpElement in ElementsDictionary)
                    {
                        if (tmpElement != sourceElement)
                        {
                            // Intersect relies on the equality of the GetRegexp item type, so
                            // shared items must compare equal under it.
                            if (sourceElement.GetRegexp().Intersect(tmpElement.GetRegexp()).Count() > 0)
                            {
                                BrivoRia.Dictionaries.Entity.ElementOfDictionary eqalWord = tmpElement;
                                equalDictionary.Add(eqalWord);
                                eqalWord.IsOneRegexp = true;
                            }
                        }
                    }
                    return equalDictionary;
                }
            return null;
        }

        public List<BrivoRia.Dictionaries.Entity.ElementOfDictionary> GetFilteringDictionary()
        {
            return ElementsDictionary;
        }
    }
}
