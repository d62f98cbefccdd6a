using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Utils;
using BrivoRia.Storage.MsSqlStorage;
using Definition = BrivoRia.Storage.MsSqlStorage.Definition;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
    {
        public List<RawData> MarkProcessedProductItems(List<RawData> d)
        {
            var guids = d.Select(i => i.ProductItemId);

            var rd = new List<RawData>();
            // View rows are keyed by ProductItemId, so a duplicate id in the view makes
            // ToDictionary throw. The guids sequence is evaluated inside this query.
            var q = DataContext.vwItemDefinitions.Where(id => guids.Contains(id.ProductItemId)).Select(r => BasicConverter<RawData>.Convert(r)).ToDictionary(s => s.ProductItemId);
            // The result keeps the input order and drops items that have no stored definition row.
            foreach (var r in d)
            {
                RawData url;
                if (q.TryGetValue(r.ProductItemId, out url))
                {
                    rd.Add(url);
                    // Hierarchy, categories and match lists are taken from the incoming item and
                    // replace the values loaded from the view.
                    url.Hierarchy = r.Hierarchy;
                    url.RawCategories = r.RawCategories;
                    url.AllMatches = r.AllMatches;
                    url.AppliedMatches = r.AppliedMatches;
                }
            }
            if (log.IsDebugEnabled)
                log.DebugFormat("{0} items loaded with actual definition data", d.Count(pi => pi.IsDefinitionActual));

            return rd;
        }

        public void UpdateDefinitionCalculationFields(Guid d)
        {
            DataContext.UpdateDefinitionCalculationFields(d);
        }

        public void NormalizeHierarchy(Guid d)
        {
            var t = DataContext.CommandTimeout;
            try
            {
                // The procedure may run long, so the timeout is raised to one hour. The finally
                // block puts back the earlier value so the shared context keeps its normal
                // timeout.
                DataContext.CommandTimeout = 3600;
                DataContext.NormalizeHierarhy(d, null);
            }
            finally
            {
                DataContext.CommandTimeout = t;
            }
        }

        public void NormalizeHierarchy(Guid? d, Guid f)
        {
            var s = DataContext.CommandTimeout;
            try
            {
                DataContext.CommandTimeout = 3600;
                // Guid.Empty means no definition and is passed to the procedure as null.
                if (d == Guid.Empty) d = null;

                // The procedure takes f first and d second, the reverse of this method's
                // parameters.
                DataContext.NormalizeHierarhy(f, d);
            }
            finally
            {
                DataContext.CommandTimeout = s;
            }
        }

        public void NormalizeInheritance(Guid d, Guid f)
        {
            DataContext.NormalizeInheritance(f, d);
        }

        public void SetPrefferedDefinition(Guid d, Guid? f)
        {
            // Guid.Empty clears the preferred definition, the same as null.
            if (f == Guid.Empty) f = null;
            DataContext.SetPrefferedDefinition(d, f);
        }

        public void RemovePrefferedDefinition(Guid d)
        {
            SetPrefferedDefinition(d, null);
        }

        /// <summary>
        /// Удаляет все дефиницинии
        /// </summary>
        public void DeleteAllDefinitions(Guid d)
        {
            // A separate context is used, so the one-hour timeout never touches the shared
            // DataContext. It is disposed when the call ends.
            using (var dataContext = new DMDataContext(Session.Current.Connection.ConnectionString))
            {
                dataContext.CommandTimeout = 3600;
                dataContext.DeleteAllDefinitions(d);
            }
        }

        /// <summary>
        /// Обновить записи логирования
        /// </summary>
        public void UpdateMatchingLog(int d, int f, int o)
        {
            DataContext.UpdateMatchingLog(d, f, o, Session.Current.CurrentProject.Id);
        }

        /// <summary>
        /// Обновить записи логирования
        /// </summary>
        public void UpdateMatchingLogForDataSource(DateTime d, Guid f, Dictionary<Guid, ProcessedStatistic> o)
        {
            var ns = new Dictionary<Guid, string>();
            //словарь имен источников данных
            foreach (var ds in DataContext.Definitions.Where(def => def.ProjectId == Session.Current.CurrentProject.Id).Select(def => new { def.Id, def.Name }))
            {
                ns.Add(ds.Id, ds.Name);
            }
            // Mapping the empty key to an empty name lets f be Guid.Empty. Any other f must be a
            // definition of the current project, or the ns lookup throws KeyNotFoundException.
            ns.Add(Guid.Empty, string.Empty);

            var ml = o.Select(ms => new MatchingLog
            {
                Checkdate = d,
                Checkuser = Session.Current.User.Id,
                DataSourceId = f,
                DefinitionId = ms.Key,
                ProjectId = Session.Current.CurrentProject.Id,
                IsProcessed = ms.Value.Processed,
                ItemCount = ms.Value.Count,
                MatchCount = ms.Value.MatchedCount,
                Window = ms.Value.Window,
                DataSourceName = ns[f],
                DefinitionName = ms.Key == Guid.Empty ? string.Empty : ns[ms.Key],
                IsDouble = ms.Value.IsDouble,
                MIWindow = ms.Value.MIWindow
            }).ToList();

            DataContext.MatchingLogs.InsertAllOnSubmit(ml);
            // All log rows are inserted in one SubmitChanges call.
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Получить информацию о дефинициях
        /// </summary>
        public List<DefinitionScoringInfo> GetDefinitionStatistic()
        {
            var n = DataContext.ProductItems.Count(pi => pi.ProjectId == Session.Current.CurrentProject.Id);

            var d = DataContext.GetDefinitionScores(Session.Current.CurrentProject.Id);

            // Missing scores and counts become 0.
            var di = d.Select(ds =>
            new DefinitionScoringInfo(ds.DefinitionName, ds.AverageScore ?? 0, ds.MatchedItemsCount ?? 0, (double)(ds.MIBestScore ?? 0))).ToList();

            // Every entry gets the same total item count for the whole project, not a count per
            // definition.
            di.ForEach(i => i.ScoredItemsCount = n);

            return di;
        }
    }
}
