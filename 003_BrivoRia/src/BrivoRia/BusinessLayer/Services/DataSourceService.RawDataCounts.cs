/*
 * Counts product item rows for the data source service, reading them through DataContext and
 * scoping most counts to the project held in Session.Current.CurrentProject. Each method builds a
 * query over DataContext.ProductItems, optionally narrowed by data set, and returns its row count.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.ServiceModel;
using BrivoRia.BusinessLayer.Interfaces;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;
using log4net;
using DataSet = BrivoRia.Storage.MsSqlStorage.DataSet;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DataSourceService : BaseService<DataSet, Guid>, IDataSourceService
    {
        /// <summary>
        /// Because of the inner join, items whose DataSetId matches no data set are never counted;
        /// only data sets with BuildDictionary false contribute.
        /// </summary>
        public int GetRawDataCountForNotProcessedDataSets()
        {
            return
                DataContext.ProductItems.Join(DataContext.DataSets, p => p.DataSetId, ds => ds.Id,
                                              (p, ds) => new {p, ds})
                           .Where(
                               w => w.p.ProjectId == Session.Current.CurrentProject.Id && w.ds.BuildDictionary == false)
                           .Select(s => s.p).Count();
        }

        /// <summary>
        /// The project filter means a data set id from another project yields zero.
        /// </summary>
        public int GetRawDataCountForDataSet(Guid dataSetId)
        {
            return
                DataContext.ProductItems.Where(
                    w => w.ProjectId == Session.Current.CurrentProject.Id && w.DataSetId == dataSetId).Count();
        }

        public int GetRawDataCount()
        {
            return
                DataContext.ProductItems.Where(
                    w => w.ProjectId == Session.Current.CurrentProject.Id).Count();
        }
        /// <summary>
        /// Unlike GetRawDataCountForDataSet, no project filter applies, so matching items from
        /// every project are counted.
        /// </summary>
        public int GetDataSetRawDataCount(Guid dataSetId)
        {
            return
                DataContext.ProductItems.Where(
                    w => w.DataSetId == dataSetId).Select(s => s.Id).Count();
        }
    }
}
