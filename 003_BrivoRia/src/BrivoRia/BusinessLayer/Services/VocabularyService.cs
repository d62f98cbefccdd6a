/*
 * Manages a project's vocabulary: words, their variations, the word parts split out of variation
 * text, exclude words and formats, each scoped to Session.Current.CurrentProject. Reads mostly go
 * through the LINQ to SQL DMDataContext. Bulk writes build DataTable batches and send them as
 * table-valued parameters to stored procedures on the context's connection. When
 * EasyCategorization is on, adding words or variations is followed by splitting each variation on
 * the configured separators and storing the parts in batches through UpdateVocabularyWordParts.
 * SplitVocabularyWords rebuilds every part of the project page by page across parallel workers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Transactions;
using System.Web;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Properties;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Exeptions;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Utils;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Core.Utils.Attributes.Sorting;
using BrivoRia.Storage.Entities;
using BrivoRia.Storage.Extensions;
using BrivoRia.Storage.MsSqlStorage;
using Format = BrivoRia.Core.Entities.Data.Format;
using Project = BrivoRia.Storage.MsSqlStorage.Project;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed class VocabularyService : BaseService, IVocabularyService
    {
        /// <summary>
        /// Upper length for a core word and for each variation in AddVocabularyWord; longer text
        /// aborts the whole import with a StringTooLongException.
        /// </summary>
        private const int TextMaxLength = 250;
        /// <summary>
        /// Upper length for a single split part in SplitWord; longer parts are silently dropped
        /// rather than stored.
        /// </summary>
        private const int WordMaxLength = 256;
        /// <summary>
        /// Key handed to FillWordStatistics by GetAllWords before the page of words is read.
        /// </summary>
        private const string WordStatisticsKey = "<word statistics key>";
        /// <summary>
        /// Stored procedure run by SplitWordVariations on the batch of freshly imported variation
        /// texts.
        /// </summary>
        private const string SplitVariationsProcedure = "<split variations procedure>";
        /// <summary>
        /// Stored procedure run by UpdateWordVariations with the variation batch and the word's
        /// metadata.
        /// </summary>
        private const string UpdateWordVariationsProcedure = "<update word variations procedure>";

        #region .ctor

        /// <summary>
        /// Standard constructor; the makeDispose flag is passed unchanged to BaseService.
        /// </summary>
        public VocabularyService(bool makeDispose = true)
            : base(makeDispose)
        {
        }

        /// <summary>
        /// Builds the service on an existing data context, so its queries and submits share that
        /// context with the caller.
        /// </summary>
        internal VocabularyService(DMDataContext db)
            : base(db)
        {
        }

        #endregion

        /// <summary>
        /// Looks up a stored vocabulary word first; if none has this id, falls back to a special
        /// rule whose InputId matches and wraps it in a VocabularyWord that is built in memory only
        /// and never saved.
        /// </summary>
        public VocabularyWord GetById(Guid id)
        {
            VocabularyWord result;
            result = DataContext.VocabularyWords.Where(p => p.Id == id).FirstOrDefault();
            if (result == null)
            {
                // The fallback only runs for ids missing from VocabularyWords, so a real word
                // always wins over a rule with the same id.
                var rule = DataContext.vwSpecialRules.Where(r => r.InputId == id).FirstOrDefault();
                if (rule != null)
                {
                    // The synthesized word takes the rules category constant and credits the
                    // current session user as creator, because the rule view supplies only the
                    // word text and project.
                    result = new VocabularyWord()
                    {
                        Id = id,
                        Word = rule.Word,
                        Category = Constants.RULES_CATEGORY_NAME,
                        ProjectId = rule.ProjectId,
                        CreatedBy = Session.Current.User.Id,

                    };
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts the word and, with EasyCategorization on, rebuilds its word parts, all inside
        /// one TransactionScope so the insert and the part rebuild commit or roll back together;
        /// returns the id stored on the entity after submit.
        /// </summary>
        public Guid Add(VocabularyWord word)
        {
            var brWordsSeparator = AnalyseSettings.Current.WordsSeparators.ToCharArray();
            var easyCategorization = AnalyseSettings.Current.EasyCategorization;

            using (var ts = new TransactionScope())
            {
                DataContext.VocabularyWords.InsertOnSubmit(word);
                // Submitted before the join below, because the variation query reads from the
                // database and needs the new word row to exist.
                DataContext.SubmitChanges();

                if (easyCategorization)
                {
                    // Collects the new word's variations in the current project as the input for
                    // splitting; if the word has no variations yet, the list is empty and no parts
                    // are written.
                    var toVariationItems =
                       DataContext.VocabularyWords.Join(DataContext.VocabularyWordVariations, p => p.Id, r => r.VocabularyWordId,
                          (vw, vwv) => new { vw, vwv }).Where(r => r.vw.ProjectId == Session.Current.CurrentProject.Id && r.vw.Id == word.Id)
                          .Select(reag => new VocabularyWordVariationItem()
                          {
                              Text = reag.vwv.Text,
                              VocabularyWordId = reag.vw.Id,
                              VocabularyWordVariationId = reag.vwv.Id
                          })
                          .ToList();

                    // Old parts of this word are deleted first so the re-split does not leave
                    // duplicates next to the new rows.
                    DataContext.VocabularyWordParts.DeleteBatch(DataContext.VocabularyWordParts.Where(d => d.VocabularyWordId == word.Id));
                    DataContext.SubmitChanges();

                    // Uses a fresh CalculateAsync that is never canceled, the shared DataContext
                    // so the work stays in the same transaction, no progress callback, and a flush
                    // every 100 variations.
                    UpdateVocabularyWordParts(new CalculateAsync(), DataContext, null, toVariationItems, brWordsSeparator, 100);
                }

                ts.Complete();
            }
            return word.Id;
        }

        /// <summary>
        /// Returns one page of the project's words along with the total count before paging;
        /// includeAll ignores the category filter, otherwise a word matches when its category
        /// equals the argument or, with includeUncategorized, when its category is null or empty.
        /// </summary>
        public BusinessList<VocabularyWordListItem> GetAllWords(ListAttributes attributes, string category, bool includeUncategorized, bool includeAll)
        {
            var result = new BusinessList<VocabularyWordListItem>();
            var uproject = DataContext.vwVocabularyWord_ProductItems
                                     .Where(p => p.ProjectId == Session.Current.CurrentProject.Id &&
                                                   (includeAll || p.Category == category ||
                                                    (includeUncategorized && (p.Category == null || p.Category.Length == 0))))
                                     .AsQueryable();

            // Without a sort, paging would have no stable order, so the word column becomes the
            // default; this changes the caller's attributes object as well.
            if (attributes.SortExpression.Fields.Count == 0)
            {
                attributes.SortExpression.Fields.Add(new SortField(Constants.COLUMN_VOCABULARY_WORD_WORD));
            }

            // The count uses filtering and sorting but no paging, so TotalCount reflects every
            // matching word, e.g. 350 matches with a page size of 50 still gives 350.
            IQueryable<vwVocabularyWord_ProductItem> queue = uproject.ApplyAttributesWithoutPaging(attributes);
            result.TotalCount = queue.Count();

            // Runs the statistics procedure between the count and the page fetch; a failure there
            // throws before any rows are read.
            FillWordStatistics(WordStatisticsKey);

            // The query is rebuilt from the unpaged source with all attributes, paging included,
            // rather than from the counted query.
            queue = uproject.ApplyAllAttributes(attributes);
            result.List = queue.Select(p => BasicConverter<VocabularyWordListItem>.Convert(p)).ToList();

            foreach (var vocabularyWordListItem in result.List)
            {
                // Definitions come back HTML-encoded from storage and are decoded here for the
                // caller, e.g. "&amp;" becomes "&".
                vocabularyWordListItem.Definitions = HttpUtility.HtmlDecode(vocabularyWordListItem.Definitions);
            }
            return result;
        }

        /// <summary>
        /// Returns the bare exclude-word strings of the current project, with no ordering applied.
        /// </summary>
        public List<string> GetAllExcludeWords()
        {
            var vExcludes = DataContext.VocabularyExcludes
                                       .Where(p => p.ProjectId == Session.Current.CurrentProject.Id)
                                       .AsQueryable();
            return vExcludes.Select(p => p.Word).ToList();
        }

        /// <summary>
        /// Reads through a separate short-lived context that is disposed before returning, so the
        /// returned entity is detached from DataContext.
        /// </summary>
        public VocabularyWord GetWord(string wordText)
        {
            VocabularyWord result;

            using (var db = new DMDataContext(Session.Current.Connection.ConnectionString))
            {
                var vwQuery = db.VocabularyWords.Where(p => p.ProjectId == Session.Current.CurrentProject.Id);
                // SingleOrDefault returns null when the project has no such word and throws if
                // more than one row matches the text.
                result = vwQuery.SingleOrDefault(p => p.Word == wordText);
            }
            return result;
        }

        /// <summary>
        /// Writes the project's vocabulary to a text file, one line per word: category, word, then
        /// its non-blank variations, all joined by the dictionary separator; returns true once the
        /// file is written and lets any error propagate.
        /// </summary>
        public bool ExportVocabulary(string vocabularyFile, string categoryFilter = "<All>")
        {
            // GroupJoin plus SelectMany with DefaultIfEmpty is a left join, so a word without
            // variations still yields one row whose Text is null.
            var vocabularyWords =
                   DataContext.VocabularyWords.GroupJoin(DataContext.VocabularyWordVariations, p => p.Id,
                                                         r => r.VocabularyWordId,
                                                         (vw, vwv) => new { vw, leftVariations = vwv })
                              .Where(rp => rp.vw.ProjectId == Session.Current.CurrentProject.Id)
                              .SelectMany(rp => rp.leftVariations.DefaultIfEmpty(),
                                          (k, reg) => new { k.vw.Word, k.vw.Category, Text = reg.Text });
            // Rows are filtered by category only when the filter differs from the all-categories
            // constant.
            if (categoryFilter != Constants.ALL_WORD_CATEGORIES)
            {
                vocabularyWords = vocabularyWords.Where(vw => vw.Category == categoryFilter);
            }

            var builder = new StringBuilder();

            // Grouping is by word text alone, so all variation rows of a word end up on one line.
            var groupedVocabularyWords =
               vocabularyWords.Select(vw => new { vw.Word, vw.Category, vw.Text })
                              .GroupBy(vw => vw.Word);

            foreach (var vwGroup in groupedVocabularyWords)
            {
                // The category is taken from the group's first row; for example word "apple" in
                // category "Fruit" with variations "apples" and "aple" produces "Fruit", "apple",
                // "apples", "aple" joined by the separator.
                var lineItems = new List<string>
                                   {
                                      vwGroup.First().Category,
                                      vwGroup.Key
                                   };
                // Drops the null Text of words without variations, as well as blank variations, so
                // those words export as category and word only.
                lineItems.AddRange(
                   vwGroup.Where(up => !string.IsNullOrWhiteSpace(up.Text)).Select(vw => vw.Text));

                builder.Append(string.Join(Constants.WORD_VARIATIONS_DICTIONARY_SEPARATOR, lineItems));
                builder.AppendLine();
            }

            // The target folder is created when missing so File.CreateText can open the file.
            var directory = Path.GetDirectoryName(vocabularyFile);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // File.CreateText overwrites an existing file instead of appending to it.
            using (var sw = File.CreateText(vocabularyFile))
            {
                sw.Write(builder.ToString());
            }
            return true;
        }

        /// <summary>
        /// Returns the variation texts of one word sorted alphabetically; the query has no project
        /// filter, so the id alone selects the word.
        /// </summary>
        public List<string> GetWordVariations(Guid wordId)
        {
            var words = DataContext.VocabularyWords;
            var variations = DataContext.VocabularyWordVariations;
            var result = variations.Join(words, p => p.VocabularyWordId,
                                         r => r.Id,
                                         (wv, w) => new { words = w, wordVariation = wv })
                                   .Where(npr => npr.words.Id == wordId)
                                   .OrderBy(p => p.wordVariation.Text)
                                   .Select(r => r.wordVariation.Text)
                                   .ToList();
            return result;
        }

        /// <summary>
        /// Returns the variation entities of every word in the current project, ordered by text and
        /// deduplicated with Distinct.
        /// </summary>
        public List<VocabularyWordVariation> GetAllWordVariations()
        {
            var words = DataContext.VocabularyWords;
            var variations = DataContext.VocabularyWordVariations;
            var result = variations.Join(words, p => p.VocabularyWordId,
                                         r => r.Id,
                                         (wv, w) => new { words = w, wordVariation = wv })
                                   .Where(npr => npr.words.ProjectId == Session.Current.CurrentProject.Id)
                                   .OrderBy(p => p.wordVariation.Text)
                                   .Select(r => r.wordVariation)
                                   .Distinct()
                                   .ToList();
            return result;
        }

        /// <summary>
        /// Maps each word to its variation texts using the sp_GetAllVocabularyWords procedure; the
        /// category parameter is added only when a category id is given, otherwise the procedure
        /// receives just the project id.
        /// </summary>
        public Dictionary<string, List<string>> GetAllWordsWithVariations(Guid? categoryId)
        {
            var vocabularyWords = new Dictionary<string, List<string>>();

            using (var cmd = new SqlCommand("sp_GetAllVocabularyWords"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // Runs on the DataContext's own connection, which is opened here when needed and
                // left open for the context to manage.
                cmd.Connection = (SqlConnection)DataContext.Connection;
                if (categoryId.HasValue)
                {
                    cmd.Parameters.AddWithValue("WordCategoryId", categoryId).SqlDbType = SqlDbType.UniqueIdentifier;
                }
                cmd.Parameters.AddWithValue("CurrentProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;

                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Rows without a word are skipped; the rest are grouped by word text,
                        // creating the list on first sight, so a word seen in three rows ends with
                        // three variations.
                        if (dr[Constants.COLUMN_VOCABULARY_WORD_WORD] != DBNull.Value)
                        {
                            var vWord = (string)dr[Constants.COLUMN_VOCABULARY_WORD_WORD];
                            List<string> variations;

                            if (!vocabularyWords.TryGetValue(vWord, out variations))
                            {
                                variations = new List<string>();
                                vocabularyWords.Add(vWord, variations);
                            }

                            variations.Add((string)dr["Text"]);
                        }
                    }
                }
            }
            return vocabularyWords;
        }

        /// <summary>
        /// Projects the storage format rows of the current project into the Core Format type so
        /// callers get no tracked entities.
        /// </summary>
        public List<Format> GetAllFormats()
        {
            var formats =
                DataContext.Formats.Where(p => p.ProjectId == Session.Current.CurrentProject.Id)
                                   .Select(p => new Format
                                                   {
                                                       Id = p.Id,
                                                       Name = p.Name,
                                                       ProjectId = p.ProjectId,
                                                       Description = p.Description,
                                                       IsDefault = p.IsDefault
                                                   })
                                   .ToList();
            return formats;
        }

        /// <summary>
        /// Returns null for a null or empty name without querying; otherwise looks up the format by
        /// name in the current project.
        /// </summary>
        public Format GetFormatByName(string formatName)
        {
            Format result = null;
            if (!String.IsNullOrEmpty(formatName))
            {
                // SingleOrDefault throws if the project holds two formats with the same name.
                var fo =
                    DataContext.Formats.Where(p => p.Name == formatName &&
                                                   p.ProjectId == Session.Current.CurrentProject.Id)
                                       .SingleOrDefault();
                if (fo != null)
                {
                    result = new Format
                                {
                                    Id = fo.Id,
                                    Name = fo.Name,
                                    ProjectId = fo.ProjectId,
                                    Description = fo.Description,
                                    IsDefault = fo.IsDefault
                                };
                }
            }
            return result;
        }

        /// <summary>
        /// Same projection as GetFormatByName, keyed by id and restricted to the current project,
        /// so an id from another project returns null.
        /// </summary>
        public Format GetFormatById(Guid formatId)
        {
            var fo = DataContext.Formats.Where(p => p.Id == formatId &&
                                                    p.ProjectId == Session.Current.CurrentProject.Id)
                                        .SingleOrDefault();
            return fo != null
                      ? new Format
                           {
                               Id = fo.Id,
                               Name = fo.Name,
                               ProjectId = fo.ProjectId,
                               Description = fo.Description,
                               IsDefault = fo.IsDefault
                           }
                      : null;
        }

        /// <summary>
        /// Takes the default format exposed by the data context, with no project filter applied
        /// here, and returns null when there is none.
        /// </summary>
        public Format GetDefaultFormat()
        {
            var fo = DataContext.DefaultFormat;
            return fo != null
                      ? new Format
                           {
                               Id = fo.Id,
                               Name = fo.Name,
                               ProjectId = fo.ProjectId,
                               Description = fo.Description,
                               IsDefault = fo.IsDefault
                           }
                      : null;
        }

        /// <summary>
        /// The data context function reports a match in the current project as 1; any other value
        /// is treated as absent.
        /// </summary>
        public bool IsWordExists(string word)
        {
            return DataContext.IsWordExists(word, Session.Current.CurrentProject.Id)==1;
        }

        /// <summary>
        /// Sends the words as a table-valued batch to sp_GetVocabularyWords and returns the
        /// matching vocabulary rows of the current project; the word category argument is not
        /// passed to the procedure.
        /// </summary>
        public List<VocabularyWordItem> GetExistedWords(Guid worKategoryId, List<string> words)
        {
            var result = new List<VocabularyWordItem>();
            using (var cmd = new SqlCommand())
            {
                cmd.CommandText = "sp_GetVocabularyWords";
                cmd.Connection = (SqlConnection)DataContext.Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                
                // The batch uses the same three-column layout as the import procedures; each row
                // carries the word as CoreWord, an empty ReplacementWord and Size 1.
                var dt = new DataTable();
                dt.Columns.Add(new DataColumn("CoreWord", typeof(string)));
                dt.Columns.Add(new DataColumn("ReplacementWord", typeof(string)));
                dt.Columns.Add(new DataColumn("Size", typeof(int)));

                foreach (var word in words)
                {
                    var dr = dt.NewRow();
                    dr["CoreWord"] = word;
                    dr["ReplacementWord"] = String.Empty;
                    dr["Size"] = 1;
                    dt.Rows.Add(dr);
                }

                cmd.Parameters.AddWithValue("CurrentProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                cmd.Parameters.AddWithValue("Keywords", dt).SqlDbType = SqlDbType.Structured;

                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                // Allows up to 300 seconds because the lookup runs over the whole batch at once.
                cmd.CommandTimeout = 300;

                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Id is read without a null check, while Word, Replacement and Category
                        // map DBNull to null.
                        var item = new VocabularyWordItem
                                      {
                                         Id = (Guid) dr["Id"],
                                         Word = dr["Word"] != DBNull.Value ? (string) dr["Word"] : null,
                                         Replacement = dr["Replacement"] != DBNull.Value ? (string) dr["Replacement"] : null,
                                         Category = dr["Category"] != DBNull.Value ? (string) dr["Category"] : null
                                      };
                        result.Add(item);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Imports replacement words with their generated variations into the vocabulary for one
        /// definition and optional rule, in one transaction; with EasyCategorization on, it also
        /// splits the imported variation texts into word parts before committing.
        /// </summary>
        public void AddVocabularyWord(Guid definitionId, Guid? ruleId, List<string> replacementWords, List<string> additionalWords, bool generateVariationsByCoreWords = true)
        {
            // The lock makes import calls on this service run one at a time.
            lock (lock_object)
            {
                // Collects every variation text sent to the database so SplitWordVariations can
                // split exactly those texts afterwards.
                var processedWords = new List<string>();

                #region Word Import
                var easyVocabularyCaterization = AnalyseSettings.Current.EasyCategorization;
                var wordsSeparator = AnalyseSettings.Current.WordsSeparators.ToCharArray();

                using (var ts = new TransactionScope())
                {
                    using (var cmd = new SqlCommand())
                    {
                        cmd.CommandText = "sp_ImportDictionary";
                        cmd.Connection = (SqlConnection)DataContext.Connection;
                        cmd.CommandType = CommandType.StoredProcedure;

                        var dt = new DataTable();
                        dt.Columns.Add(new DataColumn("CoreWord", typeof(string)));
                        dt.Columns.Add(new DataColumn("ReplacementWord", typeof(string)));
                        dt.Columns.Add(new DataColumn("Size", typeof(int)));

                        bool importPropertyValuesIntoVocabulary = ImportSettings.Current.ImportPropertyValuesIntoVocabulary;
                        bool generateAbbreviations = ImportSettings.Current.GenerateAbbreviations;
                        bool generatePlurals = ImportSettings.Current.GeneratePlurals;
                        bool removeVowels = ImportSettings.Current.RemoveVowels;
                        // Holds the core words already emitted, so a replacement word that repeats
                        // after trimming is imported only once.
                        var groups = new HashSet<string>();

                        // Longest words are processed first, e.g. "red apple" is handled before
                        // "apple".
                        foreach (var item in replacementWords.OrderByDescending(oc => oc.Length))
                        {
                            var coreWord = item.Trim();
                            if (!groups.Contains(coreWord))
                            {
                                var variations = new List<string>();

                                GenerationOptions generations = GenerationOptions.None;
                                // Variation generation applies only when both the caller and the
                                // import settings allow it; otherwise the list holds just the
                                // original item plus any additional words.
                                if (generateVariationsByCoreWords && importPropertyValuesIntoVocabulary)
                                {
                                    // Despite its name, isOnlyLetters is true whenever the core
                                    // word contains no space, e.g. "apple" qualifies and "red
                                    // apple" does not; digits and punctuation do not affect it.
                                    bool isOnlyLetters = coreWord.All(c => c != ' ');

                                    if (generateAbbreviations)
                                    {
                                        generations |= GenerationOptions.Abridgment;
                                        if (isOnlyLetters)
                                        {
                                            // SingleAbridgment is added only for single-token
                                            // words; plain Abridgment applies to multi-word core
                                            // words as well.
                                            generations |= GenerationOptions.SingleAbridgment;
                                        }
                                    }

                                    if (generatePlurals)
                                    {
                                        generations |= GenerationOptions.Plurals;
                                    }

                                    if (removeVowels && isOnlyLetters)
                                    {
                                        generations |= GenerationOptions.RemoveVowels;
                                    }

                                    // Similar words from the database procedure are fetched per
                                    // core word, only for single-token words, which adds one round
                                    // trip per word.
                                    if (ImportSettings.Current.GenerateVariationsByMsSql && isOnlyLetters)
                                    {
                                        variations.AddRange(this.GetSimilarWords(coreWord));
                                    }
                                }
                                
                                variations.AddRange(coreWord.GenerateVariations(generations).ToList());
                                // The original, untrimmed item is added as a variation too, next
                                // to the generated forms.
                                variations.Add(item);

                                // Line breaks are removed only after generation, so variations
                                // were generated from the trimmed text that may still contain line
                                // breaks.
                                coreWord = coreWord.RemoveLineBreaks();
                                if (additionalWords != null)
                                {
                                    // The same additional words are attached to every core word in
                                    // this import.
                                    variations.AddRange(additionalWords);
                                }

                                foreach (var variation in variations)
                                {
                                    var txt = variation.Trim().RemoveLineBreaks();
                                    // One text over 250 characters aborts the whole import before
                                    // anything is sent; since the failing text is longer than 250,
                                    // taking its first 50 characters for the message is always
                                    // within range.
                                    if (txt.Length > TextMaxLength || coreWord.Length > TextMaxLength)
                                    {
                                        string failedWord;
                                        if (txt.Length > TextMaxLength)
                                        {
                                            failedWord = txt;
                                        }
                                        else
                                        {
                                            failedWord = coreWord;
                                        }
                                        // The definition service is used only to read the property
                                        // name for the error message.
                                        using (var ds = new DefinitionService())
                                        {
                                            var property = ds.GetPropertyById(definitionId);
                                            throw new StringTooLongException(string.Format(Resources.Messages.ErrorLongStringAlert, failedWord.Substring(0, 50), property.Name));
                                        }
                                    }

                                    if (!groups.Contains(coreWord))
                                    {
                                        groups.Add(coreWord);
                                    }

                                    processedWords.Add(txt);
                                    var dr = dt.NewRow();
                                    dr["CoreWord"] = coreWord;
                                    dr["ReplacementWord"] = txt;
                                    // Size is the count of single-space tokens, e.g. "red apple
                                    // pie" gives 3; repeated spaces count empty tokens too.
                                    dr["Size"] = txt.Split(' ').Length;
                                    dt.Rows.Add(dr);
                                }
                            }
                        }

                        cmd.Parameters.AddWithValue("Batch", dt).SqlDbType = SqlDbType.Structured;
                        cmd.Parameters.AddWithValue("DefinitionId", definitionId).SqlDbType = SqlDbType.UniqueIdentifier;
                        // RuleId may be null; AddWithValue with a null value leaves the parameter
                        // without a value.
                        cmd.Parameters.AddWithValue("RuleId", ruleId).SqlDbType = SqlDbType.UniqueIdentifier;
                        cmd.Parameters.AddWithValue("CurrentProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                        // The connection is opened here if needed, and SplitWordVariations reuses
                        // it without opening it again, so it relies on this step running first.
                        if (cmd.Connection.State != ConnectionState.Open)
                        {
                            cmd.Connection.Open();
                        }
                        cmd.CommandTimeout = 300;
                        cmd.ExecuteNonQuery();

                        if (easyVocabularyCaterization)
                        {
                            // Runs inside the same TransactionScope, so a failure while splitting
                            // also rolls back the import.
                            SplitWordVariations(processedWords, wordsSeparator);
                        }

                        // Complete is reached only after the import and the optional split
                        // succeed; any exception before it rolls both back.
                        ts.Complete();

                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Sends the imported variation texts to the split procedure and then rebuilds their word
        /// parts; it expects DataContext's connection to be open already, as AddVocabularyWord
        /// leaves it.
        /// </summary>
        private void SplitWordVariations(List<string> variations, char[] wordsSeparator)
        {
            using (var cmd = new SqlCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = (SqlConnection)DataContext.Connection;
                cmd.CommandText = SplitVariationsProcedure;

                var dt = new DataTable();
                dt.Columns.Add(new DataColumn("CoreWord", typeof(string)));
                dt.Columns.Add(new DataColumn("ReplacementWord", typeof(string)));
                dt.Columns.Add(new DataColumn("Size", typeof(int)));

                // Each variation text is sent as both CoreWord and ReplacementWord with Size 1.
                foreach (var variation in variations)
                {
                    var dr = dt.NewRow();
                    dr["CoreWord"] = variation;
                    dr["ReplacementWord"] = variation;
                    dr["Size"] = 1;
                    dt.Rows.Add(dr);
                }

                cmd.Parameters.AddWithValue("Batch", dt).SqlDbType = SqlDbType.Structured;
                cmd.Parameters.AddWithValue("CurrentProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                cmd.ExecuteNonQuery();

                // Re-reads the stored variations whose text is in the list so their database ids
                // are known; Contains becomes an IN clause over every imported text.
                var toVariationItems =
                    this.DataContext.VocabularyWordVariations.Join(DataContext.VocabularyWords,
                                                                   p => p.VocabularyWordId, r => r.Id,
                                                                   (wvv, wv) => new {wvv, wv}).Where(
                                                                       r =>
                                                                       r.wv.ProjectId == Session.Current.CurrentProject.Id &&
                                                                       variations.Contains(r.wvv.Text))
                                                        .Select(reg => new VocabularyWordVariationItem
                                                        {
                                                            Text = reg.wvv.Text,
                                                            VocabularyWordId = reg.wvv.VocabularyWordId,
                                                            VocabularyWordVariationId = reg.wvv.Id
                                                        })
                                                        .ToList();

                // Passes DataContext so the parts are written within the caller's transaction,
                // flushing every 100 variations with no progress callback.
                UpdateVocabularyWordParts(new CalculateAsync(), DataContext, null, toVariationItems, wordsSeparator, 100);
            }
        }

        /// <summary>
        /// Replaces the variations of a word through a stored procedure in one transaction; the
        /// core word is the replacement when one is given, otherwise the word itself.
        /// </summary>
        public void UpdateWordVariations(Guid? definitionId, Guid? ruleId, Guid? vocabularyWordId, string word, string replacementWord, string description, List<string> variations)
        {
            using (var ts = new TransactionScope())
            {
                using (var cmd = new SqlCommand())
                {
                    cmd.CommandText = UpdateWordVariationsProcedure;
                    cmd.Connection = (SqlConnection)DataContext.Connection;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var dt = new DataTable();
                    dt.Columns.Add(new DataColumn("CoreWord", typeof(string)));
                    dt.Columns.Add(new DataColumn("ReplacementWord", typeof(string)));
                    dt.Columns.Add(new DataColumn("Size", typeof(int)));

                    string coreWord = string.IsNullOrEmpty(replacementWord) ? word : replacementWord;
                    // An empty variation list is replaced by generated variations of the core
                    // word; the caller's list object itself is left unchanged.
                    if (variations.Count == 0)
                    {
                        variations = CreateVariations(string.IsNullOrEmpty(replacementWord) ? word : replacementWord);
                    }

                    foreach (var variation in variations)
                    {
                        var txt = variation.Trim();
                        // Size counts the parts found by SplitString with its default separators,
                        // unlike AddVocabularyWord, which counts single-space tokens.
                        var wordParts = txt.SplitString();
                        var dr = dt.NewRow();
                        dr["CoreWord"] = coreWord;
                        dr["ReplacementWord"] = txt;
                        dr["Size"] = wordParts.Count();
                        dt.Rows.Add(dr);
                    }

                    cmd.Parameters.AddWithValue("CurrentProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                    cmd.Parameters.AddWithValue("Batch", dt).SqlDbType = SqlDbType.Structured;
                    cmd.Parameters.AddWithValue("DefinitionId", definitionId).SqlDbType = SqlDbType.UniqueIdentifier;
                    cmd.Parameters.AddWithValue("RuleId", ruleId).SqlDbType = SqlDbType.UniqueIdentifier;
                    cmd.Parameters.AddWithValue("<vocabulary word id parameter>", vocabularyWordId).SqlDbType = SqlDbType.UniqueIdentifier;
                    cmd.Parameters.AddWithValue("Keyword", word).SqlDbType = SqlDbType.NVarChar;
                    // An empty replacement is sent as null rather than as an empty string.
                    cmd.Parameters.AddWithValue("<replacement parameter>", string.IsNullOrEmpty(replacementWord) ? null : replacementWord).SqlDbType = SqlDbType.NVarChar;
                    cmd.Parameters.AddWithValue("<description parameter>", description).SqlDbType = SqlDbType.NVarChar;
                    if (cmd.Connection.State != ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }
                    cmd.CommandTimeout = 300;
                    cmd.ExecuteNonQuery();
                    ts.Complete();
                }
            }
        }

        /// <summary>
        /// Returns the project's BuildVocabulary flag, or false when the current project row is not
        /// found.
        /// </summary>
        public bool GetBuildVocabulary()
        {
            return DataContext.Projects
                              .Where(p => p.Id == Session.Current.CurrentProject.Id)
                              .Select(p => p.BuildVocabulary)
                              .SingleOrDefault();
        }

        /// <summary>
        /// Rebuilds every word part of the current project: resets the parts, then reads variations
        /// in pages of 4000 ordered by word id, splits each page across worker threads and, unless
        /// canceled, sets BuildVocabulary and marks the calculation completed.
        /// </summary>
        public void SplitVocabularyWords(CalculateAsync calculation, DoProgressStep progressStep, int batchSize)
        {
            char[] separators = AnalyseSettings.Current.WordsSeparators.ToCharArray();
            // Uses its own context for the reset, the paging and the final flag update; the
            // workers below open their own contexts because a null db is passed to them.
            using (var db = new DMDataContext(Session.Current.Connection.ConnectionString))
            {
                db.ResetVocabularyWordParts(Session.Current.CurrentProject.Id);

                int pageCount = 0;
                do
                {
                    var toVariationItems =
                       db.VocabularyWordVariations.Join(db.VocabularyWords,
                                                       p => p.VocabularyWordId, r => r.Id,
                                                       (wvv, wv) => new { wvv, wv })
                                           .Where(r => r.wv.ProjectId == Session.Current.CurrentProject.Id)
                                           .OrderBy(r => r.wv.Id).Select(reag => new VocabularyWordVariationItem
                                           {
                                               VocabularyWordVariationId = reag.wvv.Id,
                                               Text = reag.wvv.Text,
                                               VocabularyWordId = reag.wv.Id
                                           }).Skip(pageCount * 4000)
                                           .Take(4000)
                                           .ToList();
                    // An empty page means every variation has been read, which ends the loop.
                    if (toVariationItems.Count == 0)
                    {
                        break;
                    }
                    
                    // Pages with more than 25 items are split across one slice per processor;
                    // smaller pages run on the current thread.
                    int divideOnThreadCount = toVariationItems.Count > 25 ? Environment.ProcessorCount : 1;
                    // Base slice size, e.g. 4000 items on 8 processors gives 500, and 30 items on
                    // 4 processors gives Math.Round(7.5) = 8.
                    int y = (int)Math.Round((double)toVariationItems.Count / divideOnThreadCount, 0);
                    int x = 0;
                    
                    var processedDataCollection = new List<VocabularyWordVariationItem>[divideOnThreadCount];
                    for (int i = 0; i < divideOnThreadCount; i++)
                    {
                        processedDataCollection[i] = new List<VocabularyWordVariationItem>();
                        if (toVariationItems.Count > x)
                        {
                            // Each slice takes y items, and the last slice, or one where fewer
                            // than y remain, takes the rest; 30 items on 4 processors yields
                            // slices of 8, 8, 8 and 6.
                            y = (toVariationItems.Count - x - y > 0) ? ((i == divideOnThreadCount-1) ? toVariationItems.Count - x : y) : toVariationItems.Count - x;
                            // Slices past the end of the page stay as empty lists, e.g. 26 items
                            // on 16 processors fill 13 slices of 2 and leave 3 empty.
                            processedDataCollection[i] = toVariationItems.GetRange(x, y);
                            x += y;
                        }
                    }

                    if (divideOnThreadCount == 1)
                    {
                        // The single-thread path processes the full page directly, so the slice
                        // array is not used here.
                        this.UpdateVocabularyWordParts(calculation, null, progressStep, toVariationItems, separators, batchSize);
                    }
                    else
                    {
                        // Every worker shares the same calculation and progress callback, so the
                        // callback may be invoked concurrently.
                        Parallel.For(0, divideOnThreadCount, 
                                     aux =>
                                     UpdateVocabularyWordParts(calculation, null, progressStep, processedDataCollection[aux],
                                                               separators, batchSize));
                    }
                    ++pageCount;
                } while (!calculation.IsCanceled && !calculation.IsCompleted);
                // BuildVocabulary is set only when the run was not canceled, so a canceled rebuild
                // leaves the flag as it was.
                if (!calculation.IsCanceled)
                {
                    db.Projects.UpdateBatch(c => c.Id == Session.Current.CurrentProject.Id,
                                            c => new Project { BuildVocabulary = true });
                    db.SubmitChanges();
                    calculation.SetAsCompleted(true);
                }
            }
        }

        /// <summary>
        /// Splits each variation into part rows and flushes them to sp_UpdateVocabularyWordParts
        /// after every totalCallbackRecordsCount variations, then flushes the rest; with a null db
        /// it opens its own context on the session connection string and disposes it at the end.
        /// </summary>
        private void UpdateVocabularyWordParts(CalculateAsync calculationAsync, DMDataContext db, DoProgressStep progressStep, List<VocabularyWordVariationItem> toVariationItems,
                                     char[] staticWS, int totalCallbackRecordsCount)
        {
            int recordCount = 0;
            DataTable dtVocabularyWordParts = CreateVocabularyWordPartsDataTable();
            bool closeDbConnection = false;
            if (db == null)
            {
                db = new DMDataContext(Session.Current.Connection.ConnectionString);
                closeDbConnection = true;
            }
            try
            {
                foreach (VocabularyWordVariationItem item in toVariationItems)
                {
                    // Cancellation returns at once, so rows collected since the last flush are not
                    // written.
                    if (calculationAsync.IsCanceled)
                    {
                        return;
                    }
                    this.SplitWord(item.Text, dtVocabularyWordParts, item.VocabularyWordId, item.VocabularyWordVariationId, staticWS);
                    recordCount++;
                    // The threshold counts variations, not rows; with 100, one flush may carry
                    // several hundred part rows when variations have several parts.
                    if (recordCount >= totalCallbackRecordsCount)
                    {
                        this.UpdateVocabularyWordParts(dtVocabularyWordParts, db.Connection as SqlConnection);

                        if (progressStep != null)
                        {
                            // Progress is reported as the number of variations just flushed, e.g.
                            // 100 per full batch.
                            progressStep.Invoke(recordCount);
                        }
                        // The table is cleared after each flush so no row is sent twice.
                        dtVocabularyWordParts.Rows.Clear();
                        recordCount = 0;
                    }
                }

                // Writes the final partial batch, e.g. 250 variations with a threshold of 100
                // flush 100, 100, then 50 here.
                if (recordCount > 0 && !calculationAsync.IsCanceled)
                {
                    this.UpdateVocabularyWordParts(dtVocabularyWordParts, db.Connection as SqlConnection);

                    if (progressStep != null)
                    {
                        progressStep.Invoke(recordCount);
                    }
                }
            }
            finally
            {
                if (closeDbConnection)
                {
                    db.Dispose();
                }
            }
        }

        /// <summary>
        /// Column names and types follow the VocabularyWordPartColection table type used by the
        /// flush procedure.
        /// </summary>
        private static DataTable CreateVocabularyWordPartsDataTable()
        {
            var result = new DataTable
                             {
                                 Columns =
                                    {
                                        new DataColumn("VocabularyWordVariationId", typeof (Guid)), 
                                        new DataColumn("VocabularyWordId", typeof (Guid)),
                                        new DataColumn("Text", typeof (string)), 
                                        new DataColumn("PartOrder", typeof (int))
                                    }
                             };
            return result;
        }

        /// <summary>
        /// Adds one row per split part of the word, tagged with its variation id, word id and
        /// position from SplitString.
        /// </summary>
        private void SplitWord(string word, DataTable dtVocabularyWordParts, Guid vocabularyWordId, Guid vocabularyWordVariationId, char[] wordsSeparator)
        {
            var wordParts = word.SplitString(wordsSeparator);
            foreach (var wo in wordParts)
            {
                // Parts over 256 characters are skipped, which leaves a gap in PartOrder for that
                // variation.
                if (wo.Word.Length <= WordMaxLength)
                {
                    var dr = dtVocabularyWordParts.NewRow();
                    dr["VocabularyWordVariationId"] = vocabularyWordVariationId;
                    dr["VocabularyWordId"] = vocabularyWordId;
                    dr["Text"] = wo.Word;
                    dr["PartOrder"] = wo.Order;
                    dtVocabularyWordParts.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Sends one batch of part rows as a structured parameter of the named table type together
        /// with the current project id.
        /// </summary>
        private void UpdateVocabularyWordParts(DataTable partsList, SqlConnection con)
        {
            using (var cmd = new SqlCommand())
            {
                cmd.Connection = con;
                cmd.CommandText = "sp_UpdateVocabularyWordParts";
                cmd.CommandType = CommandType.StoredProcedure;
                var partsParameter = cmd.Parameters.AddWithValue("VocabularyWordPartCollection", partsList);
                partsParameter.SqlDbType = SqlDbType.Structured;
                partsParameter.TypeName = "VocabularyWordPartColection";
                cmd.Parameters.AddWithValue("CurrentProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Regenerates the variations from the replacement word, or from the word when no
        /// replacement is given, and stores them through UpdateWordVariations without definition or
        /// rule ids.
        /// </summary>
        public void UpdateReplacement(Guid vocabularyWordId, string replacementWord, string word, string description)
        {
            List<string> coreWordsItems;

            // Create WordVariation from the Replacement word.
            if (!String.IsNullOrEmpty(replacementWord))
            {
                coreWordsItems = CreateVariations(replacementWord);
            }
            else
            {
                coreWordsItems = CreateVariations(word);
            }

            this.UpdateWordVariations(null,
                                      null,
                                      vocabularyWordId,
                                      word,
                                      replacementWord,
                                      description,
                                      coreWordsItems);
        }

        /// <summary>
        /// Adds the word to the project's exclude list only when it is not already there, so
        /// repeated calls make one entry.
        /// </summary>
        public void AddWordToExclude(string excludeWord)
        {
            using (var ts = new TransactionScope())
            {
                using (var db = new DMDataContext(Session.Current.Connection.ConnectionString))
                {
                    var vExclude = db.VocabularyExcludes.Where(p => p.Word == excludeWord &&
                                                                    p.ProjectId == Session.Current.CurrentProject.Id)
                                     .FirstOrDefault();
                    if (vExclude == null)
                    {
                        vExclude = new VocabularyExclude
                        {
                            Word = excludeWord,
                            Id = Guid.NewGuid(),
                            CreatedBy = Session.Current.User.Id,
                            ProjectId = Session.Current.CurrentProject.Id
                        };
                        db.VocabularyExcludes.InsertOnSubmit(vExclude);
                        db.SubmitChanges();
                    }
                }

                ts.Complete();
            }
        }

        /// <summary>
        /// Deletes the first matching exclude entry of the current project, and does nothing when
        /// none exists.
        /// </summary>
        public void RemoveExcludeWord(string excludeWord)
        {
            using (var ts = new TransactionScope())
            {
                using (var db = new DMDataContext(Session.Current.Connection.ConnectionString))
                {
                    var vExclude = db.VocabularyExcludes.Where(p => p.Word == excludeWord &&
                                                                    p.ProjectId ==
                                                                    Session.Current.CurrentProject.Id).FirstOrDefault();
                    if (vExclude != null)
                    {
                        db.VocabularyExcludes.DeleteOnSubmit(vExclude);
                        db.SubmitChanges();
                    }
                }

                ts.Complete();
            }
        }

        /// <summary>
        /// Deletes the word only if it belongs to the current project; a foreign or unknown id
        /// deletes nothing and raises no error.
        /// </summary>
        public void RemoveVWord(Guid wordId)
        {
            DataContext.VocabularyWords.DeleteAllOnSubmit(DataContext.VocabularyWords.Where(p => p.Id == wordId &&
                                                                                                 p.ProjectId ==
                                                                                                 Session.Current.CurrentProject.Id));
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Returns the current project's words that are inputs of rules of type 1 matching the
        /// property, with the projectId argument compared against the rule's DefinitionId.
        /// </summary>
        public List<VocabularyWordItem> GetVocabularyWords(Guid projectId, Guid propertyId)
        {
            var vocabularyItems = new List<VocabularyWordItem>();

            var result =
               DataContext.VocabularyWords.Join(DataContext.Rules, p => p.Id, r => r.InputId,
                                                (vw, rule) => new { vocabularyWord = vw, rule = rule })
                          .Where(npr => npr.rule.Type == 1 && npr.rule.DefinitionId == projectId &&
                                        npr.rule.PropertyId == propertyId &&
                                        npr.vocabularyWord.ProjectId == Session.Current.CurrentProject.Id &&
                                        npr.rule.ProjectId == Session.Current.CurrentProject.Id);
            // Distinct runs on word and disabled-flag pairs, so a word linked by two rules with
            // different flags appears twice; a null flag counts as enabled.
            foreach (var vwRegister in result.Select(wa => new { VocabularyWord = wa.vocabularyWord, IsDisabled = wa.rule.IsDisabled }).Distinct())
            {
                var vw = new VocabularyWordItem();
                vw.Assign(vwRegister.VocabularyWord);
                vw.Id = vwRegister.VocabularyWord.Id;
                vw.IsDisabled = vwRegister.IsDisabled ?? false;
                vocabularyItems.Add(vw);
            }
            return vocabularyItems;
        }

        /// <summary>
        /// Returns an empty list when the session has no current project instead of failing.
        /// </summary>
        public List<VocabularyCategory> GetCategories()
        {
            var result = Session.Current.CurrentProject != null
                            ? DataContext.GetVocabularyCategories(Session.Current.CurrentProject.Id).Select(BasicConverter<VocabularyCategory>.Convert).ToList()
                            : new List<VocabularyCategory>();
            return result;
        }

        /// <summary>
        /// Counts the word ids of the current project in the database rather than loading rows.
        /// </summary>
        public int GetVocabularyWordCount()
        {
            return DataContext.VocabularyWords
                              .Where(p => p.ProjectId == Session.Current.CurrentProject.Id)
                              .Select(p => p.Id).Count();
        }

        /// <summary>
        /// Returns the words that sp_GetSimilarWords finds for the keyword, using the DataContext
        /// connection and a 300 second timeout.
        /// </summary>
        public List<string> GetSimilarWords(string word)
        {
            var result = new List<string>();
            using (var cmd = new SqlCommand("sp_GetSimilarWords"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = (SqlConnection)DataContext.Connection;
                cmd.CommandTimeout = 300;
                cmd.Parameters.AddWithValue("Keyword", word).SqlDbType = SqlDbType.NVarChar;
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                try
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            result.Add((string)dr["word"]);
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // When SQL Server cannot build a plan for this query, the result falls back to
                    // just the word itself; any other SQL error is rethrown.
                    if (!string.IsNullOrEmpty(ex.Message) && ex.Message.Contains("The query processor ran out of internal resources and could not produce a query plan."))
				    {
					    result.Clear();
                	    result.Add(word);
				    }
				    else
				    {
					    throw;
				    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds variation generation flags from the import settings and always adds
        /// AddInitialStr; unlike AddVocabularyWord it applies RemoveVowels whatever the spaces and
        /// never adds SingleAbridgment or similar words.
        /// </summary>
        public List<string> CreateVariations(string word)
        {
            var generationOptions = GenerationOptions.None;
            if (ImportSettings.Current.GenerateAbbreviations)
            {
                generationOptions |= GenerationOptions.Abridgment;
            }

            if (ImportSettings.Current.GeneratePlurals)
            {
                generationOptions |= GenerationOptions.Plurals;
            }

            if (ImportSettings.Current.RemoveVowels)
            {
                generationOptions |= GenerationOptions.RemoveVowels;
            }

            generationOptions |= GenerationOptions.AddInitialStr;

            return word.GenerateVariations(generationOptions).ToList();
        }

        /// <summary>
        /// Runs sp_UpdateWordOperationStatistics with a 30 second timeout on the DataContext
        /// connection.
        /// </summary>
        private void FillWordStatistics(string statisticsKey)
        {
            using (var cmd = new SqlCommand("sp_UpdateWordOperationStatistics"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = (SqlConnection)DataContext.Connection;
                cmd.CommandTimeout = 30;
                // The statistics key is passed as NVarChar under the parameter name
                // CurrentProjectId.
                cmd.Parameters.AddWithValue("CurrentProjectId", statisticsKey).SqlDbType = SqlDbType.NVarChar;
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
            }
        }
    }
}
