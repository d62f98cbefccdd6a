/*
 * Imports a project from an XML file and turns a parsed hierarchy of definitions, properties and
 * words into stored definitions, properties, vocabulary words, generated regular expressions and
 * rules. ImportFromXML parses the file and, when allowed, removes the project with the same Id. It
 * then writes the parsed tables and recalculates the project's derived values. SaveHierarchy walks
 * the node tree depth first and creates each definition before its children, so that child
 * properties can be attached to it by database Id. SaveRulesForDefinitions writes datatype rules
 * in batches; the remaining helpers flatten the tree, compare rules by input Id and generate word
 * variants in parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Transactions;
using System.Threading.Tasks;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Common;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.BusinessLayer.RegularExpression;
using BrivoRia.BusinessLayer.RegularExpression.Generator;
using BrivoRia.Core.Exeptions;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Helpers;
using BrivoRia.Core.Settings;
using BrivoRia.Storage;
using BrivoRia.Core.Trees;
using BrivoRia.Core.Utils;
using BrivoRia.BusinessLayer.Helper;
using Records;
using Rule = BrivoRia.Storage.MsSqlStorage.Rule;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// Provides access to storage and backup/restore management.
    /// </summary>
    public partial class StorageService : BaseService
    {
        /// <summary>
        /// Returns the Id of the imported project. isCanceled is read as a flag where 0 means go
        /// on, and it is passed by reference to the table export, so a cancel raised there is seen
        /// by the later check. A stored project with the same Id is replaced only when
        /// overwriteExisted is true or that project is marked deleted; otherwise
        /// ApplicationException is thrown.
        /// </summary>
        public Guid ImportFromXML(string fileName, Boolean overwriteExisted, ref int isCanceled)
        {
            DM_Storage xStorageData;

            xStorageData = ParseStorageXml(fileName);
            // Only the first project in the parsed file is imported, and an empty project list
            // raises ApplicationException.
            var newProject = ListHelpers.FirstItemOrDefault(xStorageData.Projects);
            if (newProject == null)
                throw new ApplicationException(Strings.NoProjectToImport);
            // The existing project is looked up through the service's DataContext, while removal,
            // export and the final read use the separate db context created below.
            var oldProject = DataContext.Projects.FirstOrDefault(p => p.Id == newProject.Id);

            DMDataContext db = new DMDataContext(Session.Current.Connection.ConnectionString);
            try
            {
                // The timeout is set in seconds (one hour), because removing and rewriting a whole
                // project can run long.
                db.CommandTimeout = 3600;

                var users = new List<ProjectUser>();
                if (oldProject != null)
                {
                    if (overwriteExisted || oldProject.IsDeleted)
                    {
                        // The old project's user rows are read before the project is removed, and
                        // are handed to ExportStorageTables together with the parsed data.
                        users = db.ProjectUsers.Where(p => p.ProjectId == oldProject.Id).ToList();
                    }
                    else
                        throw new ApplicationException(Strings.ProjectIdExists);
                }

                if (0 == isCanceled)
                {
                    // Removal happens only after the cancel check, so a cancel flagged before this
                    // point leaves the old project untouched.
                    if (oldProject != null)
                        db.RemoveProject(oldProject.Id);
                    ExportStorageTables(xStorageData, newProject.Id, users, ref isCanceled);
                }

                // These recalculations run whether or not the import was canceled.
                DataContext.UpdateDefaultValueAfterImportProject(newProject.Id);
                DataContext.UpdateDefinitionCalculationFields(newProject.Id);
                DataContext.UpdateDataSetRowsCount(newProject.Id);
                // The session switches to the imported project only when no cancel was flagged by
                // the end of the export.
                if (0 == isCanceled)
                    Session.Current.CurrentProject = BasicConverter<BrivoRia.Core.Entities.Security.Project>.Convert(db.Projects.Single(p => p.Id == newProject.Id));
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
            return newProject.Id;
        }

        public void ImportPostProcessing(Guid projectId)
        {
        }

        /// <summary>
        /// Each node is saved before its children are visited. Property nodes read
        /// DbParentNodeId.Value, so it must already be set, either by a parent definition node or
        /// on entry. Cancellation is checked before and after each node; the early return also
        /// stops every calling level at its next check.
        /// </summary>
        private void SaveHierarchy(SortedDictionary<string, IHierarchyNode> hierarchyNodes, IDefinitionService definitionService, IRegexpService regexpService, IRulesService rulesService, IVocabularyService vocabularyService, RegexpGenerationHelper regexpHelper, List<string> validationWord, AutoCreateNameHelper nameHelper, CalculateAsync cancellation, DoProgressStep stepProgress)
        {
            if (hierarchyNodes.Count != 0)
            {
                // The nodes come from a SortedDictionary, so siblings are saved in key order.
                foreach (var node in hierarchyNodes.Values)
                {
                    if (cancellation != null && cancellation.IsCanceled)
                        return;

                    if (node is PropertyNode)
                    {
                        var propertyNode = (PropertyNode)node;

                        var words = new List<string>();
                        var mainWords = new List<string>();
                        var tempWords = new List<string>();
                        var existedRegexps = new List<Guid>();
                        var generatedFilteredData = new Dictionary<string, RegexpItem>();

                        // Child names are gathered only when one of the two import settings is on;
                        // otherwise both lists stay empty and the node gets no vocabulary or regex
                        // work.
                        if (ImportSettings.Current.ImportPropertyValuesIntoRegexp || ImportSettings.Current.ImportPropertyValuesIntoVocabulary)
                        {
                            // Names of child property nodes become vocabulary words, while names
                            // of word nodes feed the regex generation.
                            mainWords = propertyNode.ChildNodes.Values.Where(cn => cn is PropertyNode).Select(cnp => cnp.Name).ToList();
                            words = propertyNode.ChildNodes.Values.Where(cn => cn is WordNode).Select(cnd => cnd.Name).ToList();
                        }

                        try
                        {
                            var property = definitionService.GetPropertyInfo(propertyNode.DbParentNodeId.Value, node.Name);
                            // Add property to Aplied Definition

                            tempWords = mainWords;
                            Guid propertyId;
                            // A missing property is created with the words as its vocabulary,
                            // while an existing one has the words added to its vocabulary instead.
                            if (property == null)
                            {
                                var newProperty = new Storage.MsSqlStorage.Property()
                                {
                                    Name = node.Name,
                                    Description = Strings.AutoImportedFromHierarchy,
                                    CategoryName = Strings.PropertyCategoryDefault,
                                };

                                propertyId = definitionService.AddProperty(newProperty, propertyNode.DbParentNodeId.Value, propertyNode.Order, propertyNode.Weight, propertyNode.IsRequired, false, true, tempWords);
                            }
                            else
                            {
                                propertyId = property.PropertyId;

                                if (mainWords != null && mainWords.Count > 0)
                                {
                                    vocabularyService.AddVocabularyWord(property.PropertyId, property.DefinitionId, tempWords, null, true);
                                }
                            }
                            if (words.Count > 0)
                                generatedFilteredData = regexpHelper.GetGeneratedPatterns(words, false);

                            if (generatedFilteredData.Count > 0)
                            {
                                // Only patterns flagged IsNew are stored. Each new child pattern
                                // reuses a stored regexp with the same Id or is created with
                                // UseForMatch false, and its tree is then passed to the helper.
                                foreach (var filter in generatedFilteredData.Values.Where(d => d.IsNew))
                                {
                                    foreach (var child in filter.ChildItems.Where(ch => ch.IsNew))
                                    {
                                        var regexp = regexpService.GetRegexpById(child.Id);
                                        if (regexp == null)
                                        {
                                            regexp = new Regexp()
                                            {
                                                Id = child.Id,
                                                Name = nameHelper.GetNextName(child.MatchExample),
                                                Expression = child.Regexp,
                                                CategoryName = child.CategoryName,
                                                ShowInUi = true,
                                                UseForMatch = false,
                                                Description = child.Description,
                                                MatchExample = child.MatchExample,
                                                ProjectId = Session.Current.CurrentProject.Id,
                                                CreatedBy = Session.Current.User.Id,
                                            };
                                            regexpService.Add(regexp);
                                        }
                                        var childTree = regexpService.GetRegexpTreeForParentRegexp(regexp.Id);
                                        regexpHelper.AddNewRegexp(childTree);
                                    }

                                    // The parent pattern is named from the node name and created
                                    // with UseForMatch true, and its relations are stored together
                                    // with it.
                                    var parent = new Regexp()
                                    {
                                        Id = filter.Id,
                                        Expression = filter.Regexp,
                                        CategoryName = filter.CategoryName,
                                        Name = nameHelper.GetNextName(node.Name),
                                        ShowInUi = true,
                                        UseForMatch = true,
                                        Description = filter.Description,
                                        MatchExample = filter.MatchExample,
                                        ProjectId = Session.Current.CurrentProject.Id,
                                        CreatedBy = Session.Current.User.Id,
                                    };
                                    var relations = new List<RegexpRelationItem>();
                                    foreach (var relation in filter.Relations)
                                    {
                                        // Each relation row gets a fresh Id but keeps the parent
                                        // and child Ids, indexes and options of the generated
                                        // relation.
                                        var relationItem = new RegexpRelationItem()
                                        {
                                            Id = Guid.NewGuid(),
                                            ParentId = relation.ParentId,
                                            ChildId = relation.ChildId,
                                            IndexX = relation.IndexX,
                                            IndexY = relation.IndexY,
                                            Options = relation.Options,
                                            ProjectId = Session.Current.CurrentProject.Id,
                                            ProjectName = Session.Current.CurrentProject.Name,
                                            RegularExpression = parent
                                        };
                                        relations.Add(relationItem);
                                    }
                                    regexpService.AddRegexpRelations(parent, relations);

                                    var tree = regexpService.GetRegexpTreeForParentRegexp(parent.Id);
                                    regexpHelper.AddNewRegexp(tree);

                                    existedRegexps.Add(parent.Id);
                                }

                                // Patterns that were not new are linked by Id alongside the newly
                                // stored parents, so the property is linked to every generated
                                // top-level pattern.
                                existedRegexps.AddRange(generatedFilteredData.Values.Where(d => d.IsNew != true).Select(d => d.Id));

                                rulesService.AddExistingRegexp(propertyId, propertyNode.DbParentNodeId.Value, existedRegexps, null);
                            }
                        }
                        catch (StringTooLongException) { return; }
                    }
                    else if (node is DefinitionNode)
                    {
                        var definitionNode = (DefinitionNode)node;
                        // Guid.Empty marks a definition that is not yet stored; a node with a set
                        // DbId reuses that definition.
                        if (definitionNode.DbId == Guid.Empty)
                        {
                            var newDefinition = new Definition() { Name = node.Name, Description = Strings.AutoImportedFromHierarchy, ParentId = definitionNode.DbParentNodeId, AttributeCount = 0, RequiredCount = 0, TotalWeight = 0 };
                            definitionNode.DbId = definitionService.AddDefinition(newDefinition, true);
                        }

                        // Children receive this definition's Id before the recursion below, and
                        // property nodes among them depend on it through DbParentNodeId.Value.
                        foreach (var childNode in node.ChildNodes.Values)
                        {
                            childNode.DbParentNodeId = definitionNode.DbId;
                        }

                        // Progress advances by one for each definition node, and property nodes
                        // report none. stepProgress is invoked without a null check.
                        stepProgress.Invoke(1);
                    }

                    if (cancellation != null && cancellation.IsCanceled)
                        return;

                    SaveHierarchy(node.ChildNodes, definitionService, regexpService, rulesService, vocabularyService, regexpHelper, validationWord, nameHelper, cancellation, stepProgress);
                }
            }

        }

        /// <summary>
        /// Creates Datatype rules that link propId on defId and its child definitions to each id in
        /// currentDefinitionIds. Rules for undefinedDefinitionsIds are then removed batch by batch.
        /// Cancellation ends the method after the batches already written; an exception is passed
        /// on to the caller.
        /// </summary>
        private void SaveRulesForDefinitions(Guid propId, Guid defId, List<Guid> currentDefinitionIds, List<Guid> undefinedDefinitionsIds, IDefinitionService definitionService, IRulesService rulesService, CalculateAsync cancellationHandler, DoProgressStep increment)
        {

            // The attribute is marked as not inherited on defId before rules are written for defId
            // and its child definitions.
            definitionService.SetAttributeAsNotInherited(propId, defId);

            List<Guid> workDefinitionIds = definitionService.GetChildDefinitionsForPropertyDefinition(defId, propId);
            // The work list holds the child definitions returned for the property plus defId
            // itself, and the batches below run over all of them.
            workDefinitionIds.Add(defId);

            // Input Ids that already have a rule on this property and definition are removed from
            // currentDefinitionIds, and this changes the caller's list. The rule list is then
            // cleared and reused for the new rules.
            List<Rule> failedRules = rulesService.GetRulesByPropertyAndDefinition(defId, propId).Where(r => currentDefinitionIds.Contains(r.InputId)).ToList();
            foreach (Rule failedRule in failedRules)
            {
                currentDefinitionIds.Remove(failedRule.InputId);
            }

            failedRules.Clear();

            // One RegularExpressionPart rule is built for each remaining input Id, and the same
            // rule table is sent with every batch.
            foreach (Guid definitionId in currentDefinitionIds)
            {
                failedRules.Add(new Rule
                {
                    Id = Guid.NewGuid(),
                    DefinitionId = defId,
                    InputId = definitionId,
                    PropertyId = propId,
                    Type = (int)InputTypes.RegularExpressionPart,
                    CreatedBy = Session.Current.User.Id,
                    ProjectId = Session.Current.CurrentProject.Id
                });
            }

            DataTable ruleTable = TableCreator.CreateRulesTable(failedRules);

            DataTable undefDefinitionsTable = new DataTable();
            undefDefinitionsTable.Columns.Add("DefinitionId", typeof(Guid));

            // The batch size is 5, or 50 above 100 definitions, and the count is rounded up. For
            // example, 123 definitions give step 50: 123/50 = 2 with 23 left over, so 3 batches. 7
            // definitions give step 5 and 2 batches.
            int countOfDef = workDefinitionIds.Count;
            int step = 5;
            if (countOfDef > 100)
                step = 50;

            int countOfSynchs = countOfDef / step;
            if (countOfDef - countOfSynchs * step > 0)
                countOfSynchs++;

            int from = 0;
            int range = step;

            // The rule trigger is switched off while the rule rows are written in batches, and
            // switched back on when the batch loop ends, however it ends.
            rulesService.SetUpdateRuleTrigger(false);

            try
            {
            for (int iterator = 0; iterator < countOfSynchs; iterator++)
            {
                if (cancellationHandler != null && cancellationHandler.IsCanceled)
                    return;

                // Only the last batch can be shorter. With 123 definitions it starts at 100 and
                // range becomes 23.
                if ((from + range) > countOfDef)
                    range = countOfDef - from;

                List<Guid> current = workDefinitionIds.GetRange(from, range);
                // The same table is reused for each batch, so it is cleared first to send only
                // that batch's definitions.
                undefDefinitionsTable.Rows.Clear();
                foreach (Guid item in current)
                {
                    undefDefinitionsTable.Rows.Add(item);
                }

                try
                {
                    rulesService.AddRulesForDefinitions(undefDefinitionsTable, ruleTable);

                    // For each undefined definition Id, its RegularExpressionPart rules on this
                    // property are removed from the batch's definitions.
                    foreach (Guid undefinedDefId in undefinedDefinitionsIds)
                    {
                        rulesService.RemoveRulesForDefinitions(undefDefinitionsTable, propId, undefinedDefId, InputTypes.RegularExpressionPart);
                    }
                }
                catch (Exception) { throw; }
                from += step;

                // Progress advances by the number of definitions in the batch just written.
                if (increment != null)
                    increment(range);
            }
            }
            finally
            {
                rulesService.SetUpdateRuleTrigger(true);
            }
        }

        /// <summary>
        /// Flattens the tree depth first, adding each node before its descendants. Nodes that are
        /// neither property nor definition nodes are not added, but their children are still
        /// visited. Both lists are appended to, not cleared.
        /// </summary>
        private void CollectNodes(SortedDictionary<string, IHierarchyNode> hierarchy, List<DefinitionNode> definitions, List<PropertyNode> properties)
        {
            if (hierarchy.Count != 0)
            {
                foreach (var node in hierarchy.Values)
                {
                    var prop = node as PropertyNode;
                    if (prop != null)
                        properties.Add(prop);
                    else
                    {
                        var def = node as DefinitionNode;
                        if (def != null)
                            definitions.Add(def);

                    }
                    CollectNodes(node.ChildNodes, definitions, properties);
                }
            }
        }

        /// <summary>
        /// Compares rules by InputId only. For example, with inputs {A, B} in the list, a rule with
        /// input C gives true and a rule with input A gives false; an empty list always gives true.
        /// </summary>
        private Boolean IsRuleUnused(List<Rule> rules, Rule rule)
        {
            if (rules.Where(r => r.InputId == rule.InputId).Count() == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Returns true only when neither list holds a rule with the same InputId; the second list
        /// is checked only if the first has no match.
        /// </summary>
        private Boolean IsRuleUnusedInBoth(List<Rule> dackedRules, Rule rule, List<Rule> stagedRules)
        {
            if (!IsRuleUnused(dackedRules, rule))
                return false;
            return IsRuleUnused(stagedRules, rule);
        }

        /// <summary>
        /// Builds generation flags from the import settings, and AddInitialStr is always added.
        /// </summary>
        private void GenerateNamesParallel(Dictionary<string, List<string>> words)
        {
            GenerationOptions generationOptions = GenerationOptions.None;
            if (ImportSettings.Current.GenerateAbbreviations)
                generationOptions |= GenerationOptions.Abridgment;
            if (ImportSettings.Current.GeneratePlurals)
                generationOptions |= GenerationOptions.Plurals;
            if (ImportSettings.Current.RemoveVowels)
                generationOptions |= GenerationOptions.RemoveVowels;


            generationOptions |= GenerationOptions.AddInitialStr;

            // Each dictionary entry is processed concurrently on the shared DataWordHelper
            // instance, in no fixed order. The call returns once every entry has been processed.
            Parallel.ForEach(words, word => DataWordHelper.Instance.GenerateWordWithoutVocabulary(word, generationOptions));

        }
    }
}
