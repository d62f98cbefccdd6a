/*
 * Finds stored expressions that match a given text, builds expression trees from a cache, and
 * loads parent-child relations between expressions. FindMatchingItems tests each candidate from
 * DataContext against the input and returns the matches, longest first. GetRegexpTrees builds one
 * tree per cached expression with BuildRegexCache. GetRelationItems reads a parent's relations
 * through LINQ, filtered by the session's current project. LoadRelationsByParentIds runs a stored
 * procedure on the DataContext connection and opens that connection first if needed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using BrivoRia.BusinessLayer.RegularExpression.RegularExpressionCache;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Trees;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class RegexpService : BaseService<Regexp, Guid>
    {
        #region загрузить регулярку
        public List<RegexpItem> FindMatchingItems(string goldenRegexp)
        {
            // A null input returns null rather than an empty list, so callers must handle both.
            if (goldenRegexp == null)
                return null;
            var query =
                from regexp in DataContext.Regexps
                where regexp.UseForMatch && regexp.Expression != null && regexp.Expression != string.Empty
                select regexp;

            // The placeholder element fixes the anonymous type (Regexp, MatchLength) so the list
            // is typed. Clear then removes it before the loop fills the list.
            var regexps = new[] { new { Regexp = (Regexp)null, MatchLength = -1 } }.ToList();
            regexps.Clear();

            Match match;
            foreach (var regexp in query)
            {
                // MatchLength is the length of the first match only, not of the whole input.
                match = Regex.Match(goldenRegexp, regexp.Expression, RegexOptions.IgnoreCase);
                if (match.Success)
                {
                    regexps.Add(new { Regexp = regexp, MatchLength = match.Length });
                }
                else
                {
                    // On a miss, the input is retried with literal ^ and $ characters added around
                    // it. A match that covers them counts those two extra characters in its
                    // length.
                    match = Regex.Match(
                        $@"^{goldenRegexp}$",
                        regexp.Expression,
                        RegexOptions.IgnoreCase);
                    if (match.Success)
                        regexps.Add(new { Regexp = regexp, MatchLength = match.Length });
                }
            }
            var items = new List<RegexpItem>();
            // Items are ordered by match length, longest first. For lengths 3 and 7, the length-7
            // item comes first. OrderByDescending is stable, so items with equal lengths keep the
            // order the query returned them in.
            foreach (var regexp in regexps.OrderByDescending(id => id.MatchLength).Select(f => f.Regexp))
            {
                var item = new RegexpItem();
                item.Assign(regexp, false);
                // An expression with no project is marked as a system item.
                item.IsSystem = regexp.Project == null;
                items.Add(item);
            }
            return items;
        }

        public Dictionary<Guid,RegexpTree> GetRegexpTrees()
        {
            var regexps = new Dictionary<Guid,RegexpTree>();

            var cacheRegexp = BuildRegexCache();

            // Only cache entries whose Expression is set get a tree. Dictionary.Add throws if two
            // entries share an Id.
            foreach (var regexp in cacheRegexp.Expressions.Values.Where( d => d.Expression != null).Select( d => d.Expression ))
            {
                // The tree root is cast to RegexpItem, so the cache must put a RegexpItem at the
                // root.
                RegexpTree regTree = cacheRegexp.GetRegexpTreeForParentRegexp( regexp.Id );
                ((RegexpItem)regTree.Root).IsSystem = ( regexp.ProjectId == null );
                regexps.Add( regexp.Id, regTree );
            }

            return regexps;
        }
        #endregion

        #region получить дочернии регулярки и его отношения
        public List<RegularExpression.RegexpRelationItem> GetRelationItems(Guid id)
        {
            var regexpRelations = DataContext.RegexpRelations;

            var regexps = DataContext.Regexps;

            // Relations are joined to their child expression by ChildId. The query keeps the given
            // parent's relations whose child is either system (no project) or in the current
            // project, ordered by IndexX and then IndexY.
            var relationItems =

                from relations in regexpRelations.Join(regexps, p => p.ChildId, p => (Guid?)p.Id, (one, another) => new { relations = one, regexp = another })
                where relations.relations.ParentId == id && (relations.regexp.ProjectId == null || relations.regexp.ProjectId == Session.Current.CurrentProject.Id)
                orderby relations.relations.IndexX, relations.relations.IndexY
                select new RegularExpression.RegexpRelationItem
                    {
                        // A null ChildId or ParentId becomes Guid.Empty in the result.
                        Id = relations.relations.Id,
                        ChildId = relations.relations.ChildId ?? Guid.Empty,
                        ParentId = relations.relations.ParentId ?? Guid.Empty,
                        IndexX = relations.relations.IndexX,
                        IndexY = relations.relations.IndexY,
                        Options = relations.relations.Options,
                        RegularExpression = relations.regexp
                    };

            return relationItems.ToList();
        }

        public Dictionary<Guid, List<RegularExpression.RegexpRelationItem>> LoadRelationsByParentIds(List<Guid> ids)
        {
            var items = new Dictionary<Guid, List<RegularExpression.RegexpRelationItem>>();

            using (SqlCommand sqlCmd = new SqlCommand())
            {
                sqlCmd.Connection = (SqlConnection)DataContext.Connection;
                sqlCmd.CommandText = "storage.get_regexp_childs";
                sqlCmd.CommandType = CommandType.StoredProcedure;

                // This table is passed as the storage.tree_list table-valued parameter. Each
                // parent id fills only the id column, and the other columns stay null. An empty id
                // list still sends an empty table.
                DataTable tbl = new DataTable();
                tbl.Columns.Add(new DataColumn("ind", typeof(Guid)));
                tbl.Columns.Add(new DataColumn("id", typeof(Guid)));
                tbl.Columns.Add(new DataColumn("parent_id", typeof(int)));
                foreach (var parentId in ids)
                {
                    DataRow newRow = tbl.NewRow();
                    newRow["id"] = parentId;
                    tbl.Rows.Add(newRow);
                }
                var p = sqlCmd.Parameters.AddWithValue("@treeList", tbl);
                p.SqlDbType = SqlDbType.Structured;
                p.TypeName = "storage.tree_list";

                if (sqlCmd.Connection.State != ConnectionState.Open)
                    sqlCmd.Connection.Open();

                var reader = sqlCmd.ExecuteReader();
                try
                { 
                    while (reader.Read())
                    {
                        // Each row supplies only the relation Id and ParentId. All other fields
                        // keep their defaults.
                        var item = new RegularExpression.RegexpRelationItem() { Id = (Guid)reader["id"], ParentId = (Guid)reader["parent_id"] };
                        List<RegularExpression.RegexpRelationItem> childs;
                        // Rows are grouped into one list per ParentId. A parent with no returned
                        // rows has no key in the result.
                        if (!items.TryGetValue(item.ParentId, out childs))
                        {
                            childs = new List<RegularExpression.RegexpRelationItem>();
                            items.Add(item.ParentId, childs);
                        }
                        childs.Add(item);
                    }
                }
                finally
                {
                    // The reader is closed in finally, even when reading a row throws.
                    reader.Close();
                }
           }
            return items;
        }
        #endregion
    }
}
