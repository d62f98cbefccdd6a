/*
 * Flattens the attributes of every category in a matcher's MatchingCategories into one list,
 * keeping the same attribute objects in enumeration order.
 */
using System.Collections.Generic;

namespace BrivoRia.BusinessLayer.GalbeRelMatching
{
    public class MatchingAttributesBinder
    {
        private List<MatchingAttribute> matchingAttributes;

        /// <summary>
        /// The list is built once here, so categories added to the matcher later are not included.
        /// </summary>
        public MatchingAttributesBinder(GalbeRelMatcher miMatcher)
        {
            this.matchingAttributes = new List<MatchingAttribute>();
            foreach (MatchingAttributes ma in miMatcher.MatchingCategories.Values)
            {
                foreach (MatchingAttribute a in ma.Attributes)
                {
                    this.matchingAttributes.Add(a);
                }
            }
        }

        public List<MatchingAttribute> MatchingAttributes
        {
            get { return matchingAttributes; }
        }
    }
}
