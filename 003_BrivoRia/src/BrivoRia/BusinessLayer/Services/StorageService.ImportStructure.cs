/*
 * Saves an imported hierarchy of definitions and properties into the current project's database as
 * a fixed chain of bulk copies: new definitions, new properties, definition–property links,
 * vocabulary words and their variations, vocabulary rules, regular expressions, their relations
 * and regexp rules. Each stage first loads the rows the database already holds into lookup maps,
 * mostly keyed by upper-cased names, so that only missing rows are created. The order matters
 * because later stages read Ids that earlier stages write onto the hierarchy nodes (DbId,
 * DbParentNodeId) and into the shared BulkCopyProgressTracker. Progress is sized through
 * initProgressStep before each copy and advanced through the tracker's per-batch callbacks.
 */
namespace BrivoRia.BusinessLayer.Services
{
    using System;
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Diagnostics;
    using System.Linq;
    using BrivoRia.BusinessLayer.RegularExpression;
    using BrivoRia.BusinessLayer.RegularExpression.Generator;
    using BrivoRia.Core;
    using BrivoRia.Core.DefinitionHierarchy;
    using BrivoRia.Core.Entities;
    using BrivoRia.Core.Entities.Data;
    using BrivoRia.Core.Entities.Security;
    using BrivoRia.Core.Extensions;
    using BrivoRia.Core.Helpers;
    using BrivoRia.Core.Settings;
    using BrivoRia.Storage.MsSqlStorage;

    public partial class StorageService : BaseService
    {
        #region Methods

