/*
 * Reads and writes a project's data sets, product items, import fields, master tables and
 * attribute popularity counts through a LINQ to SQL data context. The list and raw-data queries
 * are limited to the session's current project, while lookups by id are not. Raw-data readers
 * build a query with ProjectRawData, narrow it, and hand it to ToRawData, which orders, optionally
 * skips and takes, runs it, and converts each row. Master tables keep their fields and rows as XML
 * strings that ReadFields and ReadData parse on each read. Writes reach the database only when
 * SubmitChanges runs, together with any inserts and deletes queued before it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Collections;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Core.Utils;
using BrivoRia.Storage.MsSqlStorage;
using DataSet = BrivoRia.Storage.MsSqlStorage.DataSet;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DataSourceService : BaseService<DataSet, Guid>, IDataSourceService
    {
        /// <summary>
        /// The flag goes to the base unchanged; the update, save and remove methods below change
        /// entities and call SubmitChanges on the same context.
        /// </summary>
        public DataSourceService(bool objectTrackingEnabled = true)
            : base(objectTrackingEnabled)
        {
        }

        /// <summary>
        /// TotalCount and List come from the same filtered query, one through
        /// ApplyAttributesWithoutPaging and one through ApplyAllAttributes, so the two can differ
        /// when the attributes page the rows; each runs as a separate query.
        /// </summary>
        public BusinessList<DataSetListItem> GetRawDataForSource(ListAttributes attributes, Guid[] dataSetIds)
        {
            var result = new BusinessList<DataSetListItem>();
            Table<DataSet> dataSetTable = DataContext.DataSets;
            Table<ProductItem> productItemTable = DataContext.ProductItems;

            // An inner join gives one row per product item, so a data set with no product items
            // yields no rows at all.
            var rawQuery = from dataSet in dataSetTable join productItem in productItemTable
                      on dataSet.Id equals productItem.DataSetId select new { dataSet, productItem };
            
            // Contains on the id array becomes an IN test in SQL, so an empty array matches
            // nothing; a null ValueColumn is returned as an empty string.
            var correctByProjectData = from set in rawQuery where dataSetIds.Contains(set.dataSet.Id) &&
                                           set.dataSet.ProjectId == Session.Current.CurrentProject.Id select 
                                       new DataSetListItem { ProductItemId = set.productItem.Id, Key = set.productItem.Key, Data = set.productItem.Data, DataSetId = set.dataSet.Id, Value = set.productItem.ValueColumn??string.Empty};

            result.TotalCount = correctByProjectData.ApplyAttributesWithoutPaging(attributes).Count();
            result.List = correctByProjectData.ApplyAllAttributes(attributes).ToList();
            return result;
        }

        /// <summary>
        /// Rows in a page of raw data.
        /// </summary>
        private const int RawDataPageSize = 1000;

        /// <summary>
        /// Oldest source first, ordered by CreateDate.
        /// </summary>
        public List<vwAllSource> GetAllSources()
        {
            return DataContext.vwAllSources
                              .Where(s => s.ProjectId == Session.Current.CurrentProject.Id)
                              .OrderBy(s => s.CreateDate)
                              .ToList();
        }

        /// <summary>
        /// Rows whose IsSelected is not true are left out, with the same oldest-first order as
        /// GetAllSources.
        /// </summary>
        public List<vwAllSource> GetSelectedDataSets()
        {
            return DataContext.vwAllSources
                              .Where(s => s.ProjectId == Session.Current.CurrentProject.Id && s.IsSelected == true)
                              .OrderBy(s => s.CreateDate)
                              .ToList();
        }

        /// <summary>
        /// ToRawData's defaults of 0 and 0 mean no skip and no limit, so every project row is
        /// returned in item order.
        /// </summary>
        public List<RawData> GetAllRawData()
        {
            return ToRawData(ProjectRawData());
        }

        /// <summary>
        /// Pages of the selected data sets' raw data, numbered from 1; a page past the end is
        /// empty.
        /// </summary>
        public List<RawData> GetRawDataPage(int startPage)
        {
            // This query is not run on its own; it is embedded in the main query as a subquery
            // when ToRawData executes it.
            var selected = DataContext.DataSetSelections
                                      .Where(s => s.ProjectId == Session.Current.CurrentProject.Id)
                                      .Select(s => s.DataSetId);
            // Page 3 skips 2000 rows and takes 1000. Page 0 or lower gives a negative start, which
            // ToRawData ignores, so it returns the same rows as page 1.
            return ToRawData(ProjectRawData().Where(r => selected.Contains(r.DataSetId)), (startPage - 1) * RawDataPageSize, RawDataPageSize);
        }

        /// <summary>
        /// Pages of one data set's raw data, numbered from 1; a page past the end is empty.
        /// </summary>
        public List<RawData> GetRawDataPageFromDataSet(int startPage, vwAllSource dataSet)
        {
            // Same paging as GetRawDataPage, but filtered to one data set instead of the
            // selection.
            return ToRawData(ProjectRawData().Where(r => r.DataSetId == dataSet.Id), (startPage - 1) * RawDataPageSize, RawDataPageSize);
        }

        /// <summary>
        /// The data set's raw data from startRecord up to, not including, endRecord.
        /// </summary>
        public List<RawData> GetNextRawDataPageFromDataSet(int startRecord, int endRecord, vwAllSource dataSet)
        {
            // For startRecord 1000 and endRecord 1500 this skips 1000 and takes 500; if endRecord
            // is not above startRecord the count is 0 or less, so every row from startRecord on is
            // returned.
            return ToRawData(ProjectRawData().Where(r => r.DataSetId == dataSet.Id), startRecord, endRecord - startRecord);
        }

        public List<RawData> GetRawDataForBestDefinition(Guid bestDefinitionId)
        {
            // All project rows tied to the given best definition, unpaged.
            return ToRawData(ProjectRawData().Where(r => r.BestDefinitionId == bestDefinitionId));
        }

        /// <summary>
        /// Returns false and writes nothing for an unknown id. A null key or score keeps the stored
        /// value, but both positions are always overwritten, so omitting them resets them to 0.
        /// SingleOrDefault throws if more than one item has the id.
        /// </summary>
        public bool UpdateProductItem(Guid productItemId, string data, string key = null, int? score = null, int attributesPosition = 0, int descriptionPosition = 0)
        {
            var item = DataContext.ProductItems.SingleOrDefault(p => p.Id == productItemId);
            if (item == null)
                return false;
            item.Data = data;
            if (key != null)
                item.Key = key;
            if (score != null)
                item.BestScore = score;
            item.AttributesPosition = attributesPosition;
            item.DescriptionPosition = descriptionPosition;
            DataContext.SubmitChanges();
            return true;
        }

        /// <summary>
        /// Returns false for an unknown id; otherwise the note is replaced as given, including by
        /// null.
        /// </summary>
        public bool UpdateProductNotes(Guid productItemId, string newNote)
        {
            var item = DataContext.ProductItems.SingleOrDefault(p => p.Id == productItemId);
            if (item == null)
                return false;
            item.Notes = newNote;
            DataContext.SubmitChanges();
            return true;
        }

        /// <summary>
        /// The import fields of the project's data sets, each with its data set.
        /// </summary>
        public List<ImportFieldInfo> GetAllImportFields()
        {
            // The inner join drops fields whose data set row is missing; results are sorted by
            // caption, then field name.
            var fields = from f in DataContext.ProductItem_ImportFields
                         join d in DataContext.DataSets on f.DataSetId equals d.Id
                         where f.ProjectId == Session.Current.CurrentProject.Id
                         orderby d.DataSetCaption, f.FieldName
                         select new { f, d.TableName, d.DataSetCaption, d.DataSetRows };
            // The rows are fetched first, so the ImportField and ImportFieldInfo objects are built
            // in memory rather than in SQL.
            return fields.ToList().Select(r => new ImportFieldInfo
            {
                ImportField = new ImportField(r.f.Id)
                {
                    FieldName = r.f.FieldName,
                    TitleForRawMatching = r.f.IsTitlePart,
                    AttributesForRawMatching = r.f.IsAttributesPart,
                    DescriptionForRawMatching = r.f.IsDescriptionPart,
                    TextForRowMatching = r.f.IsTextForRawMatching
                },
                DataSetCaption = r.DataSetCaption,
                DataSetName = r.TableName,
                RowsCount = r.DataSetRows
            }).ToList();
        }

        #region Master data

        /// <summary>
        /// The left join keeps master tables whose creator has no user row; their CreatedBy is
        /// null.
        /// </summary>
        public List<MasterDataListItem> GetAllMasterData()
        {
            var items = from m in DataContext.MasterDatas
                        join u in DataContext.Users on m.CreatedBy equals u.Id into users
                        from u in users.DefaultIfEmpty()
                        where m.ProjectId == Session.Current.CurrentProject.Id
                        orderby m.TableName
                        select new { m.Id, m.TableName, m.CreateDate, Login = u != null ? u.Login : null };
            return items.ToList().Select(m => new MasterDataListItem
            {
                Id = m.Id,
                TableName = m.TableName,
                CreateDate = m.CreateDate,
                CreatedBy = m.Login
            }).ToList();
        }

        /// <summary>
        /// The stored master table with its fields and rows, or null for an unknown id.
        /// </summary>
        public MasterTable GetMasterTable(Guid masterDataId)
        {
            // The record is looked up by id alone, without a project check.
            var item = GetMasterDataRecord(masterDataId);
            if (item == null)
                return null;
            // The login is null when no user matches CreatedBy.
            var creator = DataContext.Users.Where(u => u.Id == item.CreatedBy).Select(u => u.Login).SingleOrDefault();
            return new MasterTable
            {
                Id = item.Id,
                TableName = item.TableName,
                CreateDate = item.CreateDate,
                CreatedBy = creator,
                Fields = ReadFields(item.Fields),
                Datas = ReadData(item.Data)
            };
        }

        /// <summary>
        /// Null for an unknown id, but an empty stored value yields an empty collection, so callers
        /// can tell the two apart.
        /// </summary>
        public ImportFieldCollection GetMasterFields(Guid masterDataId)
        {
            var item = GetMasterDataRecord(masterDataId);
            return item != null ? ReadFields(item.Fields) : null;
        }

        /// <summary>
        /// Null for an unknown id; an empty stored value yields a table with no columns or rows.
        /// </summary>
        public System.Data.DataTable GetMasterData(Guid masterDataId)
        {
            var item = GetMasterDataRecord(masterDataId);
            return item != null ? ReadData(item.Data) : null;
        }

        /// <summary>
        /// Stores a master table: its fields as the XML of an ImportFieldCollection and its rows as
        /// the XML of a DataTable with its schema.
        /// </summary>
        public Guid SaveMasterData(string tableName, string fields, string datas)
        {
            // The strings are stored as given and only parsed on read, so malformed XML surfaces
            // later in ReadFields or ReadData. CreateDate is local time.
            var item = new MasterData
            {
                Id = Guid.NewGuid(),
                TableName = tableName,
                Fields = fields,
                Data = datas,
                ProjectId = Session.Current.CurrentProject.Id,
                CreatedBy = Session.Current.User.Id,
                CreateDate = DateTime.Now
            };
            DataContext.MasterDatas.InsertOnSubmit(item);
            DataContext.SubmitChanges();
            return item.Id;
        }

        /// <summary>
        /// IsMaster marks the source as coming from a stored master table; null is returned for an
        /// unknown id.
        /// </summary>
        public DataSource LoadMasterData(Guid masterDataId)
        {
            var item = GetMasterDataRecord(masterDataId);
            if (item == null)
                return null;
            var source = new DataSource
            {
                Fields = ReadFields(item.Fields),
                Data = ReadData(item.Data),
                IsMaster = true
            };
            // ReadData always returns a table, so this is never null here; the stored name
            // replaces whatever name ReadXml set.
            source.Data.TableName = item.TableName;
            return source;
        }

        /// <summary>
        /// An unknown id is ignored without error.
        /// </summary>
        public void RemoveMasterData(Guid masterDataId)
        {
            var item = GetMasterDataRecord(masterDataId);
            if (item == null)
                return;
            DataContext.MasterDatas.DeleteOnSubmit(item);
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Renames only; an unknown id is ignored.
        /// </summary>
        public void UpdateMasterData(Guid masterDataId, string newName)
        {
            var item = GetMasterDataRecord(masterDataId);
            if (item == null)
                return;
            item.TableName = newName;
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Replaces the name and both XML strings as given; an unknown id is ignored.
        /// </summary>
        public void UpdateMasterData(Guid masterDataId, string newName, string fields, string datas)
        {
            var item = GetMasterDataRecord(masterDataId);
            if (item == null)
                return;
            item.TableName = newName;
            item.Fields = fields;
            item.Data = datas;
            DataContext.SubmitChanges();
        }

        #endregion

        #region Attribute popularity

        /// <summary>
        /// Drops the product counts of the session's rule hash for the selected data sets.
        /// </summary>
        public void ResetProductCountForAttribute()
        {
            // Used as a subquery, so only data sets selected in the current project are matched.
            var selected = DataContext.DataSetSelections
                                      .Where(s => s.ProjectId == Session.Current.CurrentProject.Id)
                                      .Select(s => s.DataSetId);
            // DeleteAllOnSubmit loads the matching rows and queues one delete per row, sent by
            // SubmitChanges.
            DataContext.Property_Popularities.DeleteAllOnSubmit(
                DataContext.Property_Popularities.Where(p => selected.Contains(p.DataSetId) && p.RuleHash == Session.Current.RuleHash));
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Stores the product counts per data set and attribute (data set id, then property id) for
        /// the session's rule hash, replacing the counts stored before.
        /// </summary>
        public void SetProductCountForAttribute(Dictionary<Guid, Dictionary<Guid, int>> attributeProduct)
        {
            // Counts are replaced per data set: a data set missing from the dictionary keeps its
            // stored counts, and one with an empty inner dictionary has its counts deleted with
            // nothing added.
            foreach (var dataSet in attributeProduct)
            {
                // Copied into a local so the delete filter uses this data set's id.
                var dataSetId = dataSet.Key;
                DataContext.Property_Popularities.DeleteAllOnSubmit(
                    DataContext.Property_Popularities.Where(p => p.DataSetId == dataSetId && p.RuleHash == Session.Current.RuleHash));
                foreach (var property in dataSet.Value)
                {
                    DataContext.Property_Popularities.InsertOnSubmit(new Property_Popularity
                    {
                        Id = Guid.NewGuid(),
                        DataSetId = dataSetId,
                        PropertyId = property.Key,
                        ProductsCount = property.Value,
                        RuleHash = Session.Current.RuleHash
                    });
                }
            }
            // One SubmitChanges sends all queued deletes and inserts together; it runs them in a
            // transaction when none is open, so a failure writes none of them.
            DataContext.SubmitChanges();
        }

        #endregion

        /// <summary>
        /// Deferred query that callers narrow further; nothing runs until ToRawData lists it.
        /// </summary>
        private IQueryable<vwItemDefinition> ProjectRawData()
        {
            return DataContext.vwItemDefinitions.Where(r => r.ProjectId == Session.Current.CurrentProject.Id);
        }

        /// <summary>
        /// Rows in item order; a count of 0 or less takes every row from the first one on.
        /// </summary>
        private static List<RawData> ToRawData(IQueryable<vwItemDefinition> query, int first = 0, int count = 0)
        {
            // ProductItemId breaks ties between equal dates so pages neither repeat nor skip rows.
            // AsQueryable lets the variable hold the Skip and Take results, which are not
            // ordered-query types.
            var ordered = query.OrderBy(r => r.CreateDate).ThenBy(r => r.ProductItemId).AsQueryable();
            if (first > 0)
                ordered = ordered.Skip(first);
            if (count > 0)
                ordered = ordered.Take(count);
            // ToList runs the SQL, and each row is then converted to RawData in memory.
            return ordered.ToList().Select(r => BasicConverter<RawData>.Convert(r)).ToList();
        }

        /// <summary>
        /// SingleOrDefault returns null when nothing matches and throws if more than one record has
        /// the id.
        /// </summary>
        private MasterData GetMasterDataRecord(Guid masterDataId)
        {
            return DataContext.MasterDatas.SingleOrDefault(m => m.Id == masterDataId);
        }

        /// <summary>
        /// Null or empty text gives an empty collection; malformed XML makes XmlSerializer throw an
        /// InvalidOperationException.
        /// </summary>
        private static ImportFieldCollection ReadFields(string fields)
        {
            if (string.IsNullOrEmpty(fields))
                return new ImportFieldCollection();
            using (var reader = new StringReader(fields))
                return (ImportFieldCollection)new XmlSerializer(typeof(ImportFieldCollection)).Deserialize(reader);
        }

        /// <summary>
        /// Null or empty text gives an empty table; otherwise ReadXml loads the rows and any inline
        /// schema.
        /// </summary>
        private static System.Data.DataTable ReadData(string datas)
        {
            var table = new System.Data.DataTable();
            if (!string.IsNullOrEmpty(datas))
            {
                using (var reader = new StringReader(datas))
                    table.ReadXml(reader);
            }
            return table;
        }
    }
}
