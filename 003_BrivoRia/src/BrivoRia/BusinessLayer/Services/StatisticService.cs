/*
 * Reads statistics for the session's current project from SQL Server: overall matching counts,
 * project and approval summaries, and per-date series for matching and approval. Each method first
 * sets the shared DataContext command timeout to 3600 seconds and passes the current project id to
 * a stored procedure. The summary methods take the first result row and turn it into an info
 * object. The period matching query instead builds its own SqlCommand on the context's connection
 * and sends the two Guid lists as table-valued parameters. It holds a lock on a static object from
 * BaseService while it runs.
 */
using BrivoRia.BusinessLayer.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Core.Utils;

namespace BrivoRia.BusinessLayer.Services
{
  sealed class StatisticService : BaseService, IStatisticService 
  {
    public StatisticService() : base(true)
    {
    }

    /// <summary>
    /// Builds the summary from the first result row. First throws InvalidOperationException if the
    /// procedure returns no rows, and each .Value throws if its column is null.
    /// </summary>
    public MatchingStatisticInfo GetMatchingStatistic()
    {
      this.DataContext.CommandTimeout = 60 * 60; // 1 час
      var result = DataContext.MatchingStatistic(Session.Current.CurrentProject.Id).First();
      return new MatchingStatisticInfo(result.TotalRows.Value, result.MatchedRows.Value,
        result.BadMatchedRows.Value, result.NonMatchedRows.Value);
    }

    public ProjectStatisticInfo GetProjectStatistic()
    {
      this.DataContext.CommandTimeout = 60 * 60; // 1 час
      var result = DataContext.ProjectStatistic(Session.Current.CurrentProject.Id).First();
      // BasicConverter builds the info object from the generated result row, so a missing row
      // fails at First before this point.
      return BasicConverter<ProjectStatisticInfo>.Convert(result);
    }

    public ApproveStatisticInfo GetApproveStatistic()
    {
      this.DataContext.CommandTimeout = 60 * 60; // 1 час
      var result = DataContext.ApproveStatistic(Session.Current.CurrentProject.Id).First();
      return BasicConverter<ApproveStatisticInfo>.Convert(result);
    }

