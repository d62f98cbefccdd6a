/*
 * Passes hierarchy normalization, inheritance, calculation-field updates, preferred-definition
 * changes and definition deletion to stored procedures on the data context, and it also records
 * matching statistics and reads definition scores. Most methods are thin wrappers. The slow
 * normalization call raises the shared context's command timeout and puts it back afterwards,
 * while deletion opens a context of its own. Logging and scoring read the current project and user
 * from Session.Current, so a session with a project must exist before those calls.
 */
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
        public List<RawData> MarkProcessedProductItems(List<RawData> rawDatas)
        {
            var guids = rawDatas.Select(i => i.ProductItemId);

            var rd = new List<RawData>();
            // The stored view rows are keyed by ProductItemId, so ToDictionary throws if the view
            // returns two rows for one item. Input items with no stored row are left out of the
            // result.
            var q = DataContext.vwItemDefinitions.Where(id => guids.Contains(id.ProductItemId)).Select(r => BasicConverter<RawData>.Convert(r)).ToDictionary(s => s.ProductItemId);
            foreach (var r in rawDatas)
            {
                RawData storedItem;
                if (q.TryGetValue(r.ProductItemId, out storedItem))
                {
                    rd.Add(storedItem);
                    // Each stored row takes the caller's hierarchy, categories and match lists, so
                    // the returned items carry both stored definition data and this run's matching
                    // state.
                    storedItem.Hierarchy = r.Hierarchy;
                    storedItem.RawCategories = r.RawCategories;
                    storedItem.AllMatches = r.AllMatches;
                    storedItem.AppliedMatches = r.AppliedMatches;
                }
            }
            // This counts over the input list, not over the returned rd.
            if (log.IsDebugEnabled)
                log.DebugFormat("{0} items loaded with actual definition data", rawDatas.Count(pi => pi.IsDefinitionActual));

            return rd;
        }

        public void UpdateDefinitionCalculationFields(Guid projectId)
        {
            DataContext.UpdateDefinitionCalculationFields(projectId);
        }

        public void NormalizeHierarchy(Guid propertyId)
        {
            // Saving the timeout lets finally restore it even when the procedure throws, so later
            // calls on the shared context get their usual limit.
            var commandTimeout = DataContext.CommandTimeout;
            try
            {
                // 3600 seconds is one hour.
                DataContext.CommandTimeout = 3600;
                DataContext.NormalizeHierarhy(propertyId, null);
            }
            finally
            {
                DataContext.CommandTimeout = commandTimeout;
            }
        }

        public void NormalizeHierarchy(Guid? definitionId, Guid propertyId)
        {
            var commandTimeout = DataContext.CommandTimeout;
            try
            {
                DataContext.CommandTimeout = 3600;
                // Guid.Empty is treated as no definition, so it reaches the procedure as null, the
                // same value the single-argument overload passes.
                if (definitionId == Guid.Empty) definitionId = null;

                // The procedure takes propertyId first and definitionId second, the reverse of
                // this method's parameters.
                DataContext.NormalizeHierarhy(propertyId, definitionId);
            }
            finally
            {
                DataContext.CommandTimeout = commandTimeout;
            }
        }

        public void NormalizeInheritance(Guid definitionId, Guid propertyId)
        {
            // As with hierarchy normalization, the procedure takes propertyId before definitionId.
            DataContext.NormalizeInheritance(propertyId, definitionId);
        }

        public void SetPrefferedDefinition(Guid productItemId, Guid? definitionId)
        {
            // Guid.Empty is sent as null, so both values clear the preferred definition.
            if (definitionId == Guid.Empty) definitionId = null;
            DataContext.SetPrefferedDefinition(productItemId, definitionId);
        }

        public void RemovePrefferedDefinition(Guid productItemId)
        {
            SetPrefferedDefinition(productItemId, null);
        }

        /// <summary>
        /// Удаляет все дефиницинии
        /// </summary>
        public void DeleteAllDefinitions(Guid projectId)
        {
            // A separate context is created and disposed here, so the one-hour timeout never stays
            // on the shared DataContext.
            using (var dataContext = new DMDataContext(Session.Current.Connection.ConnectionString))
            {
                dataContext.CommandTimeout = 3600;
                dataContext.DeleteAllDefinitions(projectId);
            }
        }

        /// <summary>
        /// Обновить записи логирования
        /// </summary>
        public void UpdateMatchingLog(int matchedRowsCount, int nonMatchedRowsCount, int badMatchedRowsCount)
        {
            DataContext.UpdateMatchingLog(matchedRowsCount, nonMatchedRowsCount, badMatchedRowsCount, Session.Current.CurrentProject.Id);
        }

        /// <summary>
        /// Обновить записи логирования
        /// </summary>
        public void UpdateMatchingLogForDataSource(DateTime recordingTime, Guid dataSetId, Dictionary<Guid, ProcessedStatistic> processedStatistic)
        {
            // This maps definition ids of the current project to names. Add throws if an id
            // appears twice.
            var ns = new Dictionary<Guid, string>();
            //словарь имен источников данных
            foreach (var ds in DataContext.Definitions.Where(def => def.ProjectId == Session.Current.CurrentProject.Id).Select(def => new { def.Id, def.Name }))
            {
                ns.Add(ds.Id, ds.Name);
            }
            // Mapping the empty key to an empty name lets dataSetId be Guid.Empty. Any other
            // dataSetId must be a definition of the current project, or the ns lookup throws
            // KeyNotFoundException.
            ns.Add(Guid.Empty, string.Empty);

            // One log row is built per statistic entry. For example, an entry keyed Guid.Empty
            // gets an empty DefinitionName without a lookup, while any other key must be a
            // definition of the current project.
            var ml = processedStatistic.Select(ms => new MatchingLog
            {
                Checkdate = recordingTime,
                Checkuser = Session.Current.User.Id,
                DataSourceId = dataSetId,
                DefinitionId = ms.Key,
                ProjectId = Session.Current.CurrentProject.Id,
                IsProcessed = ms.Value.Processed,
                ItemCount = ms.Value.Count,
                MatchCount = ms.Value.MatchedCount,
                Window = ms.Value.Window,
                DataSourceName = ns[dataSetId],
                DefinitionName = ms.Key == Guid.Empty ? string.Empty : ns[ms.Key],
                IsDouble = ms.Value.IsDouble,
                MIWindow = ms.Value.MIWindow
            }).ToList();

            // All rows are queued and then written by a single SubmitChanges.
            DataContext.MatchingLogs.InsertAllOnSubmit(ml);
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Получить информацию о дефинициях
        /// </summary>
        public List<DefinitionScoringInfo> GetDefinitionStatistic()
        {
            // n counts every product item of the project, and each returned entry gets it as
            // ScoredItemsCount.
            var n = DataContext.ProductItems.Count(pi => pi.ProjectId == Session.Current.CurrentProject.Id);

            var d = DataContext.GetDefinitionScores(Session.Current.CurrentProject.Id);

            // Null averages, counts and best scores from the procedure become 0.
            var di = d.Select(ds =>
            new DefinitionScoringInfo(ds.DefinitionName, ds.AverageScore ?? 0, ds.MatchedItemsCount ?? 0, (double)(ds.MIBestScore ?? 0))).ToList();

            di.ForEach(i => i.ScoredItemsCount = n);

            return di;
        }
    }
}
