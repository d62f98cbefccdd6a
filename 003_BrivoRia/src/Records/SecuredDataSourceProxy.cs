/*
 * Places a role gate in front of the data source operations: each public method except
 * CheckNeedBuildDictionary and Dispose calls the inherited CheckAccess with the roles it permits.
 * It then hands its arguments unchanged to one private DataSourceService and returns that
 * service's result as is. The proxy builds and owns that inner service, so its lifetime ends with
 * Dispose. The only field is that inner reference, set once in the constructor. UpdateSource is
 * the one method that reads the current session, adding a project check after the role check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Collections;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Storage.MsSqlStorage;

namespace Records
{
    /// <summary>
    /// Wraps DataSourceService and runs a role check before each call is forwarded. Reads of
    /// sources, raw data, counts, statistics, product items and folders allow Admin, User
    /// and Viewer. Writes, master tables and fields, import fields and duplicate lookups allow only
    /// Admin and User.
    /// </summary>
    sealed class SecuredDataSourceProxy : BaseServiceProxy, BrivoRia.BusinessLayer.Services.IBaseService<BrivoRia.Storage.MsSqlStorage.DataSet, Guid>,
        IDataSourceService
    {
        /// <summary>
        /// Every forwarded call goes through this single instance; it is assigned only in the
        /// constructor and released only by Dispose, so no call should come after Dispose.
        /// </summary>
        private readonly DataSourceService _innerService;

        /// <summary>
        /// The storage flag is not kept by the proxy; it is handed straight to the inner service,
        /// which decides what central storage means, so two proxies built with different flags talk
        /// to independent inner services.
        /// </summary>
        public SecuredDataSourceProxy(bool isCentralStorage)
        {
            // The proxy creates the inner service itself rather than taking one in, which is why
            // Dispose below is responsible for disposing it.
            _innerService = new DataSourceService(isCentralStorage);
        }

        public List<vwAllSource> GetAllSources()
        {
            // Each gated method runs CheckAccess first and only then touches the inner service, so
            // a role that CheckAccess rejects never reaches the data layer for that call.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetAllSources();
        }

        public List<MasterDataListItem> GetAllMasterData()
        {
            // Listing master data entries is open to Viewers, while opening a single master table
            // or its fields further down is not.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetAllMasterData();
        }

        public IList<Tuple<Guid?, int>> GetProductAmountByDefinition()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetProductAmountByDefinition();
        }

        /// <summary>
        /// The method code is passed through as an int without any range check here; the inner
        /// service alone interprets it.
        /// </summary>
        public IDictionary<string, int> GetProductAmountByMethod(int method)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetProductAmountByMethod(method);
        }

        /// <summary>
        /// The percentage arrives as a byte, so callers can only send 0 to 255; the proxy adds no
        /// narrower bound before forwarding it with the approval status.
        /// </summary>
        public IDictionary<string, int> GetProductAmountBySummary(byte procent, ApproveStatus status)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetProductAmountBySummary(procent, status);
        }

        public List<RawData> GetAllRawData()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetAllRawData();
        }

        public MasterTable GetMasterTable(Guid masterDataId)
        {
            // Reading one master table by id narrows the allowed roles to Admin and User, unlike
            // the list read in GetAllMasterData.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetMasterTable(masterDataId);
        }

        public ImportFieldCollection GetMasterFields(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetMasterFields(id);
        }

        /// <summary>
        /// The result is a plain System.Data.DataTable produced by the inner service; the proxy
        /// neither copies nor filters its rows by role.
        /// </summary>
        public DataTable GetMasterData(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetMasterData(id);
        }

        /// <summary>
        /// The sort settings and the id array are forwarded as given, so an empty or null array
        /// reaches the inner service unchanged and its handling decides the result.
        /// </summary>
        public BusinessList<DataSetListItem> GetRawDataForSource(ListAttributes sortParams, Guid[] dataSourceIds)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetRawDataForSource(sortParams, dataSourceIds);
        }

        /// <summary>
        /// The count functions below differ only in which inner query they call; the role gate is
        /// the same three-role read check for each.
        /// </summary>
        public int GetSelectedRawDataCount()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetSelectedRawDataCount();
        }

        public int GetDataSetRawDataCount(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetDataSetRawDataCount(id);
        }

        public int GetRawDataCountForNotProcessedDataSets()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetRawDataCountForNotProcessedDataSets();
        }

        public int GetRawDataCountForDataSet(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetRawDataCountForDataSet(id);
        }

        public int GetRawDataCount()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetRawDataCount();
        }

        /// <summary>
        /// Page numbering is whatever the inner service uses; the proxy forwards pageNum without
        /// validating it against GetRawDataCount.
        /// </summary>
        public List<RawData> GetRawDataPage(int pageNum)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetRawDataPage(pageNum);
        }

        public List<RawData> GetRawDataPageFromDataSet(int pageNum, vwAllSource dataSet)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetRawDataPageFromDataSet(pageNum, dataSet);
        }

        /// <summary>
        /// Both limits are forwarded untouched, so an inverted pair such as lowerLimit 200 and
        /// upperLimit 100 is left for the inner service to handle.
        /// </summary>
        public List<RawData> GetNextRawDataPageFromDataSet(int lowerLimit, int upperLimit, vwAllSource dataSet)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetNextRawDataPageFromDataSet(lowerLimit, upperLimit, dataSet);
        }

        /// <summary>
        /// Saving master data needs Admin or User; the new id returned by the inner service is
        /// passed back directly.
        /// </summary>
        public Guid SaveMasterData(string masterTableName, string filePath, string indexField)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.SaveMasterData(masterTableName, filePath, indexField);
        }

        public DataSource LoadMasterData(Guid masterDataId)
        {
            // Viewers may load a master data source here, but GetMasterTable, GetMasterFields and
            // GetMasterData stay limited to Admin and User.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.LoadMasterData(masterDataId);
        }

        public void RemoveMasterData(Guid masterDataId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.RemoveMasterData(masterDataId);
        }

        /// <summary>
        /// Default values are bound by the compiler from the static type of the reference, so a
        /// caller holding this class gets note null, linkCount null, canChange 0 and isVerified 0,
        /// which are then passed on explicitly to the inner service.
        /// </summary>
        public bool UpdateProductItem(Guid id, string label, string note = null, int? linkCount = null, int canChange = 0, int isVerified = 0)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.UpdateProductItem(id, label, note, linkCount, canChange, isVerified);
        }

        public bool UpdateProductNotes(Guid id, string note)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.UpdateProductNotes(id, note);
        }

        /// <summary>
        /// Needs Admin or User even though it only returns an id, matching the write-side gate
        /// rather than the read-side one.
        /// </summary>
        public Guid GetDataSetIdByCource(DataSource source)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetDataSetIdByCource(source);
        }

        public void CreateSource(BrivoRia.Core.Entities.Data.DataSet dataSet)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);

            _innerService.CreateSource(dataSet);
        }

        /// <summary>
        /// The progress delegate and step size are forwarded together, so any progress reporting
        /// during the bulk add happens inside the inner service, after the role check has already
        /// passed.
        /// </summary>
        public void AddProductItems(List<RawData> products, DoProgressStep progress, int step)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.AddProductItems(products, progress, step);
        }

        public void SaveImportFields(List<ImportField> columns, Guid dataSourceId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.SaveImportFields(columns, dataSourceId);
        }

        /// <summary>
        /// Same shape as AddProductItems: one role check for the whole batch, not one per item.
        /// </summary>
        public void SaveRawDataParts(List<RawData> products, DoProgressStep progress, int step)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.SaveRawDataParts(products, progress, step);
        }

        /// <summary>
        /// Import field definitions are kept from Viewers, as are the master fields read through
        /// GetMasterFields.
        /// </summary>
        public List<ImportFieldInfo> GetAllImportFields()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetAllImportFields();
        }

        /// <summary>
        /// Duplicate lookups are editing tools, so only Admin and User may call them.
        /// </summary>
        public List<DuplicateProductInfo> GetRawDataWithDuplicatesByColumn(ImportField column)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetRawDataWithDuplicatesByColumn(column);
        }

        public List<DuplicateProductInfoDetailed> GetDuplicatedProductsByField(DuplicateProductInfo product)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetDuplicatedProductsByField(product);
        }

        /// <summary>
        /// The two best-definition reads take a data set id and are gated like writes, so a Viewer
        /// cannot fetch them even though other raw data reads are open.
        /// </summary>
        public List<RawData> GetRawDataForBestDefinition(Guid dataSetId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetRawDataForBestDefinition(dataSetId);
        }

        public List<RawData> GetNonCategorizedRawDataForBestDefinition(Guid dataSetId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetNonCategorizedRawDataForBestDefinition(dataSetId);
        }

        public List<RawData> GetRawDataByProductItemIds(List<Guid> productItemIds)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetRawDataByProductItemIds(productItemIds);
        }

        /// <summary>
        /// The id list is forwarded in one call; the proxy does not split it or check it for
        /// duplicates or emptiness.
        /// </summary>
        public void DisapproveProducts(List<Guid> ids)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.DisapproveProducts(ids);
        }

        public void RemoveSource(Guid sourceId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.RemoveSource(sourceId);
        }

        public void UpdateSource(BrivoRia.Core.Entities.Data.DataSet dataSet)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            // Runs only after CheckAccess, so by this point the caller is Admin or User; an Admin
            // skips the project comparison, while a User passes only when the data set's ProjectId
            // equals the current project's Id. For example, a User working in project A who
            // updates a data set of project B is stopped here.
            if (Session.Current.User.Role != UserRoles.Admin && Session.Current.CurrentProject.Id != dataSet.ProjectId)
            {
                // The message text comes from the base proxy, so this rejection reads the same as
                // one raised by the role check.
                throw new System.UnauthorizedAccessException(AccessDeniedMessage);

            }
            // Reached only when both the role and the project conditions hold, so the inner update
            // never runs for a rejected request.
            _innerService.UpdateSource(dataSet);
        }

        public void UpdateBuildDictionaryForProject(bool check)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.UpdateBuildDictionaryForProject(check);
        }

        public void UpdateBuildDictionaryForDataSet(Guid id, bool check)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.UpdateBuildDictionaryForDataSet(id, check);
        }

        public bool CheckNeedBuildDictionary(System.Guid id)
        {
            // No CheckAccess call is made here, so any caller, whatever its role, reaches the
            // inner service's check directly.
            return _innerService.CheckNeedBuildDictionary(id);
        }

        public int GetCalculatedRowsInPercents()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetCalculatedRowsInPercents();
        }

        /// <summary>
        /// With no argument, round defaults to 0 for callers that use this class as their static
        /// type.
        /// </summary>
        public ProcessedStatistic GetHarmonizedStatistic(int round = 0)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetHarmonizedStatistic(round);
        }

        /// <summary>
        /// This overload takes only the round; the one below chooses data by folder and data set
        /// ids and exclusion flags instead.
        /// </summary>
        public ProcessedStatistic GetHarmonizedStatisticForDashboard(int round)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetHarmonizedStatisticForDashboard(round);
        }

        /// <summary>
        /// Both exclusion flags default to false, so callers that omit them get statistics without
        /// either exclusion applied.
        /// </summary>
        public ProcessedStatistic GetHarmonizedStatisticForDashboard(List<Guid> dataSetFoldersIds, List<Guid> dataSetIds, bool excludePcmDataSet = false, bool excludePendingDataSet = false)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetHarmonizedStatisticForDashboard(dataSetFoldersIds, dataSetIds, excludePcmDataSet, excludePendingDataSet);
        }

        public ProductItem GetProductItem(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetProductItem(id);
        }

        public void AddOrRemoveSource(System.Guid id, bool check)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.AddOrRemoveSource(id, check);
        }

        public List<vwAllSource> GetSelectedDataSets()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetSelectedDataSets();
        }

        public void UpdateMasterData(Guid id, string newName)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.UpdateMasterData(id, newName);
        }

        /// <summary>
        /// The longer overload also carries location and external id; both overloads share the same
        /// Admin and User gate.
        /// </summary>
        public void UpdateMasterData(Guid id, string newName, string location, string externalId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.UpdateMasterData(id, newName, location, externalId);
        }

        public void ResetProductCountForAttribute()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.ResetProductCountForAttribute();
        }

        /// <summary>
        /// The nested dictionary is passed by reference as received; the proxy makes no copy before
        /// the inner service uses it.
        /// </summary>
        public void SetProductCountForAttribute(Dictionary<Guid, Dictionary<Guid, int>> productCountForAttribute)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.SetProductCountForAttribute(productCountForAttribute);
        }

        /// <summary>
        /// Reading the stored counts is gated like writing them, so Viewers cannot see the per
        /// attribute totals.
        /// </summary>
        public Dictionary<Guid, int> GetProductCountForAttribute()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetProductCountForAttribute();
        }

        public List<MasterDataItem> GetMasterItemsList()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetMasterItemsList();
        }

        public List<Guid> GetApprovedItemsIds()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetApprovedItemsIds();
        }

        /// <summary>
        /// The summary text is forwarded as given; the proxy applies no trimming or null check
        /// before the similarity lookup.
        /// </summary>
        public List<MasterDataItem> GetSimilarItemsList(string productSummary)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetSimilarItemsList(productSummary);
        }

        public List<MasterDataItem> GetAllItemsList()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.GetAllItemsList();
        }

        public void UpdateProductItemTypes(List<MasterDataItem> items)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.UpdateProductItemTypes(items);
        }

        public void Dispose()
        {
            // Disposal needs no role, so any holder of the proxy can release the inner service it
            // owns.
            _innerService.Dispose();
        }


        /// <summary>
        /// Viewers may read a single data set by id, but Update, Delete and Add below need Admin or
        /// User.
        /// </summary>
        public BrivoRia.Storage.MsSqlStorage.DataSet GetById(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);

            return _innerService.GetById(id);
        }

        /// <summary>
        /// Update, Delete and Add below use the same Admin and User gate, but unlike UpdateSource
        /// they make no project comparison.
        /// </summary>
        public void Update(BrivoRia.Storage.MsSqlStorage.DataSet newItem)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.Update(newItem);
        }


        /// <summary>
        /// All ids in the array go to the inner service in one call after a single role check.
        /// </summary>
        public void Delete(Guid[] ids)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.Delete(ids);
        }

        public Guid Add(BrivoRia.Storage.MsSqlStorage.DataSet newItem)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);

            return _innerService.Add(newItem);
        }

        /// <summary>
        /// The current folder id is forwarded as given to choose which folder list the inner
        /// service returns.
        /// </summary>
        public List<DataSetFolderListItem> GetDataSetFolders(Guid currentDataSetFolder)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetDataSetFolders(currentDataSetFolder);
        }

        public List<Folder> GetFoldersForCurrentProject()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetFoldersForCurrentProject();
        }

        public Folder GetFolder(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _innerService.GetFolder(id);
        }

        /// <summary>
        /// The id the inner service assigns to the new folder is returned unchanged to the caller.
        /// </summary>
        public Guid AddNewFolder(Folder folder)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _innerService.AddNewFolder(folder);
        }

        public void UpdateFolder(Folder folder)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.UpdateFolder(folder);
        }

        public void DeleteFolder(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.DeleteFolder(id);
        }

        /// <summary>
        /// The data set goes into the listed folders in one inner call after a single role check.
        /// </summary>
        public void PutDataSourceInFolder(Guid dataSetId, List<Guid> folderIds)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _innerService.PutDataSourceInFolder(dataSetId, folderIds);
        }
    }
}
