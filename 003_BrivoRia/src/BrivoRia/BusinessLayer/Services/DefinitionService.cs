/*
 * Reads and writes the definitions of the session's current project, which form a tree through
 * ParentId, and the attribute links (PropertyDefinitions) that tie each definition to its
 * properties. Nearly every query is scoped by Session.Current.CurrentProject.Id; the key-based
 * conflict searches and the per-definition attribute lookups filter by id alone. Most calls go
 * through the shared DataContext, while paths come from a stored procedure on the same connection
 * and deletion runs on a context of its own. Every attribute lookup passes its still-unexecuted
 * query through ToPropertyInfo, so filters run in the database before the join, sort and relation
 * load.
 */
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Licensing;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Utils;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Core.Utils.Attributes.Sorting;
using BrivoRia.Storage.MsSqlStorage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using System.Web;
using System.Data.SqlClient;
using PropertyInfo = BrivoRia.Core.Entities.PropertyInfo;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
    {
        public DefinitionService(bool createContext = true)
            : base(createContext)
        {

        }
        public DefinitionService(DMDataContext dataContext)
            : base(dataContext)
        {
        }

        public BusinessList<RawData> List(ListAttributes listAttributes)
        {

            // Page of view rows plus the total row count before paging; with no sort field given,
            // rows are ordered by Name.
            BusinessList<RawData> businessList = new BusinessList<RawData>();
            var query =
                DataContext.vwItemDefinitions.Where(
                    lk => lk.ProjectId == Session.Current.CurrentProject.Id).AsQueryable();

            // The default field is added to the caller's own SortExpression, so it stays on the
            // passed listAttributes after the call.
            if (listAttributes.SortExpression.Fields.Count == 0)
                listAttributes.SortExpression.Fields.Add(new SortField("Name"));

            var countBeforePaging = ListAttributesHelper.ApplyAttributesWithoutPaging(query, listAttributes);

            // Counted with filters and sorting but no paging, so TotalCount spans all pages, not
            // just the returned one.
            businessList.TotalCount = countBeforePaging.Count();

            var result = ListAttributesHelper.ApplyAllAttributes(query, listAttributes);

            businessList.List = result.Select(d => BasicConverter<RawData>.Convert(d)).ToList();

            foreach (RawData obj in businessList.List)
            {
                // Decoding runs in memory after conversion, so the stored, encoded text is what
                // filters and sorts see.
                obj.Definitions = HttpUtility.HtmlDecode(obj.Definitions);
            }
            return businessList;
        }

        public int GetIndexOfNextConflict(List<Guid> keys, int startItemIndex, SortFieldCollection sortFieldCollection)
        {
            // Loads every view row whose DataSetId is among the keys, sorted the same way as the
            // caller's list, so positions here match positions there.
            var query = DataContext.vwItemDefinitions.Where(res => keys.Contains(res.DataSetId)).AsQueryable();
            var numberedList = ListAttributesHelper.SortingQuery(query, sortFieldCollection).ToList();

            // Searches strictly after the start; with startItemIndex 3, Skip(4) begins at index 4,
            // and a start of -1 searches from the top.
            var foundRecords = (from p in numberedList.Skip(startItemIndex + 1)
                                where p.DefinitionCount != null && p.DefinitionCount > 1
                                select p).FirstOrDefault();

            // When nothing is found, foundRecords is null and IndexOf finds no null row, returning
            // -1.
            return numberedList.IndexOf(foundRecords);
        }

        public int GetIndexOfPrevConflict(List<Guid> keys, int startItemIndex, SortFieldCollection sortFieldCollection)
        {
            var query = DataContext.vwItemDefinitions.Where(res => keys.Contains(res.DataSetId)).AsQueryable();
            var numberedList = ListAttributesHelper.SortingQuery(query, sortFieldCollection).ToList();


            // Take(startItemIndex) keeps indexes 0 to start-1 and LastOrDefault picks the nearest
            // conflict before the start; a start of 0 yields -1.
            var foundRecords = (from p in numberedList.Take(startItemIndex)
                                where p.DefinitionCount != null && p.DefinitionCount > 1
                                select p).LastOrDefault();


            return numberedList.IndexOf(foundRecords);
        }

        public List<Definition> GetAllDefinitions()
        {
            var result = new List<Definition>();
            // When the registration has expired, only the first 100 definitions by name are
            // returned; otherwise all of them, in the same order.
            if (Registration.GlobalRegistrationInstance.Expired)
            {
                var query = (from c in DataContext.Definitions
                             where c.ProjectId == Session.Current.CurrentProject.Id
                             select c);

                result = query.OrderBy(g => g.Name).Take(100).ToList();
            }
            else
            {
                var query = (from c in DataContext.Definitions
                             where c.ProjectId == Session.Current.CurrentProject.Id
                             select c);

                result = query.OrderBy(g => g.Name).ToList();
            }

            return result;
        }

        public Definition GetDefinition(Guid id)
        {
            // Null when the id belongs to another project; SingleOrDefault throws if more than one
            // row matches.
            return DataContext.Definitions.SingleOrDefault(c => c.Id == id && c.ProjectId == Session.Current.CurrentProject.Id);
        }

        public int GetSubnodesCount(Guid id)
        {
            // Counts direct children only, not deeper descendants.
            return DataContext.Definitions.Count(c => c.ParentId == id && c.ProjectId == Session.Current.CurrentProject.Id);
        }

        public Guid AddDefinition(Definition definition, bool isConflict = false)
        {
            // Filled through the ref argument by the stored procedure; a null result is returned
            // as Guid.Empty.
            Guid? id = Guid.Empty;

            DataContext.AddNewDefinition(
                definition.Name,
                definition.Description,
                definition.ParentId,
                isConflict,
                Session.Current.CurrentProject.Id,
                ImportSettings.Current.CreateSpecialAttribute,
                definition.AttributeCount,
                definition.RequiredCount,
                definition.AttributeCount,
                ref id);

            return id ?? Guid.Empty;
        }

        public void UpdateDefinition(Definition definition)
        {
            DataContext.UpdateDefinition(
                definition.Id,
                definition.Name,
                definition.Description,
                definition.ParentId,
                Session.Current.CurrentProject.Id);
        }

        public void DeleteDefinition(Guid id)
        {
            // A separate context on the session's connection string, so the delete does not use
            // the service's DataContext and is disposed as soon as it finishes.
            using (var dmDataContext = new DMDataContext(Session.Current.Connection.ConnectionString))
            {
                // LINQ to SQL measures CommandTimeout in seconds, allowing the delete far longer
                // than the default.
                dmDataContext.CommandTimeout = 1000;
                dmDataContext.DeleteDefinition(
                    id,
                    Session.Current.CurrentProject.Id);
            }
        }

        /// <summary>
        /// Return dictionary for "definition name" > "definition path" relation
        /// </summary>
        public Dictionary<string, string[]> GetDefinitionPaths(Guid id)
        {
            Dictionary<string, string[]> results = new Dictionary<string, string[]>();

            using (SqlCommand command = new SqlCommand("ListDefinitionUpTo"))
            {
                command.CommandType = CommandType.StoredProcedure;
                // Reuses the DataContext's connection instead of opening a new one.
                command.Connection = DataContext.Connection as SqlConnection;
                command.Parameters.AddWithValue("@id", id).SqlDbType = SqlDbType.UniqueIdentifier;
                command.Parameters.AddWithValue("@projectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;

                // Opened only when it is not already open.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string name = (string)reader["Name"];
                        // The path is stored HTML-encoded with " > " between levels. "A &gt; B"
                        // would not split until it is decoded, so HtmlDecode must come first.
                        // Empty segments are dropped.
                        string[] path = HttpUtility.HtmlDecode((string)reader["Path"]).Split(new string[] { " > " }, StringSplitOptions.RemoveEmptyEntries);
                        // When the procedure returns a name more than once, the first row's path
                        // is kept and later ones are ignored.
                        if (!results.ContainsKey(name))
                        {
                            results.Add(name, path);
                        }
                    }
                }
            }

            return results;
        }

        public List<PropertyInfo> GetPropertyListForDefinition(Guid definitionId)
        {
            // Not limited to the current project; the definition id alone selects the links.
            return ToPropertyInfo(DataContext.PropertyDefinitions.Where(pd => pd.DefinitionId == definitionId));
        }

        /// <summary>
        /// The attribute as each definition of the current project holds it.
        /// </summary>
        public List<PropertyInfo> GetDefinitionListForProperty(Guid properyId)
        {
            return ToPropertyInfo(DataContext.PropertyDefinitions.Where(pd => pd.PropertyId == properyId &&
                                                                              pd.Definition.ProjectId == Session.Current.CurrentProject.Id));
        }

        public PropertyInfo GetPropertyInfo(Guid definitionId, string propName)
        {
            // Matched by property name; if several links match, the one first in Order, then Name,
            // is returned.
            return ToPropertyInfo(DataContext.PropertyDefinitions.Where(pd => pd.DefinitionId == definitionId && pd.Property.Name == propName)).FirstOrDefault();
        }

        public PropertyInfo GetPropertyInfo(Guid defId, Guid propId)
        {
            return ToPropertyInfo(DataContext.PropertyDefinitions.Where(pd => pd.DefinitionId == defId && pd.PropertyId == propId)).FirstOrDefault();
        }

        /// <summary>
        /// The definition of the current project whose special attribute has the name, or null.
        /// </summary>
        public Definition GetDefinitionForSpecialProperty(string propName)
        {
            return DataContext.PropertyDefinitions
                              .Where(pd => pd.IsSpecial && pd.Property.Name == propName &&
                                           pd.Definition.ProjectId == Session.Current.CurrentProject.Id)
                              .Select(pd => pd.Definition)
                              .FirstOrDefault();
        }

        /// <summary>
        /// Attributes by definition id, then by property id; all definitions of the current project
        /// or only the given one.
        /// </summary>
        public Dictionary<Guid, Dictionary<Guid, PropertyInfo>> GetAllPropertyInfo(Guid? definitionId = null)
        {
            var query = DataContext.PropertyDefinitions.Where(pd => pd.Definition.ProjectId == Session.Current.CurrentProject.Id);
            if (definitionId.HasValue)
                query = query.Where(pd => pd.DefinitionId == definitionId.Value);

            var result = new Dictionary<Guid, Dictionary<Guid, PropertyInfo>>();
            foreach (var info in ToPropertyInfo(query))
            {
                Dictionary<Guid, PropertyInfo> attributes;
                if (!result.TryGetValue(info.DefinitionId, out attributes))
                {
                    attributes = new Dictionary<Guid, PropertyInfo>();
                    result.Add(info.DefinitionId, attributes);
                }
                // Indexer assignment, so if a definition had two links to one property, the later
                // one in Order, then Name, would replace the earlier.
                attributes[info.PropertyId] = info;
            }
            return result;
        }

        /// <summary>
        /// Attribute links with their attribute and the relations each takes part in, in attribute
        /// order.
        /// </summary>
        private List<PropertyInfo> ToPropertyInfo(IQueryable<PropertyDefinition> propertyDefinitions)
        {
            // Joins each link to its property for the name and orders by the link's Order, then by
            // property name.
            var rows = (from pd in propertyDefinitions
                        join p in DataContext.Properties on pd.PropertyId equals p.Id
                        orderby pd.Order, p.Name
                        select new { pd, p.Name }).ToList();
            var ids = rows.Select(r => r.pd.Id).ToList();
            // Relations refer to link ids, not property ids; ids.Contains becomes an IN list in
            // the SQL, fetching all relations for the batch in one query.
            var relations = DataContext.PropertyDefinitionRelations
                                       .Where(r => ids.Contains(r.GeneralPropertyId) || ids.Contains(r.DependentPropertyId))
                                       .ToList();

            // Built in memory; nullable flags default to false, while MinValue, MaxValue, Score
            // and Treshold stay nullable.
            return rows.Select(r =>
            {
                var info = new PropertyInfo
                {
                    Id = r.pd.Id,
                    DefinitionId = r.pd.DefinitionId,
                    PropertyId = r.pd.PropertyId,
                    Name = r.Name,
                    Weight = (short)r.pd.Weight,
                    IsRequired = r.pd.IsRequired,
                    IsVirtual = r.pd.IsVirtual,
                    IsInherited = r.pd.IsInherited,
                    IsSpecial = r.pd.IsSpecial,
                    IsExclude = r.pd.IsExclude ?? false,
                    DefaultValue = r.pd.DefaultValue,
                    MinValue = (double?)r.pd.MinValue,
                    MaxValue = (double?)r.pd.MaxValue,
                    IsDisabled = r.pd.IsDisabled ?? false,
                    Score = (double?)r.pd.Score,
                    Treshold = (double?)r.pd.Treshold,
                    IsPrimary = r.pd.IsPrimary ?? false
                };
                // A link gets every relation in which it is on either side, so a relation between
                // two links of this batch appears in the RelationList of both.
                info.RelationList.AddRange(relations
                    .Where(x => x.GeneralPropertyId == r.pd.Id || x.DependentPropertyId == r.pd.Id)
                    .Select(x => new BrivoRia.Core.Entities.PropertyDefinitionRelation(x.GeneralPropertyId, x.DependentPropertyId)));
                return info;
            }).ToList();
        }

        /// <summary>
        /// The vocabulary words of the current project, or their variations, that stand in the
        /// record as whole words; at each place only the longest one.
        /// </summary>
        private List<AnalyserMatch> GetLongestMatches(string record)
        {
            var result = new List<AnalyserMatch>();
            // Null, empty or whitespace-only records return an empty list without querying the
            // database.
            if (string.IsNullOrWhiteSpace(record))
                return result;

            // Variations are reported under their base word's id, so a hit on a variation and on
            // the word itself carry the same VocabularyWordId.
            var words = (from w in DataContext.VocabularyWords
                         where w.ProjectId == Session.Current.CurrentProject.Id
                         select new { w.Id, Text = w.Word })
                .Concat(from v in DataContext.VocabularyWordVariations
                        join w in DataContext.VocabularyWords on v.VocabularyWordId equals w.Id
                        where w.ProjectId == Session.Current.CurrentProject.Id
                        select new { w.Id, v.Text })
                .ToList();

            // Distinct compares the anonymous pairs by Id and Text, so a repeated pair is searched
            // once; blank texts are skipped, as an empty pattern would match at every position.
            foreach (var word in words.Where(w => !string.IsNullOrWhiteSpace(w.Text)).Distinct())
            {
                // The lookarounds require no word character directly before or after, and Escape
                // makes the text literal; "car" matches in "my car." but not in "carpet".
                var pattern = @"(?<!\w)" + System.Text.RegularExpressions.Regex.Escape(word.Text.Trim()) + @"(?!\w)";
                foreach (System.Text.RegularExpressions.Match match in System.Text.RegularExpressions.Regex.Matches(record, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    // TriggerId is set to the same word id as VocabularyWordId.
                    result.Add(new AnalyserMatch
                    {
                        VocabularyWordId = word.Id,
                        TriggerId = word.Id,
                        StartPos = match.Index,
                        Length = match.Length,
                        Text = match.Value
                    });
                }
            }

            // Only the longest match at each start survives; for "new" and "new york" at position
            // 0, "new york" (length 8) is kept, while "york" at position 4 still stays, because it
            // starts elsewhere.
            return result.GroupBy(m => m.StartPos)
                         .Select(g => g.OrderByDescending(m => m.Length).First())
                         .ToList();
        }
    }
}
