/*
 * Adds a list of words to the current project's vocabulary and writes their ids back into the task
 * data. Execute first finds which input words already exist, comparing in upper case. It saves the
 * rest as new words with generated variations, then queries the store again to get the new words'
 * ids. Finally it regenerates and saves variations for the words that already existed.
 * AddOrUpdateWords drives the per-word save with progress and cancellation. GenerateWordVariations
 * builds each word's list from stored variations, n-gram generation and similarity lookups, using
 * SafeAddUniqueWords to drop case-insensitive duplicates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Engine.Attributes;
using BrivoRia.Entity;
using BrivoRia.Common;

namespace BrivoRia.ProcessingEngine.Tasks
{
    /// <summary>
    /// WordIds is an output: the task clears it and fills it, so the list the caller passes in
    /// receives the resulting ids.
    /// </summary>
    [EngineTaskData(TaskNames.AddNewWordListTask)]
    public class AddNewWordListTaskData
    {
        public List<string> WordsToAdd { get; private set; }
        public List<Guid> WordIds { get; private set; }
        public WordVariationGenerationOptions Options { get; private set; }

        public AddNewWordListTaskData(List<string> wordsToAdd, List<Guid> wordIds, WordVariationGenerationOptions options)
        {
            WordsToAdd = wordsToAdd;
            WordIds = wordIds;
            Options = options;
        }
    }

    [EngineTask(TaskNames.AddNewWordListTask)]
    public class AddNewWordListTask : Engine.Tasks.BaseTask<AddNewWordListTaskData>
    {
        // Optimized algo with dynamic group of words
        protected override Engine.Tasks.TaskWorkResult Execute(AddNewWordListTaskData data)
        {
            List<string> wordsToAdd = data.WordsToAdd;
            Guid projectId = Session.Current.CurrentProject.Id;
            // The caller's list is emptied here and refilled below; ids of existing words come
            // first, then ids of words added by this run.
            data.WordIds.Clear();

            using (var vocabularyService = ServiceFactory.CreateVocabularyService(true))
            {
                // Step 1: Checking if some of the words from the list are already exists in DB
                Data.Stage = "Checking if some of the words from the list are already exists in DB...";
                InitProgress(0.00);

                var existedWords = vocabularyService.GetExistedWords(projectId, wordsToAdd);

                // Null entries and empty words are skipped, and the rest are uppercased, so that
                // input "bolt" matches a stored "BOLT".
                var uniqueExistedWords = new HashSet<string>(existedWords.Where(w => w != null && !string.IsNullOrEmpty(w.Word)).Select(w => w.Word.ToUpper())); 
                // An input word counts as new only if its uppercase form is absent from that set;
                // for example, input ["Nut","Bolt"] with "BOLT" stored gives ["Nut"].
                var uniqueWordsToAdd = wordsToAdd.Where(w => uniqueExistedWords.Contains(w.ToUpper()) == false).Select(w => w).ToList();
                var uniqueWordItemsToAdd = uniqueWordsToAdd.Select(w => new WordWithId(w, null)).ToList();
                // Existing words keep their stored spelling and id, so they are passed to
                // UpdateWordVariations with an id rather than null.
                var uniqueWordItemsToUpdate = existedWords.Select(w => new WordWithId(w.Word, w.Id)).ToList();

                // Add existed ids
                var ids = existedWords.Select(w => w.Id).Distinct().ToList();
                data.WordIds.AddRange(ids);

                Data.Stage = "Add new word list...";
                // New items carry a null id, which is what UpdateWordVariations receives as the
                // word id for each of them.
                AddOrUpdateWords(vocabularyService, uniqueWordItemsToAdd, data.Options);

                // Add appended ids
                Data.Stage = "Getting information about just added words...";
                InitProgress(0.00);
                // The save does not return the new ids, so they are read back by querying the same
                // words again.
                ids = vocabularyService.GetExistedWords(projectId, uniqueWordsToAdd).Select(w => w.Id).Distinct().ToList();
                data.WordIds.AddRange(ids);

                Data.Stage = "Updating existed words...";
                AddOrUpdateWords(vocabularyService, uniqueWordItemsToUpdate, data.Options);
            }

            // The ids travel back through data.WordIds, not through the returned result.
            return Engine.Tasks.TaskWorkResult.Empty;
        }

        private Engine.Tasks.TaskWorkResult AddAndUpdateAllWords(AddNewWordListTaskData data)
        {
            int allItems, progressChecker;

            List<string> wordsToAdd = data.WordsToAdd;
            List<Guid> wordIds;
            Guid projectId = Session.Current.CurrentProject.Id;
            data.WordIds?.Clear();

            using (var vocabularyService = ServiceFactory.CreateVocabularyService(true))
            {
                // Step 1: Checking if some of the words are already exists in DB
                Data.Stage = "Checking if some of the words from the list are already exists in DB...";
                InitProgress(0.00);

                var existedWords = vocabularyService.GetExistedWords(projectId, wordsToAdd);
                // Except compares exact strings, unlike the uppercase match in Execute, so "bolt"
                // is treated as new when "BOLT" is stored. Except also drops repeated input words.
                var uniqueWordsToAdd = wordsToAdd.Except(existedWords.Select(w => w.Word)).ToList();

                // Create all new words
                Data.Stage = "Add new word list...";
                allItems = data.WordsToAdd.Count;
                progressChecker = 0;
                InitProgress(allItems);

                foreach (var word in uniqueWordsToAdd)
                {
                    // Each new word is saved with itself as its only variation; the generation
                    // options in data are not used by this method.
                    vocabularyService.UpdateWordVariations(null, null, null, word, null, null, new List<string> { word });

                    progressChecker++;
                    DoProgressStep();
                    if (CancelationPending)
                    {
                        // Cancelling here returns before any ids are read back, so data.WordIds is
                        // left empty.
                        return Engine.Tasks.TaskWorkResult.Empty;
                    }
                }
                DoProgressStepAllData();

                // Add appended ids
                Data.Stage = "Getting information about just added words...";
                InitProgress(0.00);

                var ids = vocabularyService.GetExistedWords(projectId, uniqueWordsToAdd).Select(w => w.Id).Distinct().ToList();
                data.WordIds?.AddRange(ids);

                // Set variations
                Data.Stage = "Updating existed words...";
                allItems = existedWords.Count;
                progressChecker = 0;
                InitProgress(allItems);

                foreach (VocabularyWordItem existingWord in existedWords)
                {
                    vocabularyService.UpdateWordVariations(null, null, existingWord.Id, existingWord.Word, null, null, new List<string> { existingWord.Word });

                    progressChecker++;
                    DoProgressStep();
                    if (CancelationPending)
                    {
                        return Engine.Tasks.TaskWorkResult.Empty;
                    }
                }
                DoProgressStepAllData();


                // Ids of existing words are appended after the new ones, the reverse of the order
                // Execute uses.
                wordIds = existedWords.Select(w => w.Id).Distinct().ToList();
                data.WordIds?.AddRange(wordIds); // добавляем id сущеструющих слов
            }

            return Engine.Tasks.TaskWorkResult.Empty;
        }

        private Engine.Tasks.TaskWorkResult AddOrUpdateWords(IVocabularyService vocabularyService, IList<WordWithId> wordItems, WordVariationGenerationOptions variationGenerationOptions)
        {
            InitProgress(wordItems.Count);

            foreach (var wordItem in wordItems)
            {
                // Checked before each word, so a word whose save has already begun is finished
                // before the loop stops.
                if (CancelationPending)
                {
                    return Engine.Tasks.TaskWorkResult.Empty;
                }

                var variations = GenerateWordVariations(vocabularyService, wordItem.Word, wordItem.Id, variationGenerationOptions);
                vocabularyService.UpdateWordVariations(null, null, wordItem.Id, wordItem.Word, null, null, variations);

                DoProgressStep();
            }
            DoProgressStepAllData();

            return Engine.Tasks.TaskWorkResult.Empty;
        }

        private List<string> GenerateWordVariations(IVocabularyService vocabularyService, string word, Guid? wordId, WordVariationGenerationOptions variationGenerationOptions)
        {
            var wordList = new List<string>();
            // The uppercase set decides uniqueness, while wordList keeps the first spelling seen,
            // with the word itself always in first place.
            var uniqueUpperWords = new HashSet<string>();

            wordList.Add(word);
            uniqueUpperWords.Add(word.ToUpper());

            // Generate Ngram variations
            if (variationGenerationOptions.GenerateDotNetVariations)
            {
                // Stored variations are fetched only for words that already have an id; a new word
                // starts from generated variations alone.
                if (wordId != null)
                {
                    var wordVariations = vocabularyService.GetWordVariations(wordId.Value);
                    SafeAddUniqueWords(wordList, uniqueUpperWords, wordVariations);
                }

                var newNgramVariations = word.GenerateVariations(variationGenerationOptions.VariationGenerationOptions).ToList();
                SafeAddUniqueWords(wordList, uniqueUpperWords, newNgramVariations);
            }

            // Generate Fuzzy variations
            if (variationGenerationOptions.GenerateSqlServerVariations)
            {
                // Similar words come from the vocabulary service and are merged under the same
                // case-insensitive rule; for example, "BOLT" is skipped when "Bolt" is already
                // listed.
                var fuzzySimilarWords = vocabularyService.GetSimilarWords(word);
                SafeAddUniqueWords(wordList, uniqueUpperWords, fuzzySimilarWords);
            }

            return wordList.Distinct().ToList();
        }

        private void SafeAddUniqueWords(List<string> wordList, HashSet<string> uniqueUpperWords, List<string> newWords)
        {
            // A null list adds nothing; each word is added only if its uppercase form has not been
            // seen before.
            if (newWords != null)
            {
                foreach (var newWord in newWords)
                {
                    var upNewWord = newWord.ToUpper();

                    if (!uniqueUpperWords.Contains(upNewWord))
                    {
                        wordList.Add(newWord);
                        uniqueUpperWords.Add(upNewWord);
                    }
                }
            }
        }

        /// <summary>
        /// Pairs a word with its stored id; a null Id marks a word that does not exist yet in the
        /// vocabulary.
        /// </summary>
        private sealed class WordWithId
        {
            public readonly string Word;
            public readonly Guid? Id;

            public WordWithId(string word, Guid? id)
            {
                Word = word;
                Id = id;
            }
        }
    }
}
