/*
 * Counts the current project's products under the session's rule hash, grouped either by best
 * definition or by method, and returns empty results when no rule hash is set.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;


namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DataSourceService : BaseService<DataSet, Guid>, IDataSourceService
    {
        public IList<Tuple<Guid?, int>> GetProductAmountByDefinition()
        {
            // Without a rule hash nothing can match, so the database is not queried.
            if (string.IsNullOrEmpty(Session.Current.RuleHash))
            {
                return new List<Tuple<Guid?, int>>();
            }

            Table<ProductItem> pRoductsItems = DataContext.ProductItems;
            
            var best = from p in pRoductsItems
                where p.ProjectId == Session.Current.CurrentProject.Id && p.RuleHash == Session.Current.RuleHash
                select new {ProductId = p.Id, DefinitionId = p.BestDefinitionId};
            
            // Grouping and counting run in the query, and Tuples are built in memory after the
            // first ToList. For example, best definitions A, A, B and null give (A,2), (B,1),
            // (null,1), so null forms its own group.
            return best
                .GroupBy(a => a.DefinitionId)
                .Select(b => new { DefinitionId = b.Key, Amount = b.Count() })
                .OrderByDescending(c => c.Amount)
                .ToList()
                .Select(d => new Tuple<Guid?, int>(d.DefinitionId, d.Amount)).ToList();
        }

        public IDictionary<string, int> GetProductAmountByMethod(int quantity)
        {
            if (string.IsNullOrEmpty(Session.Current.RuleHash))
            {
                return new Dictionary<string, int>();
            }
            
            // A null Amount becomes 0, and ToDictionary throws if two rows share a MethodName.
            return DataContext.GetProductsByMethod(Session.Current.CurrentProject.Id, Session.Current.RuleHash, quantity).ToDictionary(f => f.MethodName, f => f.Amount ?? 0);
        }
    }
}
