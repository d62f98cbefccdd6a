/*
 * Puts a role check in front of every call to a wrapped DictionaryService. Each public method
 * first calls CheckAccess, inherited from BaseServiceProxy, with the roles allowed for that
 * operation. Only then does it forward its arguments unchanged to the service method of the same
 * name and return that method's result. No method changes arguments or results, so paging,
 * counting and validation behaviour all come from the service. The proxy creates the service
 * itself and releases it in Dispose.
 */
namespace Records {
    using System;
    using System.Collections.Generic;
    using BrivoRia.BusinessLayer;
    using BrivoRia.BusinessLayer.Entities;
    using BrivoRia.BusinessLayer.Interfaces;
    using BrivoRia.BusinessLayer.Services;
    using BrivoRia.Core.Entities.Data;
    using BrivoRia.Core.Entities.Security;
    using BrivoRia.Storage;
    using BrivoRia.Storage.MsSqlStorage;
    
    internal sealed class DictionaryServiceProxy : BaseServiceProxy, IBaseService<Dictionary, Guid>, IDictionaryService, IDisposable {
        
        /// <summary>
        /// Created once in the constructor and never replaced. Every call goes to this one
        /// instance, so whatever it keeps between calls is shared by all calls on this proxy.
        /// </summary>
        private readonly DictionaryService service;
        
        /// <summary>
        /// The trackChanges flag is only handed to the DictionaryService constructor. It is false
        /// when the argument is omitted.
        /// </summary>
        public DictionaryServiceProxy(Boolean trackChanges = false) {
            this.service = new DictionaryService(trackChanges);
        }
        
        /// <summary>
        /// Disposes the service the proxy created. No guard follows, so a call made after this
        /// reaches an already disposed service.
        /// </summary>
        public void Dispose() {
            this.service.Dispose();
        }
        
        /// <summary>
        /// Reading one dictionary by its Guid is allowed for all three roles.
        /// </summary>
        public Dictionary GetById(Guid id) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetById(id);
        }
        
        /// <summary>
        /// Changing the base dictionary entity lists only Admin and User, and so do Delete and Add
        /// below. Viewer is left out of these three writes.
        /// </summary>
        public void Update(Dictionary item) {
            this.CheckAccess(UserRoles.Admin, UserRoles.User);
            this.service.Update(item);
        }
        
        /// <summary>
        /// The whole id array goes to the service in one call, and an empty or null array is passed
        /// on as is.
        /// </summary>
        public void Delete(Guid[] item) {
            this.CheckAccess(UserRoles.Admin, UserRoles.User);
            this.service.Delete(item);
        }
        
        /// <summary>
        /// Returns the Guid the service produces for the new item.
        /// </summary>
        public Guid Add(Dictionary item) {
            this.CheckAccess(UserRoles.Admin, UserRoles.User);
            return this.service.Add(item);
        }
        
        /// <summary>
        /// From here to the end, every method, reads and writes alike, passes Admin, Viewer and
        /// User to CheckAccess. Project dictionary changes therefore also list the Viewer role.
        /// </summary>
        public List<ProjectDictionary> GetAllProjectDictionaries() {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetAllProjectDictionaries();
        }
        
        public List<ProjectDictionaryInfo> GetAllProjectDictionariesInfo() {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetAllProjectDictionariesInfo();
        }
        
