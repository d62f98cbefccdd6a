/*
 * Reads and writes data set records and project-level harmonization statistics for the project
 * held in Session.Current. Writes go through the shared DataContext or a short-lived
 * DMDataContext; dictionary rebuilds run on their own context with a longer timeout. The three
 * statistic methods all return a ProcessedStatistic and treat a missing row or null column as
 * zero. They differ in where the rule hash comes from: the session, the ProjectStates table, or
 * the session with ProjectStates as a fallback. Selecting or deselecting a data set for the
 * project inserts or deletes one DataSetSelection row inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using System.Data.SqlClient;
using BrivoRia.Core.Settings;
using BrivoRia.Storage.Extensions;
using BrivoRia.Storage.MsSqlStorage;
using System.Data;
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// Сервис для работы с источниками
    /// </summary>
    internal sealed partial class DataSourceService : BaseService<BrivoRia.Storage.MsSqlStorage.DataSet, Guid>, IBaseService<BrivoRia.Storage.MsSqlStorage.DataSet, Guid>, IDataSourceService
    {

        /// <summary>
        /// Обновление данных о источнике
        /// </summary>
        public void UpdateSource(BrivoRia.Core.Entities.Data.DataSet dataSet)
        {
                 // Only the caption, description and row count of the data set with the matching
                 // Id are written; every other property of the passed object is ignored, and an Id
                 // with no match updates nothing.
                 DataContext.DataSets.UpdateBatch(DataContext.DataSets.Where(l => l.Id == dataSet.Id), l => new BrivoRia.Storage.MsSqlStorage.DataSet {DataSetCaption = dataSet.DataSetCaption, DataSetDescription = dataSet.DataSetDescription,  DataSetRows = dataSet.DataSetRows });
              DataContext.SubmitChanges();
        }




        /// <summary>
        /// Обновление словаря для проекта
        /// </summary>
        public void UpdateBuildDictionaryForProject(bool isFirstPass)
        {
            using (DMDataContext context = new DMDataContext(Session.Current.Connection.ConnectionString))
            {
                // The one-hour timeout is set on this local context, which runs the rebuild below.
                context.CommandTimeout = 3600;
                // The rebuild is scoped to the session's current project, so a project must be
                // open before this is called; the context and its connection are disposed when the
                // using block ends.
                context.UpdateBuildDictionaryForProject(Session.Current.CurrentProject.Id, isFirstPass);
            }
        }

        /// <summary>
        /// Обновление словаря для набора данных
        /// </summary>
        public void UpdateBuildDictionaryForDataSet(Guid dataSetId, bool isFirstPass)
        {
            using (DMDataContext context = new DMDataContext(Session.Current.Connection.ConnectionString))
            {
                // The one-hour timeout is set on this local context, which runs the rebuild below.
                context.CommandTimeout = 3600;
                // Same as the project-wide rebuild, but limited to one data set within the current
                // project.
                context.UpdateBuildDictionaryForDataSet(Session.Current.CurrentProject.Id, dataSetId, isFirstPass);          
            }
        }

        public bool CheckNeedBuildDictionary(Guid dataSetId)
        {
            // True when any data set selected in the current project still has BuildDictionary set
            // to false, and false when the project has no selections at all.
            return DataContext.DataSetSelections.Any(p => p.ProjectId == Session.Current.CurrentProject.Id && !p.DataSet.BuildDictionary);
        }


        /// <summary>
        /// Получить общий процент выполнения дополнений и экспортов
        /// </summary>
        public int GetCalculatedRowsInPercents()
        {
            var percents = DataContext.GetCalculatedRowsInPercents(Session.Current.CurrentProject.Id, Session.Current.RuleHash);
            // A null result from the database becomes 0, so callers always get a number.
            return !percents.HasValue ? 0 : percents.GetValueOrDefault();
        }


        /// <summary>
        /// Получить статистику Harmonization для выбранных Data Sets
        /// </summary>
        public ProcessedStatistic GetHarmonizedStatistic(int typeID = 0)
        {
            var statistic = DataContext.GetHarmonizedStatistic(Session.Current.CurrentProject.Id, Session.Current.RuleHash, (short)typeID).FirstOrDefault();
            // The sixth value is derived as processed minus good score, with nulls counted as 0;
            // for example 10 processed and 7 good gives 3. With no result row,
            // ProcessedStatistic.Empty is returned instead.
            return statistic != null ? new ProcessedStatistic(statistic.TotalCount ?? 0, statistic.CountProcessed ?? 0, statistic.CountGoodScore ?? 0, statistic.CountMIGoodScore ?? 0, statistic.CountHarmonizationProduct ?? 0, (statistic.CountProcessed ?? 0) - (statistic.CountGoodScore ?? 0)) : ProcessedStatistic.Empty;
        }

        public ProcessedStatistic GetHarmonizedStatisticForDashboard(int typeID)
        {
            Guid CurrentProjectId = Session.Current.CurrentProject.Id;
            // Unlike the other overload, the rule hash is taken from the project's stored state
            // rather than the session; with no ProjectStates row it is null and is passed on as
            // null.
            string RuleHash = DataContext.ProjectStates.Where(ps => ps.ProjectID == CurrentProjectId).Select(ps => ps.RuleHash).FirstOrDefault();
            // Only the first row is read, once; a missing row or a null count gives 0.
            var result_item = DataContext.GetHarmonizedStatistic(CurrentProjectId, RuleHash, (short)typeID).FirstOrDefault();
            int TotalCount = result_item?.TotalCount ?? 0;
            int CountProcessed = result_item?.CountProcessed ?? 0;
            int CountGoodScore = result_item?.CountGoodScore ?? 0;
            int CountMIGoodScore = result_item?.CountMIGoodScore ?? 0;
            int CountHarmonizationProduct = result_item?.CountHarmonizationProduct ?? 0;
            // The last two values feed the same processed-minus-good-score figure as
            // GetHarmonizedStatistic.
            int CountProcessed1 = result_item?.CountProcessed ?? 0;
            int CountGoodScore1 = result_item?.CountGoodScore ?? 0;
            return new ProcessedStatistic(TotalCount, CountProcessed, CountGoodScore, CountMIGoodScore, CountHarmonizationProduct, CountProcessed1 - CountGoodScore1);
        }


        public ProcessedStatistic GetHarmonizedStatisticForDashboard(List<Guid> dataSetIDs, List<Guid> definitionIDs, bool getForAllDataSets = false, bool getForAllDefinitions = false)
        {
            // The one-hour timeout is set on the shared DataContext itself, so it stays in force
            // for later commands on that context; the command below copies it.
            DataContext.CommandTimeout = 3600;
            // The lock keeps concurrent calls from running commands on the DataContext's single
            // connection at the same time.
            lock(lock_object)
            using (SqlCommand cmd = new SqlCommand($"{BrivoRia.Storage.MsSqlStorage.DMDataContext.SchemaName}.GetHarmonizedStatisticForDashboard", (SqlConnection)DataContext.Connection))
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandTimeout = DataContext.CommandTimeout;
                // Each list is sent as a one-column Guid table, the shape a structured
                // (table-valued) parameter needs; both lists must be non-null, and an empty list
                // sends an empty table.
                DataTable dataSetIdsTable = new DataTable();
                dataSetIdsTable.Columns.Add(new DataColumn("Id", typeof(Guid)));
                foreach(Guid Id in dataSetIDs)
                {
                    DataRow r = dataSetIdsTable.NewRow();
                    r["Id"] = Id;
                    dataSetIdsTable.Rows.Add(r);
                }
                DataTable definitionIdsTable = new DataTable();
                definitionIdsTable.Columns.Add(new DataColumn("Id", typeof(Guid)));
                foreach (Guid Id in definitionIDs)
                {
                    DataRow r = definitionIdsTable.NewRow();
                    r["Id"] = Id;
                    definitionIdsTable.Rows.Add(r);
                }
                Guid CurrentProjectId = Session.Current.CurrentProject.Id;
                string RuleHash = Session.Current.RuleHash;
                // The session hash is preferred; the stored project state is only read when the
                // session has none.
                if (RuleHash == null)
                {
                    RuleHash = DataContext.ProjectStates.Where(ps => ps.ProjectID == CurrentProjectId).Select(ps => ps.RuleHash).FirstOrDefault();
                }

                cmd.Parameters.AddWithValue("@projectID", CurrentProjectId).SqlDbType = System.Data.SqlDbType.UniqueIdentifier;
                cmd.Parameters.AddWithValue("@ruleHash", RuleHash).SqlDbType = System.Data.SqlDbType.VarChar;
                // The minimum score comes from the current analysis settings and is narrowed to
                // short to match the SmallInt parameter.
                cmd.Parameters.AddWithValue("@minimumHarmonizationScore", (short)AnalyseSettings.Current.MinimumHarmonizationScore).SqlDbType = System.Data.SqlDbType.SmallInt;
                cmd.Parameters.AddWithValue("@dataSetIDs", dataSetIdsTable).SqlDbType = System.Data.SqlDbType.Structured;
                cmd.Parameters.AddWithValue("@definitionIDs", definitionIdsTable).SqlDbType = System.Data.SqlDbType.Structured;
                cmd.Parameters.AddWithValue("@getForAllDataSets", getForAllDataSets).SqlDbType = System.Data.SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@getForAllDefinitions", getForAllDefinitions).SqlDbType = System.Data.SqlDbType.Bit;
                // The connection belongs to DataContext and may already be open, so it is opened
                // only when needed.
                if (cmd.Connection.State != System.Data.ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                int TotalCount = 0;
                int CountProcessed = 0;
                int CountGoodScore = 0;
                int CountMIGoodScore = 0;
                int CountHarmonizationProduct = 0;
                int CountProcessedAll = 0; 
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first result row is read, and each DBNull becomes 0; the casts
                    // require the procedure to return int columns.
                    if (reader.Read()) {
                        TotalCount = reader["TotalCount"] != System.DBNull.Value ? (int)reader["TotalCount"] : 0;
                        CountProcessed = reader["CountProcessed"] != System.DBNull.Value ? (int)reader["CountProcessed"] : 0;
                        CountGoodScore = reader["CountGoodScore"] != System.DBNull.Value ? (int)reader["CountGoodScore"] : 0;
                        CountMIGoodScore = reader["CountMIGoodScore"] != System.DBNull.Value ? (int)reader["CountMIGoodScore"] : 0;
                        CountHarmonizationProduct = reader["CountHarmonizationProduct"] != System.DBNull.Value ? (int)reader["CountHarmonizationProduct"] : 0;
                        CountProcessedAll = reader["CountProcessed_All"] != System.DBNull.Value ? (int)reader["CountProcessed_All"] : 0;
                    }
                }
                // Here the sixth value is CountProcessed_All as computed by the procedure, not the
                // processed-minus-good-score difference used by the other overloads.
                return new ProcessedStatistic(TotalCount,CountProcessed, CountGoodScore, CountMIGoodScore, CountHarmonizationProduct, CountProcessedAll);
            }
        }


        /// <summary>
        /// Получить ProductItem
        /// </summary>
        public BrivoRia.Storage.MsSqlStorage.ProductItem GetProductItem(Guid productItemId)
        {
            // Returns null when no item has this Id, and throws if more than one does.
            return DataContext.ProductItems.SingleOrDefault(l => l.Id == productItemId);
        }

        /// <summary>
        /// Добавить/удалить источник
        /// </summary>
        public void AddOrRemoveSource(Guid dataSetId, bool @checked)
        {
            // The separate context runs inside a TransactionScope, so the lookup and the insert or
            // delete commit together or not at all.
            using (TransactionScope scope = new TransactionScope())
            using (DMDataContext context = new DMDataContext(Session.Current, true))
            {
                // SingleOrDefault throws if the project already has two selection rows for this
                // data set.
                var item = context.DataSetSelections.SingleOrDefault(l => l.ProjectId == Session.Current.CurrentProject.Id && l.DataSetId == dataSetId);
                // The call is idempotent: checking an already selected set and unchecking an
                // unselected one both change nothing.
                if (@checked)
                {
                    if (item == null)
                    {
                        item = new BrivoRia.Storage.MsSqlStorage.DataSetSelection
                        {
                            Id = Guid.NewGuid(),
                            DataSetId = dataSetId,
                            ProjectId = Session.Current.CurrentProject.Id
                        };
                        context.DataSetSelections.InsertOnSubmit(item);
                    }
                }
                else if (item != null)
                {
                    context.DataSetSelections.DeleteOnSubmit(item);
                }

                context.SubmitChanges();
                // Complete is reached only after SubmitChanges succeeds; if SubmitChanges throws,
                // the scope is disposed without it and the transaction rolls back.
                scope.Complete();
            }
        }
    }
}
