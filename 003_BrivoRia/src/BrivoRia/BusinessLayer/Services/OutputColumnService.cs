/*
 * Reads and edits which project rules feed which output columns of a format, always scoped to
 * Session.Current's project. Some reads call stored procedures on the DataContext's own connection
 * and turn the rows into rule records or tree nodes: columns, their properties, and the rules
 * under a property. Other reads and all writes use LINQ queries on DataContext tables. Write
 * methods queue inserts and deletes and submit them once at the end, and AssignRule is the shared
 * find-or-create step for a column-to-rule link. Instance counters give every node built here a UI
 * id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DevExpress.Utils;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Common;
using Records;
using BrivoRia.Core.Entities.Data;
using OutputColumn = BrivoRia.Storage.MsSqlStorage.OutputColumn;
using RuleData = BrivoRia.Storage.Entities.RuleData;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// OutputColumnService is responsible for getting metadata for  OutputColumn table and related tables.
    /// </summary>
    internal sealed partial class OutputColumnService : BaseService<OutputColumn, Guid>, IDisposable, IOutputColumnService
    {
        #region Fields

        /// <summary>
        /// Next UI id for property nodes, pre-incremented, so the first property node built by an
        /// instance gets 10001.
        /// </summary>
        private int propertyNodeCounter = 10000;
        /// <summary>
        /// Next UI id for rule nodes; starts at 100000 so the first rule node gets 100001, apart
        /// from the property and column ranges until those counters grow that far.
        /// </summary>
        private int _ruleId = 100000;
        /// <summary>
        /// Next UI id for column nodes, starting from zero, so the first column node gets 1.
        /// </summary>
        private int columnNodeCounter;
        /// <summary>
        /// Tooltip arguments are static, so they are built once by the static constructor and
        /// shared by every instance.
        /// </summary>
        private static ToolTipControllerShowEventArgs columnTooltip;
        private static ToolTipControllerShowEventArgs propertyTooltip;
        private static ToolTipControllerShowEventArgs ruleTooltip;
        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates object of <see cref="OutputColumnService"/>
        /// </summary>
        /// <param name="useSubmitChanges">Submit Database Immediately</param>
        public OutputColumnService(bool useSubmitChanges = true)
            : base(useSubmitChanges)
        {
        }

        /// <summary>
        /// Runs once before first use of the type and gives each of the three shared tooltips a
        /// title item and a body item, both texts taken from StringResolver.
        /// </summary>
        static OutputColumnService()
        {
            var columnArgs = new ToolTipControllerShowEventArgs();
            columnArgs.SuperTip.Items.Add(new ToolTipTitleItem { Text = StringResolver.DecodeString(-216902610) });
            columnArgs.SuperTip.Items.Add(new ToolTipItem { Text = StringResolver.DecodeString(-216902437) });
            columnTooltip = columnArgs;

            var propertyArgs = new ToolTipControllerShowEventArgs();
            propertyArgs.SuperTip.Items.Add(new ToolTipTitleItem { Text = StringResolver.DecodeString(-216902496) });
            propertyArgs.SuperTip.Items.Add(new ToolTipItem { Text = StringResolver.DecodeString(-216904880) });
            propertyTooltip = propertyArgs;

            var ruleArgs = new ToolTipControllerShowEventArgs();
            ruleArgs.SuperTip.Items.Add(new ToolTipTitleItem { Text = StringResolver.DecodeString(-216904939) });
            ruleArgs.SuperTip.Items.Add(new ToolTipItem { Text = StringResolver.DecodeString(-216904945) });
            ruleTooltip = ruleArgs;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Set Output Format for column
        /// </summary>
        /// <param name="columnId">Column Id</param>
        /// <param name="outputFormatId">Format Id</param>
        /// <param name="separator">Column Separator</param>
        /// <param name="textSeparator">Column Text Qualifier</param>
        public void SetOutputFormat(Guid columnId, Guid outputFormatId, string separator, string textSeparator)
        {
            // Delegates entirely to the DataContext method of the same name, with no lock or
            // connection handling here.
            DataContext.SetOutputFormat(columnId, outputFormatId, separator, textSeparator);
        }

        /// <summary>
        /// Writes the output text and conversion for one rule in one column through a stored
        /// procedure, inside lock_object so only one thread at a time runs this block among callers
        /// sharing that lock object.
        /// </summary>
        public void SetOutputFormatForRegexpOrWord(Guid componentGroupId, Guid ruleId, Guid columnId, string regexpOutput, string conversion)
        {
            lock (lock_object)
            {
                using (var cmd = new SqlCommand("PKG_REPOSITORY_P_UPDATE_OUTPUTCOLUMNS_RULE"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The command borrows the DataContext's connection instead of opening its own,
                    // so it talks to the same database as the LINQ queries in this class.
                    cmd.Connection = (SqlConnection)DataContext.Connection;
                    cmd.Parameters.AddWithValue("@PROJECT_ID", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                    cmd.Parameters.AddWithValue("@COLUMN_ID", columnId).SqlDbType = SqlDbType.UniqueIdentifier;
                    cmd.Parameters.AddWithValue("@COMPONENT_GROUP_ID", componentGroupId).SqlDbType = SqlDbType.UniqueIdentifier;
                    cmd.Parameters.AddWithValue("@RULE_ID", ruleId).SqlDbType = SqlDbType.UniqueIdentifier;
                    // A null string is swapped for DBNull.Value because ADO.NET does not send a
                    // parameter whose value is null, and the procedure would then report it as
                    // missing.
                    cmd.Parameters.AddWithValue("@OUTPUT", (regexpOutput != null) ? (object)regexpOutput : System.DBNull.Value).SqlDbType = SqlDbType.NVarChar;
                    cmd.Parameters.AddWithValue("@CONVERSION", (conversion != null) ? (object)conversion : System.DBNull.Value).SqlDbType = SqlDbType.NVarChar;

                    // Opens the shared connection only when it is not already open, and nothing
                    // here closes it again, so it stays open for later calls on the DataContext.
                    if (cmd.Connection.State != ConnectionState.Open)
                        cmd.Connection.Open();

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Reads the rule links of one column for one rule type through a stored procedure, in the
        /// order the procedure returns them.
        /// </summary>
        public List<OutputColumnRule> GetOutputColumnRules(Guid columnId, InputTypes ruleSetType)
        {
            var _rules = new List<OutputColumnRule>();

            using (var _command = new SqlCommand())
            {
                _command.Connection = (SqlConnection)DataContext.Connection;
                _command.CommandType = CommandType.StoredProcedure;
                _command.CommandText = "PKG_REPOSITORY_GET_OUTPUTCOLUMNS_RULES";
                _command.Parameters.AddWithValue("@PROJECT_ID", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                _command.Parameters.AddWithValue("@COLUMN_ID", columnId).SqlDbType = SqlDbType.UniqueIdentifier;
                // The enum is sent as its integer value.
                _command.Parameters.AddWithValue("@RULE_TYPE", ruleSetType).SqlDbType = SqlDbType.Int;
                if (_command.Connection.State != ConnectionState.Open)
                    _command.Connection.Open();
                using (var _reader = _command.ExecuteReader())
                {
                    while (_reader.Read())
                    {
                        // NULL output or conversion becomes null, but the three id columns are
                        // cast directly, so a NULL in any of them makes the cast throw and stops
                        // the read.
                        _rules.Add(new OutputColumnRule
                        {
                            Id = (Guid)_reader["OUTPUTCOLUMNS_RULE_ID"],
                            ColumnId = (Guid)_reader["FK_OUTPUTCOLUMNS_ID"],
                            RuleId = (Guid)_reader["FK_COMPONENT_RULE_ID"],
                            Output = (_reader["REGEXP_OUTPUT"] == DBNull.Value) ? null : (string)_reader["REGEXP_OUTPUT"],
                            Conversion = (_reader["CONVERSION"] == DBNull.Value) ? null : (string)_reader["CONVERSION"]
                        });
                    }
                }
            }

            return _rules;
        }

        /// <summary>
        /// Reset columns. Removes all information from OutputColumns table for the specified Column Id.
        /// </summary>
        /// <param name="columnId">Column Id</param>
        public void ResetColumns(Guid columnId)
        {
            // Delegates to the DataContext, which clears the column's rule links.
            DataContext.ClearOutputColumnRules(columnId);
        }

        /// <summary>
        /// Removes columns without formats and rules associated with them.
        /// </summary>
        /// <param name="columnId">If passed only one column will be deleted if it is empty. Can be null</param>
        public void RemoveEmptyColumns(Guid columnId)
        {
            // Delegates to the DataContext.
            DataContext.RemoveEmptyColumns(columnId);
        }

        /// <summary>
        /// Gets hierarchy of output columns based on component groups.
        /// </summary>
        /// <param name="componentGroupsIdList"> GUIDS collection that stands for chosen component Group Ids</param>
        /// <returns>Returns hierarchy of output columns. The key is a NAME of Column, value is an object of <see cref="ColumnNode"/></returns>
        public SortedDictionary<string, ColumnNode> GetOutputColumnsHierarchy(List<Guid> componentGroupsIdList)
        {
            // Keyed by column name with the default string comparer, so the result comes back
            // sorted by name and a name can appear only once.
            var tree = new SortedDictionary<string, ColumnNode>();

            using (var command = new SqlCommand())
            {
                command.Connection = (SqlConnection)DataContext.Connection;
                command.CommandText = "PKG_REPOSITORY_GET_OUTPUTCOLUMNS_FORGROUPS";
                command.CommandType = CommandType.StoredProcedure;
                // Builds a table-valued parameter with one FK_COMPONENT_GROUP_ID column and one
                // row per id; an empty list sends an empty table, and duplicate ids are sent as
                // they are.
                var componentGroupsIdCollection = new DataTable();
                componentGroupsIdCollection.Columns.Add(new DataColumn("FK_COMPONENT_GROUP_ID", typeof(Guid)));
                foreach (Guid id in componentGroupsIdList)
                {
                    DataRow dataRow = componentGroupsIdCollection.NewRow();
                    dataRow["FK_COMPONENT_GROUP_ID"] = id;
                    componentGroupsIdCollection.Rows.Add(dataRow);
                }
                SqlParameter componentGroupIdTableParameter = command.Parameters.AddWithValue("@COMPONENT_GROUP_ID_LIST", componentGroupsIdCollection);
                componentGroupIdTableParameter.SqlDbType = SqlDbType.Structured;
                // TypeName has to match the name of the table type defined on the server, or the
                // call fails when it runs.
                componentGroupIdTableParameter.TypeName = "COMPONENT_GROUP_ID_LIST";
                command.Parameters.AddWithValue("@PROJECT_ID", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;

                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();
                // LoadColumnHierarchy runs the command and fills the tree from its result; the
                // connection has to be open first, hence the check just above.
                LoadColumnHierarchy(tree, command);
            }

            return tree;
        }
		
		/// <summary>
        /// Gets hierarchy of our of columns in one branch of Output File Format tree
        /// </summary>
        /// <param name="formatId">Id of format</param>
        /// <returns>Column hierarchy or null</returns>
        public SortedDictionary<string, ColumnNode> GetOutputColumnsHierarchyForFormat(Guid formatId)
        {
            SortedDictionary<string, ColumnNode> columns = new SortedDictionary<string, ColumnNode>();

            using (var command = new SqlCommand())
            {
                command.Connection = (SqlConnection) DataContext.Connection;
                command.CommandText = "PKG_OUTPUT_GET_COLUMNS_HIERARCHYFORFORMAT";
                command.CommandType = CommandType.StoredProcedure;
                // Allows 300 seconds instead of the 30-second default for this procedure.
                command.CommandTimeout = 300;
                // The format id is sent in the @COLUMN_ID parameter.
                command.Parameters.AddWithValue("@COLUMN_ID", formatId).SqlDbType = SqlDbType.UniqueIdentifier;
                command.Parameters.AddWithValue("@PROJECT_ID", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;

                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();
                LoadColumnHierarchy(columns, command);
            }

            return columns;
        }

        public SortedDictionary<string, ColumnNode> GetOutputColumnsForFormat(Guid formatId)
        {
            var tree = new SortedDictionary<string, ColumnNode>();
            // Pre-incrementing the counter here means the artificial node takes its UI id before
            // any real column; on a fresh instance it gets 1 and the columns get 2, 3 and so on.
            var unused = new UnassignedColumnNode(++columnNodeCounter, "Unassigned");

            // Columns come back in name order, so when two columns of the format share a name, the
            // tree keeps the first one returned and skips the other.
            foreach (var column in DataContext.OutputColumns.Where(r => r.ProjectId == Session.Current.CurrentProject.Id && r.FormatId == formatId).OrderBy(r => r.Name).Select(r => new { Name = r.Name, Id = r.Id }))
            {
                if (!tree.ContainsKey(column.Name))
                {
                    var node = new ColumnNode(++columnNodeCounter, column.Id, Guid.Empty, column.Name);
                    tree.Add(column.Name, node);
                }
            }

            // add artificial column for displaying assigned rules to Output File Format 
            if (!tree.ContainsKey(unused.Name))
            {
                tree.Add(unused.Name, unused);
            }
            return tree;
        }

        /// <summary>
        /// Builds the property nodes under a column node from a stored procedure; parentNode must
        /// not be null, since every node copies its UiId.
        /// </summary>
        public List<IHierarchyNode> GetPropertiesForColumn(Guid columnId, Guid? ruleId, ColumnNode parentNode)
        {
            var nodes = new List<IHierarchyNode>();

            using (var command = new SqlCommand())
            {
                command.Connection = (SqlConnection)DataContext.Connection;
                command.CommandText = "PKG_REPOSITORY_GET_OUTPUTCOLUMNS_PROPERTIES";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@COLUMN_ID", columnId).SqlDbType = SqlDbType.UniqueIdentifier;
                command.Parameters.AddWithValue("@PROJECT_ID", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                // A null or empty ruleId is sent as DBNull; any other value goes into the
                // @COMPONENT_GROUP_ID parameter.
                command.Parameters.AddWithValue("@COMPONENT_GROUP_ID", (!ruleId.HasValue) ? System.DBNull.Value : (ruleId.Value != Guid.Empty) ? (object)ruleId.Value : System.DBNull.Value).SqlDbType = SqlDbType.UniqueIdentifier;

                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // NULL ids become Guid.Empty and NULL texts become empty strings, so no
                        // row is skipped for missing values.
                        var outputColumnId = (reader["FK_OUTPUTCOLUMNS_ID"] != DBNull.Value) ? (Guid)reader["FK_OUTPUTCOLUMNS_ID"] : Guid.Empty;
                        var propertyName = (reader["COMPONENT_PROPERTY_NAME"] != DBNull.Value) ? (string)reader["COMPONENT_PROPERTY_NAME"] : String.Empty;
                        var propertyId = (reader["PROPERTY_ID"] != DBNull.Value) ? (Guid)reader["PROPERTY_ID"] : Guid.Empty;
                        var propertyValueText = (reader["PROPERTY_VALUE_TEXT"] != DBNull.Value) ? (string)reader["PROPERTY_VALUE_TEXT"] : String.Empty;

                        // The node's display text is the property value text, and its UI id comes
                        // from the instance's property counter.
                        var propertyNode = new PropertyNode(++propertyNodeCounter, propertyId, Guid.Empty, propertyValueText) 
                                               { 
                                                   Parent = parentNode, 
                                                   UiParentNodeId = parentNode.UiId
                                               };
                        nodes.Add(propertyNode);
                    }
                }
            }

            return nodes;
        }

        /// <summary>
        /// Builds the rule nodes under one property node, keeping only vocabulary-word and
        /// regular-expression rules, and returns them sorted by name.
        /// </summary>
        public List<IHierarchyNode> GetRulesForProperty(Guid columnId, Guid? ruleId, PropertyNode parentNode)
        {
            var nodes = new List<IHierarchyNode>();

            using (var command = new SqlCommand())
            {
                command.Connection = (SqlConnection)DataContext.Connection;
                command.CommandText = "PKG_REPOSITORY_GET_OUTPUTCOLUMNS_VALUES";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@COLUMN_ID", columnId).SqlDbType = SqlDbType.UniqueIdentifier;
                command.Parameters.AddWithValue("@PROJECT_ID", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                command.Parameters.AddWithValue("@COMPONENT_GROUP_ID", (!ruleId.HasValue) ? System.DBNull.Value : (ruleId.Value != Guid.Empty) ? (object)ruleId.Value : System.DBNull.Value).SqlDbType = SqlDbType.UniqueIdentifier;
                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                // The parent's children are cleared before reading, so the duplicate check below
                // only sees nodes attached during this call; this also requires parentNode to be
                // non-null.
                parentNode.ChildNodes.Clear();

                using (var reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        string propertyName = reader["COMPONENT_PROPERTY_NAME"] == DBNull.Value ? null : (string)reader["COMPONENT_PROPERTY_NAME"];
                        string propertyValueText = reader["PROPERTY_VALUE_TEXT"] == DBNull.Value ? null : (string)reader["PROPERTY_VALUE_TEXT"];
                        Guid? propertyGroupId = (reader["PROPERTY_ID"] == DBNull.Value) ? null : (Guid?)reader["PROPERTY_ID"];
                        Guid? componentRuleSetId = (reader["FK_COMPONENT_RULE_ID"] == DBNull.Value) ? (Guid?)null : (Guid?)reader["FK_COMPONENT_RULE_ID"];
                        var description = (reader["COMPONENT_RULE_DESCRIPTION"] == DBNull.Value) ? null : (string)reader["COMPONENT_RULE_DESCRIPTION"];
                        var conversion = (reader["CONVERSION"] == DBNull.Value) ? null : (string)reader["CONVERSION"];
                        var onwer = (reader["OWNER"] == DBNull.Value) ? null : (string)reader["OWNER"];
                        var output = (reader["REGEXP_OUTPUT"] == DBNull.Value) ? null : (string)reader["REGEXP_OUTPUT"];
                        InputTypes? ruleSetType = null;
                        if (reader["FRAMEWORK_TYPE_ID"] != DBNull.Value)
                        {
                            ruleSetType = (InputTypes)reader["FRAMEWORK_TYPE_ID"];
                        }
                        Guid? columnIdValue = (reader["FK_FRAMEWORK_PROJECTS_COLUMN_ID"] == DBNull.Value) ? (Guid?)null : (Guid?)reader["FK_FRAMEWORK_PROJECTS_COLUMN_ID"];
                        var ruleName = (reader["NAME"] == DBNull.Value) ? null : (string)reader["NAME"];

                        // Key for duplicate detection, made from the column id and the enum's
                        // name; for example column id G with RegularExpression gives G followed by
                        // "RegularExpression".
                        var uiId = string.Format("{0}{1}", columnIdValue, ruleSetType);
                        // Skips rows without a column id or property id, rows that belong to a
                        // different property than parentNode, and rows whose key is already among
                        // the parent's children.
                        if (!columnIdValue.HasValue || propertyGroupId == null || parentNode == null ||
                            parentNode.DbId != propertyGroupId || parentNode.ChildNodes.ContainsKey(uiId))
                        {
                            continue;
                        }

                        IHierarchyNode node = null;

                        // Rows without a framework type cannot be matched to a node kind and are
                        // dropped.
                        if (!ruleSetType.HasValue)
                        {
                            continue;

                        }

                        // Only the two rule types handled here produce a node; any other type
                        // leaves node null, and the row is dropped below.
                        switch (ruleSetType.Value)
                        {
                            case InputTypes.VocabularyWord: node = new VocabularyWordNode(++_ruleId, columnIdValue.Value, componentRuleSetId ?? Guid.Empty, ruleName) { Output = output };
                                break;
                            case InputTypes.RegularExpression:
                                var regexpNode = new RegexpNode(++_ruleId, columnIdValue.Value, componentRuleSetId ?? Guid.Empty, ruleName) { Output = output };
                                // Only regular-expression rules that have an owner get their own
                                // tooltip, whose body is a fixed prefix followed by the owner
                                // text.
                                if (!string.IsNullOrEmpty(onwer))
                                {
                                    var toolTipArgs = new ToolTipControllerShowEventArgs();
                                    toolTipArgs.SuperTip.Items.Add(new ToolTipTitleItem { Text = StringResolver.DecodeString(-216905440) });
                                    toolTipArgs.SuperTip.Items.Add(new ToolTipItem { Text = string.Concat(StringResolver.DecodeString(-216905262), onwer) });
                                    regexpNode.ToolTipArgs = toolTipArgs;
                                }
                                node = regexpNode;
                                break;
                        }

                        if (node != null)
                        {
                            // Attaches the node to the parent and copies the parent's UiId,
                            // description and conversion, so the tree and later edits can reach
                            // them.
                            node.SetParentNode(parentNode);
                            node.UiParentNodeId = parentNode.UiId;
                            node.Definitions = description;
                            node.Conversion = conversion;
                            nodes.Add(node);
                        }
                    }
                }
            }

            // Sorted after reading, so the procedure's row order does not matter.
            return nodes.OrderBy(n => n.Name).ToList();
        }

        #endregion

        #region Column assignment

        /// <summary>
        /// The column's rules for the attribute within the given definitions.
        /// </summary>
        public List<OutputColumnRule> GetOutputColumnRules(Guid itemId, List<Guid> definitionIds, Guid columnId, Guid currentFormatId)
        {
            // Links of one column in the current format and project whose rule belongs to the
            // given property and to one of the given definitions; an empty definition list matches
            // nothing.
            return (from ocr in DataContext.OutputColumnRules
                    join oc in DataContext.OutputColumns on ocr.ColumnId equals oc.Id
                    join r in DataContext.Rules on ocr.RuleId equals r.Id
                    where oc.Id == columnId && oc.FormatId == currentFormatId && oc.ProjectId == Session.Current.CurrentProject.Id &&
                          r.PropertyId == itemId && definitionIds.Contains(r.DefinitionId)
                    select ocr).ToList();
        }

        /// <summary>
        /// Returns one entry per matching link, null and repeated conversions included; a null
        /// ruleId keeps every rule of the column.
        /// </summary>
        public List<string> GetConversionsForColumn(string columnName, List<Guid> definitionsIds, Guid currentFormatId, Guid? ruleId = null)
        {
            return ColumnRules(columnName, definitionsIds, currentFormatId)
                .Where(ocr => ruleId == null || ocr.RuleId == ruleId.Value)
                .Select(ocr => ocr.Conversion)
                .ToList();
        }

        public void UpdateConversion(string column, List<Guid> definitionsIds, Guid currentFormatId, string conversion)
        {
            // The query is materialized before editing, and all changed links are saved in one
            // SubmitChanges; if nothing matches, the submit has nothing to write.
            foreach (var rule in ColumnRules(column, definitionsIds, currentFormatId).ToList())
            {
                rule.Conversion = conversion;
                rule.ChangedBy = Session.Current.User.Id;
            }
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Takes every rule of the attribute out of the column.
        /// </summary>
        public void RemoveProperty(Guid columnId, Guid propertyId, Guid currentFormatId)
        {
            // Selects every link from the column in that format whose rule belongs to the
            // property; all of them are deleted in one submit.
            var rules = from ocr in DataContext.OutputColumnRules
                        join oc in DataContext.OutputColumns on ocr.ColumnId equals oc.Id
                        join r in DataContext.Rules on ocr.RuleId equals r.Id
                        where oc.Id == columnId && oc.FormatId == currentFormatId && r.PropertyId == propertyId
                        select ocr;
            DataContext.OutputColumnRules.DeleteAllOnSubmit(rules);
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Writes the rules to the named column of the format, creating it when missing; unless
        /// copying, the rules leave the old column.
        /// </summary>
        public void SetOutputColumn(string columnName, string oldColumnName, IEnumerable<RuleData> rules, bool isCopyAction, Guid currentFormatId)
        {
            // The target column is found or created first; if that gives null, nothing is changed.
            var column = AddOutputColumn(columnName, currentFormatId, OutputColumnType.AttributeColumn);
            if (column == null)
                return;
            foreach (var rule in rules)
            {
                // In a move with a known old column, each rule's link there is queued for deletion
                // before the new link is added; a copy, or an empty old name, only adds links.
                if (!isCopyAction && !string.IsNullOrEmpty(oldColumnName))
                    RemoveRuleFromColumn(oldColumnName, currentFormatId, rule.RuleId);
                // Passing null conversion means a new link starts without one, while an existing
                // link keeps its current conversion.
                AssignRule(column.Id, rule.RuleId, null);
            }
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Writes one part of the rules' patterns to the named column: the part joins the parts the
        /// column already takes from each rule.
        /// </summary>
        public void SetOutputColumnForRegexpPart(string columnName, string oldColumnName, IEnumerable<RuleData> rules, bool isCopyAction, Guid regexpPartId, Guid formatId)
        {
            // Like SetOutputColumn, but only the given pattern part moves between columns, and a
            // rule's link leaves the old column only when no parts remain on it.
            var column = AddOutputColumn(columnName, formatId, OutputColumnType.AttributeColumn);
            if (column == null)
                return;
            foreach (var rule in rules)
            {
                if (!isCopyAction && !string.IsNullOrEmpty(oldColumnName))
                {
                    var old = FindColumnRule(oldColumnName, formatId, rule.RuleId);
                    if (old != null)
                    {
                        // For example, old parts {P1, P2} moving P1 leave {P2} on the old link,
                        // while parts {P1} alone leave none, so the old link is deleted.
                        var oldParts = old.RegexpParts;
                        oldParts.Remove(regexpPartId);
                        if (oldParts.Count == 0)
                            DataContext.OutputColumnRules.DeleteOnSubmit(old);
                        else
                            old.RegexpParts = oldParts;
                    }
                }
                // The part is added only if missing, so repeating the call does not duplicate it,
                // and the edited list is assigned back to RegexpParts rather than left as an
                // in-place edit.
                var target = AssignRule(column.Id, rule.RuleId, null);
                var parts = target.RegexpParts;
                if (!parts.Contains(regexpPartId))
                    parts.Add(regexpPartId);
                target.RegexpParts = parts;
            }
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// The project's rules that no column of the format takes, by attribute name.
        /// </summary>
        public Dictionary<string, List<RuleData>> GetNotAssignedRules(Guid formatId)
        {
            // Kept as a query, so it runs inside the rule query below as a single SQL statement
            // instead of being loaded first.
            var assigned = from ocr in DataContext.OutputColumnRules
                           join oc in DataContext.OutputColumns on ocr.ColumnId equals oc.Id
                           where oc.FormatId == formatId
                           select ocr.RuleId;
            // The inner joins drop rules whose property or definition row is missing, and only the
            // current project's rules are considered.
            var rules = from r in DataContext.Rules
                        join p in DataContext.Properties on r.PropertyId equals p.Id
                        join d in DataContext.Definitions on r.DefinitionId equals d.Id
                        where r.ProjectId == Session.Current.CurrentProject.Id && !assigned.Contains(r.Id)
                        orderby p.Name
                        select new { r, PropertyName = p.Name, DefinitionName = d.Name, d.ParentId };
            // Grouping happens in memory after loading, and each group key is an attribute name; a
            // missing definition parent becomes Guid.Empty.
            return rules.ToList()
                        .GroupBy(x => x.PropertyName)
                        .ToDictionary(g => g.Key, g => g.Select(x => new RuleData
                        {
                            RuleId = x.r.Id,
                            Type = (InputTypes)x.r.Type,
                            DefinitionId = x.r.DefinitionId,
                            PropertyId = x.r.PropertyId,
                            PropertyName = x.PropertyName,
                            InputId = x.r.InputId,
                            DefinitionParentId = x.ParentId ?? Guid.Empty,
                            DefinitionName = x.DefinitionName
                        }).ToList());
        }

        public OutputColumn GetOutputColumnByName(string columnName)
        {
            // Searches every format in the project and returns the first column with that name, or
            // null if there is none.
            return DataContext.OutputColumns.FirstOrDefault(c => c.ProjectId == Session.Current.CurrentProject.Id && c.Name == columnName);
        }

        /// <summary>
        /// Moves, or copies, a whole column, an attribute's rules or one rule from the source column
        /// to the destination column.
        /// </summary>
        public void MoveItemToAnotherColumn(NodeType itemType, Guid sourceColumnId, Guid destColumnId, Guid ruleId, Guid propertyId, bool isCopyAction, Guid itemId)
        {
            // Moving a column onto itself would add and then delete the same links, so the call
            // does nothing.
            if (sourceColumnId == destColumnId)
                return;
            var query = from ocr in DataContext.OutputColumnRules
                        join r in DataContext.Rules on ocr.RuleId equals r.Id
                        where ocr.ColumnId == sourceColumnId
                        select new { ocr, r.PropertyId };
            // A column node takes all of its links, an attribute node takes the links of its
            // property, and any other node type takes the single rule's link.
            switch (itemType)
            {
                case NodeType.Column:
                    break;
                case NodeType.Attribute:
                    query = query.Where(x => x.PropertyId == propertyId);
                    break;
                default:
                    query = query.Where(x => x.ocr.RuleId == ruleId);
                    break;
            }
            // For example, moving attribute P from C1 to C2 with links R1 and R2 on P and R3 on Q
            // moves R1 and R2 and leaves R3 in C1.
            foreach (var source in query.Select(x => x.ocr).ToList())
            {
                // An existing target link keeps its conversion, and takes the source's output only
                // when its own output is null.
                var target = AssignRule(destColumnId, source.RuleId, source.Conversion);
                if (target.Output == null)
                    target.Output = source.Output;
                // A move queues the source link for deletion; a copy leaves it in place.
                if (!isCopyAction)
                    DataContext.OutputColumnRules.DeleteOnSubmit(source);
            }
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Whether a pattern rule stands under the node: a column's rules, or an attribute's rules in
        /// its column.
        /// </summary>
        public bool HasReqularExpression(IHierarchyNode nodeUnderMouse)
        {
            // A null node has no rules under it.
            if (nodeUnderMouse == null)
                return false;
            var rules = from ocr in DataContext.OutputColumnRules
                        join r in DataContext.Rules on ocr.RuleId equals r.Id
                        select new { ocr.ColumnId, r.PropertyId, r.Type };
            var regexp = (int)InputTypes.RegularExpression;
            // A property node with a parent is checked within its parent column; any other node's
            // DbId is treated as a column id.
            if (nodeUnderMouse is PropertyNode && nodeUnderMouse.Parent != null)
                return rules.Any(x => x.ColumnId == nodeUnderMouse.Parent.DbId && x.PropertyId == nodeUnderMouse.DbId && x.Type == regexp);
            return rules.Any(x => x.ColumnId == nodeUnderMouse.DbId && x.Type == regexp);
        }

        public bool IsOutputColumnsExists(Guid formatId)
        {
            // True when the current project has at least one column in the format.
            return DataContext.OutputColumns.Any(c => c.FormatId == formatId && c.ProjectId == Session.Current.CurrentProject.Id);
        }

        #endregion

        #region Description columns

        /// <summary>
        /// The format's columns of the type with their place in the description, in that order;
        /// only those used in it when onlySelected is set.
        /// </summary>
        public List<OutputColumnForDescription> GetOutputColumnsForDescription(Guid formatId, bool onlySelected, OutputColumnType columnType)
        {
            // The left join keeps columns that have no description row; such a column gets
            // Guid.Empty as Id, false for use, and no order.
            var type = (short)columnType;
            var columns = from oc in DataContext.OutputColumns
                          join ocd in DataContext.OutputColumn_Descriptions on oc.Id equals ocd.OutputColumnId into descriptions
                          from ocd in descriptions.DefaultIfEmpty()
                          where oc.FormatId == formatId && oc.ProjectId == Session.Current.CurrentProject.Id && oc.Type == type
                          select new
                          {
                              // A column with several description rows appears once for each row.
                              Id = ocd != null ? ocd.Id : Guid.Empty,
                              OutputColumnId = oc.Id,
                              oc.Name,
                              oc.Pos,
                              UseInDescription = ocd != null && ocd.UseInDescription == true,
                              OrderInDescription = ocd != null ? ocd.OrderInDescription : null
                          };
            if (onlySelected)
                columns = columns.Where(c => c.UseInDescription);
            // Sorting runs in memory: columns without an order go last, and Pos breaks ties.
            // Orders 2, none and 1 come out as 1, 2, then the unordered column, which reports 0.
            return columns.ToList()
                          .OrderBy(c => c.OrderInDescription ?? int.MaxValue).ThenBy(c => c.Pos)
                          .Select(c => new OutputColumnForDescription
                          {
                              Id = c.Id,
                              OutputColumnId = c.OutputColumnId,
                              OutputColumnName = c.Name,
                              UseInDescription = c.UseInDescription,
                              OrderInDescription = (short)(c.OrderInDescription ?? 0),
                              Type = columnType
                          }).ToList();
        }

        #endregion

        #region Standardization

        /// <summary>
        /// Opens a standardization of the format for the session user and returns its id.
        /// </summary>
        public Guid BeginStandardization(Guid formatId)
        {
            // The id is made here, and the record is submitted at once, so the returned id already
            // exists in the database.
            var standard = new OutputStandard
            {
                Id = Guid.NewGuid(),
                ProjectId = Session.Current.CurrentProject.Id,
                FormatId = formatId,
                CreateDate = DateTime.Now,
                CreatedBy = Session.Current.User.Id
            };
            DataContext.OutputStandards.InsertOnSubmit(standard);
            DataContext.SubmitChanges();
            return standard.Id;
        }

        /// <summary>
        /// The project's standardizations, the newest first.
        /// </summary>
        public List<Entities.StandardizationHistoryInfo> GetOutputStandards()
        {
            // The user join is a left join, so a missing creator gives a null login; the format
            // join is inner, so standards without a format row are left out.
            var standards = from os in DataContext.OutputStandards
                            join f in DataContext.Formats on os.FormatId equals f.Id
                            join u in DataContext.Users on os.CreatedBy equals u.Id into users
                            from u in users.DefaultIfEmpty()
                            where os.ProjectId == Session.Current.CurrentProject.Id
                            orderby os.CreateDate descending
                            select new { os, FormatName = f.Name, FormatDescription = f.Description, Login = u != null ? u.Login : null };
            // The XML is parsed after ToList because ReadXml cannot run in SQL; malformed XML
            // makes the deserializer throw and fails the whole list.
            return standards.ToList().Select(x =>
            {
                var info = new Entities.StandardizationHistoryInfo
                {
                    CreateDate = x.os.CreateDate,
                    StandardId = x.os.Id,
                    FormatId = x.os.FormatId,
                    FormatName = x.FormatName,
                    CreatedBy = x.os.CreatedBy,
                    CreatedByName = x.Login,
                    StandardizationCaption = x.os.StandardizationCaption,
                    StandardizationDiscription = x.os.StandardizationDescription,
                    StandardizationInfo = x.os.StandardizationInfo,
                    StandardizationSettings = x.os.StandardizationSettings,
                    StandardInfo = ReadXml<Entities.StandardizationInfo>(x.os.StandardizationInfo),
                    StandardSettings = ReadXml<Entities.StandardizationColumnSettings>(x.os.StandardizationSettings)
                };
                // Without stored info, a summary is built from the row, using the caption or else
                // the format name as the output name.
                if (info.StandardInfo == null)
                {
                    info.StandardInfo = new Entities.StandardizationInfo
                    {
                        CreateDate = x.os.CreateDate,
                        OutputName = x.os.StandardizationCaption ?? x.FormatName,
                        FormatId = x.os.FormatId,
                        FormatName = x.FormatName,
                        FormatDescription = x.FormatDescription,
                        CreatedBy = x.os.CreatedBy,
                        CreatedByName = x.Login
                    };
                }
                return info;
            }).ToList();
        }

        #endregion

        /// <summary>
        /// Links of a named column in the format and current project, limited to rules of the given
        /// definitions; left as IQueryable so callers' filters also run in SQL.
        /// </summary>
        private IQueryable<OutputColumnRule> ColumnRules(string columnName, List<Guid> definitionsIds, Guid formatId)
        {
            return from ocr in DataContext.OutputColumnRules
                   join oc in DataContext.OutputColumns on ocr.ColumnId equals oc.Id
                   join r in DataContext.Rules on ocr.RuleId equals r.Id
                   where oc.Name == columnName && oc.FormatId == formatId && oc.ProjectId == Session.Current.CurrentProject.Id &&
                         definitionsIds.Contains(r.DefinitionId)
                   select ocr;
        }

        /// <summary>
        /// If several columns in the format share the name, the query returns whichever matching
        /// link comes first; it returns null when there is none.
        /// </summary>
        private OutputColumnRule FindColumnRule(string columnName, Guid formatId, Guid ruleId)
        {
            return (from ocr in DataContext.OutputColumnRules
                    join oc in DataContext.OutputColumns on ocr.ColumnId equals oc.Id
                    where oc.Name == columnName && oc.FormatId == formatId && oc.ProjectId == Session.Current.CurrentProject.Id &&
                          ocr.RuleId == ruleId
                    select ocr).FirstOrDefault();
        }

        /// <summary>
        /// Only queues the deletion; the caller's SubmitChanges removes the link.
        /// </summary>
        private void RemoveRuleFromColumn(string columnName, Guid formatId, Guid ruleId)
        {
            var rule = FindColumnRule(columnName, formatId, ruleId);
            if (rule != null)
                DataContext.OutputColumnRules.DeleteOnSubmit(rule);
        }

        /// <summary>
        /// The column's link to the rule, made when missing; submitted by the caller.
        /// </summary>
        private OutputColumnRule AssignRule(Guid columnId, Guid ruleId, string conversion)
        {
            // The table query only sees saved rows, so links queued by InsertOnSubmit in this unit
            // are searched too; a rule listed twice in one call therefore reuses the pending link
            // instead of getting a second one.
            var link = DataContext.OutputColumnRules.FirstOrDefault(ocr => ocr.ColumnId == columnId && ocr.RuleId == ruleId)
                       ?? DataContext.GetChangeSet().Inserts.OfType<OutputColumnRule>().FirstOrDefault(ocr => ocr.ColumnId == columnId && ocr.RuleId == ruleId);
            if (link == null)
            {
                link = new OutputColumnRule
                {
                    Id = Guid.NewGuid(),
                    ColumnId = columnId,
                    RuleId = ruleId,
                    Conversion = conversion,
                    CreatedBy = Session.Current.User.Id
                };
                DataContext.OutputColumnRules.InsertOnSubmit(link);
            }
            return link;
        }

        /// <summary>
        /// Null or empty XML gives null, which lets callers fall back to a default; otherwise the
        /// string is deserialized as T.
        /// </summary>
        private static T ReadXml<T>(string xml) where T : class
        {
            if (string.IsNullOrEmpty(xml))
                return null;
            using (var reader = new System.IO.StringReader(xml))
                return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