        /// <summary>
        /// Runs every import stage in one pass against Session.Current, which supplies the user,
        /// project and connection string. generator and nameHelper carry state across properties,
        /// so patterns and names made for one property affect the ones made for the next.
        /// initProgressStep may be null; doProgressStep is called directly in the regexp stage.
        /// </summary>
        private void SaveImportStructure(SortedDictionary<string, IHierarchyNode> rootNodes,
            IRegexpService regexpService, IRulesService rulesService,
            RegexpGenerationHelper generator,
            AutoCreateNameHelper nameHelper,
            DoProgressStep doProgressStep,
            InitProgressStepDelegate initProgressStep)
        {
            // One tracker is shared by all stages: PendingId holds the project Id stamped on new
            // rows, PropertiesByName is the property index used by the link stage, and each
            // ReportBatch callback reports progress for one copy.
            BulkCopyProgressTracker syncContext = new BulkCopyProgressTracker();
            syncContext.StepProgress = doProgressStep;
            Stopwatch stopWatch = new Stopwatch();
            var definitions = new List<DefinitionNode>();
            var properties = new List<PropertyNode>();
            // Fills the two flat lists from rootNodes. Every property node needs a DbParentNodeId
            // from the loop below, because the link and rule stages cast it to Guid.
            this.CollectNodes(rootNodes, definitions, properties);
            var dbDefinitions = new List<Definition>(definitions.Count);
            Guid userId = Session.Current.User.Id;
            syncContext.PendingId = Session.Current.CurrentProject.Id;

            for (int i = 0; i < definitions.Count; i++)
            {
                var newDefinition = definitions[i];
                // An existing definition keeps its database Id; a new one gets a fresh Guid here,
                // before the children are stamped, so the children see the final Id either way.
                Guid defId = newDefinition.DbId != Guid.Empty ? newDefinition.DbId : Guid.NewGuid();

                // Stamps every child, whether property or sub-definition, with this definition's
                // Id. A new sub-definition's ParentId is read from its DbParentNodeId, so it is
                // only set if its parent comes earlier in the definitions list.
                foreach (var node in newDefinition.ChildNodes.Values)
                {
                    node.DbParentNodeId = defId;
                }

                // Only definitions with no database Id become rows; existing definitions are not
                // rewritten. Counts and weights start at zero.
                if (newDefinition.DbId == Guid.Empty)
                {
                    newDefinition.DbId = defId;
                    var entity = new Definition
                                     {
                                         Id = defId,
                                         ParentId = newDefinition.DbParentNodeId,
                                         Name = newDefinition.Name,
                                         Description = string.Empty,
                                         AttributeCount = 0,
                                         RequiredCount = 0,
                                         TotalWeight = 0,
                                         PrimaryAttributesCount = 0,
                                         ProjectId = syncContext.PendingId,
                                         CreatedBy = userId
                                     };
                    dbDefinitions.Add(entity);
                }
            }

            // Each stage sizes the progress step by the number of rows it is about to copy.
            if (initProgressStep != null)
                initProgressStep(dbDefinitions.Count, "Writing definitions");

            // lastCount is reset before every copy so the tracker's counting starts again for the
            // new table.
            syncContext.lastCount = 0;
            this.CopyEntitiesToDatabase(Session.Current.Connection.ConnectionString, dbDefinitions.AsQueryable(),
                                new CurrentProgressChanged(syncContext.ReportBatchOne));

            var query = from p in DataContext.Properties
                        where p.ProjectId == syncContext.PendingId
                        select p;

            // Existing project properties indexed by upper-cased name. The first row wins for each
            // key and rows with empty names are skipped, so "Color" and "COLOR" both resolve to
            // whichever was read first.
            syncContext.PropertiesByName = new Dictionary<string, Property>();
            foreach (Property property in query)
            {
                if (!string.IsNullOrEmpty(property.Name))
                {
                    var key = property.Name.ToUpper();

                    if (!syncContext.PropertiesByName.ContainsKey(key))
                    {
                        syncContext.PropertiesByName.Add(key, property);
                    }
                }
            }

            // Collapses imported property names case-insensitively, keeping the first spelling
            // seen. A property that appears under several definitions becomes one entry here and
            // at most one new Property row.
            var newPropertiesMap = new Dictionary<string, string>();
            foreach (var pn in properties)
            {
                if (!string.IsNullOrEmpty(pn.Name))
                {
                    var key = pn.Name.ToUpper();

                    if (!newPropertiesMap.ContainsKey(key))
                    {
                        newPropertiesMap.Add(key, pn.Name);
                    }
                }
            }

            // A Property row is created only for names the project lacks. New properties go into
            // the not-for-processing category.
            var newDBProperties = new List<Property>();
            foreach (KeyValuePair<string, string> kvPair in newPropertiesMap)
            {
                if (!syncContext.PropertiesByName.ContainsKey(kvPair.Key))
                {
                    Guid propertyId = Guid.NewGuid();
                    var entity = new Property
                                     {
                                         Id = propertyId,
                                         Name = kvPair.Value,
                                         Description = string.Empty,
                                         CategoryName = Constants.NotForProcessingCategoryName,
                                         ProjectId = syncContext.PendingId,
                                         CreatedBy = userId
                                     };

                    newDBProperties.Add(entity);
                }
            }

            if (initProgressStep != null)
                initProgressStep(newDBProperties.Count, "Writing properties ");

            syncContext.lastCount = 0;
            this.CopyEntitiesToDatabase(Session.Current.Connection.ConnectionString, newDBProperties.AsQueryable(),
                                new CurrentProgressChanged(syncContext.ReportBatchTwo));

            // All existing links, indexed as DefinitionId to PropertyId to link. Duplicate pairs
            // keep the first row read.
            var relationMap = new Dictionary<Guid, Dictionary<Guid, PropertyDefinition>>();
            foreach (var pd in DataContext.PropertyDefinitions)
            {
                Dictionary<Guid, PropertyDefinition> definitionRelationMap;
                if (!relationMap.TryGetValue(pd.DefinitionId, out definitionRelationMap))
                {
                    definitionRelationMap = new Dictionary<Guid, PropertyDefinition>();
                    definitionRelationMap.Add(pd.PropertyId, pd);
                    relationMap.Add(pd.DefinitionId, definitionRelationMap);
                }
                else if (!definitionRelationMap.ContainsKey(pd.PropertyId))
                {
                    definitionRelationMap.Add(pd.PropertyId, pd);
                }
            }

            var propertyDefinitionsToInsert = new List<PropertyDefinition>();
            // The lookup below throws KeyNotFoundException for a name missing from
            // PropertiesByName, so each newly written property is passed to the tracker's
            // IndexProperty here.
            newDBProperties.ForEach(syncContext.IndexProperty);

            foreach (var pn in properties)
            {
                string propName = pn.Name.ToUpper();
                Guid propId = syncContext.PropertiesByName[propName].Id;
                var defId = (Guid)pn.DbParentNodeId;
                bool isNewPropertyDefinition = true;
                Dictionary<Guid, PropertyDefinition> definitionRelationMap;
                // A link is new unless this definition already has one for this property. A
                // definition missing from the map gets an empty inner map, so the Add further down
                // always has a target.
                if (relationMap.TryGetValue(defId, out definitionRelationMap))
                {
                    if (definitionRelationMap.ContainsKey(propId))
                    {
                        isNewPropertyDefinition = false;
                    }
                }
                else
                {
                    definitionRelationMap = new Dictionary<Guid, PropertyDefinition>();
                    relationMap.Add(defId, definitionRelationMap);
                }

                // The new link is also put in the map. If the same property name appears twice
                // under one definition, the second pass finds it and no duplicate row is queued.
                // Weight, required flag and order come from the node, and the link is created
                // locked.
                if (isNewPropertyDefinition)
                {
                    Guid relationId = Guid.NewGuid();
                    var relation = new PropertyDefinition
                                       {
                                           Id = relationId,
                                           DefinitionId = defId,
                                           PropertyId = propId,
                                           Weight = pn.Weight,
                                           IsSpecial = false,
                                           IsRequired = pn.IsRequired,
                                           IsVirtual = false,
                                           IsInherited = false,
                                           IsLocked = true,
                                           IsExclude = false,
                                           Order =
                                                pn.Order,
                                           CreatedBy = userId,
                                           DefaultValue = null,
                                           IsDisabled = false
                                       };

                    propertyDefinitionsToInsert.Add(relation);
                    definitionRelationMap.Add(propId, relation);
                }

                // From here on, the node's DbId is the shared Property Id, whether that property
                // existed or was just created. The rule stages read it.
                pn.DbId = propId;
            }

            if (initProgressStep != null)
                initProgressStep(propertyDefinitionsToInsert.Count, "Writing property definitions ");
            syncContext.lastCount = 0;
            this.CopyEntitiesToDatabase(Session.Current.Connection.ConnectionString,
                                propertyDefinitionsToInsert.AsQueryable<PropertyDefinition>(),
                                new CurrentProgressChanged(syncContext.ReportBatchThree));

            // existsVWord holds upper-cased words for case-insensitive existence checks.
            // vocabularyWordMap is keyed by the stored spelling of the first word in each
            // case-insensitive group.
            var vocabularyWordMap = new Dictionary<string, Guid?>();
            var existsVWord = new HashSet<String>();
            foreach (var word in DataContext.VocabularyWords)
            {
                var key = word.Word.ToUpper();

                if (!existsVWord.Contains(key))
                {
                    existsVWord.Add(key);
                    vocabularyWordMap.Add(word.Word, word.Id);
                }
            }

            var propertyValues = new Dictionary<string, List<string>>();

            // Value nodes are gathered only when vocabulary import is enabled. Otherwise
            // propertyValues stays empty, no words or variations are written, and the vocabulary
            // rule stage finds no bindings.
            if (ImportSettings.Current.ImportPropertyValuesIntoVocabulary)
            {
                foreach (var pn in properties)
                {
                    foreach (var node in pn.ChildNodes.Values)
                    {
                        node.Name.ToUpper();
                        // Value nodes are matched on a single type name, ignoring case. Keys are
                        // distinct by exact spelling, each with an empty list.
                        if (string.Equals(node.TypeName, Constants.ValueNodeTypeName, StringComparison.OrdinalIgnoreCase)
                            && !propertyValues.ContainsKey(node.Name))
                        {
                            var list = new List<string>();
                            propertyValues.Add(node.Name, list);
                        }
                    }
                }
            }

            // GenerateNamesParallel gets the map of value names. Each string in a key's list later
            // becomes one variation of that word.
            GenerateNamesParallel(propertyValues);

            var vocabularyWordsToInsert = new List<VocabularyWord>();
            var vocabularyWordVariationsToInsert = new List<VocabularyWordVariation>();
            var valueWordBindings = new Dictionary<string, VocabularyWord>();
            // Every value name gets an entry in valueWordBindings: the new VocabularyWord when no
            // case-insensitive match exists yet, or null when the word already exists. The rule
            // stage tells the two cases apart by that null.
            foreach (var kp in propertyValues)
            {
                string key = kp.Key;
                Guid vocabularyId = Guid.NewGuid();

                if (!existsVWord.Contains(key.ToUpper()))
                {
                    var entity = new VocabularyWord
                                     {
                                         Id = vocabularyId,
                                         Category = Constants.NotForProcessingCategoryName,
                                         ProjectId = syncContext.PendingId,
                                         CreatedBy = userId,
                                         Word = key
                                     };
                    valueWordBindings.Add(key, entity);
                    // Adding the upper-cased key here stops a later name that differs only in case
                    // from creating a second word.
                    existsVWord.Add(key.ToUpper());
                    vocabularyWordsToInsert.Add(entity);

                    foreach (string prVal in kp.Value)
                    {
                        var variationId = Guid.NewGuid();
                        // WordCount is the number of pieces from splitting on single spaces, so
                        // "dark red" counts 2.
                        int wordCount = prVal.Split(' ').Length;

                        var variation = new VocabularyWordVariation
                                            {
                                                Id = variationId,
                                                Text = prVal,
                                                VocabularyWordId = vocabularyId,
                                                WordCount = wordCount
                                            };
                        vocabularyWordVariationsToInsert.Add(variation);
                    }
                }
                else
                {
                    valueWordBindings.Add(key, null);
                }
            }

            // Variations are deduplicated case-insensitively by text, and null texts are dropped.
            // If "Red" and "RED" are both queued, only the first is written.
            var checkedVariations = new List<VocabularyWordVariation>();
            var checkedText = new List<string>();
            stopWatch.Reset();
            stopWatch.Start();
            foreach (var wordVariation in vocabularyWordVariationsToInsert)
            {
                var key = wordVariation?.Text?.ToUpper();
                if (key == null || checkedText.Contains(key))
                    continue;
                checkedVariations.Add(wordVariation);
                checkedText.Add(key);
            }
            stopWatch.Stop();

            // Variations point at their word through VocabularyWordId, so the words are copied
            // first.
            if (initProgressStep != null)
                initProgressStep(vocabularyWordsToInsert.Count, "Writing vocabulary's ");
            syncContext.lastCount = 0;
            this.CopyEntitiesToDatabase(Session.Current.Connection.ConnectionString,
                                vocabularyWordsToInsert.AsQueryable<VocabularyWord>(),
                                new CurrentProgressChanged(syncContext.ReportBatchFour));

            if (initProgressStep != null)
                initProgressStep(vocabularyWordVariationsToInsert.Count, "Writing words ");
            syncContext.lastCount = 0;
            this.CopyEntitiesToDatabase(Session.Current.Connection.ConnectionString,
                                checkedVariations.AsQueryable<VocabularyWordVariation>(),
                                new CurrentProgressChanged(syncContext.ReportBatchFive));

            // Builds Type 1 rules that tie a definition and property to the vocabulary word for
            // each value node. Rules come only from names bound in valueWordBindings.
            var rulesToInsert = new List<Rule>();
            foreach (PropertyNode prop in properties)
            {
                var propId = prop.DbId;
                var defId = (Guid)prop.DbParentNodeId;
      
                // This filter uses the set of value type names. Nodes whose type name is in the
                // set but was not gathered above have no binding and are skipped.
                foreach (var word in prop.ChildNodes.Values.Where(n => Constants.ValueNodeTypeNames.Contains(n.TypeName)).Select(n => n.Name).ToList())
                {
                    Guid? voId;

                    if (valueWordBindings.TryGetValue(word, out var voWord))
                    {
                        // A new word supplies its own Id. For an existing word, the Id is looked
                        // up by exact spelling in vocabularyWordMap, and the value is skipped when
                        // that spelling is absent or maps to no Id.
                        if (voWord != null)
                            voId = voWord.Id;
                        else
                        {                           
                            if (!vocabularyWordMap.ContainsKey(word))
                                continue;
                            voId = vocabularyWordMap[word];
                            if (voId == null)
                                continue;
                            voId = (Guid)vocabularyWordMap[word];
                        }

                        var newRuleId = Guid.NewGuid();
                        var rule = new Rule
                                       {
                                           Id = newRuleId,
                                           DefinitionId = defId,
                                           PropertyId = propId,
                                           ProjectId = syncContext.PendingId,
                                           CreatedBy = userId,
                                           Type = 1,
                                           InputId = (Guid)voId,
                                           IsDisabled = false
                                       };
                        // IsRuleUnused is checked against the rules already queued, so repeated
                        // values under one property give one rule.
                        if (IsRuleUnused(rulesToInsert, rule))
                        {
                            rulesToInsert.Add(rule);
                        }
                    }
                }
            }
            if (initProgressStep != null)
                initProgressStep(rulesToInsert.Count, "Writing rules ");
            syncContext.lastCount = 0;
            this.CopyEntitiesToDatabase(Session.Current.Connection.ConnectionString, rulesToInsert.AsQueryable<Rule>(),
                                new CurrentProgressChanged(syncContext.ReportBatchSix));
     
            if (initProgressStep != null)
                initProgressStep(properties.Count, "Writing regular expressions");

            // Percent of progress per property, for example 400 properties give 0.25 each, so
            // StepProgress fires every 4 properties with a count of 4. With 3 properties each one
            // adds 33.3 and fires alone. Zero properties give a step of 0, which avoids dividing
            // by zero.
            var stepValue = properties.Count == 0 ? 0 : 100.0 / (properties.Count);
            int countCopy = 0;
            double percentageCopy = 0;
            int stepCopy = 0;

            // The cache starts with the project's regexps and the global ones (null ProjectId)
            // plus all relations. It reuses what exists, collects new expressions, and is the
            // source of the regexp and relation copies at the end.
            var rc = new RegularExpression.RegularExpressionCache.RegexCache();

            var entities = DataContext.Regexps.Where(
                r => r.ProjectId == Session.Current.CurrentProject.Id || r.ProjectId == null).ToList();
            var relations = DataContext.RegexpRelations.ToList();
            rc.InitWithExistingEntities(entities, relations);
            var regexpRulesToInsert = new List<Rule>();
            var checkedProperties = new List<string>();

            // Regexp rules are built only when this setting is on. Progress for this stage
            // advances only inside this branch.
            if (ImportSettings.Current.ImportPropertyValuesIntoRegexp)
            {
                foreach (var pn in properties)
                {
                    var propId = pn.DbId;
                    var defId = (Guid)pn.DbParentNodeId;

                    stopWatch.Reset();
                    stopWatch.Start();
                    // Existing Type 2 rules for this definition and property, so rules already in
                    // the database are not queued again.
                    var rulesOfRegexes = rulesService.GetRulesByPropertyAndDefinition(defId, propId).Where(r => r.Type == 2).ToList();
                    stopWatch.Stop();

                    var input = new List<string>();
                    var regexpToRuleBindings = new List<Guid>();

                    var rItems = new Dictionary<string, RegexpItem>();
                    input = pn.ChildNodes.Values.Where(n => Constants.ValueNodeTypeNames.Contains(n.TypeName)).Select(n => n.Name).ToList();
                    #region cellsContainRegularExpressions
                    // Two modes: by default, patterns are generated from the cell values; when
                    // cells are declared to hold regular expressions, each valid cell text is used
                    // directly as an expression.
                    if (!ImportSettings.Current.CellsContainRegularExpressoins)
                    {
                        if (input.Count > 0)
                        {
                            rItems = generator.GetGeneratedPatterns(input, false);
                            checkedProperties.AddRange(input);
                        }

                        if (rItems.Count > 0)
                        {
                            // For each newly generated pattern, its new child patterns are added
                            // to the cache first, reusing any with the same Id. Each resulting
                            // tree goes back to the generator so later properties can build on
                            // them.
                            foreach (var rg in rItems.Values.Where(ri => ri.IsNew))
                            {
                                var checkedItems = rg.ChildItems.Where(cr => cr.IsNew);

                                foreach (var child in checkedItems)
                                {
                                    Regexp childrenRe = rc.GetRegexpById(child.Id);
                                    if (childrenRe == null)
                                    {
                                        // Child expressions are created hidden from matching
                                        // (UseForMatch false). The parent built below is the one
                                        // used for matching.
                                        childrenRe = new Regexp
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

                                        rc.AddExpression(childrenRe);
                                    }

                                    var tree = rc.GetRegexpTreeForParentRegexp(childrenRe.Id);

                                    generator.AddNewRegexp(tree);
                                }

                                var re = new Regexp
                                {
                                    Id = rg.Id,
                                    Expression = rg.Regexp,
                                    CategoryName = rg.CategoryName,
                                    Name = nameHelper.GetNextName(pn.Name),
                                    ShowInUi = true,
                                    UseForMatch = true,
                                    Description = rg.Description,
                                    MatchExample = rg.MatchExample,
                                    ProjectId = Session.Current.CurrentProject.Id,
                                    CreatedBy = Session.Current.User.Id,
                                };

                                // Each generated relation becomes a RegexpRelationItem with a
                                // fresh Id, tied to the parent regexp and the current project.
                                var relationsOfRegex = new List<RegexpRelationItem>();
                                foreach (RegexpItemRelations rel in rg.Relations)
                                {
                                    var regexpRelationItem = new RegexpRelationItem
                                    {
                                        Id = Guid.NewGuid(),
                                        ParentId = rel.ParentId,
                                        ChildId = rel.ChildId,
                                        IndexX = rel.IndexX,
                                        IndexY = rel.IndexY,
                                        Options = rel.Options,
                                        ProjectId = Session.Current.CurrentProject.Id,
                                        ProjectName = Session.Current.CurrentProject.Name,
                                        RegularExpression = re,
                                    };

                                    relationsOfRegex.Add(regexpRelationItem);
                                }

                                rc.AddRegexpRelations(re, relationsOfRegex);

                                // The parent's tree goes back to the generator as well, so an
                                // identical pattern for a later property is not treated as new.
                                var tr = rc.GetRegexpTreeForParentRegexp(re.Id);

                                generator.AddNewRegexp(tr);

                                regexpToRuleBindings.Add(re.Id);
                            }

                            // Rules also go to existing patterns the generator flagged as parents.
                            // An Id bound twice is caught by the duplicate check below.
                            regexpToRuleBindings.AddRange(rItems.Values.Where(r => r.IsParent).Select(ri => ri.Id));

                            foreach (var regexpId in regexpToRuleBindings)
                            {
                                var newRuleId = Guid.NewGuid();
                                var rule = new Rule
                                {
                                    Id = newRuleId,
                                    DefinitionId = defId,
                                    PropertyId = propId,
                                    ProjectId = syncContext.PendingId,
                                    CreatedBy = userId,
                                    Type = 2,
                                    InputId = regexpId,
                                    IsDisabled = false
                                };
                                // A rule is queued only if it is neither already queued in this
                                // run nor among this pair's existing Type 2 rules.
                                if (IsRuleUnusedInBoth(regexpRulesToInsert, rule, rulesOfRegexes))
                                {
                                    regexpRulesToInsert.Add(rule);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (input.Count > 0)
                        {
                            // Cell texts that are not valid regular expressions are skipped. A
                            // valid one reuses a cached regexp with the identical expression text,
                            // or else becomes a new regexp named after the property.
                            foreach ( var expr in input.Where(csl => csl.IsValidRegex()).ToList() ) 
                            {
                                var regex = rc.GetRegexpByExpression(expr);
                                if ( regex == null )
                                { 
                                        Guid regexId = Guid.NewGuid();
                                        regex = new Regexp
                                        {
                                            Id = regexId,
                                            Expression = expr,
                                            CategoryName = Constants.RegexpESCategoryName,
                                            Name = nameHelper.GetNextName(pn.Name),
                                            ShowInUi = true,
                                            UseForMatch = true,
                                            Description = $"Regexp_{pn.Name}",
                                            MatchExample = string.Empty,
                                            ProjectId = Session.Current.CurrentProject.Id,
                                            CreatedBy = Session.Current.User.Id,
                                        };

                                        rc.AddExpression(regex);
                                   
                                }
                                var newRuleId = Guid.NewGuid();
                                var rule = new Rule
                                {
                                    Id = newRuleId,
                                    DefinitionId = defId,
                                    PropertyId = propId,
                                    ProjectId = syncContext.PendingId,
                                    CreatedBy = userId,
                                    Type = 2,
                                    InputId = regex.Id,
                                    IsDisabled = false
                                };
                                if (IsRuleUnusedInBoth(regexpRulesToInsert, rule, rulesOfRegexes))
                                {
                                    regexpRulesToInsert.Add(rule);
                                }
                            }
                        }
                    }
                    #endregion
                    // Counts processed properties and reports them each time the whole-number
                    // percentage rises, then restarts the count.
                    countCopy++;
                    percentageCopy += stepValue;
                    if ((int)percentageCopy > stepCopy)
                    {
                        syncContext.StepProgress(countCopy);
                        countCopy = 0;
                        stepCopy = (int)percentageCopy;
                    }
                }
            }

            // Regexps are written before their relations and rules, which refer to regexp Ids.
            if (initProgressStep != null)
                initProgressStep(rc.Regexps.Count, "Writing regular expressions ");
            syncContext.lastCount = 0;
            this.CopyEntitiesToDatabase(Session.Current.Connection.ConnectionString, rc.Regexps.Values.AsQueryable<Regexp>(),
                                new CurrentProgressChanged(syncContext.ReportBatchSeven));

            if (initProgressStep != null)
                initProgressStep(rc.RegexpRelarions.Count, "Writing children regular expressions ");
            syncContext.lastCount = 0;
            this.CopyEntitiesToDatabase(Session.Current.Connection.ConnectionString,
                                rc.RegexpRelarions.Values.AsQueryable<RegexpRelation>(),
                                new CurrentProgressChanged(syncContext.ReportBatchEight));

            if (initProgressStep != null)
                initProgressStep(regexpRulesToInsert.Count, "Writing regexp rules ");
            syncContext.lastCount = 0;
            this.CopyEntitiesToDatabase(Session.Current.Connection.ConnectionString, regexpRulesToInsert.AsQueryable<Rule>(),
                                new CurrentProgressChanged(syncContext.ReportBatchNine));
        }

        #endregion
    }
}
