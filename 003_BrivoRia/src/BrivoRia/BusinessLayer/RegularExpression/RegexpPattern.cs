/*
 * Wraps a stored Regexp and fetches its relation items from the regexp service the first time
 * Relations is read. It then keeps that list for later reads.
 */
using System.Collections.Generic;

namespace BrivoRia.BusinessLayer.RegularExpression
{
    public class RegexpPattern
    {

        private BrivoRia.Storage.MsSqlStorage.Regexp _selectedRegexp;

        private BrivoRia.Storage.MsSqlStorage.Regexp _pattern;
        private List<RegexpRelationItem> _relations;

        public RegexpPattern(BrivoRia.Storage.MsSqlStorage.Regexp reg)
        {
            Pattern = reg;
        }

        public BrivoRia.Storage.MsSqlStorage.Regexp Pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }

        /// <summary>
        /// Loads only when nothing is cached and Pattern is set, so a null Pattern makes the getter
        /// return null. Assigning a list replaces the cache, and assigning null makes the next read
        /// query the service again.
        /// </summary>
        public List<BrivoRia.BusinessLayer.RegularExpression.RegexpRelationItem> Relations
        {
            get

            {
                if (_relations == null && Pattern != null)
                {
                    // The service is disposed as soon as the relations for Pattern.Id have been
                    // fetched.
                    using (var regexpService = BrivoRia.BusinessLayer.Services.ServiceFactory.CreateRegexpService(true))
                    {
                        _relations = regexpService.GetRegexpRelationsByParentId(Pattern.Id);
                    }

                    // A null result becomes an empty list, so a regexp with no relations is not
                    // queried again on every read.
                    if (_relations == null) _relations = new List<RegexpRelationItem>();
                }
                return _relations;
            }
            set { _relations = value; }
        }
    }
}