        /// <summary>
        /// Keyed by an Int32, unlike GetById, which keys the base dictionary by Guid.
        /// </summary>
        public ProjectDictionaryInfo GetProjectDictionariesInfo(Int32 dictionaryId) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetProjectDictionariesInfo(dictionaryId);
        }
        
        public List<ProjectDictionary> GetAllProjectDictionaryForSelectedDataSet() {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetAllProjectDictionaryForSelectedDataSet();
        }
        
        public ProjectDictionary GetProjectDictionary(Int32 id) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetProjectDictionary(id);
        }
        
        /// <summary>
        /// Returns the Int32 id the service produces for the new project dictionary.
        /// </summary>
        public Int32 AddNewProjectDictionary(ProjectDictionary item) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.AddNewProjectDictionary(item);
        }
        
        /// <summary>
        /// Two overloads share this name, and the compiler picks one by argument type:
        /// ProjectDictionaryInfo here, ProjectDictionary below. Each forwards to the matching
        /// service overload.
        /// </summary>
        public void UpdateProjectDictionary(ProjectDictionaryInfo item) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            this.service.UpdateProjectDictionary(item);
        }
        
        public void UpdateProjectDictionary(ProjectDictionary item) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            this.service.UpdateProjectDictionary(item);
        }
        
        public void RemoveProjectDictionary(Int32 id) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            this.service.RemoveProjectDictionary(id);
        }
        
        /// <summary>
        /// Forwards only the id; whether the dictionary counts as empty is decided by the service.
        /// </summary>
        public void RemoveEmptyProjectDictionary(Int32 id) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            this.service.RemoveEmptyProjectDictionary(id);
        }
        
        public Int32 GetTotalDataSourceRow(Int32 projectDictionaryId) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetTotalDataSourceRow(projectDictionaryId);
        }
        
        public List<ProjectDictionary_DataSet> GetProjectDictionaryDataSets(Int32 projectDictionaryId) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetProjectDictionaryDataSets(projectDictionaryId);
        }
        
        /// <summary>
        /// Returns the Int32 id the service produces for the new link between a project dictionary
        /// and a data set.
        /// </summary>
        public Int32 AddNewProjectDictionaryDataSet(ProjectDictionary_DataSet item) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.AddNewProjectDictionaryDataSet(item);
        }
        
        /// <summary>
        /// Overloaded by argument type in the same way as UpdateProjectDictionary: a
        /// vwAllDictionaryDataSet here and a ProjectDictionary_DataSet entity below.
        /// </summary>
        public void UpdateProjectDictionaryDataSet(vwAllDictionaryDataSet item) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            this.service.UpdateProjectDictionaryDataSet(item);
        }
        
        public void UpdateProjectDictionaryDataSet(ProjectDictionary_DataSet item) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            this.service.UpdateProjectDictionaryDataSet(item);
        }
        
        public void RemoveProjectDictionaryDataSet(Int32 recordId) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            this.service.RemoveProjectDictionaryDataSet(recordId);
        }
        
        /// <summary>
        /// Forwards only the project dictionary id, so which links are removed is decided by the
        /// service.
        /// </summary>
        public void RemoveAllProjectDictionaryDataSet(Int32 projectDictionaryId) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            this.service.RemoveAllProjectDictionaryDataSet(projectDictionaryId);
        }
        
        /// <summary>
        /// The data set id list is handed over as received, and an empty or null list is not
        /// intercepted here. The same holds for the other methods that take selectedDataSets.
        /// </summary>
        public Int32 GetProjectsWordsByDataSetsCount(List<Guid> selectedDataSets, Int32 projectDictionaryId) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetProjectsWordsByDataSetsCount(selectedDataSets, projectDictionaryId);
        }
        
        public List<BaseElementOfDictionary> GetAllProjectWordsByDataSets(List<Guid> selectedDataSets, Int32 dictionaryId) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetAllProjectWordsByDataSets(selectedDataSets, dictionaryId);
        }
        
        public Dictionary<String, BaseElementOfDictionary> GetAllProjectWordsByDataSet(Guid selectedDataSet, Int32 dictionaryId) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetAllProjectWordsByDataSet(selectedDataSet, dictionaryId);
        }
        
        /// <summary>
        /// page and itemsPerPage are forwarded without range checks, so their base, limits and zero
        /// handling are those of the service.
        /// </summary>
        public List<BaseElementOfDictionary> GetProjectWordsByDataSetsPage(List<Guid> selectedDataSets, Int32 projId, Int32 page, Int32 itemsPerPage) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetProjectWordsByDataSetsPage(selectedDataSets, projId, page, itemsPerPage);
        }
        
        public Int32 GetProjectDictionaryWordsCount(Int32 projDictId) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetProjectDictionaryWordsCount(projDictId);
        }
        
        public List<BaseElementOfDictionary> GetAllProjectDictionaryWords(Int32 projDictId) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetAllProjectDictionaryWords(projDictId);
        }
        
        public List<BaseElementOfDictionary> GetProjectDictionaryWordsPage(Int32 projDictId, Int32 page, Int32 itemsPerPage) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetProjectDictionaryWordsPage(projDictId, page, itemsPerPage);
        }
        
        /// <summary>
        /// The role check runs once for the whole list of words, not for each word.
        /// </summary>
        public void SaveProjectDictionaryWords(ProjectDictionary_DataSet item, List<BaseElementOfDictionary> blockValues) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            this.service.SaveProjectDictionaryWords(item, blockValues);
        }
        
        public void ClearDictionaryDataSets(Int32 projectDictionaryId) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            this.service.ClearDictionaryDataSets(projectDictionaryId);
        }
        
        /// <summary>
        /// Forwards the link element and the word list together in one call; any order or grouping
        /// of the writes is set by the service.
        /// </summary>
        public void SaveProjectDictionaryWordsRelations(ProjectDictionary_DataSet linkElem, List<BaseElementOfDictionary> blockValues) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            this.service.SaveProjectDictionaryWordsRelations(linkElem, blockValues);
        }
        
        /// <summary>
        /// totalRows is an Int64 the caller supplies along with the paging values. The proxy does
        /// not compute or check it.
        /// </summary>
        public Dictionary<RawData, SourceRowData> GetPageWordsRelationsByDataSets(List<Guid> selectedDataSets, Int32 projectDictionaryId, String dictionaryWord, Int32 itemsPerPage, Int32 page, Int64 totalRows) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetPageWordsRelationsByDataSets(selectedDataSets, projectDictionaryId, dictionaryWord, itemsPerPage, page, totalRows);
        }
        
        /// <summary>
        /// Takes a single data set id, whereas the methods above take a list of them.
        /// </summary>
        public List<vwAllDictionaryDataSet> GetProjectDictionaryForDataSets(Guid selectedDataSetId) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetProjectDictionaryForDataSets(selectedDataSetId);
        }
        
        /// <summary>
        /// The paged overload. The one below omits itemsPerPage and page and forwards to the
        /// service's two-argument overload.
        /// </summary>
        public Dictionary<RawData, SourceRowData> GetWordsRelationsByDictionary(Int32 projectDictionaryId, String dictionaryWord, Int32 itemsPerPage, Int32 page) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetWordsRelationsByDictionary(projectDictionaryId, dictionaryWord, itemsPerPage, page);
        }
        
        public Dictionary<RawData, SourceRowData> GetWordsRelationsByDictionary(Int32 projectDictionaryId, String dictionaryWord) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetWordsRelationsByDictionary(projectDictionaryId, dictionaryWord);
        }
        
        /// <summary>
        /// Same parameters as GetPageWordsRelationsByDataSets except that there is no data set
        /// list; results are selected by project dictionary and word only.
        /// </summary>
        public Dictionary<RawData, SourceRowData> GetPageWordsRelationsByProjDict(Int32 projectDictionaryId, String dictionaryWord, Int32 itemsPerPage, Int32 page, Int64 totalRows) {
            this.CheckAccess(UserRoles.Admin, UserRoles.Viewer, UserRoles.User);
            return this.service.GetPageWordsRelationsByProjDict(projectDictionaryId, dictionaryWord, itemsPerPage, page, totalRows);
        }
    }
}
