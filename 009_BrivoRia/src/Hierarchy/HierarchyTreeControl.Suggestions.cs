/*
 * Suggests properties for the words of a parsed product hierarchy and grafts the suggested
 * property and vocabulary-word nodes into that hierarchy. Each word is compared with the current
 * definition's analysis rule keys, both by a fuzzy string distance and by exact equality with
 * generated variations: acronyms, plurals, vowel-free forms and abridgements. Those variations and
 * the distances are memoised in instance dictionaries, so later calls reuse them. The rest of the
 * file saves the raw product text and colours tree cells. It also keeps editor highlighting in
 * step with tree focus: BeforeFocusNode restyles the column losing focus, then FocusedNodeChanged
 * marks the one gaining it.
 */
#pragma warning disable
#region Using
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.Analysis;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Extensions;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.DragDrop;
using DevExpress.XtraTreeList.Nodes;
#endregion

namespace BrivoRia.Hierarchy
{
    public partial class HierarchyTreeControl : BaseUserControl, IControlHelp
    {
        // Метод, который предлагает пользователю свойства в зависимости от того, какие опции для предложения свойств выставлены.
        public void ProposeSuggestions(IList<IHierarchyNode> hierarchy, Guid currentDefinitionId)
        {
            // Collects every suggestion made during this call. Its Count serves as a before/after
            // marker for each word, and the list is searched again when vocabulary nodes are built
            // at the end.
            var possErrors = new List<Suggestion>();
            var defaultRules = new Dictionary<string, RulesElementForDictionary>();
            // Receives the DbIds of property nodes that already have child nodes; suggestions
            // pointing at those properties are stripped in the second pass.
            var typeForMatch = new List<Guid>();
            // Groups suggestions by word, only for words with no parent; the second pass prunes
            // entries whose rule InputId belongs to an already populated property.
            var newProperties = new Dictionary<WordNode, List<Suggestion>>();
            var fithError = true; // проверка на определение к какому классу относится продукт
            // A null hierarchy skips all work, but _cachedHierarchy is still set to null at the
            // end.
            if (hierarchy != null)
            {
                // With fithError true, only rules whose DefinitionId equals currentDefinitionId
                // are kept. If AnalyzeRules is null, defaultRules stays empty, so no word gets a
                // suggestion, yet the later passes and service calls still run.
                if (DMController.AnalyzeRules != null)
                {
                    // "fithError = true" Значит что мы работаем в окне формирования классов, и для продукта, который редактируем, мы предлагаем 
                    // только свойства из того класса, к которому этот продукт относится
                    // "fithError = false" В этом случае продукт не относится к какому либо классу и мы предлагаем все свойства
                    if (fithError)
                        defaultRules = DMController.AnalyzeRules.Where(x => x.Value.DefinitionId == currentDefinitionId)
                            .ToDictionary(x => x.Key, x => x.Value);
                    else
                        defaultRules = DMController.AnalyzeRules.Where(x => x.Value.DefinitionId != new Guid()).ToDictionary(x => x.Key, x => x.Value);
                }
                // Running character offset of root-level items, kept on the assumption that each
                // is followed by one separator character. It is stamped onto every suggestion as
                // StartPosition and advanced only after the item has been processed.
                var rootStartPos = 0;
                // Picks the first parentless level-0 node as the root that suggested properties
                // hang under. The cast yields null if no such node exists, and throws if that node
                // is not a DefinitionNode.
                var root = (DefinitionNode) hierarchy.Where(x => x.Parent == null && x.Level == 0).FirstOrDefault();
                // Вычисление всех, "вкусных" слов для наших правил, для последующего сравнения
                foreach (var rule in defaultRules)
                {
                    // Variations are generated once per rule key and kept in instance dictionaries
                    // across calls. The ContainsKey checks keep a repeated key from being added
                    // twice, which Dictionary.Add would reject with an exception.
                    if (_suggestionOptions.HasFlag(SuggestionOptions.Acronym) &&
                        !wordAcronums.ContainsKey(rule.Key))
                    {
                        // Variations are stored upper-cased so the lookups below can compare them
                        // with an upper-cased word without regard to case.
                        var acronums = rule.Key.GenerateVariations(GenerationOptions.Acronym).Select(x=>x.ToUpper()).ToList();
                        wordAcronums.Add(rule.Key, acronums);
                    }
                    if (_suggestionOptions.HasFlag(SuggestionOptions.Plurals) &&
                        !wordPlurals.ContainsKey(rule.Key))
                    {
                        var plurals = rule.Key.GenerateVariations(GenerationOptions.Plurals).Select(x=>x.ToUpper()).ToList(); //Генерация множественного числа
                        wordPlurals.Add(rule.Key, plurals);
                    }
                    if (_suggestionOptions.HasFlag(SuggestionOptions.RemoveVowels) &&
                        !wordRemoveVowels.ContainsKey(rule.Key))
                    {
                        var vowels = rule.Key.GenerateVariations(GenerationOptions.RemoveVowels).Select(x=>x.ToUpper()).ToList(); //Вычисление слов без гласных
                        wordRemoveVowels.Add(rule.Key, vowels);
                    }
                    if (_suggestionOptions.HasFlag(SuggestionOptions.SingleAbridgement) &&
                        !wordAbridgements.ContainsKey(rule.Key))
                    {
                        var abridgements = rule.Key.GenerateVariations(GenerationOptions.Abridgment).Select(x=>x.ToUpper()).ToList(); //Сокращения 
                        wordAbridgements.Add(rule.Key, abridgements);
                    }
                }
                // Main pass. Each word is matched against each kept rule, property nodes that
                // already have children are recorded, and the root-level offset is advanced, all
                // in hierarchy order.
                foreach (var item in hierarchy)
                {
                    if (item is WordNode)
                    {
                        string originalWord = item.Name;
                        // The upper-cased form is what the plural, vowel and abridgement
                        // comparisons use; originalWord is kept for the fuzzy distance and for the
                        // suggestion's SourceText.
                        string word = originalWord.ToUpper();
                        // A parentless word keeps Guid.Empty here; otherwise the parent's DbId is
                        // compared with each rule's InputId to decide whether the word is already
                        // matched to that rule.
                        Guid parentId = Guid.Empty;
                        if (item.Parent != null)
                        {
                            parentId = item.Parent.DbId;
                        }
                        // Suggestion count before this word is processed; a larger count
                        // afterwards means at least one suggestion came from this word.
                        int allTimeMatched = possErrors.Count;
                        var wordNode = (WordNode) item;
                        // Every word is tried against every kept rule key, so the work grows with
                        // words times rules. Each variation kind adds its own suggestion, and a
                        // single word can collect several suggestions for the same rule.
                        foreach (var definition in defaultRules)
                        {
                            // level for better suggesting (levenshtein distances are computing also very similar words like FISH-FISHK - so we have to compute something better)
                            if (Math.Abs(originalWord.Length - definition.Key.Length) <= 3)
                            {
                                // The length gate runs before any distance is computed. For
                                // example, "FISH" (4) against "FISHERMAN" (9) differ by 5 and are
                                // skipped, while "FISH" against "FISHK" differ by 1 and go on to
                                // scoring.
                                double distance;
                                var pair = new WordPair(originalWord, definition.Key);
                                // Distances are memoised per word pair in an instance dictionary,
                                // so a repeated pair, in this call or a later one, reuses the
                                // stored value instead of calling GetDistance again.
                                if (wordDistances.ContainsKey(pair))
                                    distance = wordDistances[pair];
                                else
                                {
                                    distance = StringDistance.GetDistance(originalWord, definition.Key);
                                    wordDistances.Add(pair, distance);
                                }
                                // A fuzzy suggestion is made only when the stored value is
                                // strictly greater than _fuzzyLevel; a value equal to the
                                // threshold yields nothing.
                                if (distance > _fuzzyLevel)
                                {
                                    foreach (StandardizationRule rule in definition.Value.RulesWithExpression)
                                    {
                                        // With fithError true, this keeps only rules of the
                                        // current definition, which matches the filter already
                                        // applied to defaultRules.
                                        if (!fithError || fithError && rule.DefinitionId == currentDefinitionId)
                                        {
                                            // Already matched means the word's parent node is the
                                            // rule's input node. Such suggestions are still
                                            // recorded in possErrors, but their property id is not
                                            // added to the word's Suggestions.
                                            bool isAlreadyMatched = parentId == rule.InputId;
                                            var d = new Suggestion
                                            {
                                                SourceText = originalWord,
                                                SimilarRule = definition.Key,
                                                ProposedAttribute = rule.PropertyName,
                                                AlreadyMatched = isAlreadyMatched,
                                                SimilarType = "Fuzzy Matches",
                                                StartPosition = rootStartPos,
                                                MatchedPos = item.StartPosition,
                                                Rule = rule,
                                                Word = wordNode,
                                                SuggestionType = SuggestionOptions.FuzzyMatch
                                            };
                                            // The suggestion is always recorded. Only parentless
                                            // words also get an entry in newProperties, which is
                                            // created on the first suggestion and appended to
                                            // afterwards.
                                            possErrors.Add(d);
                                            if (item.Parent == null)
                                            {
                                                if (!newProperties.ContainsKey(wordNode))
                                                    newProperties.Add(wordNode, new List<Suggestion> {d});
                                                else
                                                    newProperties[wordNode].Add(d);
                                            }
                                            // Word.Suggestions gathers property ids and may repeat
                                            // one when several rules or variations point to it;
                                            // duplicates are collapsed later with Distinct.
                                            if (!isAlreadyMatched)
                                                ((WordNode) item).Suggestions.Add(rule.PropertyInfo.PropertyId);
                                        }
                                    }
                                }
                            }
                            // Далее идет заполнения структуры для выдачи подсказок в случае Acronum
                            if (_suggestionOptions.HasFlag(SuggestionOptions.Acronym))
                            {
                                // The indexer relies on the first loop having filled wordAcronums
                                // for every key in defaultRules under the same options. Without
                                // that step it would throw KeyNotFoundException.
                                foreach (string variation in wordAcronums[definition.Key])
                                {
                                    // Only exact equality with a generated variation produces a
                                    // suggestion; there is no partial or fuzzy comparison in this
                                    // branch.
                                    if (originalWord == variation)
                                    {
                                        foreach (StandardizationRule rule in definition.Value.RulesWithExpression)
                                        {
                                            if (!fithError || fithError && rule.DefinitionId == currentDefinitionId)
                                            {
                                                bool isAlreadyMatched = parentId == rule.InputId;
                                                var d = new Suggestion
                                                {
                                                    SourceText = originalWord,
                                                    SimilarRule = definition.Key,
                                                    ProposedAttribute = rule.PropertyName,
                                                    AlreadyMatched = isAlreadyMatched,
                                                    SimilarType = "Acronum",
                                                    StartPosition = rootStartPos,
                                                    MatchedPos = item.StartPosition,
                                                    Rule = rule,
                                                    Word = wordNode,
                                                    SuggestionType = SuggestionOptions.Acronym
                                                };
                                                possErrors.Add(d);
                                                if (item.Parent == null)
                                                {
                                                    if (!newProperties.ContainsKey(wordNode))
                                                        newProperties.Add(wordNode, new List<Suggestion> {d});
                                                    else
                                                        newProperties[wordNode].Add(d);
                                                }
                                                if (!isAlreadyMatched)
                                                    ((WordNode) item).Suggestions.Add(rule.PropertyInfo.PropertyId);
                                            }
                                        }
                                    }
                                }
                            }
                            if (_suggestionOptions.HasFlag(SuggestionOptions.Plurals))
                            {
                                foreach (string variation in wordPlurals[definition.Key])
                                {
                                    // The upper-cased word is compared with upper-cased plural
                                    // forms, so "boxes" becomes "BOXES" and matches a stored
                                    // "BOXES" variation generated from a key such as "box".
                                    if (word == variation)
                                    {
                                        foreach (StandardizationRule rule in definition.Value.RulesWithExpression)
                                        {
                                            if (!fithError || fithError && rule.DefinitionId == currentDefinitionId)
                                            {
                                                bool isAlreadyMatched = parentId == rule.InputId;
                                                var d = new Suggestion
                                                {
                                                    SourceText = originalWord,
                                                    SimilarRule = definition.Key,
                                                    ProposedAttribute = rule.PropertyName,
                                                    AlreadyMatched = isAlreadyMatched,
                                                    SimilarType = "Plural",
                                                    StartPosition = rootStartPos,
                                                    MatchedPos = item.StartPosition,
                                                    Rule = rule,
                                                    Word = wordNode,
                                                    SuggestionType = SuggestionOptions.Plurals
                                                };
                                                possErrors.Add(d);
                                                if (item.Parent == null)
                                                {
                                                    if (!newProperties.ContainsKey(wordNode))
                                                        newProperties.Add(wordNode, new List<Suggestion> {d});
                                                    else
                                                        newProperties[wordNode].Add(d);
                                                }
                                                if (!isAlreadyMatched)
                                                    ((WordNode) item).Suggestions.Add(rule.PropertyInfo.PropertyId);
                                            }
                                        }
                                    }
                                }
                            }
                            // Same exact-equality scheme as the plural branch, using the
                            // vowel-free variations cached for this rule key.
                            if (_suggestionOptions.HasFlag(SuggestionOptions.RemoveVowels))
                            {
                                foreach (string variation in wordRemoveVowels[definition.Key])
                                {
                                    if (word == variation)
                                    {
                                        foreach (StandardizationRule rule in definition.Value.RulesWithExpression)
                                        {
                                            if (!fithError || fithError && rule.DefinitionId == currentDefinitionId)
                                            {
                                                bool isAlreadyMatched = parentId == rule.InputId;
                                                var d = new Suggestion
                                                {
                                                    SourceText = originalWord,
                                                    SimilarRule = definition.Key,
                                                    ProposedAttribute = rule.PropertyName,
                                                    AlreadyMatched = isAlreadyMatched,
                                                    SimilarType = "Remove Vowels",
                                                    StartPosition = rootStartPos,
                                                    MatchedPos = item.StartPosition,
                                                    Rule = rule,
                                                    Word = wordNode,
                                                    SuggestionType = SuggestionOptions.RemoveVowels
                                                };
                                                possErrors.Add(d);
                                                if (item.Parent == null)
                                                {
                                                    if (!newProperties.ContainsKey(wordNode))
                                                        newProperties.Add(wordNode, new List<Suggestion> {d});
                                                    else
                                                        newProperties[wordNode].Add(d);
                                                }
                                                if (!isAlreadyMatched)
                                                    ((WordNode) item).Suggestions.Add(rule.PropertyInfo.PropertyId);
                                            }
                                        }
                                    }
                                }
                            }

                            // Same scheme for abridgements; the SingleAbridgement option selects
                            // the variations generated with GenerationOptions.Abridgment.
                            if (_suggestionOptions.HasFlag(SuggestionOptions.SingleAbridgement))
                            {
                                foreach (string variation in wordAbridgements[definition.Key])
                                {
                                    if (word == variation)
                                    {
                                        foreach (StandardizationRule rule in definition.Value.RulesWithExpression)
                                        {
                                            if (!fithError || fithError && rule.DefinitionId == currentDefinitionId)
                                            {
                                                bool isAlreadyMatched = parentId == rule.InputId;
                                                var d = new Suggestion
                                                {
                                                    SourceText = originalWord,
                                                    SimilarRule = definition.Key,
                                                    ProposedAttribute = rule.PropertyName,
                                                    AlreadyMatched = isAlreadyMatched,
                                                    SimilarType = "Abridgement",
                                                    StartPosition = rootStartPos,
                                                    MatchedPos = item.StartPosition,
                                                    Rule = rule,
                                                    Word = wordNode,
                                                    SuggestionType = SuggestionOptions.SingleAbridgement
                                                };
                                                possErrors.Add(d);
                                                if (item.Parent == null)
                                                {
                                                    if (!newProperties.ContainsKey(wordNode))
                                                        newProperties.Add(wordNode, new List<Suggestion> {d});
                                                    else
                                                        newProperties[wordNode].Add(d);
                                                }
                                                if (!isAlreadyMatched)
                                                    ((WordNode) item).Suggestions.Add(rule.PropertyInfo.PropertyId);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Compares the current count with the marker taken before this word. For
                        // example, with 5 suggestions before and 7 after, the word is flagged as
                        // suggested; with no growth, any flag from an earlier call is cleared.
                        if (possErrors.Count - allTimeMatched > 0)
                            ((WordNode)item).IsSuggested = true;
                        else
                            ((WordNode)item).IsSuggested = false;
                    }
                    else if (item is PropertyNode)
                    {
                        var prop = (PropertyNode) item;
                        // Only properties that already have child nodes are recorded, and each
                        // DbId is recorded once.
                        if (prop.ChildNodes.Count > 0 && !typeForMatch.Contains(prop.DbId))
                            typeForMatch.Add(prop.DbId);
                    }
                    // Every level-0 item advances the offset, whatever its node type. For
                    // instance, after "RED" the offset becomes 4, so the next root-level word's
                    // suggestions carry StartPosition 4.
                    if (item.Level == 0)
                        rootStartPos += item.Name.Length + 1;
                }

                // Second pass, run after all suggestions exist. It drops suggestions for
                // properties that are already populated and keeps the flag only on parentless
                // words that still have something to propose.
                foreach (WordNode wordNode in hierarchy.Where(x => x is WordNode))
                {
                    if (wordNode.IsSuggested)
                    {
                        foreach (Guid matchedProp in typeForMatch)
                        {
                            if (wordNode.Suggestions.Contains(matchedProp))
                            {
                                // Removes every copy of the id from the word's list, and the
                                // matching suggestions from newProperties by rule InputId.
                                wordNode.Suggestions.RemoveAll(x => x == matchedProp);
                                if (newProperties.ContainsKey(wordNode))
                                    newProperties[wordNode].RemoveAll(x => x.Rule.InputId == matchedProp);
                            }
                        }
                        // A word that has a parent loses its flag here even when suggestions
                        // remain, so only root-level words reach the grafting pass below.
                        if (wordNode.Suggestions.Count == 0 || wordNode.Parent != null)
                            wordNode.IsSuggested = false;
                    }
                }

                // Set of existing properties
                var propList = new List<PropertyNode>();
                using (IDefinitionService definitionService = ServiceFactory.CreateDefinitionService(true))
                {
                    // Property metadata for the current definition, used to copy flags onto
                    // duplicated property nodes.
                    IList<PropertyInfo> props = definitionService.GetPropertyListForDefinition(currentDefinitionId);
                    using (IVocabularyService vocabularyService = ServiceFactory.CreateVocabularyService(true))
                    {
                        // ToList takes a snapshot because the loop adds nodes to hierarchy.
                        // Enumerating the live list while adding to it would throw an
                        // InvalidOperationException.
                        foreach (WordNode wordNode in hierarchy.Where(x => x is WordNode).Cast<WordNode>().ToList())
                        {
                            if (wordNode.IsSuggested)
                            {
                                // Distinct stops the same property from being grafted twice for
                                // one word, even though Suggestions can hold repeats.
                                foreach (Guid suggestionId in wordNode.Suggestions.Distinct())
                                {
                                    // Looks up an existing property node in the hierarchy whose
                                    // DbId equals the suggested id. Ids with no such node are
                                    // skipped without any effect.
                                    var propNode =
                                        (PropertyNode)
                                            hierarchy.Where(x => x is PropertyNode).FirstOrDefault(x => x.DbId == suggestionId);
                                    if (propNode != null)
                                    {
                                        PropertyNode node;
                                        // The first word suggesting a property reuses the existing
                                        // node. A later word suggesting the same property gets a
                                        // fresh node with the same id and name, so each suggesting
                                        // word has its own branch.
                                        if (propList.Contains(propNode))
                                        {
                                            PropertyInfo nodeProperty = props.FirstOrDefault(x => x.PropertyId == suggestionId);
                                            node = new PropertyNode(suggestionId, propNode.Name);
                                            // If the definition does not list the property, the
                                            // fresh node keeps its default weight and flags.
                                            if (nodeProperty != null)
                                            {
                                                node.Weight = (int)nodeProperty.Weight;
                                                node.IsRequired = nodeProperty.IsRequired; // Обязательное свойство
                                                node.IsSpecial = nodeProperty.IsSpecial; // Специальное свойство
                                                node.ExcludeProperty = nodeProperty.IsExclude; // Сброшенное свойство
                                                node.IsDisabled = nodeProperty.IsDisabled; // Отключенное свойство
                                            }
                                            // Only fresh copies are added; a reused node is
                                            // already in hierarchy and is just reparented below.
                                            hierarchy.Add(node);
                                        }
                                        else
                                        {
                                            node = propNode;
                                            propList.Add(node);
                                        }

                                        node.IsSuggested = true;
                                        // Suggested property nodes are attached directly under the
                                        // root found at the start, whether they are reused or new.
                                        node.Parent = root;
                                        // Suggestions are selected by Rule.InputId equal to the
                                        // property node's DbId; each match creates a
                                        // vocabulary-word node carrying the suggestion's kind.
                                        foreach (
                                            Suggestion suggestion in possErrors.Where(x => x.Rule.InputId == node.DbId))
                                        {
                                            // The vocabulary node's id comes from the vocabulary
                                            // service lookup of the rule's InputId, and its text
                                            // is the rule key the word resembled.
                                            var word = new VocabularyWordNode(vocabularyService.GetById(suggestion.Rule.InputId).Id,
                                                suggestion.SimilarRule);
                                            // Produces the chain root, property, vocabulary word,
                                            // original word. When several suggestions match,
                                            // wordNode ends up under the last vocabulary node
                                            // created.
                                            wordNode.Parent = word;
                                            hierarchy.Add(word);
                                            word.IsSuggested = true;
                                            word.SuggestionType = suggestion.SuggestionType;
                                            word.Parent = node;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Stores the hierarchy, now holding any grafted nodes, for later use by the control.
            _cachedHierarchy = hierarchy;
        }

        // Метод, который подсвечивает предложенные слова цветом для удобства
        private void MarkSuggestions(List<Suggestion> suggestions)
        {
            foreach (Suggestion suggestion in suggestions)
            {
                // Already matched suggestions are not highlighted.
                if (!suggestion.AlreadyMatched)
                {
                    // Finds the highlight record for this text at the suggestion's StartPosition,
                    // which is the root-level offset computed while suggesting.
                    KeyWordDictionary highlight = highlightWord.GetWordHighlightning(suggestion.SourceText,
                        suggestion.StartPosition);
                    // Only an unclassified highlight is turned into a suggestion, so existing
                    // classifications take precedence. A missing record is ignored.
                    if (highlight != null)
                        if (highlight.TypeWord == WordType.None)
                            highlight.TypeWord = WordType.Suggestion;
                }
            }
        }

        // Сохранение сырых данных.
        private bool SaveRawData()
        {
            // The original text is kept only on the first edit: once OriginalRow is set, later
            // saves update Data but leave OriginalRow as the pre-edit text.
            if (String.Compare(CurrentRawData.Data, richEditRawData.Text) != 0)
            {
                if (CurrentRawData.OriginalRow == null)
                {
                    CurrentRawData.OriginalRow = CurrentRawData.Data;
                }
                CurrentRawData.Data = richEditRawData.Text;
            }
            // The update is sent even when the text has not changed; the method returns the
            // service's result.
            using (IDataSourceService dataSourceService = ServiceFactory.CreateDataSourceService(true))
            {
                if (
                    dataSourceService.UpdateProductItem(CurrentRawData.ProductItemId, CurrentRawData.Data, null,
                        null, 0, 0))
                    return true;
            }
            return false;
        }

        #region Events
        private void ChoiceRawText_Click(object sender, EventArgs e)
        {
        }

        private void bbiSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The save button stays enabled when the save fails, so the user can try again.
            changedRawData = !SaveRawData();
            bbiSave.Enabled = changedRawData;
        }

        private void richEditRawData_TextChanged(object sender, EventArgs e)
        {
            // In keyword mode the editor holds the analysis text, so changes are measured against
            // AnalisisText; otherwise they are measured against the stored raw data.
            if (richEditRawData.Document.Text.CompareTo(showKeyWord ? AnalisisText : CurrentRawData.Data) != 0)
                changedRawData = true;
            else
                changedRawData = false;
            bbiSave.Enabled = changedRawData;
        }

        private void treeListDefinition_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // The foreground colour is reset on every call; the switch below only runs for nodes
            // other than the focused one, which keep the default background.
            e.Appearance.ForeColor = Color.Black;
            var item = treeListDefinition.GetDataRecordByNode(e.Node) as HierarchyTreeListAdvanceItem;
            if (item == null)
                return;
            if (e.Node != treeListDefinition.FocusedNode)
            {
                switch (item.ItemType)
                {
                    case NodeType.TypeCategory:
                        e.Appearance.BackColor = Color.LightCyan;
                        break;
                    case NodeType.Property:
                        {
                            // For properties, an error colour wins over having children, which
                            // wins over the disabled state; a plain property is yellow.
                            if (item.IsError)
                                e.Appearance.BackColor = Color.LightPink;
                            else if (e.Node.HasChildren)
                                e.Appearance.BackColor = Color.LightGreen;
                            else
                            {
                                if (item.IsDisabled) // для отключенных свойств
                                    e.Appearance.BackColor = Color.LightGray;
                                else
                                    e.Appearance.BackColor = Color.LightYellow;
                            }
                            break;
                        }
                    case NodeType.VocabularyWord:
                        e.Appearance.BackColor = Color.LightSkyBlue;
                        break;
                    case NodeType.PropertyDefinition:
                        {
                            if (item.IsError)
                                e.Appearance.BackColor = Color.LightPink;
                            else
                                e.Appearance.BackColor = Color.PaleTurquoise;
                        }
                        break;
                    // Columns show an error first, then the excluded state, and otherwise a white
                    // background.
                    case NodeType.Column:
                        if (item.IsError)
                            e.Appearance.BackColor = Color.LightPink;
                        else if (item.IsExclude)
                            e.Appearance.BackColor = Color.Black;
                        else e.Appearance.BackColor = Color.White;
                        break;
                    default:
                        e.Appearance.BackColor = Color.White;
                        break;
                }
            }
        }

        private void treeListDefinition_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Runs after BeforeFocusNode has restyled the column that lost focus, and marks the
            // newly focused column's occurrence in the text.
            HierarchyTreeListAdvanceItem itm = GetListItemByNode(treeListDefinition.FocusedNode);
            if (itm != null)
            {
                // Highlighting follows the tree only in keyword mode and only for column nodes,
                // located by name and positionInText.
                if (showKeyWord && itm.ItemType == NodeType.Column)
                {
                    highlightWord.ChangeHighligting(itm.Name, WordType.SelectedSuggestion, itm.positionInText);
                    richEditRawData.ForceSyntaxHighlight();
                }
            }
        }

        private void treeListDefinition_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            // FocusedNode is still the node that is losing focus here, so this restores that
            // column's highlight before the new one is marked.
            HierarchyTreeListAdvanceItem item = GetListItemByNode(treeListDefinition.FocusedNode);
            if (item != null)
            {
                if (showKeyWord && item.ItemType == NodeType.Column)
                {
                    // Only an error column gets the cannot-be-matched style; excluded and ordinary
                    // columns both return to the selected style.
                    if (item.IsExclude)
                        highlightWord.ChangeHighligting(item.Name, WordType.Selected, item.positionInText);
                    else if (item.IsError)
                        highlightWord.ChangeHighligting(item.Name, WordType.CanNotBeMatched, item.positionInText);
                    else
                        highlightWord.ChangeHighligting(item.Name, WordType.Selected, item.positionInText);
                    richEditRawData.ForceSyntaxHighlight();
                }
            }
        }

        #endregion

        #region Hierarchy tree drag/drop support

        private TreeListNode GetDragNode(IDataObject data)
        {
            // GetData returns null when the drag data has no TreeListNode, and the cast then
            // yields null.
            return (TreeListNode)data.GetData(typeof(TreeListNode));
        }

        #endregion
    }
}
#pragma warning restore
