/*
 * Reads match-definition attributes joined to their categories and turns each row into a
 * MatchingAttribute, with null score and threshold becoming 0 and null flags becoming false. One
 * method filters by one category's full name and returns a flat list. The other loads all
 * categories and groups their attributes into a dictionary keyed by category full name.
 */
using BrivoRia.BusinessLayer.GalbeRelMatching;
using BrivoRia.Storage.MsSqlStorage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrivoRia.BusinessLayer.Services
{
    sealed partial class OutputColumnService : BaseService<OutputColumn, Guid>, IOutputColumnService, IDisposable
    {
        /// <summary>
        /// Returns list of all output attributes that should be available for certain category.
        /// </summary>

        public List<MatchingAttribute> GetAttributesForCategory(string category)
        {
            // The inner join drops attributes whose CategoryId has no matching category. Unlike
            // the grouped method, this keeps rows with empty names and repeated names.
            var attributes = (from attr in DataContext.MatchDefinitionAttributes
                              join cat in DataContext.MatchDefinitionCategories on attr.CategoryId equals cat.Id
                              where cat.FullName == category
                              select new MatchingAttribute
                              {
                                  // The caller's argument is used here, which equals cat.FullName
                                  // because of the where clause.
                                  CategoryName = category,
                                  Name = attr.Name,
                                  Score = (double)(attr.Score ?? 0),
                                  Treshold = (double)(attr.Treshold ?? 0),
                                  IsRequired = attr.IsRequired ?? false,
                                  IgnoreEmptyValues = attr.IsIgnoreEmptyValues ?? false
                              }).ToList();

            return attributes;
        }


        public Dictionary<string, List<MatchingAttribute>> GetAttributesForCategories()
        {
            var categories = new Dictionary<string, List<MatchingAttribute>>();

            // Without ToList the query stays deferred and runs once, when the loop below
            // enumerates it.
            var attributes = (from attr in DataContext.MatchDefinitionAttributes
                              join cat in DataContext.MatchDefinitionCategories on attr.CategoryId equals cat.Id
                              select new MatchingAttribute
                              {
                                  CategoryName = cat.FullName,
                                  Name = attr.Name,
                                  Score = (double)(attr.Score ?? 0),
                                  Treshold = (double)(attr.Treshold ?? 0),
                                  IsRequired = attr.IsRequired ?? false,
                                  IgnoreEmptyValues = attr.IsIgnoreEmptyValues ?? false
                              });

            foreach (MatchingAttribute attribute in attributes)
            {
                if (!categories.ContainsKey(attribute.CategoryName))
                {
                    // The key is created before the name checks, so a category whose attributes
                    // all have empty names still appears, with an empty list.
                    categories.Add(attribute.CategoryName, new List<MatchingAttribute>());
                }

                var categoryAttributes = categories[attribute.CategoryName];

                // Only the first attribute with a given name is kept in each category. For
                // example, two "Color" rows in category "A" give one entry. The name comparison is
                // case-sensitive.
                if (!string.IsNullOrEmpty(attribute.Name) && !categoryAttributes.Any(d => attribute.Name.Equals(d.Name)))
                {
                    categoryAttributes.Add(attribute);
                }
            }

            return categories;
        }
    }
}
