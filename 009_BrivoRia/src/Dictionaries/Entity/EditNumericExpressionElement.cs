/*
 * Models dictionary entries found in source text and the editing of one entry's word.
 * ElementOfDictionary keeps a word with cached letter, digit and symbol flags and a lazily parsed
 * numeric value. It maps each RawData row to a SourceRowData holding the word's start and finish
 * borders, and derives position statistics and context snippets from those borders.
 * EditNumericExpressionElement wraps an element for editing: it snapshots the word, reports
 * whether the word changed and cuts the text around the word from a given row.
 * RulesWordElementForDictionary groups standardization rules under a first word.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Dictionaries.Entity;

namespace BrivoRia.Dictionaries.Entity
{
    public class EditNumericExpressionElement
    {
        public EditNumericExpressionElement(ElementOfDictionary editElement)
        {
            // The word is copied here so that later edits to EditElementWord can be compared with
            // the element's own Word by IsChanged.
            EditElementWord = editElement.Word;
            EditElement = editElement;
            
            BeforeText = "";
            AfterText = "";
        }
        public ElementOfDictionary EditElement { get; set; }
        public string EditElementWord { get; set; }
        public string BeforeText { get; protected set; }
        public string AfterText { get; protected set; }
        public int RowCount
        {
            get
            {
                return (SourceRowList == null) ? 0 : SourceRowList.Count;
            }
        }

        public bool IsChanged()
        {
            // Case is ignored, so changing "kg" to "KG" does not count as a change.
            return String.Compare(EditElementWord, EditElement.Word, StringComparison.OrdinalIgnoreCase) != 0;
        }

        private List<SourceRowData> SourceRowList = new List<SourceRowData>();
        public List<SourceRowData> GetSourceRowDatas()
        {
            return SourceRowList;
        }

        public List<RawData> GetRawData()
        {
            return SourceRowList.Select(i => i.DataRow).ToList();
        }

        public void AddSourceRowDataToList(RawData rawData, int positionInText)
        {
            SourceRowList.FirstOrDefault(i => i.DataRow == rawData);
        }

        public void UpdateWordContext(int before, int after)
        {
        }
        /// <summary>
        /// Shared between calls: each call with non-blank data resets it to -1 and leaves behind
        /// the word's offset within the chosen line.
        /// </summary>
        int realPos = 0;
        /// <summary>
        /// Splits the row's data on '\n' and picks a line. It walks forward while positionInText
        /// lies past the end of the current line, stopping early once it reaches a line containing
        /// the word; if the chosen line lacks the word, it keeps walking to the first line that has
        /// it. newPos is the start offset of the current line in the whole text, counting 1 for
        /// each newline. Blank or whitespace-only data leaves BeforeText and AfterText unchanged.
        /// </summary>
        public void UpdateWordContext(int before, int after, RawData rawData, int positionInText)
        {
            int newPos = 0;
            int rowNumPos = 0;
            char[] separator = new[] { '\n' };
            if (!string.IsNullOrWhiteSpace(rawData.Data))
            {
                realPos = -1;
                var sText = rawData.Data.Split(separator);
                // Example: with data "ab\ncd 5", word "5" and positionInText 6, 6 > 0 + 2, so
                // newPos becomes 3 and line "cd 5" is chosen with realPos 3, and 3 + 3 equals the
                // given position.
                while (positionInText > (newPos + sText[rowNumPos].Length) && realPos == -1 && rowNumPos < sText.Count() - 1)
                {
                    newPos += sText[rowNumPos].Length + 1;
                    rowNumPos++;
                    realPos = sText[rowNumPos].IndexOf(EditElementWord, 0, StringComparison.OrdinalIgnoreCase);
                }
                // The search is case-insensitive and finds the word's first occurrence in the
                // line, which is not necessarily the one at positionInText.
                realPos = sText[rowNumPos].IndexOf(EditElementWord, 0, StringComparison.OrdinalIgnoreCase);
                if (realPos == -1)
                {
                    while (realPos == -1 && rowNumPos < sText.Count() - 1)
                    {
                        newPos += sText[rowNumPos].Length + 1;
                        rowNumPos++;
                        realPos = sText[rowNumPos].IndexOf(EditElementWord, 0, StringComparison.OrdinalIgnoreCase);
                    }
                }

                // When no line contains the word, realPos stays -1 and neither text is changed.
                if (realPos >= 0)
                {
                    if (newPos + realPos == positionInText)
                    {
                        // BeforeText takes up to before characters ending at the word, or
                        // everything from the line start when before is negative or larger than
                        // realPos; e.g. line "abc 42 kg" with realPos 4 and before 2 gives "c ".
                        BeforeText = sText[rowNumPos].Substring(((before < 0) || ((realPos - before) < 0)) ? 0 : realPos - before, ((before < 0) || ((realPos - before) < 0)) ? realPos : before);
                        // AfterText takes up to after characters following the word, or the rest
                        // of the line when after is negative or exceeds it; in "abc 42 kg" with
                        // after 5 only 3 characters remain, giving " kg".
                        AfterText = sText[rowNumPos].Substring(realPos + EditElementWord.Length, ((after < 0) || ((sText[rowNumPos].Length - realPos - EditElementWord.Length - after) < 0)) ? sText[rowNumPos].Length - realPos - EditElementWord.Length : after);
                    }
                    else
                    {
                        BeforeText = sText[rowNumPos].Substring(((before < 0) || ((realPos - before) < 0)) ? 0 : realPos - before, ((before < 0) || ((realPos - before) < 0)) ? realPos : before);
                        AfterText = sText[rowNumPos].Substring(realPos + EditElementWord.Length, ((after < 0) || ((sText[rowNumPos].Length - realPos - EditElementWord.Length - after) < 0)) ? sText[rowNumPos].Length - realPos - EditElementWord.Length : after);
                    }
                }
            }
        }
    }

    public class ElementOfDictionary : BaseElementOfDictionary 
    {
        private List<PropertyItem> attrtibutesList = new List<PropertyItem>();
        private List<string> vocabularyWords = new List<string>();
        private List<Core.Trees.RegexTreeItem> RegexpList = new List<Core.Trees.RegexTreeItem>();
        /// <summary>
        /// One SourceRowData per source row, each holding every border where the word was found in
        /// that row.
        /// </summary>
        private Dictionary<RawData, SourceRowData> sourceDataRow = new Dictionary<RawData, SourceRowData>();
        public List<Literal> WordsList = new List<Literal>();

        private string word;
        private bool isParse;
        private double? parseWord;
        private bool haveLetter; 
        private bool haveNumeric;
        private bool haveSymbol;
        private string wordListString;
        private string attributeListString;

        public string Word
        {
            get
            {
                return word;
            }
            set
            {
                // Setting Word drops the cached numeric parse and recomputes the character flags;
                // Char.IsSymbol counts math and currency signs such as '+' or '$' but not
                // punctuation such as '.' or '-', so "12.5" has no symbol while "$5" has one.
                word = value;
                isParse = false;
                parseWord = null;
                haveLetter = Word.Any(Char.IsLetter);
                haveNumeric = Word.Any(Char.IsDigit);
                haveSymbol = Word.Any(Char.IsSymbol);
            }
        }

        public string ClearWord { get; set; }
        public string TextValue { get; set; }
        public double? ParseWord
        {
            get
            {
                // Parsing uses double.TryParse with the current culture; a success caches the
                // value, while a failure leaves isParse false, so each later read parses again.
                if (!isParse)
                {
                    double dTest;
                    isParse = double.TryParse(Word, out dTest);
                    if (isParse)
                    {
                        parseWord = dTest;
                    }
                }
                
                return parseWord;
            }
        }

        /// <summary>
        /// Forces one parse and then marks it done, so after a failure later calls return false
        /// without parsing again until Word is set.
        /// </summary>
        public bool TryParseWord()
        {
            if(!isParse && !parseWord.HasValue)
            {
                double? tmp = ParseWord;
                isParse = true;
            }
            return isParse && parseWord.HasValue;
        }

        public bool IsMark { get; set; }
        public string PositionInText
        {
            // Averages the word's positions into five bands and casts the band index to
            // PositionWordInText, printed by "G" as the member name, or as the number when no
            // member matches.
            get { return ((PositionWordInText)GetAvarageStandInText(5)).ToString("G"); }
        }
        public bool HaveLetter
        {
            get
            {
                return haveLetter;
            }
        }
        public bool HaveNumeric
        {
            get
            {
                return haveNumeric;
            }
        }
        public bool HaveSymbol
        {
            get
            {
                return haveSymbol;
            }
        }

        public bool isKeyWord { get; set; }

        public Dictionary<RawData, SourceRowData> SourceDataRow
        {
            get { return sourceDataRow; }
            set { sourceDataRow = value; }
        }

        public string WordListString 
        {
            get
            {
                // Joins the vocabulary words with ", " and cuts the trailing separator; a null or
                // empty list gives "".
                if (vocabularyWords != null && vocabularyWords.Count > 0)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    foreach (string wrdItem in vocabularyWords)
                    {
                        sb.Append(wrdItem);
                        sb.Append(", ");
                    }
                    sb.Remove(sb.Length - 2, 2);
                    return sb.ToString();
                }
                else return "";
            }
        }
        public string AttributeListString
        {
            get
            {
                if(attrtibutesList!=null && attrtibutesList.Count>0)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    using (BrivoRia.BusinessLayer.Services.ServiceFactory.CreateDefinitionService(true))
                    {
                        foreach (PropertyItem atItem in attrtibutesList)
                        {
                            sb.Append(atItem.Name);
                            sb.Append(", ");
                        }
                        sb.Remove(sb.Length - 2, 2);
                    }
                    return sb.ToString();
                }
                else return "";
            }
        }

        /// <summary>
        /// Copies the word, counts and weight from the base element; sources, attributes and
        /// vocabulary words start empty.
        /// </summary>
        public ElementOfDictionary(BaseElementOfDictionary word)
        {
            Word = word.Word;
            WordsCount = word.WordsCount;
            RecordsCount = word.RecordsCount;
            Weight = word.Weight;
            isKeyWord = false;
        }

        public ElementOfDictionary(string word, int wordsCount, int recordsCount, float weight)
        {
            Word = word;
            WordsCount = wordsCount;
            RecordsCount = recordsCount;
            Weight = weight;
            this.isKeyWord = false;
        }

        public ElementOfDictionary() { }

        public bool IsJaroWinkler { get; set; }
        public double ScoreJaroWinkler { get; set; }

        public bool IsLevenstein { get; set; }
        public double ScoreLevenstein { get; set; }

        public bool IsNumericMatch { get; set; }
        public double ScoreNumericMatch { get; set; }

        public bool IsSoundex { get; set; }
        public double ScoreSoundex { get; set; }

        public bool IsPorter { get; set; }
        public double ScorePorter { get; set; }

        public bool IsMetaphone3 { get; set; }
        public double ScoreMetaphone3 { get; set; }

        public bool IsOneRegexp { get; set; }
        public double ScoreOneRegexp { get; set; }

        public bool IsTunableAlgorithm { get; set; }
        public double ScoreTunableAlgorithm { get; set; }

        public bool IsIncludeAttributeName { get; set; }
        public double ScoreIncludeAttributeName { get; set; }

        public double Score { get; set; }


        /// <summary>
        /// For each source row, averages StartPos * part / row length over the word's borders, then
        /// averages those row values over all rows; 0.01 is returned when the sum is 0. Example:
        /// one 100-character row with borders at 0 and 50 and part 5 gives (0 + 2.5) / 2 = 1.25.
        /// </summary>
        public double GetAvaragePositionText(int part)
        {
            double avgPos = 0;
            List<SourceRowData> sourceRowDataList = SourceDataRow.Select(i => i.Value).ToList();
            foreach (SourceRowData rowItem in sourceRowDataList)
            {
                double curPos = 0;
                foreach (TextBorder wordPos in rowItem.WordBorders)
                {
                    curPos += wordPos.StartPos * part * 1.0 / rowItem.DataRow.Data.Length;
                }
                avgPos += curPos / rowItem.WordBorders.Count;
            }
            return (avgPos > 0) ? avgPos / SourceDataRow.Count : 0.01;
        }
        public int GetAvarageStandInText(int part)
        {
            // Turns the average into a zero-based band: 1.25 gives ceiling 2 minus 1 = 1, and the
            // 0.01 fallback gives 0.
            return (int)Math.Ceiling(GetAvaragePositionText(part)) - 1;
        }

        public double GetAvaragePositionContext(int part)
        {
            int curPos;
            int qtyVhit = 0;
            double avgPos = 0;

            // Builds snippets with 25 characters of context on each side, which also overwrites
            // PartOfText on the stored row objects.
            List<SourceRowData> sourceRowDataList = GetSourceDataWithPartOfText(25, 25);
            foreach (SourceRowData rowItem in sourceRowDataList)
            {
                curPos = rowItem.PartOfText.IndexOf(Word, StringComparison.OrdinalIgnoreCase);
                if (curPos >= 0)
                {
                    // The word's first match in the snippet is scaled by part over the number of
                    // places where the word could start, e.g. index 25 in a 52-character snippet
                    // for a 2-character word with part 5 gives 25 * 5 / 51 ≈ 2.45; only snippets
                    // that contain the word count toward the average.
                    avgPos += curPos * part * 1.0 / (rowItem.PartOfText.Length - Word.Length + 1);
                    qtyVhit++;
                }
            }
            return (avgPos > 0) ? avgPos / qtyVhit : 0.01;
        }
        public int GetAvarageStandInContext(int part)
        {
            return (int)Math.Ceiling(GetAvaragePositionContext(5));
        }

        /// <summary>
        /// Dictionary.Add throws if this row is already recorded, including a row added through
        /// AddBorder.
        /// </summary>
        public void AddRawData(RawData rawItem)
        {
            sourceDataRow.Add(rawItem, new SourceRowData(rawItem));
        }
        public void AddRawData(RawData rawItem, int startPos, int finishPos)
        {
            AddBorder(rawItem, startPos, finishPos);
        }

        /// <summary>
        /// Appends the border to the row's existing entry, or creates that entry on the first
        /// border seen in the row.
        /// </summary>
        public void AddBorder(RawData rawItem, int startPos, int finishPos)
        {
            SourceRowData row;
            sourceDataRow.TryGetValue(rawItem, out row);
            if (row != null)
            {
                row.AddBorder(startPos, finishPos);
            }
            else
            {
                row = new SourceRowData(rawItem, startPos, finishPos);
                sourceDataRow.Add(rawItem, row);
            }
        }

        public List<RawData> GetRawData()
        {
            return SourceDataRow.Select(i => i.Value.DataRow).ToList();
        }

        public List<PropertyItem> GetAttributes()
        {
            return attrtibutesList;
        }
        public void AddAttributeToList(PropertyItem propertyItem)
        {
            if (!attrtibutesList.Any(i => i == propertyItem))
            {
                attrtibutesList.Add(propertyItem);
            }
        }

        public List<string> GetWords()
        {
            return vocabularyWords;
        }
        public void AddVocabularyWordToList(string word)
        {
            if (!vocabularyWords.Any(i => i == word))
            {
                vocabularyWords.Add(word);
            }
        }
        /// <summary>
        /// Stores the given list itself, so later changes by the caller show in GetWords and
        /// WordListString.
        /// </summary>
        public void SetVocabularyWords(List<string> words)
        {
            vocabularyWords = words;
        }

        public List<Core.Trees.RegexTreeItem> GetRegexp()
        {
            // Returns a copy, unlike GetAttributes and GetWords, which hand out the live lists.
            return RegexpList.ToList();
        }
        public void AddRegexpToList(Core.Trees.RegexTreeItem regexp)
        {
            // Regex items are deduplicated by Id rather than by instance.
            if (!RegexpList.Any(i => i.Id == regexp.Id))
            {
                RegexpList.Add(regexp);
            }
        }

        /// <summary>
        /// Возвращает строки источника данных с порциями слова с учетом количества символов до и после
        /// </summary>
        /// <param name="beforeCharacters">Количество символов до</param>
        /// <param name="afterCharacters">Количество симаолов после</param>
        /// <returns>Список объектов SourceRowData</returns>
        public List<SourceRowData> GetSourceDataWithPartOfText(int beforeCharacters = 0, int afterCharacters = 0)
        {
            // The returned list holds the same SourceRowData objects as SourceDataRow, so the
            // PartOfText set below stays on them.
            List<SourceRowData> rList = SourceDataRow.Select(i => i.Value).ToList();
            
            //если этот параметр > 0, то нужно сформировать порции строк только со слово и его контекстом
            if (beforeCharacters > 0 || afterCharacters > 0)
            {
                int newBeforePos;
                int newAfterPos;
                foreach (SourceRowData item in rList)
                {
                    item.PartOfText = "";
                    foreach (TextBorder wordPos in item.WordBorders)
                    {
                        // The start moves back by beforeCharacters only when at least one
                        // character would remain before it, and otherwise the snippet starts at
                        // the word itself: StartPos 40 with 25 gives 15, and StartPos 10 gives 10.
                        newBeforePos = wordPos.StartPos - ((wordPos.StartPos - beforeCharacters > 0) ? beforeCharacters : 0);
                        newAfterPos = item.Data.IndexOf("\n", wordPos.FinishPos, StringComparison.OrdinalIgnoreCase);
                        // The end is the earlier of FinishPos + afterCharacters and the first
                        // newline at or after FinishPos, or the text end when there is no newline:
                        // FinishPos 45, after 25 and a newline at 60 give 60.
                        newAfterPos = Math.Min(wordPos.FinishPos + afterCharacters, (newAfterPos > 0) ? newAfterPos : item.DataRow.Data.Length);
                        item.PartOfText += item.Data.Substring(newBeforePos, newAfterPos - newBeforePos);
                        item.PartOfText += "\n";
                    }
                }

            }
            return rList;
        }

        public List<int> GetWordPos(RawData rawData)
        {
            SourceRowData wordRow;
            sourceDataRow.TryGetValue(rawData, out wordRow);
            // Null when this word has no entry for the row.
            return (wordRow!=null)? wordRow.WordBorders.Select(p => p.StartPos).ToList() : null;
        }

        /// <summary>
        /// Only WordsCount is summed and the key-word flag ORed; sources, attributes and the other
        /// counts of this element stay as they are.
        /// </summary>
        public void MergeWithEquals(ElementOfDictionary item)
        {
            this.WordsCount += item.WordsCount;
            this.isKeyWord |= item.isKeyWord;
        }
    }

    public class RulesWordElementForDictionary
    {
        /// <summary>
        /// RulesWithWord is created by its field initializer before this body runs, so the first
        /// rule can be added here.
        /// </summary>
        public RulesWordElementForDictionary(string fWord, Core.Entities.StandardizationRule rule)
        {
            FirstWord = fWord;
            RulesWithWord.Add(rule);
        }
        public string FirstWord { get; set; }

        public List<Core.Entities.StandardizationRule> RulesWithWord = new List<Core.Entities.StandardizationRule>();
    }
}
