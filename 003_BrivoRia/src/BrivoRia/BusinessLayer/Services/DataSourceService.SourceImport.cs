using log4net;

namespace BrivoRia.BusinessLayer.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using System.Data.SqlClient;
    using BrivoRia.Core.Entities;

    using Core.Entities.Data;
    using Core.Entities.Security;
    using Core.DataStorage;
    using Storage.MsSqlStorage;

    /// <summary>
    /// Source Files Service. Contains all source file methods.
    /// </summary>
    internal sealed partial class DataSourceService : BaseService<BrivoRia.Storage.MsSqlStorage.DataSet, Guid>, IDataSourceService
    {
        #region IDataSourceService

        /// <summary>
        /// Gets the data set id by cource.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public Guid GetDataSetIdByCource(DataSource source)
        {
            // A data set counts as the same only when the project, connection string, table,
            // caption, description and source type all match exactly; any one difference gives
            // Guid.Empty.
            var res = DataContext.DataSets.FirstOrDefault(x =>
                x.ProjectId == Session.Current.CurrentProject.Id && x.ConnString == source.ConnectionString &&
                x.TableName == source.TableName && x.DataSetCaption == source.DataSetCaption &&
                x.DataSetDescription == source.DataSetDescription && x.SourceType == (int) source.SourceDbType);

            // Guid.Empty means that no matching data set exists in the current project.
            return res != null ? res.Id : Guid.Empty;
        }

        /// <summary>
        /// Creates the source.
        /// </summary>
        /// <param name="source">The source.</param>
        public void CreateSource(BrivoRia.Core.Entities.Data.DataSet source)
        {
            var res = new BrivoRia.Storage.MsSqlStorage.DataSet
            {
                Id = Guid.NewGuid(),
                ConnString = source.ConnectionString,
                TableName = source.TableName,
                ProjectId = source.ProjectId,
                SourceType = (Int32)source.SourceType,
                CreatedBy = Session.Current.User.Id,
                CreateDate = DateTime.Now,
                DataSetCaption = source.DataSetCaption,
                DataSetDescription = source.DataSetDescription
            };

            DataContext.DataSets.InsertOnSubmit(res);
            // The date is copied before SubmitChanges, while the Id is copied only after it
            // succeeds, so a failed submit leaves the caller's Id untouched.
            source.CreateDate = res.CreateDate;
            DataContext.SubmitChanges();
            source.Id = res.Id;
        }

        /// <summary>
        /// Adds the product items.
        /// </summary>
        /// <param name="rawDatas">The raw datas.</param>
        /// <param name="doProgressStep">The do progress step.</param>
        /// <param name="packageSize">The package size.</param>
        public void AddProductItems(List<RawData> rawDatas, DoProgressStep doProgressStep, Int32 packageSize)
        {
            if ((rawDatas == null) || (rawDatas.Count == 0))
                return;

            // create table:
            var dt = new DataTable("ProductItem");
            dt.Columns.Add(new DataColumn("Id", typeof(Guid)));
            dt.Columns.Add(new DataColumn("Data", typeof(string)));
            dt.Columns.Add(new DataColumn("DataSetId", typeof(Guid)));
            dt.Columns.Add(new DataColumn("Key", typeof(string)));
            dt.Columns.Add(new DataColumn("Hyperlink", typeof(string)));
            dt.Columns.Add(new DataColumn("PictureUrl", typeof(string)));
            dt.Columns.Add(new DataColumn("IsDefinitionActual", typeof(bool)));
            dt.Columns.Add(new DataColumn("Status", typeof(Int32)));
            dt.Columns.Add(new DataColumn("ProjectId", typeof(Guid)));
            dt.Columns.Add(new DataColumn("CreateDate", typeof(DateTime)));
            dt.Columns.Add(new DataColumn("Order", typeof(Int32)));
            dt.Columns.Add(new DataColumn("AttributesPosition", typeof(Int32)));
            dt.Columns.Add(new DataColumn("DescriptionPosition", typeof(Int32)));
            dt.Columns.Add(new DataColumn("Type", typeof(byte)));
            dt.Columns.Add(new DataColumn("ValueColumn", typeof(string)));

            if (log.IsDebugEnabled)
                log.DebugFormat(@"Number of produce item being processed - {0}", rawDatas.Count());

            // fill table:
            using (var bulkCopy = new SqlBulkCopy(Session.Current.Connection.ConnectionString))
            {
                bulkCopy.BatchSize = 1000;
                // The timeout is in seconds and applies to each WriteToServer call.
                bulkCopy.BulkCopyTimeout = 300;
                bulkCopy.DestinationTableName = dt.TableName;

                // Columns are mapped by name, so each DataTable column name must exist in the
                // destination table; column order does not matter.
                foreach (DataColumn col in dt.Columns)
                    bulkCopy.ColumnMappings.Add(col.ColumnName, col.ColumnName);

                Int32 nLineNoAbs = 0;
                Int32 nLineNo = 0;

                foreach (var row in rawDatas)
                {
                    var ri = dt.NewRow();
                    ++nLineNo;
                    ++nLineNoAbs;
                    // A new ProductItemId is assigned to every item, even one that is skipped, and
                    // SaveRawDataParts later reads it back as the foreign key for its values, so
                    // this method must run before that one on the same list.
                    row.ProductItemId = Guid.NewGuid();

                    //I have to add filter for skipping product items with empty ItemName
                    if (!string.IsNullOrEmpty(row.ItemName))
                    {
                        ri["Id"] = row.ProductItemId;
                        ri["Data"] = row.Data;
                        ri["Key"] = row.ItemName;
                        ri["DataSetId"] = row.SourceId;
                        ri["Hyperlink"] = row.Hyperlink;
                        ri["PictureUrl"] = row.PictureLink;
                        ri["IsDefinitionActual"] = false;
                        ri["Status"] = (int)ApproveStatus.New;
                        ri["ProjectId"] = row.ProjectId;
                        ri["CreateDate"] = row.CreateDate;
                        // Order holds the item's 1-based position in the whole input, counting
                        // skipped items, so the numbers can have gaps (for example 1, 2, 4 when
                        // the third item has no name).
                        ri["Order"] = nLineNoAbs;
                        ri["AttributesPosition"] = 0;
                        ri["DescriptionPosition"] = 0;
                        ri["Type"] = row.ProductType;
                        ri["ValueColumn"] = row.ValueColumn;
                        dt.Rows.Add(ri);
                    }

                    // A batch is flushed after every packageSize input items, counted before the
                    // empty-name filter, so a batch can hold fewer than packageSize rows. If
                    // packageSize is zero or negative this test never matches and everything is
                    // sent in one final write.
                    if (nLineNo == packageSize)
                    {
                        bulkCopy.WriteToServer(dt);
                        nLineNo = 0;
                        dt.Rows.Clear();
                    }
                }

                // nLineNo counts every input item, including skipped ones, so it is non-zero here
                // whenever rows remain since the last full batch; if the skipped items are the
                // only ones left, an empty table is sent.
                if (nLineNo > 0)
                    bulkCopy.WriteToServer(dt);
            }

            log.Debug(@"Table with produce items successfully loaded.");
        }

        /// <summary>
        /// Saves the import fields.
        /// </summary>
        /// <param name="fields">The fields.</param>
        /// <param name="dataSetId">The data set id.</param>
        public void SaveImportFields(List<ImportField> fields, Guid dataSetId)
        {
            // Every field is inserted with a new row and nothing is deduplicated, so saving the
            // same UIds twice conflicts on Id when SubmitChanges runs.
            foreach (var item in fields)
            {
                DataContext.ProductItem_ImportFields.InsertOnSubmit(new ProductItem_ImportField
                {
                    Id = item.UId,
                    DataSetId = dataSetId,
                    FieldName = item.FieldName,
                    IsTitlePart = item.TitleForRawMatching,
                    IsAttributesPart = item.AttributesForRawMatching,
                    IsDescriptionPart = item.DescriptionForRawMatching,
                    IsTextForRawMatching = item.TextForRowMatching,
                    ProjectId = Session.Current.CurrentProject.Id
                });
            }

            // All fields are sent in one SubmitChanges call, so either all of them are stored or
            // the call throws.
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Saves the raw data parts.
        /// </summary>
        /// <param name="rawDatas">The raw datas.</param>
        /// <param name="doProgressStep">The do progress step.</param>
        /// <param name="packageSize">The package size.</param>
        public void SaveRawDataParts(List<RawData> rawDatas, DoProgressStep doProgressStep, Int32 packageSize)
        {
            if ((rawDatas == null) || (rawDatas.Count == 0))
                return;

            // create table:
            var dt = new DataTable("ProductItem_Part");
            dt.Columns.Add(new DataColumn("ProductItemId", typeof(Guid)));
            dt.Columns.Add(new DataColumn("InputColumnId", typeof(Guid)));
            dt.Columns.Add(new DataColumn("Data", typeof(string)));

            if (log.IsDebugEnabled)
                log.DebugFormat(@"Number of produce item being processed - {0}", rawDatas.Count());

            // fill table:
            using (var bulkCopy = new SqlBulkCopy(Session.Current.Connection.ConnectionString))
            {
                bulkCopy.BatchSize = 1000;
                bulkCopy.BulkCopyTimeout = 300;
                bulkCopy.DestinationTableName = dt.TableName;

                foreach (DataColumn col in dt.Columns)
                    bulkCopy.ColumnMappings.Add(col.ColumnName, col.ColumnName);

                Int32 nLineNo = 0;

                for (Int32 i = 0; i < rawDatas.Count; i++)
                {
                    var rd = rawDatas[i];

                    // One row goes out for each imported column of the item, keyed by the field's
                    // UId, so those UIds must match the ids stored by SaveImportFields.
                    foreach (var pair in rd.ImportedDataColumns)
                    {
                        var ri = dt.NewRow();
                        ++nLineNo;

                        //I have to add filter for skipping product items with empty ItemName

                        if (!string.IsNullOrEmpty(rd.ItemName))
                        {
                            ri["ProductItemId"] = rd.ProductItemId;
                            ri["InputColumnId"] = pair.Key.UId;
                            ri["Data"] = pair.Value;
                            dt.Rows.Add(ri);
                        }

                        // The count here is per field value, not per item: 3 items with 4 columns
                        // each give 12, so with packageSize = 5 the rows go out in writes of 5, 5
                        // and 2, and values of skipped items still count.
                        if (nLineNo == packageSize)
                        {
                            bulkCopy.WriteToServer(dt);
                            nLineNo = 0;
                            dt.Rows.Clear();
                        }
                    }
                }

                if (nLineNo > 0)
                    bulkCopy.WriteToServer(dt);
            }

            log.Debug(@"Table with produce items successfully loaded.");
        }

        #endregion IDataSourceService
    }
}
