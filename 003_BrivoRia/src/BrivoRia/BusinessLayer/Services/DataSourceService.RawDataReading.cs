/*
 * Reads raw product data for the session's current project through stored procedures, withdraws
 * approval from products, and deletes a data set with its dependent rows. Each method builds a
 * command on the data context's shared SQL connection, binds the project id from Session.Current,
 * and opens the connection when it is not yet usable. The two readers turn every result row into a
 * RawData, mapping DBNull to null (or 0 for the product type) and deriving IsDefinitionMatch and
 * ProductTypeName. Methods that take a list of product item ids send it as a table-valued
 * parameter of server type GuidOrderList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.SqlClient;
using System.Data;
using System.Transactions;

using System.Xml.Serialization;
using System.Xml.XPath;

using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.Extensions;
using BrivoRia.Storage.MsSqlStorage;

using BrivoRia.Core;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// Сервис по работе с источниками
    /// </summary>
    internal sealed partial class DataSourceService : BaseService<BrivoRia.Storage.MsSqlStorage.DataSet, Guid>, IDataSourceService
    {
        #region Get Raw Data

        /// <summary>
        /// Returns the rows the procedure reports for one attribute in the current project,
        /// filtered by the session rule hash; an empty list comes back when the procedure yields no
        /// rows.
        /// </summary>
        public List<RawData> GetNonCategorizedRawDataForBestDefinition(Guid attrId)
        {
            List<RawData> rawDatas = new List<RawData>();

            using (SqlCommand command = new SqlCommand("DM_GetNonCategorizedRawDataForBestDefinition"))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (System.Data.SqlClient.SqlConnection)DataContext.Connection;
                command.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id)
                                  .SqlDbType = SqlDbType.UniqueIdentifier;

                command.Parameters.AddWithValue("@AttrId", attrId)
                                  .SqlDbType = SqlDbType.UniqueIdentifier;

                // A parameter whose Value is null is not sent at all in ADO.NET, so a missing rule
                // hash is passed as DBNull.Value; the cast to object lets both branches of the
                // conditional share one type.
                command.Parameters.AddWithValue("@RuleHash", Session.Current.RuleHash == null ? DBNull.Value : (object)Session.Current.RuleHash)
                                  .SqlDbType = SqlDbType.VarChar;
                #region Read results

                // The connection is shared with the data context and may already be open, and
                // calling Open on an open connection throws, so it is only opened here when
                // needed.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns read without a DBNull check (ids, names, DATA,
                        // IsDefinitionActual, GalbeRelBestScore) must never be NULL, or the cast
                        // throws. IsDefinitionMatch is true only when both definition ids are
                        // present and equal: with preferred set and best NULL it is false.
                        RawData rawData = new RawData()
                        {
                            ProductItemId = (Guid)reader["PRODUCTITEM_ID"],
                            Data = (string)reader["DATA"],
                            ItemName = (string)reader["ITEMNAME"],

                            SourceId = (Guid)reader["SOURCE_ID"],
                            SourceName = (string)reader["SOURCENAME"],

                            BestDefinitionId = reader["BESTDEFINITION_ID"] == DBNull.Value ? null : (Guid?)reader["BESTDEFINITION_ID"],
                            BestDefinition = reader["BESTDEFINITION"] == DBNull.Value ? null : (string)reader["BESTDEFINITION"],

                            IsDefinitionActual = (bool)reader["IsDefinitionActual"],

                            PreferredDefinitionId = reader["PREFERREDDEFINITION_ID"] == DBNull.Value ? null : (Guid?)reader["PREFERREDDEFINITION_ID"],
                            PreferredDefinition = reader["PREFERREDDEFINITION"] == DBNull.Value ? null : (string)reader["PREFERREDDEFINITION"],
                            IsDefinitionMatch = reader["PREFERREDDEFINITION_ID"] != DBNull.Value && reader["BESTDEFINITION_ID"] != DBNull.Value && ((Guid)reader["PREFERREDDEFINITION_ID"] == (Guid)reader["BESTDEFINITION_ID"]),

                            Notes = reader["OutputNotes"] == DBNull.Value ? null : (string)reader["OutputNotes"],

                            UserName = reader["USERLOGIN"] == DBNull.Value ? null : (string)reader["USERLOGIN"],

                            OutputDataHash = reader["OutputDataHash"] == DBNull.Value ? null : (string)reader["OutputDataHash"],
                            ConnString = reader["ConnString"] == DBNull.Value ? null : (string)reader["ConnString"],
                            Hyperlink = reader["HYPERLINK"] == DBNull.Value ? null : (string)reader["HYPERLINK"],

                            RuleHash =  reader["RULEHASH"] == DBNull.Value ? null : (string)reader["RULEHASH"],
                            GalbeRelBestScore = (decimal)reader["GalbeRelBestScore"],

                            ProductType = reader["ProductType"] == DBNull.Value ? (byte)0 : (byte)reader["ProductType"],
                        };

                        RawData raw = rawData;
                        // ProductTypeName is the enum member name for ProductType, or an empty
                        // string when that value is not defined in ProductItemType; a NULL
                        // ProductType becomes 0 first, so it only gets a name if 0 is a defined
                        // member.
                        raw.ProductTypeName = Enum.IsDefined(typeof(BrivoRia.BusinessLayer.Entities.ProductItemType), raw.ProductType) ? Enum.GetName(typeof(BrivoRia.BusinessLayer.Entities.ProductItemType), raw.ProductType) : "";

                        rawDatas.Add(raw);
                    }
                }
                #endregion
            }

            return rawDatas;
        }

        /// <summary>
        /// Returns raw data for the given product items in the current project, with the fuller set
        /// of columns: project, definition list and count, links, approval state, original row and
        /// creation date. Row order and which ids match are decided by the procedure.
        /// </summary>
        public List<RawData> GetRawDataByProductItemIds(List<Guid> productItemIds)
        {
            List<RawData> rawDatas = new List<RawData>();

            using (SqlCommand command = new SqlCommand("DM_GetRawDataByProductItemIds"))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (System.Data.SqlClient.SqlConnection)DataContext.Connection;
                command.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id)
                                  .SqlDbType = SqlDbType.UniqueIdentifier;

                // One Guid column per row carries the ids; table-valued parameters are matched by
                // column position, so this layout must match the server type GuidOrderList. An
                // empty list yields an empty table, and duplicate ids are sent as they are.
                DataTable IdTable = new DataTable();
                IdTable.Columns.Add(new DataColumn("PRODUCTITEM_ID", typeof(Guid)));

                foreach (Guid productItemId in productItemIds)
                {
                    DataRow IdRow = IdTable.NewRow();
                    IdRow["PRODUCTITEM_ID"] = productItemId;

                    IdTable.Rows.Add(IdRow);

                }

                // Structured with a TypeName is what makes SqlClient send the DataTable as a
                // table-valued parameter rather than a scalar.
                SqlParameter param = new SqlParameter("@ProductItemIdTable", IdTable);
                param.SqlDbType = SqlDbType.Structured;
                param.TypeName = "GuidOrderList";

                command.Parameters.Add(param);

                #region Read results

                // Same guard as in the first reader: only open the shared connection when it is
                // not already open.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Besides the required columns of the first reader, PROJECT_ID,
                        // DefinitionCount and ApproveStatus are cast directly and must be
                        // non-NULL; nullable dates come back as DateTime? and stay null on DBNull.
                        RawData rawData = new RawData()
                        {
                            ProductItemId = (Guid)reader["PRODUCTITEM_ID"],
                            Data = (string)reader["DATA"],

                            ItemName = (string)reader["ITEMNAME"],

                            SourceId = (Guid)reader["SOURCE_ID"],
                            SourceName = (string)reader["SOURCENAME"],

                            ProjectId = (Guid)reader["PROJECT_ID"],

                            Definitions = reader["Definitions"] == DBNull.Value ? null : (string)reader["Definitions"],
                            DefinitionCount = (int)reader["DefinitionCount"],

                            BestDefinitionId = reader["BESTDEFINITION_ID"] == DBNull.Value ? null : (Guid?)reader["BESTDEFINITION_ID"],
                            BestDefinition = reader["BESTDEFINITION"] == DBNull.Value ? null : (string)reader["BESTDEFINITION"],
                            Hyperlink = reader["HYPERLINK"] == DBNull.Value ? null : (string)reader["HYPERLINK"],
                            PictureLink = reader["PICTURELINK"] == DBNull.Value ? null : (string)reader["PICTURELINK"],

                            IsDefinitionActual = (bool)reader["IsDefinitionActual"],

                            PreferredDefinition = reader["PREFERREDDEFINITION"] == DBNull.Value ? null : (string)reader["PREFERREDDEFINITION"],
                            PreferredDefinitionId = reader["PREFERREDDEFINITION_ID"] == DBNull.Value ? null : (Guid?)reader["PREFERREDDEFINITION_ID"],

                            Notes = reader["OutputNotes"] == DBNull.Value ? null : (string)reader["OutputNotes"],
                            OriginalRow = reader["OriginalRow"] == DBNull.Value ? null : (string)reader["OriginalRow"],

                            ApproveStatus = (int)reader["ApproveStatus"],
                            ApproveStatusName = reader["ApproveStatusName"] == DBNull.Value ? null : (string)reader["ApproveStatusName"],
                            ApproveDate = reader["ApproveDate"] == DBNull.Value ? null : (DateTime?)reader["ApproveDate"],

                            UserName = reader["USERLOGIN"] == DBNull.Value ? null : (string)reader["USERLOGIN"],

                            OutputDataHash = reader["OutputDataHash"] == DBNull.Value ? null : (string)reader["OutputDataHash"],

                            IsDefinitionMatch = reader["PREFERREDDEFINITION_ID"] != DBNull.Value && reader["BESTDEFINITION_ID"] != DBNull.Value && ((Guid)reader["PREFERREDDEFINITION_ID"] == (Guid)reader["BESTDEFINITION_ID"]),

                            ConnString = reader["ConnString"] == DBNull.Value ? null : (string)reader["ConnString"],

                            CreateDate = reader["CreateDate"] == DBNull.Value ? null : (DateTime?)reader["CreateDate"],

                            GalbeRelBestScore = (decimal)reader["GalbeRelBestScore"],

                            RuleHash = reader["RULEHASH"] == DBNull.Value ? null : (string)reader["RULEHASH"],

                            ProductType = reader["ProductType"] == DBNull.Value ? (byte)0 : (byte)reader["ProductType"],
                        };

                        RawData raw = rawData;
                        // Same naming rule as in the first reader: an undefined ProductType gives
                        // an empty ProductTypeName.
                        raw.ProductTypeName = Enum.IsDefined(typeof(BrivoRia.BusinessLayer.Entities.ProductItemType), raw.ProductType) ? Enum.GetName(typeof(BrivoRia.BusinessLayer.Entities.ProductItemType), raw.ProductType) : "";

                        rawDatas.Add(raw);
                    }
                }
                #endregion


            }

            return rawDatas;
        }

        #endregion

        /// <summary>
        /// Withdraws approval from the given products in the current project. Any error from the
        /// procedure is logged and passed on to the caller.
        /// </summary>
        public void DisapproveProducts(List<Guid> productItemIds)
        {
            // Takes the same id table as GetRawDataByProductItemIds, so the GuidOrderList layout
            // rules apply here as well.
            using (SqlCommand command = new SqlCommand("DM_DisapproveProducts"))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (System.Data.SqlClient.SqlConnection)DataContext.Connection;
                command.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id)
                                  .SqlDbType = SqlDbType.UniqueIdentifier;

                DataTable IdTable = new DataTable();
                IdTable.Columns.Add(new DataColumn("PRODUCTITEM_ID", typeof(Guid)));

                foreach (Guid productItemId in productItemIds)
                {
                    DataRow IdRow = IdTable.NewRow();
                    IdRow["PRODUCTITEM_ID"] = productItemId;
                    IdTable.Rows.Add(IdRow);
                }

                SqlParameter param = new SqlParameter("@ProductItemIdTable", IdTable);
                param.SqlDbType = SqlDbType.Structured;
                param.TypeName = "GuidOrderList";

                command.Parameters.Add(param);

                // Unlike the readers, this checks for Closed only, so a connection in any other
                // state is used as it is.
                if (command.Connection.State == ConnectionState.Closed)
                {
                    command.Connection.Open();
                }

                try
                {
                    // The procedure's result and affected row count are not read; success is taken
                    // as the absence of an exception.
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    log.Error("Error in DisapproveProducts", ex);
                    // A bare throw rethrows the same exception with its original stack trace after
                    // logging.
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes a data set and the rows tied to it: popularity rows, the parts of its product
        /// items, import fields, the product items, and finally the data set row itself.
        /// </summary>
        public void RemoveSource(Guid dataSetId)
        {
            this.DataContext.Property_Popularities.DeleteBatch(pp => pp.DataSetId == dataSetId);
            // Selects the parts whose product item belongs to this data set; the join pairs each
            // part with its item and the projection keeps only the part for deletion.
            var p_p1 = (
                from pip in this.DataContext.ProductItem_Parts
                join pi in this.DataContext.ProductItems.Where(item => item.DataSetId == dataSetId) on pip.ProductItemId equals pi.Id
                select new { pip = pip, pi = pi }
                ).Select(param1 => param1.pip);
            // Parts must be deleted before the product items, because this query finds them
            // through ProductItems rows with this DataSetId; after those rows are gone the join
            // would match nothing.
            this.DataContext.ProductItem_Parts.DeleteBatch<ProductItem_Part>(p_p1);
            this.DataContext.ProductItem_ImportFields.DeleteBatch(pif => pif.DataSetId == dataSetId);
            this.DataContext.ProductItems.DeleteBatch(pi => pi.DataSetId == dataSetId);
            // The data set row goes last, after every table keyed to it or to its product items
            // has been cleared.
            this.DataContext.DataSets.DeleteBatch(ds => ds.Id == dataSetId);
        }
    }
}
