/*
 * Reads and writes a project's dictionaries, the link rows that tie each dictionary to data sets,
 * the words found in each linked data set, and the places of each word in product items, all
 * through the shared DataContext. Words are stored per link row, so two private queries gather
 * them for a whole dictionary or for chosen data sets, and ToElements merges rows of equal text
 * into one element. The place queries first pick the matching word rows by id or by text, then
 * ToRelations groups their relations by product item. Removal runs from the bottom up: relations,
 * then words, then link rows, then the dictionary. Each write method that changes something
 * submits before it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Interfaces;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// Project dictionaries, the data sets they are built from, their words and where each word
    /// stands in the product items. Pages are numbered from 0.
    /// </summary>
    internal sealed class DictionaryService : BaseService<Dictionary, Guid>, IDictionaryService
    {
        public DictionaryService(bool trackChanges = true)
            : base(trackChanges)
        {
        }

        #region ProjectDictionary

        /// <summary>
        /// Only the current session project's dictionaries are returned, sorted by caption.
        /// </summary>
        public List<ProjectDictionary> GetAllProjectDictionaries()
        {
            return DataContext.ProjectDictionaries
                              .Where(d => d.ProjectId == Session.Current.CurrentProject.Id)
                              .OrderBy(d => d.DictionaryCaption)
                              .ToList();
        }

        public List<ProjectDictionaryInfo> GetAllProjectDictionariesInfo()
        {
            // Each dictionary becomes an info through ToInfo, which costs one more view query per
            // dictionary and, when settings are stored, one XML deserialization.
            return GetAllProjectDictionaries().Select(ToInfo).ToList();
        }

        public ProjectDictionaryInfo GetProjectDictionariesInfo(int projectDictionaryId)
        {
            var dictionary = GetProjectDictionary(projectDictionaryId);
            // An unknown id gives null instead of an info.
            return dictionary != null ? ToInfo(dictionary) : null;
        }

        /// <summary>
        /// Dictionaries built from at least one of the project's selected data sets.
        /// </summary>
        public List<ProjectDictionary> GetAllProjectDictionaryForSelectedDataSet()
        {
            // Both sub-queries stay IQueryable, so the Contains calls become nested filters that
            // the database runs in one query, and no id lists are loaded here. A dictionary linked
            // to several selected data sets still appears once, because the outer query reads
            // ProjectDictionaries directly.
            var selected = DataContext.DataSetSelections
                                      .Where(s => s.ProjectId == Session.Current.CurrentProject.Id)
                                      .Select(s => s.DataSetId);
            var dictionaryIds = DataContext.ProjectDictionary_DataSets
                                           .Where(d => selected.Contains(d.DataSetId))
                                           .Select(d => d.ProjectDictionaryId);
            return DataContext.ProjectDictionaries
                              .Where(d => d.ProjectId == Session.Current.CurrentProject.Id && dictionaryIds.Contains(d.ProjectDictionaryId))
                              .OrderBy(d => d.DictionaryCaption)
                              .ToList();
        }

        public ProjectDictionary GetProjectDictionary(int projectDictionaryId)
        {
            // SingleOrDefault gives null for an unknown id and throws if two rows share it.
            return DataContext.ProjectDictionaries.SingleOrDefault(d => d.ProjectDictionaryId == projectDictionaryId);
        }

        /// <summary>
        /// Stores a new dictionary of the current project for the session user and returns its id.
        /// </summary>
        public int AddNewProjectDictionary(ProjectDictionary projectDictionary)
        {
            // A fresh entity is built instead of inserting the argument, so only the listed fields
            // are copied and the caller's object is not attached. An empty ProjectId falls back to
            // the session project; the creator comes from the session and the date from the local
            // clock.
            var item = new ProjectDictionary
            {
                DictionaryCaption = projectDictionary.DictionaryCaption,
                DictionaryDescription = projectDictionary.DictionaryDescription,
                DictionaryType = projectDictionary.DictionaryType,
                DictionarySettings = projectDictionary.DictionarySettings,
                SettingsHash = projectDictionary.SettingsHash,
                ProjectId = projectDictionary.ProjectId != Guid.Empty ? projectDictionary.ProjectId : Session.Current.CurrentProject.Id,
                CreatedBy = Session.Current.User.Id,
                CreateDate = DateTime.Now
            };
            DataContext.ProjectDictionaries.InsertOnSubmit(item);
            DataContext.SubmitChanges();
            // The id is read after SubmitChanges, which fills it in on the inserted entity; the
            // caller's object keeps its old id.
            return item.ProjectDictionaryId;
        }

        public void UpdateProjectDictionary(ProjectDictionaryInfo projectDictionaryInfo)
        {
            var item = GetProjectDictionary(projectDictionaryInfo.ProjectDictionaryId);
            // An unknown id is ignored without error and nothing is submitted.
            if (item == null)
                return;
            item.DictionaryCaption = projectDictionaryInfo.Caption;
            item.DictionaryDescription = projectDictionaryInfo.Description;
            // The enum is stored as its byte value.
            item.DictionaryType = (byte)projectDictionaryInfo.DictionaryType;
            item.DictionarySettings = projectDictionaryInfo.DictionarySettings;
            item.SettingsHash = projectDictionaryInfo.SettingsHash;
            item.ChangedBy = Session.Current.User.Id;
            DataContext.SubmitChanges();
        }

        public void UpdateProjectDictionary(ProjectDictionary projectDictionary)
        {
            var item = GetProjectDictionary(projectDictionary.ProjectDictionaryId);
            if (item == null)
                return;
            // When the caller passes the very entity this context tracks, its fields already hold
            // the new values, so only the change stamp is set before submitting.
            if (!ReferenceEquals(item, projectDictionary))
            {
                item.DictionaryCaption = projectDictionary.DictionaryCaption;
                item.DictionaryDescription = projectDictionary.DictionaryDescription;
                item.DictionaryType = projectDictionary.DictionaryType;
                item.DictionarySettings = projectDictionary.DictionarySettings;
                item.SettingsHash = projectDictionary.SettingsHash;
            }
            item.ChangedBy = Session.Current.User.Id;
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Removes the dictionary with its data sets, words and word places.
        /// </summary>
        public void RemoveProjectDictionary(int projectDictionaryId)
        {
            // Data sets go first: RemoveEmptyProjectDictionary deletes the dictionary only when no
            // link row is left, so the reverse order would leave the dictionary in place.
            RemoveAllProjectDictionaryDataSet(projectDictionaryId);
            RemoveEmptyProjectDictionary(projectDictionaryId);
        }

        /// <summary>
        /// Removes the dictionary only when no data set is left in it.
        /// </summary>
        public void RemoveEmptyProjectDictionary(int projectDictionaryId)
        {
            // A dictionary that still has any link row is kept. This lets the method run after
            // removing a single data set, and it deletes the dictionary only when that data set
            // was the last one.
            if (DataContext.ProjectDictionary_DataSets.Any(d => d.ProjectDictionaryId == projectDictionaryId))
                return;
            var item = GetProjectDictionary(projectDictionaryId);
            if (item == null)
                return;
            DataContext.ProjectDictionaries.DeleteOnSubmit(item);
            DataContext.SubmitChanges();
        }

        #endregion

        #region ProjectDictionary_DataSet

        public List<ProjectDictionary_DataSet> GetProjectDictionaryDataSets(int projectDictionaryId)
        {
            return DataContext.ProjectDictionary_DataSets
                              .Where(d => d.ProjectDictionaryId == projectDictionaryId)
                              .ToList();
        }

        public List<vwAllDictionaryDataSet> GetProjectDictionaryForDataSets(Guid dataSetId)
        {
            return DataContext.vwAllDictionaryDataSets
                              .Where(d => d.DataSetId == dataSetId)
                              .ToList();
        }

        public int AddNewProjectDictionaryDataSet(ProjectDictionary_DataSet projDictDataSet)
        {
            var item = new ProjectDictionary_DataSet
            {
                ProjectDictionaryId = projDictDataSet.ProjectDictionaryId,
                DataSetId = projDictDataSet.DataSetId,
                IsSelected = projDictDataSet.IsSelected,
                IsGenerated = projDictDataSet.IsGenerated,
                MinRowLength = projDictDataSet.MinRowLength,
                MiddleRowLength = projDictDataSet.MiddleRowLength,
                MaxRowLength = projDictDataSet.MaxRowLength
            };
            DataContext.ProjectDictionary_DataSets.InsertOnSubmit(item);
            DataContext.SubmitChanges();
            return item.ProjectDictionaryDataSetId;
        }

        public void UpdateProjectDictionaryDataSet(vwAllDictionaryDataSet projDictDataSet)
        {
            // Only the selection, the generation flag and the row lengths change; the dictionary
            // and data set ids of the link row stay as stored.
            var item = DataContext.ProjectDictionary_DataSets.SingleOrDefault(d => d.ProjectDictionaryDataSetId == projDictDataSet.ProjectDictionaryDataSetId);
            if (item == null)
                return;
            item.IsSelected = projDictDataSet.IsSelected;
            item.IsGenerated = projDictDataSet.IsGenerated;
            item.MinRowLength = projDictDataSet.MinRowLength;
            item.MiddleRowLength = projDictDataSet.MiddleRowLength;
            item.MaxRowLength = projDictDataSet.MaxRowLength;
            DataContext.SubmitChanges();
        }

        public void UpdateProjectDictionaryDataSet(ProjectDictionary_DataSet projDictDataSet)
        {
            var item = DataContext.ProjectDictionary_DataSets.SingleOrDefault(d => d.ProjectDictionaryDataSetId == projDictDataSet.ProjectDictionaryDataSetId);
            if (item == null)
                return;
            // As in UpdateProjectDictionary, a tracked entity passed back in is only submitted,
            // without copying its fields onto itself.
            if (!ReferenceEquals(item, projDictDataSet))
            {
                item.IsSelected = projDictDataSet.IsSelected;
                item.IsGenerated = projDictDataSet.IsGenerated;
                item.MinRowLength = projDictDataSet.MinRowLength;
                item.MiddleRowLength = projDictDataSet.MiddleRowLength;
                item.MaxRowLength = projDictDataSet.MaxRowLength;
            }
            DataContext.SubmitChanges();
        }

        public void RemoveProjectDictionaryDataSet(int projDictDataSetId)
        {
            // Words and their places are cleared first, even when no link row with this id exists,
            // so no word is left pointing at the removed link row.
            ClearWords(new[] { projDictDataSetId });
            var item = DataContext.ProjectDictionary_DataSets.SingleOrDefault(d => d.ProjectDictionaryDataSetId == projDictDataSetId);
            if (item == null)
                return;
            DataContext.ProjectDictionary_DataSets.DeleteOnSubmit(item);
            DataContext.SubmitChanges();
        }

        public void RemoveAllProjectDictionaryDataSet(int projectDictionaryId)
        {
            // The ids are copied to a list before the loop, because each removal submits and
            // deletes rows from the table that is being read.
            foreach (var id in GetProjectDictionaryDataSets(projectDictionaryId).Select(d => d.ProjectDictionaryDataSetId).ToList())
                RemoveProjectDictionaryDataSet(id);
        }

        /// <summary>
        /// Drops the words of every data set of the dictionary and marks the data sets to be
        /// generated again.
        /// </summary>
        public void ClearDictionaryDataSets(int projectDictionaryId)
        {
            // The loaded link rows are tracked, so setting IsGenerated on them and submitting
            // writes the flags back. An unknown dictionary gives an empty list and changes
            // nothing.
            var dataSets = GetProjectDictionaryDataSets(projectDictionaryId);
            ClearWords(dataSets.Select(d => d.ProjectDictionaryDataSetId).ToArray());
            foreach (var dataSet in dataSets)
                dataSet.IsGenerated = false;
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// The rows of all data sets the dictionary is built from.
        /// </summary>
        public int GetTotalDataSourceRow(int projectDictionaryId)
        {
            // The cast to int? lets a dictionary with no data sets sum to null, which ?? turns
            // into 0 instead of an error.
            return DataContext.vwAllDictionaryDataSets
                              .Where(d => d.ProjectDictionaryId == projectDictionaryId)
                              .Sum(d => (int?)d.DataSetRows) ?? 0;
        }

        #endregion

        #region Words

        public int GetProjectsWordsByDataSetsCount(List<Guid> dataSetsId, int projectDictionaryId)
        {
            // Counting distinct texts matches the number of elements ToElements makes from the
            // same words, since a word found in two data sets is stored in two rows.
            return WordsOfDataSets(dataSetsId, projectDictionaryId).Select(w => w.Word).Distinct().Count();
        }

        public List<BaseElementOfDictionary> GetAllProjectWordsByDataSets(List<Guid> dataSetsId, int projectDictionaryId)
        {
            return ToElements(WordsOfDataSets(dataSetsId, projectDictionaryId)).ToList();
        }

        public Dictionary<string, BaseElementOfDictionary> GetAllProjectWordsByDataSet(Guid dataSetId, int projectDictionaryId)
        {
            // The keys are word texts; ToElements groups by text, so each key occurs once.
            return ToElements(WordsOfDataSets(new List<Guid> { dataSetId }, projectDictionaryId)).ToDictionary(e => e.Word);
        }

        public List<BaseElementOfDictionary> GetProjectWordsByDataSetsPage(List<Guid> dataSetsId, int projectDictionaryId, int startPage, int pageSize)
        {
            // startPage is a page index counted from 0, not a row offset.
            return ToElements(WordsOfDataSets(dataSetsId, projectDictionaryId), startPage, pageSize).ToList();
        }

        public int GetProjectDictionaryWordsCount(int projectDictionaryId)
        {
            return WordsOfDictionary(projectDictionaryId).Select(w => w.Word).Distinct().Count();
        }

        public List<BaseElementOfDictionary> GetAllProjectDictionaryWords(int projectDictionaryId)
        {
            return ToElements(WordsOfDictionary(projectDictionaryId)).ToList();
        }

        public List<BaseElementOfDictionary> GetProjectDictionaryWordsPage(int projectDictionaryId, int startPage, int pageSize)
        {
            return ToElements(WordsOfDictionary(projectDictionaryId), startPage, pageSize).ToList();
        }

        /// <summary>
        /// Stores the words of one data set of the dictionary. A new word gets its id and is no
        /// longer new; a stored word takes its new counts.
        /// </summary>
        public void SaveProjectDictionaryWords(ProjectDictionary_DataSet projDictDataSet, List<BaseElementOfDictionary> data)
        {
            // New words get their ids only after SubmitChanges, so each one is kept paired with
            // its element so the id can be copied back afterwards.
            var inserted = new List<KeyValuePair<BaseElementOfDictionary, ProjectWord>>();
            foreach (var element in data)
            {
                // An element whose id is 0 or less, or whose stored word no longer exists, is
                // inserted as a new word under the given link row. A word that is found keeps its
                // own link row and only takes the new counts.
                var word = element.ProjectWordId > 0
                    ? DataContext.ProjectWords.SingleOrDefault(w => w.Id == element.ProjectWordId)
                    : null;
                if (word == null)
                {
                    word = new ProjectWord
                    {
                        ProjectDictionaryDataSetId = projDictDataSet.ProjectDictionaryDataSetId,
                        Word = element.Word
                    };
                    DataContext.ProjectWords.InsertOnSubmit(word);
                    inserted.Add(new KeyValuePair<BaseElementOfDictionary, ProjectWord>(element, word));
                }
                word.WordsCount = element.WordsCount;
                word.RecordsCount = element.RecordsCount;
                word.Weight = element.Weight;
            }
            // One submit stores all inserts and count changes together.
            DataContext.SubmitChanges();
            foreach (var pair in inserted)
            {
                pair.Key.ProjectWordId = pair.Value.Id;
                pair.Key.New = false;
            }
        }

        /// <summary>
        /// Stores where each word stands in the product items it was found in, and its counts. Words
        /// not stored yet are stored first.
        /// </summary>
        public void SaveProjectDictionaryWordsRelations(ProjectDictionary_DataSet projDictDataSet, List<BaseElementOfDictionary> data)
        {
            // Words without ids are stored first, because each relation needs its word's id; that
            // call sets ProjectWordId on them.
            var unsaved = data.Where(e => e.ProjectWordId <= 0).ToList();
            if (unsaved.Count > 0)
                SaveProjectDictionaryWords(projDictDataSet, unsaved);

            foreach (var element in data)
            {
                // An element whose word cannot be found is skipped: it gets no relation and keeps
                // its Changed flag.
                var word = DataContext.ProjectWords.SingleOrDefault(w => w.Id == element.ProjectWordId);
                if (word == null)
                    continue;
                word.WordsCount = element.WordsCount;
                word.RecordsCount = element.RecordsCount;
                word.Weight = element.Weight;
                // One relation is inserted per border of each source row, so a word found twice in
                // one product item gives two relations for that item. Relations stored earlier for
                // the word stay as they are.
                foreach (var row in element.SourceDataRow)
                {
                    foreach (var border in row.Value.WordBorders)
                    {
                        DataContext.ProjectWordRelations.InsertOnSubmit(new ProjectWordRelation
                        {
                            ProjectWordId = word.Id,
                            ProductItemId = row.Key.ProductItemId,
                            StartPos = border.StartPos,
                            FinishPos = border.FinishPos
                        });
                    }
                }
                element.Changed = false;
            }
            DataContext.SubmitChanges();
        }

        #endregion

        #region Word places

        public Dictionary<RawData, SourceRowData> GetPageWordsRelationsByDataSets(List<Guid> projDictDataSetsId, int projectDictionaryId, string word, int startPage, int pageSize, long wordId)
        {
            // The ids in projDictDataSetsId are compared with DataSetId, the data set's Guid. A
            // wordId above 0 picks that word row instead of matching by text.
            return ToRelations(RelationsOf(WordsOfDataSets(projDictDataSetsId, projectDictionaryId), word, wordId), startPage, pageSize);
        }

        public Dictionary<RawData, SourceRowData> GetWordsRelationsByDictionary(int projectDictionaryId, string word, int page, int pageSize)
        {
            // A word id of 0 makes RelationsOf match by text, so the places of every stored row
            // with that text in the dictionary are joined.
            return ToRelations(RelationsOf(WordsOfDictionary(projectDictionaryId), word, 0), page, pageSize);
        }

        public Dictionary<RawData, SourceRowData> GetPageWordsRelationsByProjDict(int projectDictionaryId, string word, int startPage, int pageSize, long wordId)
        {
            return ToRelations(RelationsOf(WordsOfDictionary(projectDictionaryId), word, wordId), startPage, pageSize);
        }

        public Dictionary<RawData, SourceRowData> GetWordsRelationsByDictionary(int projectDictionaryId, string word)
        {
            // A page size of 0 makes ToRelations skip paging and return every product item that
            // holds the word.
            return ToRelations(RelationsOf(WordsOfDictionary(projectDictionaryId), word, 0), 0, 0);
        }

        #endregion

        #region Private

        private IQueryable<ProjectWord> WordsOfDictionary(int projectDictionaryId)
        {
            // Words belong to link rows, not to dictionaries, so the join through
            // ProjectDictionary_DataSets finds every word of the dictionary. The query is only
            // built here; it runs when a caller enumerates it.
            return from w in DataContext.ProjectWords
                   join d in DataContext.ProjectDictionary_DataSets on w.ProjectDictionaryDataSetId equals d.ProjectDictionaryDataSetId
                   where d.ProjectDictionaryId == projectDictionaryId
                   select w;
        }

        private IQueryable<ProjectWord> WordsOfDataSets(List<Guid> dataSetsId, int projectDictionaryId)
        {
            // Works like WordsOfDictionary but is also limited to the given data set Guids; the
            // list's Contains becomes an IN filter in the database query.
            return from w in DataContext.ProjectWords
                   join d in DataContext.ProjectDictionary_DataSets on w.ProjectDictionaryDataSetId equals d.ProjectDictionaryDataSetId
                   where d.ProjectDictionaryId == projectDictionaryId && dataSetsId.Contains(d.DataSetId)
                   select w;
        }

        /// <summary>
        /// One element per word text, its counts summed over the data sets; the id is that of the
        /// first stored row. A page size of 0 takes every word.
        /// </summary>
        private static IEnumerable<BaseElementOfDictionary> ToElements(IQueryable<ProjectWord> words, int page = 0, int pageSize = 0)
        {
            // Rows with equal text from different link rows merge into one element: the counts add
            // up and the highest weight is kept. For example, 'bolt' stored with WordsCount 3 in
            // one data set and 5 in another gives one element with WordsCount 8 and the smaller of
            // the two ids.
            var grouped = words.GroupBy(w => w.Word)
                               .Select(g => new
                               {
                                   Word = g.Key,
                                   Id = g.Min(w => w.Id),
                                   WordsCount = g.Sum(w => w.WordsCount),
                                   RecordsCount = g.Sum(w => w.RecordsCount),
                                   Weight = g.Max(w => w.Weight)
                               })
                               .OrderBy(w => w.Word);
            // Sorting by text before Skip and Take keeps the pages stable. For example, page 2
            // with pageSize 50 skips 100 words and takes up to 50.
            var paged = pageSize > 0 ? grouped.Skip(page * pageSize).Take(pageSize) : grouped;
            // ToList runs the grouped query once; the elements are then built in memory from its
            // rows.
            return paged.ToList().Select(w => new BaseElementOfDictionary
            {
                Word = w.Word,
                ProjectWordId = w.Id,
                WordsCount = w.WordsCount,
                RecordsCount = w.RecordsCount,
                Weight = w.Weight
            });
        }

        private IQueryable<ProjectWordRelation> RelationsOf(IQueryable<ProjectWord> words, string word, long wordId)
        {
            // A positive wordId chooses exactly that row. Otherwise every row in scope with the
            // given text matches, one per data set that holds it.
            var matching = wordId > 0 ? words.Where(w => w.Id == wordId) : words.Where(w => w.Word == word);
            return from r in DataContext.ProjectWordRelations
                   join w in matching on r.ProjectWordId equals w.Id
                   select r;
        }

        /// <summary>
        /// One entry per product item, with every place of the word in it; the page is taken over
        /// product items. A page size of 0 takes every item.
        /// </summary>
        private Dictionary<RawData, SourceRowData> ToRelations(IQueryable<ProjectWordRelation> relations, int page, int pageSize)
        {
            // Paging runs over distinct product item ids sorted ascending, not over relations, so
            // a page of 10 holds 10 items however many places each has. For example, page 1 takes
            // the 11th to 20th ids in that order.
            var itemIds = relations.Select(r => r.ProductItemId).Distinct().OrderBy(id => id);
            var pageIds = (pageSize > 0 ? itemIds.Skip(page * pageSize).Take(pageSize) : itemIds).ToList();

            // Items and places are each loaded with one query filtered by the page's ids. The
            // lookup then gives each item its places, already sorted by start position. The result
            // is filled in the order the items come back, which this query does not sort.
            var items = DataContext.ProductItems.Where(p => pageIds.Contains(p.Id)).ToList();
            var places = relations.Where(r => pageIds.Contains(r.ProductItemId))
                                  .OrderBy(r => r.StartPos)
                                  .ToList()
                                  .ToLookup(r => r.ProductItemId);

            var result = new Dictionary<RawData, SourceRowData>();
            foreach (var item in items)
            {
                // The item's key becomes ItemName and its data set becomes SourceId, and the raw
                // row also serves as the key of its entry.
                var rawData = new RawData
                {
                    ProductItemId = item.Id,
                    ItemName = item.Key,
                    Data = item.Data,
                    SourceId = item.DataSetId,
                    ProjectId = item.ProjectId
                };
                var row = new SourceRowData(rawData);
                foreach (var place in places[item.Id])
                    row.AddBorder(place.StartPos, place.FinishPos);
                result.Add(rawData, row);
            }
            return result;
        }

        /// <summary>
        /// Removes the words of the data sets and their places.
        /// </summary>
        private void ClearWords(int[] projDictDataSetIds)
        {
            // The word and id queries are not run here; the filter on word ids is sent to the
            // database inside the relation delete.
            var words = DataContext.ProjectWords.Where(w => projDictDataSetIds.Contains(w.ProjectDictionaryDataSetId));
            var wordIds = words.Select(w => w.Id);
            // Relations are marked for deletion before the words they refer to, and both deletes
            // go in one submit. An empty id array matches nothing.
            DataContext.ProjectWordRelations.DeleteAllOnSubmit(DataContext.ProjectWordRelations.Where(r => wordIds.Contains(r.ProjectWordId)));
            DataContext.ProjectWords.DeleteAllOnSubmit(words);
            DataContext.SubmitChanges();
        }

        private ProjectDictionaryInfo ToInfo(ProjectDictionary dictionary)
        {
            // The data set list comes from the view filtered by this dictionary, which costs one
            // query per info.
            var info = new ProjectDictionaryInfo
            {
                ProjectDictionaryId = dictionary.ProjectDictionaryId,
                ProjectId = dictionary.ProjectId,
                Caption = dictionary.DictionaryCaption,
                Description = dictionary.DictionaryDescription,
                DictionaryType = (DictionaryType)dictionary.DictionaryType,
                DictionarySettings = dictionary.DictionarySettings,
                SettingsHash = dictionary.SettingsHash,
                ProjectDictionaryDataSets = DataContext.vwAllDictionaryDataSets
                                                       .Where(d => d.ProjectDictionaryId == dictionary.ProjectDictionaryId)
                                                       .ToList()
            };
            // Stored settings are XML that is read back into DictionarySettings. Null or empty
            // settings leave Settings null, and malformed XML makes Deserialize throw.
            if (!string.IsNullOrEmpty(dictionary.DictionarySettings))
            {
                using (var reader = new StringReader(dictionary.DictionarySettings))
                    info.Settings = (DictionarySettings)new XmlSerializer(typeof(DictionarySettings)).Deserialize(reader);
            }
            return info;
        }

        #endregion
    }
}
