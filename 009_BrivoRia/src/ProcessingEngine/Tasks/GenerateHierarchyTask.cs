/*
 * Builds a tree of category, property and value nodes under a supplied root from the rows of an
 * imported data table, and reuses database ids from the tree already stored. Execute first builds
 * ProcessConfigStorage, which loads the regular expressions and the stored subtree and reads the
 * import settings once. It then walks every row through ProcessDefinitions to find or create the
 * row's category path, and groups the rows by the leaf reached. Each group is handed in parallel
 * to ProcessAttributes and ProcessDynamicProperties, which add property nodes and their value
 * nodes through AddPropertyValueToNode. Last, AddRequiredAttributesByCategory can run as a pass
 * over the finished tree, and every new node takes its id from the shared ItemIndex counter.
 */
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Enumerators;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Settings;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Interfaces;
using BrivoRia.BusinessLayer.RegularExpression.Generator;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Generate hierarchy task")]
    internal class GenerateHierarchyTask : BaseTask<GenerateHierarchyTaskData>
    {
        #region private class ProcessConfigStorage
        /// <summary>
        /// Holds the data for one Execute run: the regexes used to check values, the ids of the
        /// "Units" regexes, the root node and the stored nodes below it.
        /// </summary>
        private class ProcessConfigStorage
        {
            public Dictionary<Guid, Regex> RegexsByGuid { get; private set; }

            public HashSet<Guid> UnitRegexGuid { get; private set; }

            public DefinitionNode RootNode { get; private set; }

            public List<DefinitionNode> ExistingTree { get; private set; }

            /// <summary>
            /// The four flags take their values from ImportSettings.Current when the storage is
            /// built, so a change to the settings during a run is not seen by the code that reads
            /// these fields.
            /// </summary>
            public readonly bool joinDefinitionNames = ImportSettings.Current.JoinDefinitionNames;

            public readonly bool importPropertyValuesIntoVocabulary = ImportSettings.Current.ImportPropertyValuesIntoVocabulary;

            public readonly bool importPropertyValuesIntoRegexp = ImportSettings.Current.ImportPropertyValuesIntoRegexp;

            public readonly bool createEmptyAttributes = ImportSettings.Current.CreateEmptyAttributes;

            public ProcessConfigStorage(DefinitionNode rootNode)
            {
                this.RegexsByGuid = new Dictionary<Guid, Regex>();
                this.UnitRegexGuid = new HashSet<Guid>();
                this.RootNode = rootNode;
                this.ExistingTree = new List<DefinitionNode>();

                // Both loads run inside the constructor, so the storage is complete before Execute
                // reads any of its members.
                this.RetrieveRegexps();
                this.InitializeExistingTree();
            }

            private void RetrieveRegexps()
            {
                var regexes = new List<BrivoRia.Storage.MsSqlStorage.Regexp>();
                using (IRegexpService regexpService = ServiceFactory.CreateRegexpService(true))
                {
                    regexes = regexpService.GetAllRegexpes();
                }

                // Collects the ids of every regex in the "Units" category, across all projects;
                // IsValidValueByRegexp uses the set to require a digit for these matches.
                foreach (var regexpId in regexes.Where(i => string.Compare(i.CategoryName, "Units") == 0).Select(r => r.Id))
                {
                    if (!this.UnitRegexGuid.Contains(regexpId))
                        this.UnitRegexGuid.Add(regexpId);
                }

                // Keeps the regexes of the current project and those with no project, but drops
                // the "Basic", "Delimeters" and "Text" categories.
                foreach (var regexp in regexes.Where(
                    i =>
                        (i.CategoryName != "Basic" && i.CategoryName != "Delimeters" && i.CategoryName != "Text") &&
                        ((i.ProjectId == Session.Current.CurrentProject.Id) || (i.ProjectId == null))))
                {
                    // Each expression is wrapped by MakeWordLimiter and compiled once here with
                    // IgnoreCase, so the value checks later do not build a new Regex for each
                    // cell.
                    this.RegexsByGuid.Add(regexp.Id,
                        new Regex(RegexpConstuctor.MakeWordLimiter(regexp.Expression, 0, 0), RegexOptions.IgnoreCase));
                }
            }

            private void InitializeExistingTree()
            {
                // A root with no database id (Guid.Empty) is passed to the service as null rather
                // than as the empty Guid.
                Guid? id = this.RootNode.DbId != Guid.Empty ? (Guid?)this.RootNode.DbId : (Guid?)null;

                using (IDefinitionService definitionService = ServiceFactory.CreateDefinitionService(false))
                {
                    this.ExistingTree.AddRange(definitionService.GetChildHierarchyForDefinition(id));
                }
            }
        }
        #endregion
        /// <summary>
        /// Serializes the progress updates made by the parallel workers in Execute.
        /// </summary>
        private object _lock = new object();

        private volatile int _itemIndex;
        /// <summary>
        /// Each read of ItemIndex increments the counter atomically and returns the new value, so
        /// every read hands out a fresh node id, even across threads; the setter resets the
        /// counter. After a reset to 0, the first three reads give 1, 2 and 3.
        /// </summary>
        private int ItemIndex
        {
            get { return System.Threading.Interlocked.Increment(ref this._itemIndex); }
            set { System.Threading.Interlocked.Exchange(ref this._itemIndex, value); }
        }

        protected override TaskWorkResult Execute(GenerateHierarchyTaskData data)
        {
            // Missing or empty input ends the task with an "Invalid data" message instead of an
            // exception.
            if (data == null || data.RootNode == null || data.DataSource == null || data.DataSource.Fields == null || data.DataSource.Fields.Count == 0 ||
                data.GridSource == null || data.GridSource.Count == 0)
            {
                return new TaskWorkResult() { Message = "Invalid data" };
            }

            this.Data.Stage = "Preparing data..";

            ProcessConfigStorage configData = new ProcessConfigStorage(data.RootNode);

            // Category columns that exist in the data source, kept in grid order; this order sets
            // the depth of each level, so the first column gives the top categories.
            SourceElement[] definitions = data.GridSource.Where(gs => gs.SourceType == SourceType.Category && data.DataSource.Fields.Contains(gs.Field)).ToArray();
            // Dynamic columns are picked only by their flags. A dynamic attribute column names a
            // property, and the dynamic value columns after it fill that property.
            SourceElement[] dynamicProps = data.GridSource.Where(se => se.Field.IsDynamicAttribute || se.Field.IsDynamicValue).ToArray();
            // Only attribute columns marked scoring or required, and present in the data source,
            // become fixed properties.
            SourceElement[] propertiesRaw = data.GridSource.Where(gs => gs.SourceType == SourceType.Attribute && (gs.Field.ScoringAttribute || gs.Field.RequiredAttribute) && data.DataSource.Fields.Contains(gs.Field)).ToArray();

            this.Data.Stage = "Generating hierarchy..";
            this.InitProgress(data.DataSource.Data.Rows.Count);
            // Resetting the counter to 0 lets the final message tell whether any node at all was
            // created in this run.
            this.ItemIndex = 0;

            // Maps each leaf category to the rows that reached it, so each leaf node is handled by
            // one parallel worker only.
            Dictionary<DefinitionNode, List<DataRow>> existGroups = new Dictionary<DefinitionNode, List<DataRow>>();
            try
            {
                foreach (DataRow row in data.DataSource.Data.Rows)
                {
                    DefinitionNode currentDefinition = data.RootNode;
                    // Rows whose category cells are all blank stay at the root and are left out of
                    // the groups, so they add no properties.
                    this.ProcessDefinitions(ref currentDefinition, configData, definitions, row);


                    if (currentDefinition != data.RootNode)
                    {
                        List<DataRow> itemsGroup;
                        if (!existGroups.TryGetValue(currentDefinition, out itemsGroup))
                        {
                            itemsGroup = new List<DataRow>();
                            existGroups.Add(currentDefinition, itemsGroup);
                        }

                        itemsGroup.Add(row);
                    }

                    this.DoProgressStep();
                }

                // This runs after all paths are built, so it changes only the root's database id,
                // not the ids already copied into the new child nodes.
                this.ConnectHierarhyToExistingTree(configData);

                this.Data.Stage = "Processing properties and rules...";
                this.InitProgress(existGroups.Count);
                this.DoProgressStep(0);

                // Each entry has its own definition node, so the workers add children below
                // different nodes; node ids still come from the interlocked counter.
                Parallel.ForEach(existGroups, (entry) =>
                {
                    foreach (DataRow row in entry.Value)
                    {
                        // Unless empty attributes are wanted, each row keeps only the property
                        // columns whose cell is non-empty; a row with "" for Color then creates no
                        // Color property.
                        SourceElement[] properties = configData.createEmptyAttributes
                            ? propertiesRaw
                            : propertiesRaw.Where(se => { var value = row[se.Field.FieldIndex]; return value != null && !string.IsNullOrEmpty(value.ToString()); }).ToArray();
                        this.ProcessAttributes(entry.Key, configData, properties, row);

                        this.ProcessDynamicProperties(entry.Key, configData, dynamicProps, row);
                    }

                    lock (_lock)
                    {
                        this.DoProgressStep();
                    }
                });
            }
            catch (Exception ex)
            {
                // Any failure while building or grouping is rethrown with the first exception as
                // inner exception, so the caller sees it as coming from this task.
                throw new Exception("an exception is redirected in GenerateHierarchyTask.Execute()", ex);
            }

            // This pass runs after the parallel step, once every category already has its
            // properties.
            if (ImportSettings.Current.CreateRequiredAttributesByCategory)
            {
                this.AddRequiredAttributesByCategory(data.RootNode.ChildNodes);
            }

            // _itemIndex counts every node id handed out, property and value nodes included, so
            // this message appears only when the run created no node at all.
            return new TaskWorkResult() { Message = this._itemIndex == 0 ? "No new categories to be generated" : "" };
        }

        /// <summary>
        /// Copies the database id of the first stored node whose name equals the root's name onto
        /// the root, then stops.
        /// </summary>
        private void ConnectHierarhyToExistingTree(ProcessConfigStorage configData)
        {
            foreach (DefinitionNode oldNode in configData.ExistingTree)
            {
                if (oldNode.Name == configData.RootNode.Name)
                {
                    configData.RootNode.DbId = oldNode.DbId;
                    return;
                }
            }
        }

        /// <summary>
        /// Moves currentDefinitionNode down one level for each non-blank category cell, creating
        /// missing children, and leaves it on the deepest node reached. It builds the node's path
        /// from the root's PathInTree joined with "-&gt;". For example "Root" with cells "Tools"
        /// and "Saws" gives "Root-&gt;Tools-&gt;Saws". A blank cell is skipped, so "" and "Saws"
        /// put Saws directly below the root.
        /// </summary>
        private void ProcessDefinitions(ref DefinitionNode currentDefinitionNode, ProcessConfigStorage configData,
            SourceElement[] definitions, DataRow dataRow)
        {
            currentDefinitionNode = configData.RootNode;
            // The capacity of roughly ten characters per level only sizes the buffer; the builder
            // grows if names are longer.
            StringBuilder replacement = new StringBuilder(configData.RootNode.PathInTree, configData.RootNode.PathInTree.Length + definitions.Length * 10);

            foreach (SourceElement attributes in definitions)
            {
                String nodeName = dataRow[attributes.Field.FieldIndex] as String;

                if (!String.IsNullOrWhiteSpace(nodeName))
                {
                    nodeName = nodeName.Trim();
                    // With joined names, every level below the top one carries its parent's name
                    // as a prefix: "Tools" then "Saws" gives the child "Tools Saws" and the path
                    // "Root->Tools->Tools Saws".
                    if (configData.joinDefinitionNames && currentDefinitionNode != configData.RootNode)
                    {
                        nodeName = string.Format("{0} {1}", currentDefinitionNode.Name, nodeName);
                    }

                    replacement.Append("->").Append(nodeName);
                    DefinitionNode existingNode = null;
                    // Finds a stored node with exactly the same path, so that a newly created node
                    // can take its database and parent ids.
                    foreach (DefinitionNode oldNode in configData.ExistingTree)
                    {
                        if (oldNode.PathInTree == replacement.ToString())
                        {
                            existingNode = oldNode;
                            break;
                        }
                    }

                    // A child created by an earlier row is reused as it is, and the stored-node
                    // lookup above has no effect on it.
                    if (currentDefinitionNode.ChildNodes.ContainsKey(nodeName))
                    {
                        currentDefinitionNode = (DefinitionNode)currentDefinitionNode.ChildNodes[nodeName];
                    }
                    else
                    {
                        DefinitionNode newDefinitionNode = new DefinitionNode(this.ItemIndex, nodeName) { UiParentNodeId = currentDefinitionNode.UiId };
                        if (existingNode != null)
                        {
                            newDefinitionNode.DbId = existingNode.DbId;
                            newDefinitionNode.DbParentNodeId = existingNode.DbParentNodeId;
                        }

                        currentDefinitionNode.ChildNodes.Add(nodeName, newDefinitionNode);

                        currentDefinitionNode = newDefinitionNode;
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure the category has a property node for each selected column, then adds the
        /// row's cell as a value when a value import is on. Rows of the same category share
        /// property nodes, so the values of all rows gather under one property.
        /// </summary>
        private void ProcessAttributes(DefinitionNode currentDefinitionNode, ProcessConfigStorage configData, SourceElement[] properties, DataRow dataRow)
        {
            int i = 0;
            foreach (var attributes in properties)
            {
                PropertyNode currentPropertyNode;
                if (!currentDefinitionNode.ChildNodes.ContainsKey(attributes.Name))
                {
                    // Order counts only the properties created in this call, so an existing
                    // property does not use up an order number.
                    currentPropertyNode = new PropertyNode(this.ItemIndex, attributes.Name) { IsRequired = attributes.IsRequired, UiParentNodeId = currentDefinitionNode.UiId, Order = i++, Weight = attributes.Weight };

                    currentDefinitionNode.ChildNodes.Add(currentPropertyNode.Name, currentPropertyNode);
                }
                else
                {
                    currentPropertyNode = (PropertyNode)currentDefinitionNode.ChildNodes[attributes.Name];
                }

                // With both value imports off, only the property nodes are made and the cell is
                // not read.
                if (configData.importPropertyValuesIntoVocabulary || configData.importPropertyValuesIntoRegexp)
                {
                    string propValue = dataRow[attributes.Field.FieldIndex] as String;
                    if (!String.IsNullOrWhiteSpace(propValue))
                    {
                        this.AddPropertyValueToNode(configData, currentPropertyNode, propValue);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the dynamic columns in order. An attribute column sets the current property name,
        /// and adds the property if it is new. Each value column after it adds its cell to that
        /// property. With columns [attribute "Color", value "Red"], the category gains the property
        /// Color holding Red.
        /// </summary>
        private void ProcessDynamicProperties(DefinitionNode currentDefinitionNode, ProcessConfigStorage configData, SourceElement[] dynamicProps, DataRow dataRow)
        {
            int i = 0;
            string currentPropertyName = null;
            foreach (var dynamicProp in dynamicProps)
            {
                if (dynamicProp.Field.IsDynamicAttribute)
                {
                    // The name is taken from the cell as it stands, untrimmed, and it stays
                    // current until the next attribute column, even when it is blank.
                    currentPropertyName = dataRow[dynamicProp.Field.FieldIndex] as String;
                    if (!String.IsNullOrWhiteSpace(currentPropertyName) &&
                        !currentDefinitionNode.ChildNodes.ContainsKey(currentPropertyName))
                    {
                        PropertyNode newPropertyNode = new PropertyNode(this.ItemIndex, currentPropertyName) { IsRequired = dynamicProp.IsRequired, UiParentNodeId = currentDefinitionNode.UiId, Order = i++, Weight = dynamicProp.Weight };

                        currentDefinitionNode.ChildNodes.Add(currentPropertyName, newPropertyNode);
                    }
                }
                else if (dynamicProp.Field.IsDynamicValue)
                {
                    if (configData.importPropertyValuesIntoVocabulary || configData.importPropertyValuesIntoRegexp)
                    {
                        if (!String.IsNullOrWhiteSpace(currentPropertyName))
                        {
                            string propValue = dataRow[dynamicProp.Field.FieldIndex] as String;
                            if (!String.IsNullOrWhiteSpace(propValue))
                            {
                                // The property is looked up by the current name, which the
                                // attribute column created or found earlier in this loop.
                                PropertyNode currentPropertyNode = (PropertyNode)currentDefinitionNode.ChildNodes[currentPropertyName];
                                this.AddPropertyValueToNode(configData, currentPropertyNode, propValue);
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Adds one cell value under a property. The regex import takes priority: when it is on, a
        /// value that fails the check is dropped, and no vocabulary word is made for it.
        /// </summary>
        private void AddPropertyValueToNode(ProcessConfigStorage configData, PropertyNode currentPropertyNode, string propValue)
        {
            if (configData.importPropertyValuesIntoRegexp)
            {
                // When cells hold regular expressions, the value must itself be a valid pattern;
                // otherwise it must match one of the loaded regexes.
                var regexValueExistMode = ImportSettings.Current.CellsContainRegularExpressoins && ImportSettings.Current.ImportPropertyValuesIntoRegexp;
                if ((!regexValueExistMode && IsValidValueByRegexp(configData, propValue)) || 
                    (regexValueExistMode && propValue.IsValidRegex()))
                {
                    if (!currentPropertyNode.ChildNodes.ContainsKey(propValue))
                    {
                        RegexpNode propValueNode = new RegexpNode(this.ItemIndex, propValue) { UiParentNodeId = currentPropertyNode.UiId };
                        currentPropertyNode.ChildNodes.Add(propValue, propValueNode);
                    }
                }
            }
            else
            {
                // Vocabulary words are added only when the regex import is off, and a duplicate
                // value is skipped.
                if (configData.importPropertyValuesIntoVocabulary && !currentPropertyNode.ChildNodes.ContainsKey(propValue))
                {
                    WordNode propValueNode = new WordNode(this.ItemIndex, propValue) { UiParentNodeId = currentPropertyNode.UiId };
                    currentPropertyNode.ChildNodes.Add(propValue, propValueNode);
                }
            }
        }

        /// <summary>
        /// Returns true at the first non-blank match of any loaded regex. A match from a "Units"
        /// regex counts only if the value has a digit, so "kg" alone is rejected while "5 kg"
        /// passes. Otherwise the search goes on with the next match.
        /// </summary>
        private static bool IsValidValueByRegexp(ProcessConfigStorage configData, string propValue)
        {
            foreach (Guid groupId in configData.RegexsByGuid.Keys)
            {
                foreach (Match match in configData.RegexsByGuid[groupId].Matches(propValue))
                {
                    if (!String.IsNullOrWhiteSpace(match.Value))
                    {
                        if (configData.UnitRegexGuid.Contains(groupId))
                        {
                            if (!propValue.Any(c => { return Char.IsDigit(c); }))
                            {
                                continue;
                            }
                        }

                        return true;
                    }

                }
            }

            return false;
        }

        private void AddRequiredAttributesByCategory(SortedDictionary<string, IHierarchyNode> hierarchyNodes)
        {
            foreach (IHierarchyNode node in hierarchyNodes.Values)
            {
                // Applies to categories whose children are all properties, which includes
                // categories with no children at all.
                if (node is DefinitionNode && node.ChildNodes.Values.All(i => i is PropertyNode))
                {
                    if (!ReferenceEquals(node.ChildNodes, null))
                    {
                        int i = 0;

                        // The category gets a property with its own name holding a word with that
                        // name; "Saws" gets the property Saws with the word Saws. A new property
                        // takes its required flag from MakeSpecialRequired.
                        if (!node.ChildNodes.ContainsKey(node.Name))
                        {
                            var newPropertyNode = new PropertyNode(this.ItemIndex, node.Name)
                            {
                                IsRequired =
                                    ImportSettings.Current.MakeSpecialRequired,
                                UiParentNodeId = node.UiId,
                                Order = i,
                                Weight =
                                    ImportSettings.Current.WeightForAutoGenerateRequiredByDefault,
                            };
                            node.ChildNodes.Add(newPropertyNode.Name, newPropertyNode);

                            if (!newPropertyNode.ChildNodes.ContainsKey(node.Name))
                            {
                                var newpropValueNode = new WordNode(this.ItemIndex, node.Name) { UiParentNodeId = newPropertyNode.UiId };
                                newPropertyNode.ChildNodes.Add(node.Name, newpropValueNode);
                            }
                        }
                        else
                        {
                            // A property that already has this name is made required and given the
                            // default weight whatever it held before, and it gains the word if it
                            // lacks it.
                            var propertyNode = (PropertyNode)node.ChildNodes[node.Name];
                            propertyNode.IsRequired = true;
                            propertyNode.Weight = ImportSettings.Current.WeightForAutoGenerateRequiredByDefault;

                            if (!propertyNode.ChildNodes.ContainsKey(node.Name))
                            {
                                var newpropValueNode = new WordNode(this.ItemIndex, node.Name) { UiParentNodeId = propertyNode.UiId };
                                propertyNode.ChildNodes.Add(node.Name, newpropValueNode);
                            }
                        }
                    }

                    // The pass does not go below a category it has just handled, since all its
                    // children are properties.
                    continue;
                }

                // Other nodes are searched further down for deeper categories.
                if (node.ChildNodes.Count > 0)
                {
                    this.AddRequiredAttributesByCategory(node.ChildNodes);
                }
            }
        }
    }
}
