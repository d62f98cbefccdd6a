/*
 * Declares the contract for dictionary storage: the inherited base contract covers the Dictionary
 * entity keyed by Guid, while project dictionaries are addressed here by int id and data sets by
 * Guid. Members are grouped around project dictionaries, their links to data sets, their words,
 * and relations between words and source rows. Word and relation reads come either as full results
 * or as pages chosen by startPage and pageSize. Implementations must also be disposable.
 */
using System;
using System.Collections.Generic;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Interfaces
{
    public interface IDictionaryService : IBaseService<Dictionary, Guid>, IDisposable
    {
        // CRUD for "ProjectDictionary" Table
        List<ProjectDictionary> GetAllProjectDictionaries();
        List<ProjectDictionaryInfo> GetAllProjectDictionariesInfo();

        ProjectDictionaryInfo GetProjectDictionariesInfo(int projectDictionaryId);
        
        List<ProjectDictionary> GetAllProjectDictionaryForSelectedDataSet();
        
        ProjectDictionary GetProjectDictionary(int projectDictionaryId);

        int AddNewProjectDictionary(ProjectDictionary projectDictionary);
        
        /// <summary>
        /// Two overloads: one takes the ProjectDictionaryInfo view and the other the
        /// ProjectDictionary entity. The data-set link updates follow the same pattern.
        /// </summary>
        void UpdateProjectDictionary(ProjectDictionaryInfo projectDictionaryInfo);
        void UpdateProjectDictionary(ProjectDictionary projectDictionary);
        
        void RemoveProjectDictionary(int projectDictionaryId);

        void RemoveEmptyProjectDictionary(int projectDictionaryId); 

        // CRUD for "ProjectDictionary_DataSet" Table

        List<ProjectDictionary_DataSet> GetProjectDictionaryDataSets(int projectDictionaryId);

        /// <summary>
        /// Looks up by data set Guid, the reverse direction of GetProjectDictionaryDataSets, and
        /// returns view rows rather than link entities.
        /// </summary>
        List<vwAllDictionaryDataSet> GetProjectDictionaryForDataSets(Guid dataSetId);

        int AddNewProjectDictionaryDataSet(ProjectDictionary_DataSet projDictDataSet);

        void UpdateProjectDictionaryDataSet(vwAllDictionaryDataSet projDictDataSet);
        void UpdateProjectDictionaryDataSet(ProjectDictionary_DataSet projDictDataSet);

        void RemoveProjectDictionaryDataSet(int projDictDataSetId);
        void RemoveAllProjectDictionaryDataSet(int projectDictionaryId);

        /// <summary>
        /// The count, the full read and the paged read take the same data-set list and project
        /// dictionary id, so a caller can size its paging from the count.
        /// </summary>
        int GetProjectsWordsByDataSetsCount(List<Guid> dataSetsId, int projectDictionaryId);

        List<BaseElementOfDictionary> GetAllProjectWordsByDataSets(List<Guid> dataSetsId, int projectDictionaryId);
        /// <summary>
        /// Keyed by string, so each key appears at most once in the result, unlike the
        /// list-returning variants.
        /// </summary>
        Dictionary<string , BaseElementOfDictionary> GetAllProjectWordsByDataSet(Guid dataSetId, int projectDictionaryId);
        List<BaseElementOfDictionary> GetProjectWordsByDataSetsPage(List<Guid> dataSetsId, int projectDictionaryId, int startPage, int pageSize);

        int GetProjectDictionaryWordsCount(int projectDictionaryId);

        List<BaseElementOfDictionary> GetAllProjectDictionaryWords(int projectDictionaryId);

        List<BaseElementOfDictionary> GetProjectDictionaryWordsPage(int projectDictionaryId, int startPage, int pageSize);

 
        /// <summary>
        /// Both save methods take the data-set link rather than a bare id, which ties each word
        /// batch to one project dictionary and one data set.
        /// </summary>
        void SaveProjectDictionaryWords(ProjectDictionary_DataSet projDictDataSet, List<BaseElementOfDictionary> data);
        void ClearDictionaryDataSets(int projectDictionaryId);   

        int GetTotalDataSourceRow(int projectDictionaryId);
        void SaveProjectDictionaryWordsRelations(ProjectDictionary_DataSet projDictDataSet, 
            List<BaseElementOfDictionary> data);

        /// <summary>
        /// Relation reads map RawData to SourceRowData. This one also filters by a list of Guids, a
        /// word and a long word id, on top of the page.
        /// </summary>
        Dictionary<RawData, SourceRowData> GetPageWordsRelationsByDataSets(List<Guid> projDictDataSetsId, int projectDictionaryId, string word, int startPage, int pageSize, long wordId);

        /// <summary>
        /// Overloaded with the unpaged form below. This one takes page, where the other paged reads
        /// take startPage.
        /// </summary>
        Dictionary<RawData, SourceRowData> GetWordsRelationsByDictionary(int projectDictionaryId, string word, int page, int pageSize);
        Dictionary<RawData, SourceRowData> GetPageWordsRelationsByProjDict(int projectDictionaryId, string word, int startPage, int pageSize, long wordId);

        Dictionary<RawData, SourceRowData> GetWordsRelationsByDictionary(int projectDictionaryId, string word);
    }
}
