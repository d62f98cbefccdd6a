/*
 * Reads regular expression records from the data context and turns them into a filtered list, a
 * name set, a prebuilt cache or a combined pattern string. Each query on Regexps keeps rows whose
 * ProjectId equals the current session project's id or is null, so project-specific entries appear
 * alongside shared ones. Those queries read Session.Current.CurrentProject.Id, so a current
 * project must be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using BrivoRia.BusinessLayer.RegularExpression;
using BrivoRia.BusinessLayer.RegularExpression.RegularExpressionCache;
using BrivoRia.Core.Entities.Data.PropertyObjects;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Helpers;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class RegexpService : BaseService<Regexp, Guid>
    {
        public List<Regexp> GetAllRegexps()
        {
            // Three fixed category values are excluded by exact string match; the name set and
            // cache below apply no such exclusion.
            return DataContext.Regexps.Where(r => r.CategoryName != "429d2bd4-4f39-4faa-89d3-c29180bde9a8"
                && r.CategoryName != "fc6f7b40-592f-4f72-a187-67013bb078ee" && r.CategoryName != "01925883-8056-47c0-8ad8-db5761c013b3"
                && (r.ProjectId == Session.Current.CurrentProject.Id || r.ProjectId == null)).ToList();
        }

        public HashSet<string> GetRegexpNames()
        {
            var singleRegexps = DataContext.Regexps.Where(r => r.ProjectId == Session.Current.CurrentProject.Id || r.ProjectId == null);
            // The set merges duplicate names, so a project regexp and a shared one both named
            // "Email" yield one entry.
            return new HashSet<string>(singleRegexps.Select(r => r.Name).ToList<string>());
        }

        public RegexCache BuildRegexCache()
        {
            List<Regexp> regexps = DataContext.Regexps.Where(r => r.ProjectId == Session.Current.CurrentProject.Id || r.ProjectId == null).ToList();
            // Relations are loaded without any project filter, and every row goes to the cache.
            var relations = DataContext.RegexpRelations.ToList();
            var cache = new RegexCache();
            cache.InitWithExistingEntities(regexps, relations);
            return cache;
        }

        private string BuildCombinedPattern(List<RegexpRelationItem> items)
        {
            var builder = new StringBuilder();
            // Ordering by IndexX fixes the concatenation order; an empty list yields an empty
            // string.
            foreach (var item in items.OrderBy(relationItem => relationItem.IndexX))
            {
                Regexp regexp = DataContext.Regexps.FirstOrDefault(r => r.Id == item.ChildId);
                // Each child's options XML is applied to its expression, and the result fills the
                // resolved format string.
                builder.AppendFormat(Records.StringResolver.DecodeString(-216911492),
                    RegexHelper.ApplyRegexPropertiesToRegex(regexp.Expression, RegexProperties.FromXml(item.Options)));
            }
            return builder.ToString();
        }
    }
}
