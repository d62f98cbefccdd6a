/*
 * Sends per-item category scores to SQL Server and reads definition scores and properties back,
 * all scoped to the current session's project. The update path packs a list of rows into a
 * table-valued parameter for one stored procedure call. It runs on the DataContext's own
 * connection. The read methods query the same context through LINQ and convert the results to core
 * entity types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Settings;
using BrivoRia.Storage.Entities;
using BrivoRia.Storage.MsSqlStorage;
using Definition = BrivoRia.Storage.MsSqlStorage.Definition;
using RawData = BrivoRia.Core.Entities.Data.RawData;
using Property = BrivoRia.Storage.MsSqlStorage.Property;

namespace BrivoRia.BusinessLayer.Services
{
	internal sealed partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
	{
		#region IDefinitionService Members

		public void UpdateCategoryScoreForItems(List<RawData> updateRows)
		{
			using (SqlCommand command = new SqlCommand("[dbo].[sp_UpdateCategoryScoreForItems]", (SqlConnection)DataContext.Connection))
			{
				command.CommandType = CommandType.StoredProcedure;

				command.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
				// A null rule hash is sent as DBNull.
				command.Parameters.AddWithValue("@HashRuleSet", Session.Current.RuleHash ?? (object)DBNull.Value).SqlDbType = SqlDbType.VarChar;

				DataRow rw;
				// Column order and types define the structured parameter. SQL Server matches them
				// to the procedure's table type by position.
				DataTable dt = new DataTable();
				dt.Columns.Add(new DataColumn("ProductItemID", typeof(Guid)));
				dt.Columns.Add(new DataColumn("BestDefinitionId", typeof(Guid)));
				dt.Columns.Add(new DataColumn("BestScore", typeof(int)));
				dt.Columns.Add(new DataColumn("DefinitionsCount", typeof(int)));
				dt.Columns.Add(new DataColumn("Definitions", typeof(string)));
				dt.Columns.Add(new DataColumn("GalbeRelBestScore", typeof(decimal)));


				// The first row's SourceId is the reference, and any row with a different source
				// clears the flag.
				bool allItemsFromOneSource = true;
				Guid sourceId = Guid.Empty;

				try
				{
					sourceId = updateRows[0].SourceId;

					foreach (RawData def in updateRows)
					{
						rw = dt.NewRow();
						rw["ProductItemID"] = def.ProductItemId;
						rw["BestDefinitionId"] = def.BestDefinitionId.HasValue ? def.BestDefinitionId : (object)DBNull.Value;
						rw["BestScore"] = def.BestScore;
						rw["GalbeRelBestScore"] = def.GalbeRelBestScore;
						// A count of zero is stored as NULL rather than 0.
						rw["DefinitionsCount"] = def.DefinitionCount != 0 ? def.DefinitionCount : (object)DBNull.Value;
						// Null or empty text becomes NULL, and longer text is cut. For example, a
						// 2500-character string keeps its first 2000 characters.
						rw["Definitions"] = !string.IsNullOrEmpty(def.Definitions) ? (def.Definitions.Length > 2000 ? def.Definitions.Substring(0, 2000) : def.Definitions) : (object)DBNull.Value;
						if (allItemsFromOneSource && def.SourceId != sourceId) allItemsFromOneSource = false;
						try
						{
							dt.Rows.Add(rw);
						}
						catch (Exception)
						{
						}
					}
				}
				catch (Exception)
				{
				}

				command.Parameters.AddWithValue("@ProductsDefinitions", dt).SqlDbType = SqlDbType.Structured;

				// With mixed sources the @SourceId parameter is not sent at all.
				if (allItemsFromOneSource)
				{
					command.Parameters.AddWithValue("@SourceId", sourceId).SqlDbType = SqlDbType.UniqueIdentifier;
				}

				// The connection is opened only if needed, and the command may run up to 300
				// seconds.
				if (command.Connection.State != ConnectionState.Open) command.Connection.Open();
				command.CommandTimeout = 300;
				command.ExecuteNonQuery();
			}
		}

		public List<DefinitionScore> GetDefinitionScores(Guid productItemID)
		{
			IQueryable<fn_GetDefinitionScoresForItemResult> l = DataContext.GetDefinitionScoresForItem(ImportSettings.Current.CreateSpecialAttribute, Session.Current.CurrentProject.Id, productItemID);

			// Results come highest score first. A null preferred flag becomes false and a null
			// relative score becomes 0.
			return l.OrderByDescending(v => v.Score).Select(
				v =>
					new DefinitionScore(v.DefinitionName, v.DefinitionId)
					{
						ScorePercents = (short)v.Score,
						IsPreffered = v.IsPreffered ?? false,
						GalbeRelScore = (double)(v.GalbeRelScore ?? 0.0m)
					}
				).ToList();

		}

		public List<BrivoRia.Core.Entities.Data.PropertyItem> GetAllProperties()
		{
			return
				DataContext.Properties
				.Where(p => p.ProjectId == Session.Current.CurrentProject.Id)
				.Select(p => BrivoRia.Core.Utils.BasicConverter<BrivoRia.Core.Entities.Data.PropertyItem>.Convert(p))
				.ToList();
		}

		/// <summary>
		/// Runs in two steps. It first collects distinct property ids used by non-special property
		/// definitions of the current project's definitions, then loads those properties.
		/// </summary>
		public List<BrivoRia.Core.Entities.Data.PropertyItem> GetNonSpecialProperties()
		{
			List<Guid> nDefs =
				(
					from tmp in
						(
							from pd in DataContext.PropertyDefinitions
							join d in DataContext.Definitions on pd.DefinitionId equals d.Id
							select new { propDefs = pd, def = d }
						)
					where
						tmp.propDefs.IsSpecial == false && tmp.def.ProjectId == Session.Current.CurrentProject.Id
					select tmp.propDefs.PropertyId
				).Distinct().ToList();

			return
				(
					from prop in DataContext.Properties
					where nDefs.Contains(prop.Id)
					select
						BrivoRia.Core.Utils.BasicConverter<BrivoRia.Core.Entities.Data.PropertyItem>.Convert(prop)
				)
				.ToList();
		}
		#endregion
	}
}