    public PeriodMatchingStatisticInfo GetPeriodMatchingStatistic(List<Guid> orgTypeIds, List<Guid> ved, 
      bool getForAllDataSets = false, bool getForAllDefinitions = false)
    {
      // This timeout is set on DataContext; the raw SqlCommand takes the same value below.
      this.DataContext.CommandTimeout = 60 * 60; // 1 час
      // The command borrows the DataContext connection, so the lock on this static object keeps
      // other code that locks it from using that connection while the reader is open.
      lock (BaseService.lock_object)
      {
        // The cast requires the context to hold a SqlConnection; any other connection type throws
        // InvalidCastException here.
        using (var conn = new SqlCommand("sp_GetMatchingStatisticForPeriod", (System.Data.SqlClient.SqlConnection)DataContext.Connection))                                
        {
          try
          {
            conn.CommandType = CommandType.StoredProcedure;
            conn.CommandTimeout = this.DataContext.CommandTimeout;

            // Each Guid list becomes a one-column "Id" table for a Structured parameter. An empty
            // list sends an empty table, and a null list throws NullReferenceException in the
            // foreach.
            var orgTypeIdTable = new DataTable();
            orgTypeIdTable.Columns.Add(new DataColumn("Id", typeof(Guid)));
            foreach (var id in orgTypeIds)
            {
              var row = orgTypeIdTable.NewRow();
              row["Id"] = id;
              orgTypeIdTable.Rows.Add(row);
            }

            var vedIds = new DataTable();
            vedIds.Columns.Add(new DataColumn("Id", typeof(Guid)));
            foreach (var id in ved)
            {
              var row = vedIds.NewRow();
              row["Id"] = id;
              vedIds.Rows.Add(row);
            }

            // Only the whole-hour part of the standard offset is sent. A +05:30 zone gives 5, and
            // daylight saving is ignored because BaseUtcOffset excludes it.
            conn.Parameters.AddWithValue("@TimezoneValue", TimeZoneInfo.Local.BaseUtcOffset.Hours).SqlDbType = SqlDbType.Int;
            conn.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
            conn.Parameters.AddWithValue("@UserId", Session.Current.User.Id).SqlDbType = SqlDbType.UniqueIdentifier;
            conn.Parameters.AddWithValue("@OrgTypeIds", orgTypeIdTable).SqlDbType = SqlDbType.Structured;
            conn.Parameters.AddWithValue("@Ved", vedIds).SqlDbType = SqlDbType.Structured;
            conn.Parameters.AddWithValue("@GetForAllDataSets", getForAllDataSets).SqlDbType = SqlDbType.Bit;
            conn.Parameters.AddWithValue("@GetForAllDefinitions", getForAllDefinitions).SqlDbType = SqlDbType.Bit;

            // The connection is opened only if it is not already open, and it is not closed again
            // here.
            if (conn.Connection.State != ConnectionState.Open)
            {
              conn.Connection.Open();
            }

            var totalRows = new Dictionary<DateTime, int>();
            var goldenRows = new Dictionary<DateTime, int>();
            var nonMatchedRows = new Dictionary<DateTime, int>();

            using (SqlDataReader reader = conn.ExecuteReader())
            {
              while (reader.Read())
              {
                // A null Date becomes DateTime.MinValue and null counts become 0. A repeated date,
                // including two null dates, makes Add throw ArgumentException.
                var date = reader["Date"] != DBNull.Value 
                  ? (DateTime)reader["Date"] 
                  : DateTime.MinValue;
                var newRows = reader["NewRows"] != DBNull.Value 
                  ? (int)reader["NewRows"] 
                  : 0;
                var cancelRows = reader["CancelRows"] != DBNull.Value 
                  ? (int)reader["CancelRows"] 
                  : 0;
                var modifiedRows = reader["ModifiedRows"] != DBNull.Value 
                  ? (int)reader["ModifiedRows"] 
                  : 0;

                totalRows.Add(date, newRows);
                nonMatchedRows.Add(date, modifiedRows);
                goldenRows.Add(date, cancelRows);
              }
            }
            // All three dictionaries get one entry per returned row, keyed by the same dates.
            return new PeriodMatchingStatisticInfo(totalRows, nonMatchedRows, goldenRows);
          }
          finally
          {
            conn.Dispose();
          }
        }
      }
    }

    public PeriodApproveStatisticInfo GetPeriodApproveStatistic(bool isApproveForCurrentUser)
    {
      this.DataContext.CommandTimeout = 60 * 60; // 1 час
      // The per-user procedure also takes the session user's id; the other branch covers approvals
      // by every user of the project.
      if (isApproveForCurrentUser)
      {
        var statistic = DataContext.GetApproveStatisticForUser(
          TimeZoneInfo.Local.BaseUtcOffset.Hours, Session.Current.CurrentProject.Id, Session.Current.User.Id);
        // Each ToDictionary keys on Date.Value, so a null Date throws InvalidOperationException
        // and a duplicate date throws ArgumentException.
        return new PeriodApproveStatisticInfo(
          statistic.ToDictionary(u => u.Date.Value, u => u.NewRows),
          statistic.ToDictionary(u => u.Date.Value, u => u.ModifiedRows),
          statistic.ToDictionary(u => u.Date.Value, u => u.ApprovedRows));
      }
      else
      {
        var statistic = DataContext.GetApproveStatisticForAllUsers(
          TimeZoneInfo.Local.BaseUtcOffset.Hours, Session.Current.CurrentProject.Id);
        return new PeriodApproveStatisticInfo(
          statistic.ToDictionary(u => u.Date.Value, u => u.NewRows),
          statistic.ToDictionary(u => u.Date.Value, u => u.ModifiedRows),
          statistic.ToDictionary(u => u.Date.Value, u => u.ApprovedRows));
      }
    }
  }
}
