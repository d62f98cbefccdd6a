/*
 * Writes definition-matching results for product items back to the database and reads attribute
 * default values for the current project. The single-item update packs scored categories into a
 * DataTable, adds the best definition when it is missing, and sends everything to a stored
 * procedure on the DataContext's connection while holding a shared lock. It then maps the first
 * returned row into a RawData. The batch update builds two table-valued parameters, one row per
 * item and one row per scored category, and runs another procedure without reading results. Both
 * updates open the shared connection when it is not open and leave it open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq.SqlClient;
using System.Data.SqlClient;
using System.Linq;
using BrivoRia.Storage.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Utils;
using BrivoRia.Storage.MsSqlStorage;
using log4net;
using System.Reflection;
using System.Web;
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// Сервис для работы с полями определений
    /// </summary>
    internal sealed partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
    {
        /// <summary>
        /// Возвращает значения по умолчанию для списка определений
        /// </summary>
        /// <param name="itemDefinition">Идентификатор определения</param>
        /// <returns>Список значений по умолчанию</returns>
        public List<AttributeDefaultValue> GetAttributeDefaultValues(Guid itemDefinition)
        {
            // This is an inner join, so a default value whose DefinitionId has no
            // Format_Definitions row is dropped. If several Format_Definitions rows share a
            // DefinitionId, the default value appears once per row. Only rows of the session's
            // current project are returned.
            return (from defaultValue in DataContext.vwAttributeDefaultValues
                    join formatDefinitions in DataContext.Format_Definitions
                        on defaultValue.DefinitionId equals formatDefinitions.DefinitionId
                    where defaultValue.ProjectId == Session.Current.CurrentProject.Id
                    select new AttributeDefaultValue
                    {
                        // The view's PropertyId column is exposed as AttributeId.
                        AttributeId = defaultValue.PropertyId,
                        DefinitionId = defaultValue.DefinitionId,
                        PropertyName = defaultValue.PropertyName,
                        DefaultValue = defaultValue.DefaultValue
                    }).ToList();
        }

        /// <summary>
        /// Обновляет данные о наиболее подходящем определении для продуктовой позиции
        /// </summary>
        /// <param name="productItemId">Идентификатор позиции</param>
        /// <param name="bestDefinitionId">Идентификатор определения с наивысшим рейтингом</param>
        /// <param name="bestScore">Наивысший рейтинг</param>
        /// <param name="matches">Релевантные категории определений</param>
        /// <param name="galbeRelBestScore">Наивысший рейтинг рыночной аналитики</param>
        /// <returns>Обновленные данные по позиции</returns>
        public RawData UpdateDefinitionScoreForItem(Guid productItemId,
            Guid? bestDefinitionId, int? bestScore, List<CategoryScore> matches, decimal galbeRelBestScore)
        {
            // The lock object is reached through the BaseService type, so it is shared across
            // service instances. Only one caller at a time can build and run this command on the
            // DataContext connection.
            lock (BaseService.lock_object)
            {
                // The command reuses the DataContext's connection, which must be a SqlConnection
                // or the cast throws.
                SqlCommand cmd =
                    new SqlCommand("Match_UpdateBestDefinitionIdForItem",
                        (SqlConnection)DataContext.Connection)
                    { CommandType = CommandType.StoredProcedure };

                // Column order matters. SQL Server matches a DataTable passed as a structured
                // parameter to the table type by position, not by name.
                var tblCategories = new DataTable();
                tblCategories.Columns.Add(new DataColumn("ProductItemId", typeof(Guid)));
                tblCategories.Columns.Add(new DataColumn("DefinitionId", typeof(Guid)));
                tblCategories.Columns.Add(new DataColumn("ScorePercent", typeof(int)));
                tblCategories.Columns.Add(new DataColumn("IsBestScore", typeof(bool)));
                tblCategories.Columns.Add(new DataColumn("GalbeRelScore", typeof(decimal)));
                // matches must not be null, because the foreach would throw. An empty list simply
                // yields no category rows here.
                foreach (var match in matches)
                {
                    DataRow dr = tblCategories.NewRow();
                    dr["ProductItemId"] = productItemId;
                    dr["DefinitionId"] = match.DefinitionId;
                    dr["ScorePercent"] = match.ScorePercents;
                    dr["IsBestScore"] = match.IsBest;
                    dr["GalbeRelScore"] = match.GalbeRelScore;
                    tblCategories.Rows.Add(dr);
                }

                // The best definition is guaranteed a row flagged IsBestScore even when the caller
                // did not include it among the matches. For example, with matches A and B and best
                // definition C, a third row C is added with bestScore and galbeRelBestScore. With
                // best definition A, nothing is added. With an empty matches list and a best
                // definition, the table holds just that one row.
                if (bestDefinitionId.HasValue && matches.All(x => x.DefinitionId != bestDefinitionId))
                {
                    DataRow dr = tblCategories.NewRow();
                    dr["ProductItemId"] = productItemId;
                    dr["DefinitionId"] = bestDefinitionId;
                    dr["ScorePercent"] = bestScore;
                    dr["IsBestScore"] = true;
                    dr["GalbeRelScore"] = galbeRelBestScore;
                    tblCategories.Rows.Add(dr);
                }

                cmd.Parameters.AddWithValue("@procMatchedCategories", tblCategories).SqlDbType = SqlDbType.Structured;
                cmd.Parameters.AddWithValue("@procProductItemId", productItemId);
                cmd.Parameters.AddWithValue("@procBestDefinitionId", bestDefinitionId);
                cmd.Parameters.AddWithValue("@procBestScore", bestScore);
                // A missing rule hash is sent as an empty string here, whereas the batch update
                // sends DBNull.
                cmd.Parameters.AddWithValue("@procRuleHash", Session.Current.RuleHash ?? string.Empty);
                // The setting is only passed through. Whether categories are stored is decided
                // inside the procedure.
                cmd.Parameters.AddWithValue("@procSaveMatchedCategories",
                    AnalyseSettings.Current.SaveMatchedCategories);
                cmd.Parameters.AddWithValue("@procGalbeRelBestScore", galbeRelBestScore);
                cmd.Parameters.AddWithValue("@procProjectId", Session.Current.CurrentProject.Id).SqlDbType =
                    SqlDbType.UniqueIdentifier;

                // The connection is opened only when needed and is not closed afterwards, so it
                // stays open for the DataContext.
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                // If the procedure returns no rows, the caller gets this RawData with all
                // properties at their default values.
                RawData result = new RawData();

                // The reader is disposed by the using block, which frees the connection for the
                // next command.
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.ProductItemId = reader.GetRequiredValue<Guid>("ProductItemId");
                        result.Data = reader.GetRequiredValue<string>("Data");
                        // The column name comes from the DataBasePropertyNameAttribute on
                        // RawData.ItemName rather than a literal, so it follows whatever that
                        // attribute declares. SourceId below uses the same lookup.
                        result.ItemName = (string)reader[typeof(RawData).GetProperty("ItemName").GetCustomAttribute<DataBasePropertyNameAttribute>()?.Name ?? string.Empty];
                        result.SourceId = (Guid)reader[typeof(RawData).GetProperty("SourceId").GetCustomAttribute<DataBasePropertyNameAttribute>()?.Name ?? string.Empty];
                        result.SourceName = reader.GetRequiredValue<string>("SourceName");
                        result.ProjectId = reader.GetRequiredValue<Guid>("ProjectId");
                        result.BestScore = reader.GetRequiredValue<int>("BestScore");
                        // The definitions text is HTML-decoded before being stored on the result.
                        result.Definitions = HttpUtility.HtmlDecode((string)reader["Definitions"]);
                        result.DefinitionCount = reader.GetValueForProperty<int>("DefinitionCount");
                        result.BestDefinitionId = reader.GetValueForProperty<Guid>("BestDefinitionId");
                        result.BestDefinition = reader.GetValueForProperty<string>("BestDefinition");
                        result.Hyperlink = reader.GetValueForProperty<string>("Hyperlink");
                        result.PictureLink = reader.GetValueForProperty<string>("Picturelink");
                        // A NULL IsActual value is treated as false.
                        result.IsDefinitionActual = reader["IsActual"] != DBNull.Value && (bool)reader["IsActual"];

                        // The preferred-definition columns are also located through the attribute
                        // mapping, and the same variable is reused for both lookups.
                        string mappedProperty = typeof(RawData).GetProperty("PreferredDefinition").GetCustomAttribute<DataBasePropertyNameAttribute>()?.Name ?? string.Empty;
                        result.PreferredDefinition = reader.GetValueForProperty<string>(mappedProperty);

                        mappedProperty = typeof(RawData).GetProperty("PreferredDefinitionId").GetCustomAttribute<DataBasePropertyNameAttribute>()?.Name ?? string.Empty;
                        result.PreferredDefinitionId = reader.GetValueForProperty<Guid?>(mappedProperty);

                        result.Notes = reader.GetValueForProperty<string>("Notes");
                        result.OriginalRow = reader.GetValueForProperty<string>("OriginalRow");
                        result.ApproveStatus = reader.GetRequiredValue<int>("ApproveStatus");
                        result.ApproveStatusName = reader.GetValueForProperty<string>("ApproveStatusName");
                        result.UserName = reader.GetValueForProperty<string>("UserName");
                        result.OutputDataHash = reader.GetValueForProperty<string>("outputDataHash");
                        // A NULL isDefinitionMatch is treated as false, in the same way as
                        // IsActual.
                        result.IsDefinitionMatch = !ReferenceEquals(reader["isDefinitionMatch"], DBNull.Value) && (bool)reader["isDefinitionMatch"];
                        result.ConnString = reader.GetValueForProperty<string>("connString");
                        result.CreateDate = reader.GetValueForProperty<DateTime?>("createDate");
                        result.RuleHash = reader.GetValueForProperty<string>("RuleHash");
                        result.GalbeRelBestScore = reader.GetValueForProperty<decimal>("GalbeRelBestScore");
                        result.ProductType = reader.GetValueForProperty<byte>("ProductType");
                        // The numeric product type is turned into its ProductItemType name when
                        // that value is defined in the enum. Any other value is shown as
                        // "Unknown".
                        result.ProductTypeName = Enum.IsDefined(typeof(ProductItemType),result.ProductType)
                            ? Enum.GetName(typeof(ProductItemType), result.ProductType)
                            : "Unknown";

                        // Only the first row is mapped; any further rows are ignored.
                        break;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Обновить данные для группы информационных позиций
        /// </summary>
        /// <param name="matches">Результаты анализа</param>
        public void UpdateDefinitionScoreForItems(List<RawData> matches)
        {
            // The command is created outside the try so that the finally block can always dispose
            // it. The shared connection itself is not disposed.
            SqlCommand cmd =
                new SqlCommand("Match_UpdateBestDefinitionsBatch",
                    (SqlConnection)DataContext.Connection);
            try
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@procProjectId", Session.Current.CurrentProject.Id).SqlDbType =
                    SqlDbType.UniqueIdentifier;
                // A null rule hash is sent as a database NULL, typed as VarChar.
                cmd.Parameters.AddWithValue("@procRuleHash", (object)Session.Current.RuleHash ?? DBNull.Value).SqlDbType =
                    SqlDbType.VarChar;
                cmd.Parameters.AddWithValue("@procSaveMatchedCategories",
                    AnalyseSettings.Current.SaveMatchedCategories).SqlDbType = SqlDbType.Bit;

                // This table holds one row per analysed item, carrying its best definition and
                // scores.
                DataTable tblItemData = new DataTable();
                tblItemData.Columns.Add(new DataColumn("ProductItemId", typeof(Guid)));
                tblItemData.Columns.Add(new DataColumn("BestDefinitionId", typeof(Guid)));
                tblItemData.Columns.Add(new DataColumn("BestScore", typeof(int)));
                // GalbeRelScore is typed double in both tables here, while the single-item method
                // uses decimal for the same column.
                tblItemData.Columns.Add(new DataColumn("GalbeRelScore", typeof(double)));

                // This table holds every scored category of every item in a single table. Each row
                // is tied back to its item through ProductItemId.
                DataTable tblCategories = new DataTable();
                tblCategories.Columns.Add(new DataColumn("ProductItemId", typeof(Guid)));
                tblCategories.Columns.Add(new DataColumn("DefinitionId", typeof(Guid)));
                tblCategories.Columns.Add(new DataColumn("ScorePercent", typeof(int)));
                tblCategories.Columns.Add(new DataColumn("IsBestScore", typeof(bool)));
                tblCategories.Columns.Add(new DataColumn("GalbeRelScore", typeof(double)));

                try
                {
                    foreach (var match in matches)
                    {
                        DataRow dr = tblItemData.NewRow();
                        dr["ProductItemId"] = match.ProductItemId;
                        // Items without a best definition send a NULL BestDefinitionId rather than
                        // an empty Guid.
                        if (match.BestDefinitionId != null)
                        {
                            dr["BestDefinitionId"] = match.BestDefinitionId;
                        }
                        else
                        {
                            dr["BestDefinitionId"] = DBNull.Value;
                        }
                        dr["BestScore"] = match.BestScore;
                        dr["GalbeRelScore"] = match.GalbeRelBestScore;
                        try
                        {
                            tblItemData.Rows.Add(dr);
                        }
                        catch (Exception)
                        {
                            throw;
                        }

                        // Items without categories contribute only their item row. For example,
                        // two items where the first has three categories and the second has none
                        // produce two item rows and three category rows.
                        if (match.RawCategories != null && match.RawCategories.Count > 0)
                        {
                            foreach (var category in match.RawCategories)
                            {
                                dr = tblCategories.NewRow();
                                dr["ProductItemId"] = match.ProductItemId;
                                dr["DefinitionId"] = category.DefinitionId;
                                dr["ScorePercent"] = category.ScorePercents;
                                dr["IsBestScore"] = category.IsBest;
                                dr["GalbeRelScore"] = category.GalbeRelScore;
                                try
                                {
                                    tblCategories.Rows.Add(dr);
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                // Both tables go to the procedure as structured parameters, so the whole batch is
                // sent in one call.
                cmd.Parameters.AddWithValue("@procItemData", tblItemData).SqlDbType = SqlDbType.Structured;
                cmd.Parameters.AddWithValue("@procMatchedCategories", tblCategories).SqlDbType = SqlDbType.Structured;

                // This follows the same open-if-needed rule as the single-item update and likewise
                // leaves the connection open.
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                // No result set is read; the batch call returns nothing to the caller.
                cmd.ExecuteNonQuery();
            }
            finally
            {
                cmd.Dispose();
            }
        }
    }
}
