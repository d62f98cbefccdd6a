/*
 * Reads regular-expression records, their parent relations, pattern list rows and pattern
 * categories, and prepares regex objects for standardization rules. Some methods open a
 * short-lived DMDataContext on the current session's connection string and dispose it in a finally
 * block, while others use the service's shared DataContext. Queries are scoped to the current
 * project, and regexps or patterns with a null ProjectId are treated as shared by every project.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.RegularExpression;
using BrivoRia.Core.Entities;
using System.Linq;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Trees;
using BrivoRia.Core.Utils;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class RegexpService : BaseService<Regexp, Guid>
    {
        public bool HasRegexpRelation(Guid relationId)
        {
            var dc = new DMDataContext(Session.Current.Connection.ConnectionString);
            try
            {
                // Count() runs on the server before the finally block disposes the context, so
                // only the boolean leaves this method.
                return (from x in dc.RegexpRelations where x.ParentId == relationId select x).Count() > 0;
            }
            finally
            {
                dc.Dispose();
            }
        }

        public List<RegexpRelation> GetRegexpRelations(Guid relationId)
        {
            var dc = new DMDataContext(Session.Current.Connection.ConnectionString, false);
            try
            {
                // ToList materializes the rows while the context is still open; a deferred query
                // returned here would run against a disposed context.
                return (from x in dc.RegexpRelations where x.ParentId == relationId select x).ToList();
            }
            finally
            {
                dc.Dispose();
            }
        }

        public List<Regexp> GetRegexpsByProject(Guid projectId)
        {
            return (from x in DataContext.Regexps where x.ProjectId == projectId select x).ToList();
        }

        public Guid CopyRegexp(Guid regexpId, string tableName, Guid projectId)
        {
            // The copy is done by the DataContext call; whatever it produces, this method returns
            // Guid.Empty.
            DataContext.CopyRegexp(regexpId, tableName, projectId);

            return Guid.Empty;
        }


        public BusinessList<PatternListItem> GetPatternListItems(ListAttributes attributes, bool showAllProjects, string category)
        {
            var result = new BusinessList<PatternListItem>();
            // The category filter applies only when showAllProjects is false.
            var queryResult =
                from x in DataContext.vwPatternsByCategories
                where
                    ((x.ProjectId == null) ||
                     (x.ProjectId == Session.Current.CurrentProject.Id)) &&
                    (showAllProjects || x.CategoryName == category)
                select x;

            result.List =
                (from x in queryResult.ApplyAllAttributes(attributes)
                    select BasicConverter<PatternListItem>.Convert(x))
                    .ToList();
            // TotalCount counts the filtered and sorted rows without paging, so callers can size
            // pagers while List holds just the requested page.
            result.TotalCount = queryResult.ApplyAttributesWithoutPaging(attributes).Count();

            return result;
        }

        public List<PatternCategory> GetPatternCategories()
        {
            return (from x in DataContext.GetPatternCategories(Session.Current.CurrentProject.Id)
                select
                    new PatternCategory
                    {
                        Id = x.Id,
                        Name = x.PatternCategory,
                        DisplayName = x.DisplayValue,
                        Order = x.SortOrder,
                        ParentCategoryId = x.ParentCategory
                    }).ToList();
        }

        internal void CreateSystemRegexp(Guid regexpId, string tableName)
        {
            DataContext.MakeSystemRegexp(regexpId, tableName);
        }

        public Dictionary<Guid, RegexpTree> BuildRegexpTrees(List<StandardizationRule> rules)
        {
            // Keyed by rule input id, so rules sharing an input get one tree: three rules with two
            // distinct InputIds yield two entries.
            var skippedRegexp = new Dictionary<Guid, RegexpTree>();

            // The cache is built once per call, before any rule is looked up.
            var stdRegexpList = BuildRegexCache();
            foreach (var rule in rules)
            {
                if (skippedRegexp.ContainsKey(rule.InputId))
                    continue;
                var regexpTree = stdRegexpList.GetRegexpTreeForParentRegexp(rule.InputId);
                skippedRegexp.Add(rule.InputId, regexpTree);
            }
            return skippedRegexp;
        }

        public List<Regexp> LoadCompiledRegexps()
        {
            var dc = new DMDataContext(Session.Current.Connection.ConnectionString, false);

            try
            {
                // The join keeps only regexps that are the input of a type 2 rule in the current
                // project; Distinct drops repeats when several such rules share one regexp.
                var result = dc.Regexps.Join(dc.Rules, x => x.Id, y => y.InputId, (regexp, rules) => new { regexp, rules })
                    .Where(x => x.rules.ProjectId == Session.Current.CurrentProject.Id && 
                                x.rules.Type == 2 &&
                                (x.regexp.ProjectId == null ||
                                 x.regexp.ProjectId == Session.Current.CurrentProject.Id)).Select(x => x.regexp).Distinct();

                var ret = result.ToList();

                // Each expression is compiled case-insensitively after the rows are materialized;
                // a malformed Expression makes the Regex constructor throw, and the finally block
                // still disposes the context.
                ret.ForEach(x => x.RegexpObject = new System.Text.RegularExpressions.Regex(x.Expression, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled));

                return ret;
            }
            finally
            {
                dc.Dispose();
            }
        }
    }
}
