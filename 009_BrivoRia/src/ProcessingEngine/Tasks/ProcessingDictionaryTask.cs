/*
 * Fills a project's custom dictionary from its data sets: each data set not yet flagged generated
 * is read page by page, its raw rows become dictionary entries with their text positions, and the
 * entries are written through the dictionary service. For a word dictionary the rows are split
 * into tokens and runs of neighbouring tokens; for an attribute dictionary each line is split into
 * name/value pairs keyed by name. Entries collect in one in-memory map per data set that keeps
 * growing across pages, so a word met on page one gains more borders on later pages. When
 * relations are saved, new words and changed relations are written after every page while the next
 * page loads in parallel; otherwise the words are written once after the last page. Cancellation
 * is checked between steps and leaves the current data set unflagged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Helpers;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using BrivoRia.BusinessLayer.Interfaces;
using log4net;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.BusinessLayer.RegularExpression.Generator;

namespace BrivoRia.ProcessingEngine.Tasks
{
    /// <summary>
    /// Uses the stage text, progress counter and cancellation flag inherited from BaseTask; Execute
    /// is the override that runs the whole fill.
    /// </summary>
    [EngineTask("Fill word dictionary")]
    public class ProcessingDictionaryTask : BaseTask<ProcessingDictionaryTaskData>
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const int StandardPacketSize = 300;
        /// <summary>
        /// Any exception from the fill cancels the task, is logged and is shown in an error dialog;
        /// choosing Abort there exits the whole application. Either way the task returns an empty
        /// result.
        /// </summary>
        protected override TaskWorkResult Execute(ProcessingDictionaryTaskData data)
        {
            try
            {
                CreateDictionary(data);
            }
            catch (Exception ex)
            {
                // Cancel comes before the dialog, so the task is already stopped while the modal
                // form waits for the user.
                Cancel();
                log.Error(ex);
                using (var f = new ErrorHandler.ErrorHandlerForm())
                {
                    f.SetException(ex);
                    if (f.ShowDialog() == DialogResult.Abort) Application.Exit();
                }
            }
            return TaskWorkResult.Empty;
        }

        private void CreateDictionary(ProcessingDictionaryTaskData data)
        {
            // Keyed by the exact token or attribute name with the default case-sensitive comparer,
            // so "Pipe" and "pipe" become separate entries; the same map is reused for every data
            // set and cleared after each.
            var resultDictionary = new Dictionary<string, BaseElementOfDictionary>();

            using (IDictionaryService dictionaryStorage = ServiceFactory.CreateDictionaryService(true))
            using (IDataSourceService dataSourceService = ServiceFactory.CreateDataSourceService())
            {
                #region Очистка словаря
                // With regeneration on, the stored data sets of the dictionary are cleared before
                // they are read back below.
                if (data.GenerateProjectCustomDictionary.RegenerateDictionary)
                {
                    this.Data.Stage = "Clear Dictionary..";
                    dictionaryStorage.ClearDictionaryDataSets(data.GenerateProjectCustomDictionary.Dictionary.ProjectDictionaryId);
                }
                #endregion

                data.GenerateProjectCustomDictionary.DataSets = dictionaryStorage.GetProjectDictionaryDataSets(data.GenerateProjectCustomDictionary.Dictionary.ProjectDictionaryId);
                var sumOfRow = dictionaryStorage.GetTotalDataSourceRow(data.GenerateProjectCustomDictionary.Dictionary.ProjectDictionaryId);
                #region Создание словаря
                this.Data.Stage = "Preparing..";
                // Progress is sized to the total row count of the dictionary's sources; each
                // processing method steps it once per raw row, whether or not the row has text.
                this.InitProgress(sumOfRow);

                // Only data sets not yet flagged generated are processed, so one left unflagged by
                // a cancelled run is processed again on the next run.
                foreach (var projDictDataSet in data.GenerateProjectCustomDictionary.DataSets.Where(d => !d.IsGenerated))
                {
                    this.Data.Stage = "Create dictionary..";
                    // The source is looked up by id in the full source list each time a data set
                    // starts.
                    vwAllSource dataSet = dataSourceService.GetAllSources().FirstOrDefault(s => s.Id == projDictDataSet.DataSetId);
                    // Pages are numbered from 1; the post-increment leaves page at 2, the number
                    // the next fetch in the loop uses.
                    int page = 1;
                    var rawDatas = dataSourceService.GetRawDataPageFromDataSet(page++, dataSet);
                    do
                    {
                        if (this.CancelationPending) break;
                        if (rawDatas.Count > 0)
                        {
                            // Dictionary types other than these two add nothing, but pages are
                            // still read and the data set is still flagged generated.
                            switch ((DictionaryType)data.GenerateProjectCustomDictionary.Dictionary.DictionaryType)
                            {
                                case DictionaryType.Vocabulary:
                                    ProcessingWordDictionary(rawDatas, data.ExceptionWord, data.DictSettings, resultDictionary);
                                    break;

                                case DictionaryType.Attributes:
                                    ProcessingAttributeDictionary(rawDatas, data.ExceptionWord, data.DictSettings, resultDictionary);
                                    break;
                            }
                            // A cancel raised during processing exits before this page is saved.
                            if (this.CancelationPending) break;
                            #region Сохранение словаря
                            this.Data.Stage = "Save dictionary..";
                            // The two branches overlap: one saves (when relations are kept) and
                            // drops the source rows held by each entry, the other loads the next
                            // page. Invoke returns only after both finish, so the while test reads
                            // the newly loaded page; an empty page ends the data set.
                            Parallel.Invoke(() =>
                            {
                                // With relations on, the words flagged New and the relations
                                // flagged Changed are written after every page instead of once per
                                // data set.
                                if (data.DictSettings.SaveRelation)
                                {
                                    SaveDictionaryWord(projDictDataSet, resultDictionary);
                                    SaveRelations(projDictDataSet, resultDictionary);
                                }
                                Parallel.ForEach(resultDictionary, (d) =>
                                {
                                    d.Value.SourceDataRowClear();
                                });
                            },
                            () =>
                            {
                                rawDatas.Clear();
                                rawDatas = dataSourceService.GetRawDataPageFromDataSet(page++, dataSet);
                            });
                            #endregion
                        }
                    } while (rawDatas.Count > 0);

                    // A cancel breaks out of the data-set loop before the flag is set, so this
                    // data set stays ungenerated; execution still reaches the reset of
                    // RegenerateDictionary after the loop.
                    if (this.CancelationPending) break;

                    // Without relations the map has gathered every page of the data set, so all
                    // its new words are saved in one call here.
                    if (!data.DictSettings.SaveRelation)
                    {
                        #region Сохранение словаря
                        this.Data.Stage = "Save dictionary..";
                        SaveDictionaryWord(projDictDataSet, resultDictionary);
                        resultDictionary.Clear(); 
                        #endregion
                    }

                    // Flagged and stored only once every page was read without cancellation.
                    projDictDataSet.IsGenerated = true;
                    dictionaryStorage.UpdateProjectDictionaryDataSet(projDictDataSet);
                    resultDictionary.Clear();
                }
                #endregion
                data.GenerateProjectCustomDictionary.RegenerateDictionary = false;
            }
        }


        /// <summary>
        /// Registers every accepted token plus the phrases that start with it. Newlines become
        /// spaces before the split on WordSeparators, and empty tokens are dropped. Example with
        /// MaxUsedTogetherWord = 3 and "steel pipe fitting", every token passing the limits: at
        /// "steel" the map gains "steel", "steel pipe" and "steel pipe fitting"; at "pipe" it gains
        /// "pipe" and "pipe fitting".
        /// </summary>
        private void ProcessingWordDictionary(List<Core.Entities.Data.RawData> DictRawData, ConcurrentBag<string> ExceptionWord, DictionarySettings DictSettings,
                                            Dictionary<string, BaseElementOfDictionary> resultList)
        {
            var splitter = DictSettings.WordSeparators;
            foreach (var rawItem in DictRawData)
            {
                if (!string.IsNullOrWhiteSpace(rawItem.Data))
                {
                    var splitValue = rawItem.Data.Replace("\n", " ").Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    // prevIndex is where the next IndexOf search in this row starts, so repeated
                    // words map to successive occurrences.
                    int prevIndex = 0;
                    for (int i = 0; i < splitValue.Length; i++)
                    {
                        int index;
                        var value = splitValue[i];
                        //если слово не в записи исключений и оно попадает в условия.
                        if (!ExceptionWord.Contains(value.ToLower()) && DictSettings.MaxLetter >= value.Length && DictSettings.MinLetter <= value.Length)
                        {
                            //Проверка на наличие цифр в слове
                            if (DictSettings.IsWithNumeric || !DictSettings.IsWithNumeric && !value.Any(c => Char.IsDigit(c)))
                            {
                                ProcessOneWord(value, rawItem, resultList, out index, ref prevIndex);
                                var wordcombination = value;
                                // Extends the phrase one token at a time while the next token
                                // passes the length and digit checks and is not an exception word;
                                // the first failing token ends the phrase, and j <
                                // MaxUsedTogetherWord caps it at that many words.
                                for (int j = 1; i + j < splitValue.Length && j < DictSettings.MaxUsedTogetherWord &&
                                    IsNextWordAcceptable(splitValue[i + j], DictSettings) && !ExceptionWord.Contains(splitValue[i + j].ToLower()); j++)
                                {
                                    //Создаем связные словосочетания.
                                    wordcombination += " " + splitValue[i + j];
                                    // The phrase shares the start index of its first word; its end
                                    // is that index plus the phrase length with single spaces
                                    // between words.
                                    ProcessWordCombination(wordcombination, rawItem, resultList, index);
                                }
                            }
                            else
                            {
                                // A token rejected only for its digits moves the search start
                                // forward by one; tokens rejected for length or as exceptions
                                // leave it unchanged.
                                prevIndex++;
                            }
                        }
                    }
                }
                // One progress step per raw row, matching the row total given to InitProgress.
                DoProgressStep();
            }
        }

        /// <summary>
        /// Same length and digit rules as for a lead word; the exception-word test is done in the
        /// caller's loop condition.
        /// </summary>
        private bool IsNextWordAcceptable(string word, DictionarySettings DictSettings)
        {
            if (DictSettings.MaxLetter >= word.Length && DictSettings.MinLetter <= word.Length)
            {
                if (DictSettings.IsWithNumeric || !DictSettings.IsWithNumeric && !word.Any(c => Char.IsDigit(c)))
                {
                    return true;

                }
            }
            return false;
        }

        /// <summary>
        /// Finds the word at or after prevIndex, ignoring case, and sets prevIndex to the end of
        /// that match so the next word is searched after it. In "pipe and pipe" the second "pipe"
        /// is found at 9.
        /// </summary>
        private void ProcessOneWord(string word, Core.Entities.Data.RawData rawItem, Dictionary<string, BaseElementOfDictionary> resultList, out int index, ref int prevIndex)
        {
            index = rawItem.Data.IndexOf(word, prevIndex, StringComparison.OrdinalIgnoreCase);
            prevIndex = index + word.Length;
            BaseElementOfDictionary newItem;
            if (resultList.TryGetValue(word, out newItem))
            {                
                newItem.AddBorder(rawItem, index, index + word.Length);
            }
            else
            {
                newItem = new BaseElementOfDictionary(word);
                newItem.AddBorder(rawItem, index, index + word.Length);
                resultList.Add(newItem.Word, newItem);
            }
        }

        /// <summary>
        /// Like ProcessOneWord but without a search: the caller supplies the start index of the
        /// phrase's first word, and prevIndex is left alone so the next lead word is searched right
        /// after the previous one.
        /// </summary>
        private void ProcessWordCombination(string wordCombination, Core.Entities.Data.RawData rawItem, Dictionary<string, BaseElementOfDictionary> resultList, int index)
        {
            BaseElementOfDictionary newItem;
            if (resultList.TryGetValue(wordCombination, out newItem))
            {
                newItem.AddBorder(rawItem, index, index + wordCombination.Length);
            }
            else
            {
                newItem = new BaseElementOfDictionary(wordCombination);
                newItem.AddBorder(rawItem, index, index + wordCombination.Length);
                resultList.Add(newItem.Word, newItem);
            }
        }


        /// <summary>
        /// Returns the prefix before the first cut point. It cuts at any of ! ? : ; &amp; \ and at
        /// a '.' or ',' with at least two more characters after it when either the next character
        /// is a letter not followed by '.', or one of . &lt; [ -, and a fourth character exists
        /// that is not '.'; or the next character is whitespace followed by a letter other than x.
        /// Example: "red, blue" is cut to "red", while "5, x 7" stays whole because of the x.
        /// </summary>
        private string CleanAttributeValue(string value)
        {
            var checkStopFullSyntax = new List<char> { '!', '?', ':', ';', '&', '\\' };
            var checkPointStop = new List<char> { '.', ',' };
            var checkPAfterPointStop = new List<char> { '.', '<', '[', '-' };

            // Starts at the full length, so a value with no cut point is returned unchanged and an
            // empty value returns empty.
            int index = value.Length;
            for (int charIndex = 0; charIndex < value.Length; charIndex++)
            {
                if (checkStopFullSyntax.Contains(value[charIndex]))
                {
                    index = charIndex;
                    break;
                }

                if (checkPointStop.Contains(value[charIndex]) && charIndex + 2 < value.Length)
                {
                    if ( ( (Char.IsLetter(value[charIndex+1]) && (value[charIndex + 2] != '.')) || checkPAfterPointStop.Contains(value[charIndex+1]))
                        && (charIndex + 3 < value.Length && value[charIndex + 3] != '.'))
                    {
                        index = charIndex;
                        break;
                    }

                    if( Char.IsWhiteSpace(value[charIndex + 1])
                        && Char.IsLetter(value[charIndex + 2]) && (value[charIndex + 2] != 'x' && value[charIndex + 2] != 'X'))
                    {
                        index = charIndex;
                        break;
                    }
                    
                }
            }
            return value.Substring(0, index);
        }

        /// <summary>
        /// Returns the name unchanged; the caller has already trimmed surrounding whitespace.
        /// </summary>
        private string CleanAttributeName(string name)
        {
            return name;
        }

        /// <summary>
        /// Reads each line of a raw row as a list of name/value pairs and keys entries by attribute
        /// name, so every occurrence of a name collects a border whatever its value. A pair is kept
        /// when its whole text fits the attribute length limits, it splits on the value separators
        /// into exactly two parts, the value part fits the value limits, and it passes the digit
        /// and letter filters.
        /// </summary>
        private void ProcessingAttributeDictionary(List<Core.Entities.Data.RawData> DictRawData, ConcurrentBag<string> ExceptionWord, DictionarySettings DictSettings,
                                                    Dictionary<string, BaseElementOfDictionary> resultList)
        {
            int index;
            var sep = new char[] { '\n' };
            var commaSeparator = DictSettings.AttributesNameSeparators;
            var dotSeparator = DictSettings.AttributesValueSeparators;
            var splitter = new string[commaSeparator.Length + SpecialDictionary._stops.Count];
            // A name separator other than space or newline gets a trailing space, so with ',' a
            // row splits only at ", " and a comma between digits, as in "1,5", stays inside the
            // value.
            for (int j = 0; j < commaSeparator.Length; j++)
            {
                if (commaSeparator[j] != ' ' && commaSeparator[j] != '\n')
                {
                    splitter[j] = commaSeparator[j] + " ";
                }
                else
                {
                    splitter[j] = commaSeparator[j].ToString();
                }
            }
            
            foreach (var rawItem in DictRawData)
            {
                if (!string.IsNullOrWhiteSpace(rawItem.Data))
                {
                    int prevIndex = 0;
                    var rawDataRows = rawItem.Data.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                    foreach(var rawdataRow in rawDataRows)
                    {
                        // The first name separator is appended so the last pair ends like the
                        // others; with ',' the row "Color: red, Size: large" gives "Color: red"
                        // and "Size: large," and TrimEnd below removes that trailing comma.
                        var rowSplit = (rawdataRow + commaSeparator[0]).Split(splitter, StringSplitOptions.RemoveEmptyEntries);

                        int internalindex = 0;
                        foreach (var attr in rowSplit)
                        {
                            internalindex = internalindex + 1;
                            var attrWithoutEndSep = attr.TrimEnd(DictSettings.AttributesNameSeparators);
                            if (DictSettings.MaxAttributeLength >= attrWithoutEndSep.Length && DictSettings.MinAttributeLength <= attrWithoutEndSep.Length)
                            {
                                // With ':' as value separator "Size: large" gives "Size" and "
                                // large"; text holding a second separator gives three parts and is
                                // skipped.
                                var attrNameAndValue = attrWithoutEndSep.Split(dotSeparator, StringSplitOptions.RemoveEmptyEntries);
                                if (attrNameAndValue.Count() == 2 && DictSettings.MaxAttrValueLength >= attrNameAndValue[1].Length && DictSettings.MinAttrValueLength <= attrNameAndValue[1].Length)
                                {
                                    var attrName = attrNameAndValue[0].Trim();
                                    // Only value-separator characters are trimmed here, so a
                                    // leading space stays in the value passed to the cleaner.
                                    var attrValue = attrNameAndValue[1].Trim(DictSettings.AttributesValueSeparators);

                                    attrName = CleanAttributeName(attrName);
                                    var cleanAttrValue = CleanAttributeValue(attrValue);

                                        // Each continue skips just this pair and leaves prevIndex
                                        // where it was.
                                        if (!DictSettings.NameHasNumeric)
                                        {
                                            if (attrName.Any(c => Char.IsNumber(c)))
                                                continue;
                                        }
                                        if (DictSettings.UseOnlyTextAttrValue)
                                        {
                                            if (cleanAttrValue.Any(c => Char.IsNumber(c)))
                                                continue;
                                        }
                                        if (DictSettings.UseOnlyTextAttrValue)
                                        {
                                            if (!cleanAttrValue.Any(c => Char.IsLetter(c)))
                                                continue;
                                        }

                                    // The pair's whole text is searched in the full raw row from
                                    // prevIndex, ignoring case; prevIndex is shared by all lines
                                    // of the row, so later lines are searched after earlier
                                    // matches.
                                    index = rawItem.Data.IndexOf(attrWithoutEndSep, prevIndex, StringComparison.OrdinalIgnoreCase);
                                    // The end excludes whatever CleanAttributeValue cut off: for
                                    // "Size: large! new" the value " large! new" is cleaned to "
                                    // large", so five characters are dropped and the border ends
                                    // after "large".
                                    prevIndex = index + attrWithoutEndSep.Length - (attrValue.Length - cleanAttrValue.Length);
                                    BaseElementOfDictionary newItem;
                                    if (resultList.TryGetValue(attrName, out newItem))
                                    {
                                        newItem.AddBorder(rawItem, index, index + attrWithoutEndSep.Length - (attrValue.Length - cleanAttrValue.Length));
                                    }
                                    else
                                    {
                                        newItem = new BaseElementOfDictionary(attrName);
                                        newItem.AddBorder(rawItem, index, index + attrWithoutEndSep.Length - (attrValue.Length - cleanAttrValue.Length));
                                        resultList.Add(newItem.Word, newItem);
                                    }
                                }
                            }
                        }
                    }
                }
                // Stepped once per raw row, as in word processing.
                DoProgressStep();
            }
        }

        /// <summary>
        /// Opens its own dictionary service and writes only the entries flagged New.
        /// </summary>
        private void SaveDictionaryWord(ProjectDictionary_DataSet projDictDataSet, Dictionary<string, BaseElementOfDictionary> resultList)
        {
            using (var dictionaryStorage = ServiceFactory.CreateDictionaryService())
            {
                dictionaryStorage.SaveProjectDictionaryWords(projDictDataSet, resultList.Values.Where(i => i.New).ToList());
            }
        }

        /// <summary>
        /// Writes only entries flagged Changed, through a separate service instance.
        /// </summary>
        private void SaveRelations(ProjectDictionary_DataSet projDictDataSet, Dictionary<string, BaseElementOfDictionary> resultList)
        {
            using (var dictionaryStorage = ServiceFactory.CreateDictionaryService())
            {
                dictionaryStorage.SaveProjectDictionaryWordsRelations(projDictDataSet, resultList.Values.Where(i => i.Changed).ToList());
            }
        }


    }
}
