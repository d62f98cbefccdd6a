/*
 * Puts a role check in front of every member of IVocabularyService and forwards the call, with its
 * arguments unchanged, to one VocabularyService that the constructor creates and the proxy holds
 * for its whole life. Each method first calls CheckAccess from BaseServiceProxy with the roles
 * allowed for that call, then calls the same-named service member and returns its result as is. No
 * method catches exceptions, so service failures reach the caller. The proxy keeps no state of its
 * own beyond the wrapped service.
 */
using System;
using System.Collections.Generic;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Storage.Entities;
using BrivoRia.Storage.MsSqlStorage;
using Format = BrivoRia.Core.Entities.Data.Format;

namespace Records
{
    /// <summary>
    /// Role-checking wrapper over VocabularyService: reads admit Admin, User and Viewer, changes
    /// only Admin and User. Owns the wrapped service and releases it in Dispose.
    /// </summary>
    internal sealed class VocabularyServiceProxy : BaseServiceProxy, IDisposable, IVocabularyService
    {
        /// <summary>
        /// The single wrapped service. It is created in the constructor and never replaced; every
        /// method goes through it, and Dispose releases it.
        /// </summary>
        private readonly VocabularyService _instance;

        /// <summary>
        /// The flag goes straight to the VocabularyService constructor, so a proxy built with no
        /// argument wraps a service with tracking enabled (true).
        /// </summary>
        public VocabularyServiceProxy(bool objectTrackingEnabled = true)
        {
            _instance = new VocabularyService(objectTrackingEnabled);
        }

        public VocabularyWord GetById(System.Guid vocabularyWordId)
        {
            // The role check runs before the service call, so the service is reached only after
            // CheckAccess has run; every method below keeps this same order.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetById(vocabularyWordId);
        }

        public System.Guid Add(VocabularyWord word)
        {
            // Adding a word is checked with the two change roles only, and the Guid the service
            // returns is passed back unchanged.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _instance.Add(word);
        }

        public BusinessList<VocabularyWordListItem> GetAllWords(ListAttributes listAttributes, string categoryToSearch, bool isNoCategory, bool isAllCategories)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetAllWords(listAttributes, categoryToSearch, isNoCategory, isAllCategories);
        }

        public List<string> GetAllExcludeWords()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetAllExcludeWords();
        }

        public VocabularyWord GetWord(string word)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetWord(word);
        }

        /// <summary>
        /// The proxy's own default "&lt;All&gt;" is always passed on explicitly, so a caller that
        /// omits category gets this value whatever default the service declares. Export is checked
        /// with the read roles, so Viewer is admitted.
        /// </summary>
        public bool ExportVocabulary(string pathToExport, string category = "<All>")
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.ExportVocabulary(pathToExport, category);
        }

        public List<string> GetWordVariations(System.Guid wordId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetWordVariations(wordId);
        }

        public List<VocabularyWordVariation> GetAllWordVariations()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetAllWordVariations();
        }

        public Dictionary<string, List<string>> GetAllWordsWithVariations(Guid? formatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetAllWordsWithVariations(formatId);
        }

        public List<Format> GetAllFormats()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetAllFormats();
        }

        public Format GetFormatByName(string formatName)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetFormatByName(formatName);
        }

        public Format GetFormatById(System.Guid currentFormatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetFormatById(currentFormatId);
        }

        public Format GetDefaultFormat()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetDefaultFormat();
        }

        public bool IsWordExists(string word)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.IsWordExists(word);
        }

        /// <summary>
        /// Checked as a read. The words list is passed by reference, not copied, so the service
        /// sees the caller's list itself.
        /// </summary>
        public List<VocabularyWordItem> GetExistedWords(Guid projectId, List<string> words)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetExistedWords(projectId, words);
        }

        /// <summary>
        /// useVariations defaults to true here and is always forwarded, so a call that omits it
        /// reaches the service with true.
        /// </summary>
        public void AddVocabularyWord(System.Guid propertyId, Guid? definitionId, List<string> vocabularyWords, List<string> variations, bool useVariations = true)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _instance.AddVocabularyWord(propertyId, definitionId, vocabularyWords, variations, useVariations);
        }

        /// <summary>
        /// All nullable ids, the strings and the variations list go through as given; the proxy
        /// checks none of them for null.
        /// </summary>
        public void UpdateWordVariations(System.Guid? propertyId, System.Guid? definitionId, System.Guid? wordId, string word, string replacement, string category, List<string> variations)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _instance.UpdateWordVariations(propertyId, definitionId, wordId, word, replacement, category, variations);
        }

        public void UpdateReplacement(System.Guid wordId, string replacement, string word, string category)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _instance.UpdateReplacement(wordId, replacement, word, category);
        }

        public void AddWordToExclude(string word)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _instance.AddWordToExclude(word);
        }

        public void RemoveExcludeWord(string word)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _instance.RemoveExcludeWord(word);
        }

        public void RemoveVWord(System.Guid vocabularyWordId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _instance.RemoveVWord(vocabularyWordId);
        }

        /// <summary>
        /// The callbacks and packageSize pass straight through. The split is checked with the
        /// change roles, and the proxy adds no progress or cancellation handling of its own.
        /// </summary>
        public void SplitVocabularyWords(CalculateAsync operation, DoProgressStep doProgressStep, int packageSize)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _instance.SplitVocabularyWords(operation, doProgressStep, packageSize);
        }

        public List<VocabularyWordItem> GetVocabularyWords(System.Guid definitionId, System.Guid propertyId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetVocabularyWords(definitionId, propertyId);
        }

        public List<VocabularyCategory> GetCategories()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetCategories();
        }

        public int GetVocabularyWordCount()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetVocabularyWordCount();
        }

        public List<string> GetSimilarWords(string sourceWord)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.GetSimilarWords(sourceWord);
        }

        /// <summary>
        /// Checked with the read roles, Viewer included, like the other queries.
        /// </summary>
        public List<string> CreateVariations(string vocabularyWord)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _instance.CreateVariations(vocabularyWord);
        }

        /// <summary>
        /// Releases the wrapped service without checking any role. The proxy keeps its reference
        /// afterwards, so a later call still runs CheckAccess and then reaches the disposed
        /// service.
        /// </summary>
        public void Dispose()
        {
            _instance.Dispose();
        }
    }
}
