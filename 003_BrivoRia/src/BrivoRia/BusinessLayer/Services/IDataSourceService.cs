/*
 * Declares the contract for data sources. The inherited base contract works on the storage-layer
 * DataSet keyed by Guid, while the DataSet alias used by members here is the Core data-set entity.
 * Members cover master data, and raw product rows that can be read whole, counted or paged. They
 * also cover imports saved in batches with a progress callback, duplicate and best-definition
 * queries, product edits, statistics, attribute product counts and folders. Implementations must
 * also be disposable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core;
using BrivoRia.Core.Collections;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Storage.MsSqlStorage;
using DataSet = BrivoRia.Core.Entities.Data.DataSet;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// The global qualifier is needed because the DataSet alias points at the Core entity. As a
    /// result, CreateSource and UpdateSource take a different type from the inherited Add and
    /// Update.
    /// </summary>
    public interface IDataSourceService: IBaseService<global::BrivoRia.Storage.MsSqlStorage.DataSet, Guid>, IDisposable
    {
        List<vwAllSource> GetAllSources();
        List<MasterDataListItem> GetAllMasterData();

        List<RawData> GetAllRawData();

        IList<Tuple<Guid?, int>> GetProductAmountByDefinition();

        IDictionary<string, int> GetProductAmountByMethod(int descriptionThresholdLenght);
        /// <summary>
        /// bestScoreThreshold is a byte, so thresholds are limited to 0 through 255.
        /// </summary>
        IDictionary<string, int> GetProductAmountBySummary(byte bestScoreThreshold, ApproveStatus targetStatus);

        MasterTable GetMasterTable(Guid masterDataId);
        ImportFieldCollection GetMasterFields(Guid masterDataId);
        DataTable GetMasterData(Guid masterDataId);
        BusinessList<DataSetListItem> GetRawDataForSource(ListAttributes listAttributes, Guid[] sourceIds);
        int GetSelectedRawDataCount();
        int GetRawDataCountForNotProcessedDataSets();
        int GetDataSetRawDataCount(System.Guid dataSetId);
        int GetRawDataCountForDataSet(Guid dataSetId);

        int GetRawDataCount();

        /// <summary>
        /// GetRawDataPage and GetRawDataPageFromDataSet select by page number, while
        /// GetNextRawDataPageFromDataSet takes a start and an end record instead.
        /// </summary>
        List<RawData> GetRawDataPage(int startPage);

        List<RawData> GetRawDataPageFromDataSet(int startPage, vwAllSource dataSet);
        
        List<RawData> GetNextRawDataPageFromDataSet(int startRecord, int endRecord, vwAllSource dataSet);

        Guid SaveMasterData(string tableName, string fields, string datas);
        DataSource LoadMasterData(Guid masterDataId);
        void RemoveMasterData(Guid masterDataId);

        // Data edit functions
        bool UpdateProductItem(Guid productItemId, string data, string key = null, int? score = null, int attributesPosition = 0, int descriptionPosition = 0);
        bool UpdateProductNotes(Guid productItemId, string newNote);

        Guid GetDataSetIdByCource(DataSource source);
        
        void CreateSource(DataSet source);

        /// <summary>
        /// Both batch writers share one shape: the rows, a DoProgressStep callback and a
        /// packageSize.
        /// </summary>
        void AddProductItems(List<RawData> rawDatas, DoProgressStep doProgressStep, int packageSize);

        void SaveImportFields(List<ImportField> fields, Guid dataSetId);

        void SaveRawDataParts(List<RawData> rawDatas, DoProgressStep doProgressStep, int packageSize);

        List<ImportFieldInfo> GetAllImportFields();

        // Duplicates
        List<DuplicateProductInfo> GetRawDataWithDuplicatesByColumn(ImportField importField);
        List<DuplicateProductInfoDetailed> GetDuplicatedProductsByField(DuplicateProductInfo selectedField);
        
        //Best definition
        List<RawData> GetRawDataForBestDefinition(Guid bestDefinitionId);
        List<RawData> GetNonCategorizedRawDataForBestDefinition(Guid bestDefinitionId);

        List<RawData> GetRawDataByProductItemIds(List<Guid> productItemIds);

        void DisapproveProducts(List<Guid> productItemIds);

        void RemoveSource(Guid sourceId);

        void UpdateSource(DataSet dataSet);
        void UpdateBuildDictionaryForProject(bool isBuildDictionary);
        void UpdateBuildDictionaryForDataSet(Guid dataSetId, bool isBuildDictionary);

        bool CheckNeedBuildDictionary(Guid projectId);


        int GetCalculatedRowsInPercents();
        /// <summary>
        /// minScore defaults to 0 here, while the single-argument dashboard overload requires it
        /// explicitly.
        /// </summary>
        ProcessedStatistic GetHarmonizedStatistic(int minScore = 0);
        ProcessedStatistic GetHarmonizedStatisticForDashboard(int minScore);
        /// <summary>
        /// Both flags default to false when omitted.
        /// </summary>
        ProcessedStatistic GetHarmonizedStatisticForDashboard(List<Guid> dataSources, List<Guid> definitions, bool getForAllDataSets = false, bool GetForAllDefinitions = false);

        /// <summary>
        /// Fully qualified to the storage-layer ProductItem type.
        /// </summary>
        global::BrivoRia.Storage.MsSqlStorage.ProductItem GetProductItem(Guid productItemId);

        /// <summary>
        /// One call both adds and removes, choosing which by isSelected.
        /// </summary>
        void AddOrRemoveSource(Guid dataSetId, bool isSelected);

        List<vwAllSource> GetSelectedDataSets();

        void UpdateMasterData(Guid masterDataId, string newName);
        /// <summary>
        /// The two-argument overload takes only a new name. This one also takes fields and datas
        /// strings, matching the parameters of SaveMasterData.
        /// </summary>
        void UpdateMasterData(Guid masterDataId, string newName, string fields, string datas);
       
        void ResetProductCountForAttribute();

        /// <summary>
        /// Takes counts nested two Guid levels deep, while GetProductCountForAttribute returns a
        /// flat Guid-to-count map.
        /// </summary>
        void SetProductCountForAttribute(Dictionary<Guid, Dictionary<Guid, int>> attributeProduct);

        Dictionary<Guid, int> GetProductCountForAttribute();

        List<MasterDataItem> GetMasterItemsList();

        List<Guid> GetApprovedItemsIds();

        List<MasterDataItem> GetSimilarItemsList(string itemKey);

        List<MasterDataItem> GetAllItemsList();

        void UpdateProductItemTypes(List<MasterDataItem> data);


        #region Folders and Data Sources
        List<DataSetFolderListItem> GetDataSetFolders(Guid dataSetId);
        List<Folder> GetFoldersForCurrentProject();
        Folder GetFolder(Guid folderId);
        /// <summary>
        /// Folders are keyed by Guid, and adding a folder returns one.
        /// </summary>
        Guid AddNewFolder(Folder folder);
        void UpdateFolder(Folder folder);
        void DeleteFolder(Guid folderId);

        /// <summary>
        /// Takes a list of folder ids, so one data source can be assigned several folders in a
        /// single call.
        /// </summary>
        void PutDataSourceInFolder(Guid dataSourceId, List<Guid> folderIds);
        #endregion
    }
}
