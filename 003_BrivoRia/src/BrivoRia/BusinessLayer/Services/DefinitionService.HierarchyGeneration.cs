/*
 * Builds an in-memory tree of definition, property and value nodes from imported table rows, and
 * also queries, deletes or unlocks rule and property-definition data through DataContext.
 * GenerateHierarchy reads the import settings once and compiles the value-test expressions. For
 * each row, the classification columns form a chain of definition nodes. Columns before the first
 * classification column, and later dynamic attribute/value column pairs, hang property nodes and
 * their regexp or word value nodes under the deepest definition. One counter numbers each new node
 * and is passed by ref into AddRequiredNodes, so ids stay unique across the whole tree.
 */
namespace BrivoRia.BusinessLayer.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Data;
    using BrivoRia.Storage;
    using System.Data.OleDb;
    using BrivoRia.Storage.MsSqlStorage; 
    using System.Data.SqlClient;
    using BrivoRia.BusinessLayer.Entities;
    using System.Xml.Schema;
    using BrivoRia.Core.DefinitionHierarchy;
    using System.Runtime.InteropServices;    
    using BrivoRia.Core.DataStorage;
using System.Data.Linq;
using BrivoRia.Core.Entities.Security;

    internal sealed partial class DefinitionService : BaseService<BrivoRia.Storage.MsSqlStorage.Definition, Guid>, IDefinitionService
    {
        /// <summary>
        /// Joins rules to property definitions on the (PropertyId, DefinitionId) pair and reports
        /// whether any joined definition is marked special.
        /// </summary>
        public bool IsRulesForSpecialPropertyExists()
        {
            return DataContext.Rules.Join(DataContext.PropertyDefinitions, r => new {r.PropertyId, r.DefinitionId}, p => new {p.PropertyId, p.DefinitionId},
                 (rules, propDef) => new { rules, propDef })
                .Where(r => r.propDef.IsSpecial).Select(r => r.rules).Count() > 0;
        }

        /// <summary>
        /// Limits the deletion to the project selected in the current session.
        /// </summary>
        public void DeleteRulesForSpecialProperties()
        {
            DataContext.DeleteSpecialRules(Session.Current.CurrentProject.Id);
        }

        /// <summary>
        /// Returns the children of a synthetic root, keyed by node name and sorted by key; the root
        /// itself is not returned.
        /// </summary>
        public SortedDictionary<string, IHierarchyNode> GenerateHierarchy(DataSource source,
            List<SourceElement> classificationColumns)
        {
            // The root takes id 0 and UI parent -1, so real nodes start at id 1.
            DefinitionNode rootNode = new DefinitionNode(0, BrivoRia.Core.DataStorage.DataSourceNames.RulesDefinitionRootCategory);
            rootNode.UiParentNodeId = -1;
            DefinitionNode root = rootNode;
            // Shared id counter; every node created below, including those from AddRequiredNodes,
            // takes ++rootCurrentId.
            int rootCurrentId = 0;
            bool joinDefinitionNames = BrivoRia.Core.Settings.ImportSettings.Current.JoinDefinitionNames;                                                                                   
            bool importPropertyValuesIntoVocabulary = BrivoRia.Core.Settings.ImportSettings.Current.ImportPropertyValuesIntoVocabulary;
            bool importPropertyValuesIntoRegexp = BrivoRia.Core.Settings.ImportSettings.Current.ImportPropertyValuesIntoRegexp;
            bool createEmptyAttributes = BrivoRia.Core.Settings.ImportSettings.Current.CreateEmptyAttributes;
            // Keyed by expression id; each pattern is wrapped by MakeWordLimiter and matched
            // case-insensitively against cell values.
            Dictionary<Guid, Regex> evalExpressionList = new Dictionary<Guid, Regex>();
            using (var regexpService = ServiceFactory.CreateRegexpService(true))
            {
                foreach (var exprssns in regexpService.GetRegexpForTestAttributeValues())
                {
                    evalExpressionList.Add(exprssns.Id, new Regex(BrivoRia.BusinessLayer.RegularExpression.Generator.RegexpConstuctor.MakeWordLimiter(exprssns.Expression,0, 0), RegexOptions.IgnoreCase));
                }
            }
            // Columns with blank names are dropped, so ccolumns[0] is the first named
            // classification column.
            var ccolumns = classificationColumns.Where(c => !string.IsNullOrWhiteSpace(c.Name.Trim())).ToArray();

            foreach (DataRow sourceRow in source.Data.Rows)
            {
                // Each row starts again from the root and walks down one level per filled
                // classification column.
                DefinitionNode searchPoint = root;
                foreach (SourceElement column in ccolumns)
                {
                    // A cell that is not a string, such as DBNull, becomes null and is skipped as
                    // blank.
                    string name = sourceRow[column.Field.FieldIndex] as String;

                    //проверяем только заполненные столбцы "Категория документа"
                    if (string.IsNullOrWhiteSpace(name))
                        continue;

                    name = name.Trim();

                    // if join definition names is trou, we need to join all definitions in build cols in one chain
                    if (joinDefinitionNames && searchPoint != root)
                    {
                        // searchPoint.Name is already joined, so the columns "Contracts", "Lease",
                        // "Short" give the nodes "Contracts", "Contracts Lease" and "Contracts
                        // Lease Short".
                        name = string.Format("{0} {1}", searchPoint.Name, name);
                    }

                    // Rows that share a path reuse the existing nodes, so each distinct name
                    // appears once per parent.
                    if (searchPoint.ChildNodes.ContainsKey(name))
                    {
                        searchPoint = (DefinitionNode)searchPoint.ChildNodes[name];
                    }
                    else
                    {
                        var nextPoint = new DefinitionNode(++rootCurrentId, name) { UiParentNodeId = searchPoint.UiId };
                        searchPoint.ChildNodes.Add(name, nextPoint);
                        searchPoint = nextPoint;
                    }
                }

                // A row with every classification cell blank adds nothing. Because of this skip,
                // ccolumns[0] below is read only when at least one named classification column
                // exists.
                if (searchPoint == root) continue;


                // Property columns are those with a field index after the definition's
                // ElementIndex and before the first classification column.
                var otherColumns = classificationColumns.Where(r => r.Field.FieldIndex > searchPoint.ElementIndex&&r.Field.FieldIndex<ccolumns[0].Field.FieldIndex).ToArray();

                // The order restarts at 0 for each row and advances only when a property node is
                // created, not when an existing one is reused.
                int currentIndex = 0;
                foreach (SourceElement column in otherColumns)
                {
                    PropertyNode propertyNode;
                    if (!searchPoint.ChildNodes.ContainsKey(column.Name))
                    {
                        propertyNode = new PropertyNode(++rootCurrentId, column.Name) { IsRequired = column.IsRequired, UiParentNodeId = searchPoint.UiId, Order = currentIndex++, Weight = column.Weight };
                        searchPoint.ChildNodes.Add(propertyNode.Name, propertyNode);
                    }
                    else
                    {
                        propertyNode = (PropertyNode)(searchPoint.ChildNodes[column.Name]);
                    }

                    if (importPropertyValuesIntoVocabulary || importPropertyValuesIntoRegexp)
                    {
                        string value = sourceRow[column.Field.FieldIndex] as string;

                        // A blank value skips only the value; the property node above has already
                        // been created.
                        if (string.IsNullOrWhiteSpace(value)) continue;

                        Guid findMatchs = Guid.Empty;

                        // The first expression, in the dictionary's enumeration order, that gives
                        // a non-empty match decides the result. Once findMatchs is set, later
                        // expressions are not tried.
                        if (evalExpressionList != null && evalExpressionList.Count > 0 && importPropertyValuesIntoRegexp)
                        {
                            foreach (var fe in evalExpressionList.Keys)
                            {
                                if (findMatchs == Guid.Empty)
                                {
                                    foreach (var match in evalExpressionList[fe].Matches(value))
                                    {
                                        if (!String.IsNullOrEmpty(match.ToString()))
                                        {
                                            findMatchs = fe;
                                            if (value.Length == match.ToString().Length)
                                            {
                                                findMatchs = fe;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // A value matched by an expression becomes a RegexpNode. Otherwise, with
                        // vocabulary import on, it becomes a WordNode. A value already present
                        // under the property is not added twice.
                        if (findMatchs != Guid.Empty && importPropertyValuesIntoRegexp)
                        {
                            if (importPropertyValuesIntoRegexp && !propertyNode.ChildNodes.ContainsKey(value))
                            {
                                var nextNode = new RegexpNode(++rootCurrentId, value) { UiParentNodeId = propertyNode.UiId };
                                propertyNode.ChildNodes.Add(value, nextNode);
                            }
                        }
                        else if (importPropertyValuesIntoVocabulary)
                        {
                            if(!propertyNode.ChildNodes.ContainsKey(value))
                            {
                                var nextNode = new WordNode(++rootCurrentId, value) { UiParentNodeId = propertyNode.UiId };
                                propertyNode.ChildNodes.Add(value, nextNode);
                            }
                        }
                    }
                }


                // Columns after the first classification column hold dynamic attribute names and
                // their values, read left to right.
                var specialColumns = classificationColumns.Where(r => r.Field.FieldIndex > ccolumns[0].Field.FieldIndex).ToArray();
                var specialCurrentIndex = 0;
                // Holds the last dynamic attribute name seen in this row. It pairs each following
                // value column with that attribute until the next attribute column replaces it.
                string currentSavedValue = null;
                foreach (var column in specialColumns)
                {
                    if (column.Field.IsDynamicAttribute)
                    {
                        // The cell text itself becomes the property name; an empty cell leaves no
                        // current attribute, so the value columns after it are skipped.
                        currentSavedValue = sourceRow[column.Field.FieldIndex] as string;
                        if (!string.IsNullOrEmpty(currentSavedValue))
                        {
                            if (!searchPoint.ChildNodes.ContainsKey(currentSavedValue))
                            {
                                var nextNode = new PropertyNode(++rootCurrentId, currentSavedValue) { IsRequired = column.IsRequired, UiParentNodeId = searchPoint.UiId, Order = specialCurrentIndex++, Weight = column.Weight };
                                searchPoint.ChildNodes.Add(currentSavedValue, nextNode);
                            }
                        }
                    }

                    else if (column.Field.IsDynamicValue && (importPropertyValuesIntoVocabulary || importPropertyValuesIntoRegexp))
                    {
                        // Unlike the property columns, this value is neither trimmed nor checked
                        // for whitespace; only null is rejected.
                        string value = sourceRow[column.Field.FieldIndex] as string;

                        if (currentSavedValue == null || string.IsNullOrWhiteSpace(currentSavedValue) || value == null)
                            continue;

                        // The node was added under this name by the attribute branch, or already
                        // existed under it.
                        var prop = ((PropertyNode)(searchPoint.ChildNodes[currentSavedValue]));
                        Guid findMatchs = Guid.Empty;

                        if (evalExpressionList != null && evalExpressionList.Count > 0 && importPropertyValuesIntoRegexp)
                        {
                            foreach (var fe in evalExpressionList.Keys)
                            {
                                if (findMatchs == Guid.Empty)
                                {
                                    foreach (var match in evalExpressionList[fe].Matches(value))
                                    {
                                        if (!String.IsNullOrEmpty(match.ToString()))
                                        {
                                            findMatchs = fe;
                                            if (value.Length == match.ToString().Length)
                                            {
                                                findMatchs = fe;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (findMatchs != Guid.Empty && importPropertyValuesIntoRegexp)
                        {
                            if (importPropertyValuesIntoRegexp && !prop.ChildNodes.ContainsKey(value))
                            {
                                var nextNode = new RegexpNode(++rootCurrentId, value) { UiParentNodeId = prop.UiId };
                                prop.ChildNodes.Add(value, nextNode);
                            }
                        }
                        else if (importPropertyValuesIntoVocabulary)
                        {
                            // добавляем значение возможным опциям свойства
                            if (!prop.ChildNodes.ContainsKey(value))
                            {
                                var nextNode = new WordNode(++rootCurrentId, value) { UiParentNodeId = prop.UiId };
                                prop.ChildNodes.Add(value, nextNode);
                            }
                        }
                       
                    }
                }
            }

            // Runs after all rows so that it sees the finished tree, continuing the same id
            // sequence.
            if (BrivoRia.Core.Settings.ImportSettings.Current.CreateRequiredAttributesByCategory)
                AddRequiredNodes(root.ChildNodes, ref rootCurrentId);
            return root.ChildNodes;
        }

        /// <summary>
        /// Gives each leaf definition (all children are properties, or no children at all) a
        /// required property named after the definition. For "Invoice" with properties Date and
        /// Number, it adds property "Invoice" holding word "Invoice". Other nodes are searched
        /// recursively.
        /// </summary>
        private void AddRequiredNodes(SortedDictionary<string, IHierarchyNode> allChilds,ref int cCurrentId)
        {
            foreach (IHierarchyNode node in allChilds.Values)
                if (node is DefinitionNode && node.ChildNodes.Values.All(fs=>fs is PropertyNode))
                {
                    if (node.ChildNodes == null)
                        continue;

                    int order = 0;
                    // New properties take Order 0 and the default weight from the import settings.
                    if (!node.ChildNodes.ContainsKey(node.Name))
                    {
                        var newProp = new PropertyNode(++cCurrentId, node.Name) { IsRequired = true, UiParentNodeId = node.UiId, Order = order, Weight = BrivoRia.Core.Settings.ImportSettings.Current.WeightForAutoGenerateRequiredByDefault };
                        node.ChildNodes.Add(newProp.Name, newProp);

                        if (newProp.ChildNodes.ContainsKey(node.Name))
                            continue;

                        var newChildWord = new WordNode(++cCurrentId, node.Name) { UiParentNodeId = newProp.UiId };
                        newProp.ChildNodes.Add(node.Name, newChildWord);
                    }
                    else
                    {
                        // A property that already carries the definition's name is made required,
                        // and its weight is overwritten. The name word is added only if it is
                        // absent.
                        var propertyNode = ((PropertyNode)(node.ChildNodes[node.Name]));
                        propertyNode.IsRequired = true;
                        propertyNode.Weight = BrivoRia.Core.Settings.ImportSettings.Current.WeightForAutoGenerateRequiredByDefault;
                        if (propertyNode.ChildNodes.ContainsKey(node.Name))
                            continue;
                        var newChildWord = new WordNode(++cCurrentId, node.Name) { UiParentNodeId = propertyNode.UiId };
                        propertyNode.ChildNodes.Add(node.Name, newChildWord);
                    }
                }
                else 
                {
                    // Definitions that hold child definitions, and property nodes, are searched
                    // further down.
                    if (node.ChildNodes.Count > 0)
                        AddRequiredNodes(node.ChildNodes, ref cCurrentId);
                }
        }


        /// <summary>
        /// Removes blockages on attributes and definitions for all types of users
        /// </summary>
        public void ReleasePropertyDefinitionLocks()
        {
            if (Session.Current.CurrentProject != null)
            {
                // The current timeout is saved so it can be restored once the release call
                // returns.
                var commTmOut = DataContext.CommandTimeout;
                // set minimum timeout for this operation
                if (commTmOut < 600)
                    DataContext.CommandTimeout = 600;
                DataContext.ReleasePropertyDefinitionLocks();
                DataContext.CommandTimeout = commTmOut;
            }
        }
    }
}
