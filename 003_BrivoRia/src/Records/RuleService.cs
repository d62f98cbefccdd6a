/*
 * Reads and writes rule records for the current project and turns the rows the database returns
 * into StandardizationRule objects. Most members open a SqlCommand on the connection of the shared
 * DataContext, bind table-valued or GUID parameters, read or execute, and leave the connection
 * open for the next command. Members that change rules run inside lock(lock_object), so two such
 * writes on one instance do not overlap; most read methods take no lock. ReplaceRulesForDefinition
 * builds rule rows, switches bulk mode off, and calls ExecuteBulkRuleInsert and
 * InsertRuleInputBatch once per page of child definitions before switching bulk mode back on.
 * BuildRulesDictionary then groups loaded rules by expression and prepares a compiled Regex or a
 * word count for each group.
 */
namespace Records
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text.RegularExpressions;

    using BrivoRia.BusinessLayer.Helper;
    using BrivoRia.BusinessLayer.Services;
    using BrivoRia.Core.Common;
    using BrivoRia.Core.Dictionary;
    using BrivoRia.Core.Entities;
    using BrivoRia.Core.Entities.Data;
    using BrivoRia.Core.Entities.Security;
    using BrivoRia.Core.Settings;
    using BrivoRia.Storage.Entities;
    using BrivoRia.Storage.MsSqlStorage;

    using Rule = BrivoRia.Storage.MsSqlStorage.Rule;

    /// <summary>
    /// Rule repository
    /// </summary>
    internal sealed class RuleService : BaseService<Rule, Guid>
    {
        /// <summary>
        /// Initializes a new instance of the RuleService class
        /// </summary>
        public RuleService(bool simple = true)
            : base(simple)
        {
        }

        /// <summary>
        /// Gets the rules for the specified defintion ids
        /// </summary>
        /// <param name="definitionIds">The definition ids</param>
        /// <returns>The list of definitions</returns>
        public List<RuleData> GetRuleDataByInputIds(List<Guid> definitionIds)
        {
            // The caller's list is read in pages of 1000 ids, one InternalGetRulesData call per
            // page, and the rows of every page are appended in page order.
            var result = new List<RuleData>();
            var takeCount = 1000;
            // With 2500 ids, i takes 0, 1000 and 2000, giving pages of 1000, 1000 and 500. An
            // empty list runs no query and returns an empty list.
            for (var i = 0; i < definitionIds.Count; i += takeCount)
            {
                // Skip and Take clamp at the end of the list, so the last page simply holds
                // whatever ids remain.
                var arr = definitionIds.Skip(i).Take(takeCount).ToList();

                result.AddRange(this.InternalGetRulesData(arr));
            }

            return result;
        }

        /// <summary>
        /// Inserts the new rule to the database
        /// the existing rule should be removed before
        /// </summary>
        /// <param name="rule">The rule to insert</param>
        public void AddRule(Rule rule)
        {
            // InsertOnSubmit only queues the entity; SubmitChanges writes it, together with any
            // other changes already pending on this DataContext.
            this.DataContext.Rules.InsertOnSubmit(rule);
            this.DataContext.SubmitChanges();
        }

        /// <summary>
        /// Removes the rules that contain all of the defined properties
        /// </summary>
        /// <param name="propertyDefinitionId">Rule property definition id</param>
        /// <param name="propertyId">Rule property id</param>
        /// <param name="inputId">Rule input id</param>
        /// <param name="type">Rule type</param>
        public void RemoveRule(Guid propertyDefinitionId, Guid propertyId, Guid inputId, InputTypes type)
        {
            // Deletion happens in the data context's RemoveRule, limited to the current project,
            // whose id is read from the session at call time; the enum is passed as a nullable
            // int.
            lock (lock_object)
            {
                this.DataContext.RemoveRule(propertyDefinitionId, propertyId, inputId, (int?)type, Session.Current.CurrentProject.Id);
            }
        }

        /// <summary>
        /// Creates the rule
        /// It doesn't remove the existing rule
        /// For removal see RemoveRule method
        /// </summary>
        /// <param name="propertyDefinitionId">Rule property definition id</param>
        /// <param name="propertyId">Rule property id</param>
        /// <param name="inputId">Rule input id</param>
        /// <param name="type">Rule type</param>
        public void CreateRule(Guid propertyDefinitionId, Guid propertyId, Guid inputId, InputTypes type)
        {
            // No delete happens here, so calling this for a rule that already exists can leave two
            // matching rows; RemoveRule first when replacing.
            lock (lock_object)
            {
                this.DataContext.CreateRule(propertyDefinitionId, propertyId, inputId, type);
            }
        }

        /// <summary>
        /// Copies rules from the source defintion to the target definiions
        /// </summary>
        /// <param name="sourcePropertyDefintionId">Source property defintion id</param>
        /// <param name="sourcePropertyId">Source property id</param>
        /// <param name="targetDefinitionIds">list of target property definiton ids</param>
        /// <param name="rulesToIgnoreCopy">The rules to ignore copy to the target definitions</param>
        public void CopyRulesFromPropertyDefinition(Guid sourcePropertyDefintionId, Guid sourcePropertyId, List<Guid> targetDefinitionIds, List<Rule> rulesToIgnoreCopy)
        {
            // rulesToIgnoreCopy is passed through unchanged; the data context decides which source
            // rules are skipped.
            lock (lock_object)
            {
                this.DataContext.CopyRulesFromPropertyDefinition(sourcePropertyDefintionId, sourcePropertyId, targetDefinitionIds, rulesToIgnoreCopy);
            }
        }

        /// <summary>
        /// Save collection of rules to database using SQL Server Table-Valued Parameters
        /// </summary>
        /// <param name="viewRules">datatable of definitions the rules will be saved for</param>
        /// <param name="rulesPossibleImpact">datatable of rules that will be saved to database</param>
        public void ExecuteBulkRuleInsert(DataTable viewRules, DataTable rulesPossibleImpact)
        {
            lock (lock_object)
            {
                // The procedure takes two table-valued parameters, and their columns must match
                // the table types named below or the call fails on the server.
                using (var command = new SqlCommand("usp_Rule_SaveRules2"))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    // The command borrows the DataContext connection instead of opening its own,
                    // so it runs on the same connection as the LINQ queries of this service.
                    command.Connection = (SqlConnection)this.DataContext.Connection;

                    // AddWithValue with a DataTable still needs SqlDbType.Structured and a
                    // TypeName to be sent as a table-valued parameter.
                    var viewParam = command.Parameters.AddWithValue("@view", viewRules);
                    viewParam.SqlDbType = SqlDbType.Structured;
                    viewParam.TypeName = "dbo.RuleViewClass"; // TABLE TYPE NAME IN DATABASE

                    var possibleParam = command.Parameters.AddWithValue("@possible_impact", rulesPossibleImpact);
                    possibleParam.SqlDbType = SqlDbType.Structured;
                    possibleParam.TypeName = "dbo.RulePossibleImpactClass"; // TABLE TYPE NAME IN DATABASE

                    // The connection is opened only when it is not already open, and it is not
                    // closed afterwards, so later commands reuse it.
                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    // Nothing is read back; any server error surfaces as a SqlException from this
                    // call.
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Replaces the rules of a property definition and copies them across the child definitions
        /// </summary>
        /// <param name="sourcePropertyId">The source property id</param>
        /// <param name="sourceDefinitionId">The source definition id</param>
        /// <param name="definitionsId">The input ids of the rules to create</param>
        /// <param name="definitionWhithSpesialRuleId">The ids of the special rules</param>
        public void ReplaceRulesForDefinition(Guid sourcePropertyId, Guid sourceDefinitionId, List<Guid> definitionsId, List<Guid> definitionWhithSpesialRuleId)
        {
            // Null arguments become empty lists, so with neither list given only empty rule rows
            // are written for each child definition. A non-null definitionsId is the caller's own
            // list and is changed below.
            definitionsId = definitionsId ?? new List<Guid>();
            definitionWhithSpesialRuleId = definitionWhithSpesialRuleId ?? new List<Guid>();

            DataTable dtToView;
            using (var propertyDefinitionService = ServiceFactory.CreateDefinitionService(true))
            {
                // The attribute is marked as not inherited on the source definition before any
                // child lookup or rule writes.
                propertyDefinitionService.SetAttributeAsNotInherited(sourcePropertyId, sourceDefinitionId);

                // The child list comes back from the definition service; the source definition is
                // appended so its own rules are written in the same pages as its children.
                var childDefinitions = propertyDefinitionService.GetChildDefinitionsForPropertyDefinition(sourceDefinitionId, sourcePropertyId);
                // Because of this Add, count below is always at least 1, so the loop runs at least
                // once.
                childDefinitions.Add(sourceDefinitionId);

                // get existed rules for property definition
                var ruleToEdit = this.GetRulesByPropertyAndDefinition(sourceDefinitionId, sourcePropertyId)
                    .Where(x => definitionsId.Contains(x.InputId))
                    .ToList();

                // deletion from collection
                foreach (var ruleView in ruleToEdit)
                {
                    // Input ids that already have a rule for this definition and property are
                    // dropped from definitionsId, so only input ids with no rule yet get a new
                    // Rule. With inputs A, B, C and an existing rule for B, new rules are made for
                    // A and C.
                    definitionsId.Remove(ruleView.InputId);
                }

                // The list of existing rules is emptied and reused to hold only the new rules,
                // which TableCreator then turns into the table parameter.
                ruleToEdit.Clear();

                // Each new rule gets a fresh Id, the source definition and property, the current
                // user and project, and Type 2.
                foreach (var guid in definitionsId)
                {
                    ruleToEdit.Add(new Rule
                    {
                        Id = Guid.NewGuid(),
                        DefinitionId = sourceDefinitionId,
                        InputId = guid,
                        PropertyId = sourcePropertyId,
                        Type = 2,
                        CreatedBy = Session.Current.User.Id,
                        ProjectId = Session.Current.CurrentProject.Id
                    });
                }

                // create rule tables for saved to database
                var saveRuleToDataTable = TableCreator.CreateRulesTable(ruleToEdit);

                // One single-column table of definition ids is created once and refilled for every
                // page; its column must fit the table type used by the procedures.
                dtToView = new DataTable();
                dtToView.Columns.Add("DefinitionId", typeof(Guid));

                // copy impacted rule from parent rule
                var count = childDefinitions.Count;
                // Page size is 5 ids, or 50 when there are more than 100 definitions. With 7
                // definitions: pages = 7 / 5 = 1, remainder 2, so pages = 2; with 230: pages = 230
                // / 50 = 4, remainder 30, so pages = 5.
                var bulkSize = 5;
                if (count > 100) bulkSize = 50;
                // Integer division rounds down, and the remainder check adds one page for a
                // partial last chunk.
                var pages = count / bulkSize;
                if ((count - pages * bulkSize) > 0)
                    pages += 1;

                // pages_chunk is the start index of the current page and bulkSize_chunk its
                // length; only the last page may be shorter than bulkSize.
                var pages_chunk = 0;
                var bulkSize_chunk = bulkSize;

                // toggle database impact trigger (slow down), after the procedure completed it is set back to true
                this.SetBulkMode(false);
                // Bulk mode is switched off just before this loop and back on just after it, so
                // every page runs with it off.
                for (var i = 0; i < pages; i++)
                {
                    // calculate index and count
                    if (pages_chunk + bulkSize_chunk > count) bulkSize_chunk = count - pages_chunk;
                    // With 7 definitions the pages are GetRange(0, 5) and then GetRange(5, 2),
                    // because 5 + 5 exceeds 7 and the length is cut to 7 - 5 = 2.
                    var definitionId_chunk = childDefinitions.GetRange(pages_chunk, bulkSize_chunk);
                    // Rows are cleared so each call sees only the current page, not the ids of
                    // earlier pages.
                    dtToView.Rows.Clear();
                    foreach (var definitionId in definitionId_chunk)
                    {
                        dtToView.Rows.Add(new object[] { definitionId });
                    }

                    // The same rule table is sent with every page, so each page of definitions
                    // receives the full set of new rules.
                    this.ExecuteBulkRuleInsert(dtToView, saveRuleToDataTable);

                    // insert impact record
                    foreach (var propertyId in definitionWhithSpesialRuleId)
                    {
                        // For every id in definitionWhithSpesialRuleId, a RegularExpressionPart
                        // batch is run for the same page, with sourcePropertyId as the second
                        // argument and the listed id as the nullable property id.
                        this.InsertRuleInputBatch(dtToView, sourcePropertyId, new Guid?(propertyId), InputTypes.RegularExpressionPart);
                    }

                    // calculate index and count
                    pages_chunk += bulkSize;
                }

                // restore database impact trigger
                this.SetBulkMode(true);
            }
        }

        /// <summary>
        /// Deletes the rules of the definitions in the table
        /// </summary>
        /// <param name="view">table includes the definitions</param>
        /// <param name="propertyDefinitionId">Property definition id</param>
        /// <param name="propertyId">Property id</param>
        public void DeleteRulesByInputTable(DataTable view, Guid propertyDefinitionId, Guid propertyId)
        {
            lock (lock_object)
            {
                // The procedure name comes from StringResolver; its parameters are a definition
                // table plus property definition, property and project ids.
                using (var command = new SqlCommand(StringResolver.DecodeString(-216907185)))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection = (SqlConnection)this.DataContext.Connection;

                    // The view table's rows decide which definitions are affected; an empty table
                    // passes an empty table-valued parameter.
                    var viewParam = command.Parameters.AddWithValue("@view", view);
                    viewParam.SqlDbType = SqlDbType.Structured;
                    viewParam.TypeName = "dbo.RuleViewClass"; // TABLE TYPE NAME IN DATABASE

                    // Each GUID parameter is given SqlDbType.UniqueIdentifier explicitly instead
                    // of leaving the type to AddWithValue.
                    command.Parameters.AddWithValue("@property_definition_id", propertyDefinitionId).SqlDbType = SqlDbType.UniqueIdentifier;
                    command.Parameters.AddWithValue("@property_id", propertyId).SqlDbType = SqlDbType.UniqueIdentifier;
                    // The project id is read from the session when the command is built, so the
                    // deletion is limited to the current project.
                    command.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Copy attribute rule across one or more selected PropertyDefinitions
        /// </summary>
        /// <param name="view">table includes rule attributes Definitions</param>
        /// <param name="propertyDefinitionId">PropertyDefinition Id</param>
        /// <param name="propertyId">Property Id</param>
        /// <param name="inputTypes">The input type</param>
        public void InsertRuleInputBatch(DataTable view, Guid propertyDefinitionId, Guid? propertyId, InputTypes inputTypes)
        {
            lock (lock_object)
            {
                // The procedure receives the definition table, the property definition and
                // optional property ids, the input type as an int and the current project id.
                using (var command = new SqlCommand("usp_Rule_CopyAttributeRules"))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection = (SqlConnection)this.DataContext.Connection;

                    var viewParam = command.Parameters.AddWithValue("@view", view);
                    viewParam.SqlDbType = SqlDbType.Structured;
                    viewParam.TypeName = "dbo.RuleViewClass"; // TABLE TYPE NAME IN DATABASE

                    command.Parameters.AddWithValue("@property_definition_id", propertyDefinitionId).SqlDbType = SqlDbType.UniqueIdentifier;
                    // A missing property id is sent as DBNull.Value, since ADO.NET does not accept
                    // a null Nullable as a parameter value, and the parameter is marked nullable.
                    var propertyParam = command.Parameters.AddWithValue("@property_id", propertyId.HasValue ? (object)propertyId.Value : DBNull.Value);
                    propertyParam.SqlDbType = SqlDbType.UniqueIdentifier;
                    propertyParam.IsNullable = true;
                    // The parameter name comes from StringResolver; the enum is sent as its
                    // underlying int.
                    command.Parameters.AddWithValue(StringResolver.DecodeString(-216907230), (int)inputTypes).SqlDbType = SqlDbType.Int;
                    command.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Toggles the database impact trigger
        /// </summary>
        /// <param name="enabled">true to enable the trigger</param>
        public void SetBulkMode(bool enabled)
        {
            lock (lock_object)
            {
                // ReplaceRulesForDefinition calls this with false before its paged writes and true
                // after them.
                using (var command = new SqlCommand("usp_ToggleDatabaseImpactTrigger"))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection = (SqlConnection)this.DataContext.Connection;

                    // The bit parameter, whose name comes from StringResolver, carries the enabled
                    // flag unchanged.
                    command.Parameters.AddWithValue(StringResolver.DecodeString(-216907023), enabled).SqlDbType = SqlDbType.Bit;

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Gets the rules of a property and a definition
        /// </summary>
        public List<Rule> GetRulesByPropertyAndDefinition(Guid definitionId, Guid propertyId)
        {
            // Delegates to the data context; ReplaceRulesForDefinition uses this list to find
            // input ids that already have rules.
            return this.DataContext.GetRulesByPropertyAndDefinition(definitionId, propertyId);
        }

        /// <summary>
        /// Gets the rules of a property, a definition, an input and a type
        /// </summary>
        public List<Rule> GetRulesByPropertyDefinitionInputIdAndType(Guid definitionId, Guid propertyId, Guid inputId, InputTypes type)
        {
            // Delegates to the data context with all four filters.
            return this.DataContext.GetRulesByPropertyDefinitionInputIdAndType(definitionId, propertyId, inputId, type);
        }

        /// <summary>
        /// Inserts the rule inputs for the definitions in the table
        /// </summary>
        /// <param name="view">table includes the definitions</param>
        /// <param name="propertyDefinitionId">Property definition id</param>
        /// <param name="propertyId">Property id</param>
        /// <param name="inputTypes">The input type</param>
        /// <param name="flag">The flag passed to the procedure</param>
        public void InsertRuleInputsFlagged(DataTable view, Guid propertyDefinitionId, Guid propertyId, InputTypes inputTypes, bool flag)
        {
            lock (lock_object)
            {
                // Apart from the flag, the parameters match InsertRuleInputBatch, except that the
                // property id is required here.
                using (var command = new SqlCommand(StringResolver.DecodeString(-216907037)))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection = (SqlConnection)this.DataContext.Connection;

                    var viewParam = command.Parameters.AddWithValue("@view", view);
                    viewParam.SqlDbType = SqlDbType.Structured;
                    viewParam.TypeName = "dbo.RuleViewClass"; // TABLE TYPE NAME IN DATABASE

                    command.Parameters.AddWithValue("@property_definition_id", propertyDefinitionId).SqlDbType = SqlDbType.UniqueIdentifier;
                    command.Parameters.AddWithValue("@property_id", propertyId).SqlDbType = SqlDbType.UniqueIdentifier;
                    command.Parameters.AddWithValue(StringResolver.DecodeString(-216907230), (int)inputTypes).SqlDbType = SqlDbType.Int;
                    command.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                    // The flag is sent as a bit under a parameter name that comes from
                    // StringResolver.
                    command.Parameters.AddWithValue(StringResolver.DecodeString(-216899920), flag).SqlDbType = SqlDbType.Bit;

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Gets the regular expression rules for the standardization process filtered by propertyDefinitionId
        /// </summary>
        /// <param name="propertyDefinitionId">propertyDefinitionId</param>
        /// <returns>list of standardization rule</returns>
        public List<StandardizationRule> GetRegexpStandardizationRules(Guid? propertyDefinitionId)
        {
            // Without a current project the query is skipped and an empty list is returned, not
            // null.
            var rules = new List<StandardizationRule>();

            if (Session.Current.CurrentProject != null)
            {
                // Only rows of type RegularExpression are kept; a null propertyDefinitionId
                // matches every definition, and rows with a null ProjectId are kept next to the
                // current project's rows.
                rules = (from ruleRegExp in this.DataContext.vwRegexpRules
                         where
                             ruleRegExp.RuleType == (int)InputTypes.RegularExpression &&
                            (propertyDefinitionId == null || ruleRegExp.DefinitionId == propertyDefinitionId) &&
                            (ruleRegExp.ProjectId == null || ruleRegExp.ProjectId == Session.Current.CurrentProject.Id)
                         orderby ruleRegExp.DefinitionId, ruleRegExp.PropertyName, ruleRegExp.Expression
                         select new StandardizationRule(
                             ruleRegExp.Expression,
                             ruleRegExp.PropertyName,
                             null,
                             ruleRegExp.DefinitionId,
                             ruleRegExp.DefinitionName,
                             RuleMatchType.RegEx,
                             ruleRegExp.IsRequired,
                             ruleRegExp.IsExclude,
                             (short)ruleRegExp.Weight,
                             (short)(ruleRegExp.TotalWeight ?? 0),
                             ruleRegExp.PropertyName,
                             null,
                             ruleRegExp.IsSpecial,
                             ruleRegExp.InputId,
                             (double)(ruleRegExp.Score ?? 0),
                             (double)(ruleRegExp.Treshold ?? 0),
                             ruleRegExp.IsPrimary ?? false,
                             ruleRegExp.IsIgnoreEmptyValue ?? false,
                             (short)(ruleRegExp.PrimaryAttributesCount ?? 0))
                         {
                             // These values are set by the object initializer after the
                             // constructor; ProjectId can stay null here because shared rows are
                             // included.
                             PropertyId = ruleRegExp.PropertyId,
                             ProjectId = ruleRegExp.ProjectId,
                             AttributeCount = (short)(ruleRegExp.AttributeCount ?? 0),
                         }).ToList();
            }

            return rules;
        }

        /// <summary>
        /// Gets the ordered rules for the standardization process filtered by propertyDefinitionId
        /// </summary>
        /// <param name="propertyDefinitionId">propertyDefinitionId</param>
        /// <returns>list of standardization rule</returns>
        public List<StandardizationRule> GetOrderedStandardizationRules(Guid? propertyDefinitionId)
        {
            var rules = new List<StandardizationRule>();
            using (var command = new SqlCommand("usp_GetSpecialStandardizationRule"))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.DataContext.Connection;
                // Six hundred seconds, ten times the SqlCommand default of thirty.
                command.CommandTimeout = 600;

                command.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;

                // When no definition id is given the parameter is not added at all, so the
                // procedure works with its own default for it.
                if (propertyDefinitionId != null)
                {
                    command.Parameters.AddWithValue(StringResolver.DecodeString(-216900059), propertyDefinitionId).SqlDbType = SqlDbType.UniqueIdentifier;
                }

                // true for use ordered rule
                command.Parameters.AddWithValue("@UseOrderedRule", AnalyseSettings.Current.UseOrderedMatching).SqlDbType = SqlDbType.Bit;
                // Unlike GetRegexpStandardizationRules, this method reads CurrentProject.Id
                // without first checking that a project is selected.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Expression is upper-cased, and RegexpName and the resolved column become
                        // empty strings when null; Weight and TotalWeight are read as int and
                        // narrowed to short.
                        var standardizationRule = new StandardizationRule(
                            ((string)reader["Expression"]).ToUpper(),
                            reader["RegexpName"] == DBNull.Value ? string.Empty : (string)reader["RegexpName"],
                            reader[StringResolver.DecodeString(-216902726)] == DBNull.Value ? string.Empty : (string)reader[StringResolver.DecodeString(-216902726)],
                            (Guid)reader["DefinitionId"],
                            (string)reader["DefinitionName"],
                            RuleMatchType.VocabularyWord,
                            (bool)reader["IsRequired"],
                            reader["IsExclude"] != DBNull.Value && (bool)reader["IsExclude"],
                            (short)(int)reader["Weight"],
                            (short)(int)reader["TotalWeight"],
                            (string)reader["RegexpName"],
                            null,
                            (bool)reader["IsModified"],
                            (Guid)reader["InputId"],
                            reader["Score"] == DBNull.Value ? 0 : (double)(decimal)reader["Score"],
                            reader["Treshold"] == DBNull.Value ? 0 : (double)(decimal)reader["Treshold"],
                            reader["IsPrimary"] != DBNull.Value && (bool)reader["IsPrimary"],
                            reader["IsIgnoreEmptyValue"] != DBNull.Value && (bool)reader["IsIgnoreEmptyValue"],
                            reader["PrimaryAttributesCount"] != DBNull.Value ? (short)(int)reader["PrimaryAttributesCount"] : (short)0)
                        {
                            // PropertyId and ProjectId are cast directly, so these columns must
                            // not be NULL in the result set.
                            PropertyId = (Guid)reader["PropertyId"],
                            ProjectId = (Guid)reader["ProjectId"],
                            AttributeCount = reader["AttributeCount"] == DBNull.Value ? (short)0 : (short)(int)reader["AttributeCount"],
                        };

                        rules.Add(standardizationRule);
                    }
                }
            }

            return rules;
        }

        /// <summary>
        /// Gets the special rules from the special rules bag for the given project
        /// </summary>
        /// <param name="definitionIds">The definition ids, null for all definitions</param>
        /// <returns>List of the special rules</returns>
        public List<StandardizationRule> GetSpecialRules(List<Guid> definitionIds)
        {
            List<StandardizationRule> rules;

            if (definitionIds == null)
            {
                // With a null list, rules come from the special rules view for the current
                // project, limited to special rows whose RuleType is 1 or 2. An empty list is not
                // null and goes to the procedure branch instead.
                rules = this.DataContext.vwSpecialRules
                    .Where(x => (x.RuleType == 1 || x.RuleType == 2) && x.IsSpecial && x.ProjectId == Session.Current.CurrentProject.Id)
                    .OrderBy(x => x.DefinitionId).ThenBy(x => x.Order).ThenBy(x => x.PropertyName).ThenBy(x => x.Text)
                    .Select(x => new StandardizationRule(
                        x.Text.ToUpper(),
                        x.PropertyName,
                        x.Word,
                        x.DefinitionId,
                        x.DefinitionName,
                        RuleMatchType.VocabularyWord,
                        x.IsRequired,
                        x.IsExclude,
                        (short)x.Weight,
                        (short)(x.TotalWeight ?? 0),
                        x.PropertyName,
                        null,
                        x.IsSpecial,
                        x.InputId,
                        (double)(x.Score ?? 0),
                        (double)(x.Treshold ?? 0),
                        x.IsPrimary ?? false,
                        x.IsIgnoreEmptyValue ?? false,
                        (short)(x.PrimaryAttributesCount ?? 0))
                    {
                        PropertyId = x.PropertyId,
                        ProjectId = x.ProjectId,
                        AttributeCount = (short)(x.AttributeCount ?? 0),
                    })
                    .ToList();
            }
            else
            {
                // With a list of ids, the stored procedure is called with the table-valued
                // parameter built by GetDefinitionIdParam and returns rows for those definitions.
                rules = new List<StandardizationRule>();

                using (var command = new SqlCommand("usp_SpecialRules_SelectAll"))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection = (SqlConnection)this.DataContext.Connection;

                    // No project id is added in this branch, so any project filtering rests with
                    // the procedure.
                    command.Parameters.Add(GetDefinitionIdParam(definitionIds));

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Both Expression and RegexpName are upper-cased for the second
                            // argument, while the eleventh argument keeps RegexpName as stored.
                            var standardizationRule = new StandardizationRule(
                                ((string)reader["Expression"]).ToUpper(),
                                ((string)reader["RegexpName"]).ToUpper(),
                                (string)reader[StringResolver.DecodeString(-216902726)],
                                (Guid)reader["DefinitionId"],
                                (string)reader["DefinitionName"],
                                RuleMatchType.VocabularyWord,
                                (bool)reader["IsRequired"],
                                (bool)reader["IsExclude"],
                                (short)(int)reader["Weight"],
                                (short)(int)reader["TotalWeight"],
                                (string)reader["RegexpName"],
                                null,
                                (bool)reader["IsModified"],
                                (Guid)reader["InputId"],
                                reader["Score"] == DBNull.Value ? 0 : (double)(decimal)reader["Score"],
                                reader["Treshold"] == DBNull.Value ? 0 : (double)(decimal)reader["Treshold"],
                                reader["IsPrimary"] != DBNull.Value && (bool)reader["IsPrimary"],
                                reader["IsIgnoreEmptyValue"] != DBNull.Value && (bool)reader["IsIgnoreEmptyValue"],
                                reader["PrimaryAttributesCount"] == DBNull.Value ? (short)0 : (short)(int)reader["PrimaryAttributesCount"])
                            {
                                PropertyId = (Guid)reader["PropertyId"],
                                ProjectId = (Guid)reader["ProjectId"],
                                AttributeCount = (short)(int)reader["AttributeCount"],
                            };

                            rules.Add(standardizationRule);
                        }
                    }
                }
            }

            return rules;
        }

        /// <summary>
        /// Gets the standardization rules of the current project
        /// </summary>
        /// <param name="propertyDefinitionId">The definition id</param>
        /// <returns>list of standardization rule</returns>
        public List<StandardizationRule> GetProjectStandardizationRules(Guid? propertyDefinitionId)
        {
            var rules = new List<StandardizationRule>();
            // The procedure name comes from StringResolver; it takes the current project and, when
            // given, one property definition id.
            using (var command = new SqlCommand(StringResolver.DecodeString(-216907409)))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.DataContext.Connection;

                // A null propertyDefinitionId leaves the parameter out of the call.
                if (propertyDefinitionId != null)
                {
                    command.Parameters.AddWithValue("@PropertyDefinitionId", propertyDefinitionId).SqlDbType = SqlDbType.UniqueIdentifier;
                }

                command.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The null handling matches GetSpecialRules: Score and Treshold fall back
                        // to 0, and the boolean flags fall back to false.
                        var standardizationRule = new StandardizationRule(
                            ((string)reader["Expression"]).ToUpper(),
                            ((string)reader["RegexpName"]).ToUpper(),
                            (string)reader[StringResolver.DecodeString(-216902726)],
                            (Guid)reader["DefinitionId"],
                            (string)reader["DefinitionName"],
                            RuleMatchType.VocabularyWord,
                            (bool)reader["IsRequired"],
                            reader["IsExclude"] != DBNull.Value ? (bool)reader["IsExclude"] : false,
                            (short)(int)reader["Weight"],
                            (short)(int)reader["TotalWeight"],
                            (string)reader["RegexpName"],
                            null,
                            (bool)reader["IsModified"],
                            (Guid)reader["InputId"],
                            reader["Score"] == DBNull.Value ? 0 : (double)(decimal)reader["Score"],
                            reader["Treshold"] == DBNull.Value ? 0 : (double)(decimal)reader["Treshold"],
                            reader["IsPrimary"] != DBNull.Value && (bool)reader["IsPrimary"],
                            reader["IsIgnoreEmptyValue"] != DBNull.Value && (bool)reader["IsIgnoreEmptyValue"],
                            reader["PrimaryAttributesCount"] == DBNull.Value ? (short)0 : (short)(int)reader["PrimaryAttributesCount"])
                        {
                            PropertyId = (Guid)reader["PropertyId"],
                            ProjectId = (Guid)reader["ProjectId"],
                            AttributeCount = (short)(int)reader["AttributeCount"],
                        };

                        rules.Add(standardizationRule);
                    }
                }
            }

            return rules;
        }

        /// <summary>
        /// Get definition rules
        /// </summary>
        /// <param name="propertyDefinitionId">The definition id</param>
        /// <param name="showBasicRule">Show basic rule for basicParse method</param>
        /// <returns>list of standardization rule</returns>
        public List<StandardizationRule> GetRulesByDefinitionAndFlag(Guid? propertyDefinitionId, bool showBasicRule)
        {
            var rules = new List<StandardizationRule>();

            // The procedure name comes from StringResolver; the timeout of 600 seconds matches
            // GetOrderedStandardizationRules.
            using (var command = new SqlCommand(StringResolver.DecodeString(-216907471)))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.DataContext.Connection;
                command.CommandTimeout = 600;

                if (propertyDefinitionId != null)
                {
                    command.Parameters.AddWithValue("@PropertyDefinitionId", propertyDefinitionId).SqlDbType = SqlDbType.UniqueIdentifier;
                }

                command.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                // showBasicRule is passed as a bit; this method only forwards it to the procedure.
                command.Parameters.AddWithValue("@ShowBasicRule", showBasicRule).SqlDbType = SqlDbType.Bit;
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // RuleName is optional; a NULL becomes a null ruleName and is passed as
                        // the twelfth argument.
                        string ruleName = null;
                        if (reader["RuleName"] != DBNull.Value)
                        {
                            ruleName = (string)reader["RuleName"];
                        }

                        // PropertyName and Word fall back to empty strings, while RegexpName is
                        // cast directly and must be present.
                        var standardizationRule = new StandardizationRule(
                            ((string)reader["Expression"]).ToUpper(),
                            reader["PropertyName"] == DBNull.Value ? string.Empty : (string)reader["PropertyName"],
                            reader["Word"] == DBNull.Value ? string.Empty : (string)reader["Word"],
                            (Guid)reader["DefinitionId"],
                            (string)reader["DefinitionName"],
                            RuleMatchType.VocabularyWord,
                            (bool)reader["IsRequired"],
                            reader["IsExclude"] != DBNull.Value && (bool)reader["IsExclude"],
                            (short)(int)reader["Weight"],
                            (short)(int)reader["TotalWeight"],
                            (string)reader["RegexpName"],
                            ruleName,
                            (bool)reader["IsModified"],
                            (Guid)reader["InputId"],
                            reader["Score"] == DBNull.Value ? 0 : (double)(decimal)reader["Score"],
                            reader["Treshold"] == DBNull.Value ? 0 : (double)(decimal)reader["Treshold"],
                            reader["IsPrimary"] != DBNull.Value && (bool)reader["IsPrimary"],
                            reader["IsIgnoreEmptyValue"] != DBNull.Value && (bool)reader["IsIgnoreEmptyValue"],
                            reader["PrimaryAttributesCount"] != DBNull.Value ? (short)(int)reader["PrimaryAttributesCount"] : (short)0)
                        {
                            // Order is read from a column whose name comes from StringResolver and
                            // narrowed to short; ProjectId is not set on rules loaded here.
                            Order = (short)(int)reader[StringResolver.DecodeString(-216914278)],
                            PropertyId = (Guid)reader["PropertyId"],
                            AttributeCount = (short)(int)reader["AttributeCount"]
                        };

                        rules.Add(standardizationRule);
                    }
                }
            }

            return rules;
        }

        /// <summary>
        /// Gets the rules for the specified definitions
        /// </summary>
        /// <param name="definitionIds">The definiton ids</param>
        /// <returns>The list of the standardization rules</returns>
        public List<StandardizationRule> GetRulesForDefinitions(List<Guid> definitionIds)
        {
            var rules = new List<StandardizationRule>();

            // The definitions go in as a table-valued parameter from GetDefinitionIdParam, next to
            // the current project id.
            using (var command = new SqlCommand("usp_Definition_GetRuleForAnalyse"))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.DataContext.Connection;
                command.Parameters.Add(GetDefinitionIdParam(definitionIds));
                command.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // PropertyName and Word are cast directly, so NULLs in those columns throw
                        // here, unlike in GetRulesByDefinitionAndFlag.
                        var standardizationRule = new StandardizationRule(
                            ((string)reader["Expression"]).ToUpper(),
                            (string)reader["PropertyName"],
                            (string)reader["Word"],
                            (Guid)reader["DefinitionId"],
                            (string)reader["DefinitionName"],
                            RuleMatchType.VocabularyWord,
                            (bool)reader["IsRequired"],
                            reader["IsExclude"] != DBNull.Value && (bool)reader["IsExclude"],
                            (short)(int)reader["Weight"],
                            (short)(int)(reader["TotalWeight"] == DBNull.Value ? (object)0 : reader["TotalWeight"]),
                            (string)reader["RegexpName"],
                            null,
                            (bool)reader["IsModified"],
                            (Guid)reader["InputId"],
                            reader["Score"] == DBNull.Value ? 0 : (double)(decimal)reader["Score"],
                            reader["Treshold"] == DBNull.Value ? 0 : (double)(decimal)reader["Treshold"],
                            reader["IsPrimary"] != DBNull.Value && (bool)reader["IsPrimary"],
                            reader["IsIgnoreEmptyValue"] != DBNull.Value && (bool)reader["IsIgnoreEmptyValue"],
                            reader["PrimaryAttributesCount"] != DBNull.Value ? (short)(int)reader["PrimaryAttributesCount"] : (short)0);
                        // ProjectId stays nullable, so rules without a project keep null instead
                        // of throwing.
                        standardizationRule.ProjectId = reader["ProjectId"] == DBNull.Value ? (Guid?)null : (Guid?)reader["ProjectId"];
                        standardizationRule.PropertyId = (Guid)reader["PropertyId"];
                        // AttributeCount uses the same boxed-zero fallback as TotalWeight.
                        standardizationRule.AttributeCount = (short)(int)(reader["AttributeCount"] != DBNull.Value ? reader["AttributeCount"] : (object)0);

                        rules.Add(standardizationRule);
                    }
                }
            }

            return rules;
        }

        /// <summary>
        /// Gets the rules for the standardization process indexed by their expression
        /// </summary>
        /// <param name="rules">The rules</param>
        /// <param name="letters">The categories of the definitions</param>
        /// <param name="establishDictionary">Establish dictionary</param>
        /// <returns>The rules indexed by expression</returns>
        public Dictionary<string, RulesElementForDictionary> BuildRulesDictionary(List<StandardizationRule> rules, Dictionary<Guid, CategoryInfo> letters, bool establishDictionary)
        {
            // Rules are grouped by their exact Expression text; the dictionary uses the default
            // case-sensitive string comparer.
            var res = new Dictionary<string, RulesElementForDictionary>();
            // ToCharArray(0, Length) copies every separator character; these characters split
            // expressions into words below.
            char[] split = AnalyseSettings.Current.WordsSeparators
                        .ToCharArray(0, AnalyseSettings.Current.WordsSeparators.Length);

            // The definition service is opened only to look up property info the category cache
            // does not yet hold.
            using (var defService = ServiceFactory.CreateDefinitionService(true))
            {
                foreach (var rule in rules)
                {
                    // Rules with null, empty or whitespace-only expressions are skipped and never
                    // enter the dictionary.
                    if (!string.IsNullOrWhiteSpace(rule.Expression))
                    {
                        // Rules whose definition is not a key in letters are skipped as well, so
                        // letters decides which definitions take part.
                        if (letters.ContainsKey(rule.DefinitionId))
                        {
                            rule.CategoryInfo = letters[rule.DefinitionId];

                            // The caller's letters dictionary is changed here: a missing property
                            // is fetched once and cached in that category's Attributes, so later
                            // rules of the same definition and property reuse it.
                            if (!letters[rule.DefinitionId].Attributes.ContainsKey(rule.PropertyId))
                            {
                                var property = defService.GetPropertyInfo(rule.DefinitionId, rule.PropertyId);
                                letters[rule.DefinitionId].Attributes.Add(rule.PropertyId, property);
                            }
                            // Every kept rule gets the shared CategoryInfo and PropertyInfo
                            // objects from the cache, not copies.
                            rule.PropertyInfo = letters[rule.DefinitionId].Attributes[rule.PropertyId];

                            RulesElementForDictionary obj;
                            // A second rule with the same expression joins the existing entry; its
                            // own match type does not change the entry's Regex or word count.
                            if (res.TryGetValue(rule.Expression, out obj))
                            {
                                obj.RulesWithExpression.Add(rule);
                            }
                            else
                            {
                                res.Add(rule.Expression, new RulesElementForDictionary(rule.Expression, rule));
                                // The entry's Type, as exposed by the new
                                // RulesElementForDictionary built from this first rule, decides
                                // between a Regex and a word count.
                                if (res[rule.Expression].Type == RuleMatchType.RegEx)
                                {
                                    // The Regex is compiled, ignores case, and throws
                                    // RegexMatchTimeoutException if one match takes longer than
                                    // five seconds; WordCount is 0 for regex entries.
                                    res[rule.Expression].Reg = new Regex(rule.Expression, RegexOptions.Compiled | RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
                                    res[rule.Expression].WordCount = 0;
                                }
                                else
                                {
                                    // With separators space and comma, "RED  BOX,LARGE" splits
                                    // into RED, BOX and LARGE because empty parts are removed, so
                                    // WordCount is 3.
                                    res[rule.Expression].WordCount = (byte)(rule.Expression.Split(split, StringSplitOptions.RemoveEmptyEntries).Length);
                                }
                            }
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Gets the regular expression rules for the specified definition
        /// </summary>
        /// <param name="definitionId">The definiton id</param>
        /// <param name="showBasicRule">Show basic rule</param>
        /// <returns>list of the regex rule</returns>
        public List<StandardizationRule> GetRegexpRules(Guid? definitionId, bool showBasicRule)
        {
            var rules = new List<StandardizationRule>();

            // Same parameters as GetRulesByDefinitionAndFlag: optional definition id, current
            // project and the basic-rule bit.
            using (var command = new SqlCommand("usp_Definition_GetRegexpRuleForAnalyse"))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.DataContext.Connection;

                if (definitionId != null)
                {
                    command.Parameters.AddWithValue("@PropertyDefinitionId", definitionId).SqlDbType = SqlDbType.UniqueIdentifier;
                }

                command.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                command.Parameters.AddWithValue("@ShowBasicRule", showBasicRule).SqlDbType = SqlDbType.Bit;
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The expression comes from a column whose name comes from StringResolver
                        // and is not upper-cased here.
                        var standardizationRule = new StandardizationRule(
                            (string)reader[StringResolver.DecodeString(-216907708)],
                            reader["PropertyName"] == DBNull.Value
                                ? (definitionId.HasValue ? string.Empty : (string)reader["RegexpName"])
                                : (string)reader["PropertyName"],
                            reader["Word"] == DBNull.Value ? null : (string)reader["Word"],
                            (Guid)reader["DefinitionId"],
                            (string)reader["DefinitionName"],
                            RuleMatchType.RegEx,
                            (bool)reader["IsRequired"],
                            reader["IsExclude"] != DBNull.Value && (bool)reader["IsExclude"],
                            (short)(int)reader["Weight"],
                            (short)(int)reader["TotalWeight"],
                            (string)reader["RegexpName"],
                            reader["RuleName"] == DBNull.Value ? null : (string)reader["RuleName"],
                            (bool)reader["IsModified"],
                            (Guid)reader["InputId"],
                            reader["Score"] == DBNull.Value ? 0 : (double)(decimal)reader["Score"],
                            reader["Treshold"] == DBNull.Value ? 0 : (double)(decimal)reader["Treshold"],
                            reader["IsPrimary"] != DBNull.Value && (bool)reader["IsPrimary"],
                            reader["IsIgnoreEmptyValue"] != DBNull.Value && (bool)reader["IsIgnoreEmptyValue"],
                            reader["PrimaryAttributesCount"] != DBNull.Value ? (short)(int)reader["PrimaryAttributesCount"] : (short)0)
                        {
                            PropertyId = (Guid)reader["PropertyId"]
                        };
                        // ProjectId and AttributeCount are set after the initializer; ProjectId
                        // may be null, but a NULL AttributeCount throws.
                        standardizationRule.ProjectId = reader["ProjectId"] != DBNull.Value ? (Guid?)reader["ProjectId"] : null;
                        standardizationRule.AttributeCount = (short)(int)reader["AttributeCount"];

                        rules.Add(standardizationRule);
                    }
                }
            }

            return rules;
        }

        /// <summary>
        /// Gets the ordered regular expression rules for the specified definitions
        /// </summary>
        /// <param name="definitionIds">The definions id</param>
        /// <returns>list of the regex rule</returns>
        public List<StandardizationRule> GetOrderedRulesForDefinitions(List<Guid> definitionIds)
        {
            var rules = new List<StandardizationRule>();

            // The procedure name comes from StringResolver; it takes the definitions as a
            // table-valued parameter and the current project id.
            using (var command = new SqlCommand(StringResolver.DecodeString(-216907659)))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.DataContext.Connection;
                command.Parameters.Add(GetDefinitionIdParam(definitionIds));

                command.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // These rules are built as RegEx rules, and Order is read from the same
                        // column as in GetRulesByDefinitionAndFlag.
                        var standardizationRule = new StandardizationRule(
                            (string)reader[StringResolver.DecodeString(-216907708)],
                            (string)reader["PropertyName"],
                            reader["Word"] == DBNull.Value ? null : (string)reader["Word"],
                            (Guid)reader["DefinitionId"],
                            (string)reader["DefinitionName"],
                            RuleMatchType.RegEx,
                            (bool)reader["IsRequired"],
                            reader["IsExclude"] != DBNull.Value && (bool)reader["IsExclude"],
                            (short)(int)reader["Weight"],
                            (short)(int)reader["TotalWeight"],
                            (string)reader["RegexpName"],
                            null,
                            (bool)reader["IsModified"],
                            (Guid)reader["InputId"],
                            reader["Score"] == DBNull.Value ? 0 : (double)(decimal)reader["Score"],
                            reader["Treshold"] == DBNull.Value ? 0 : (double)(decimal)reader["Treshold"],
                            reader["IsPrimary"] != DBNull.Value && (bool)reader["IsPrimary"],
                            reader["IsIgnoreEmptyValue"] != DBNull.Value && (bool)reader["IsIgnoreEmptyValue"],
                            reader["PrimaryAttributesCount"] != DBNull.Value ? (short)(int)reader["PrimaryAttributesCount"] : (short)0)
                        {
                            Order = (short)(int)reader[StringResolver.DecodeString(-216914278)]
                        };
                        // ProjectId may stay null, while PropertyId and AttributeCount are
                        // required columns.
                        standardizationRule.ProjectId = reader["ProjectId"] != DBNull.Value ? (Guid?)reader["ProjectId"] : null;
                        standardizationRule.PropertyId = (Guid)reader["PropertyId"];
                        standardizationRule.AttributeCount = (short)(int)reader["AttributeCount"];

                        rules.Add(standardizationRule);
                    }
                }
            }

            return rules;
        }

        /// <summary>
        /// Gets the rule data of a chunk of definitions
        /// </summary>
        /// <param name="definitionIds">The definition ids</param>
        /// <returns>The rule data</returns>
        private List<RuleData> InternalGetRulesData(List<Guid> definitionIds)
        {
            // Called once per page of at most 1000 ids by GetRuleDataByInputIds, which appends the
            // pages together.
            var result = new List<RuleData>();

            using (var command = new SqlCommand())
            {
                command.Connection = (SqlConnection)this.DataContext.Connection;
                // Unlike the other commands, the procedure name is set after construction; several
                // column names below also come from StringResolver.
                command.CommandText = StringResolver.DecodeString(-216907748);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(GetDefinitionIdParam(definitionIds));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Type is unboxed straight to InputTypes, so that column must hold a value
                        // of the enum's underlying type.
                        result.Add(new RuleData
                        {
                            RuleId = (Guid)reader[StringResolver.DecodeString(-216905209)],
                            DefinitionId = (Guid)reader["DefinitionId"],
                            InputId = (Guid)reader["InputId"],
                            Type = (InputTypes)reader[StringResolver.DecodeString(-216909726)],
                            PropertyId = (Guid)reader["PropertyId"],
                            PropertyName = (string)reader["RegexpName"],
                            DefinitionName = (string)reader["DefinitionName"],
                            DefinitionParentId = (Guid)reader[StringResolver.DecodeString(-216907742)],
                            Expression = reader[StringResolver.DecodeString(-216907708)] == DBNull.Value ? null : (string)reader[StringResolver.DecodeString(-216907708)],
                            RegexpName = reader[StringResolver.DecodeString(-216907557)] == DBNull.Value ? null : (string)reader[StringResolver.DecodeString(-216907557)],
                            IsSpecial = (bool)reader["IsModified"]
                        });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Files every rule the columns of the format take: by column and rule, by rule and by
        /// column.
        /// </summary>
        public void FillRulesForColumns(Guid formatId, Dictionary<string, Column2Output> ruleColumnDict,
            Dictionary<Guid, List<Column2Output>> ruleDict, Dictionary<Guid, List<Column2Output>> columnsGroupedByColumn)
        {
            // Inner joins keep only column-rule links whose column, rule and property all exist,
            // limited to this format and the current project.
            var rows = (from ocr in this.DataContext.OutputColumnRules
                        join oc in this.DataContext.OutputColumns on ocr.ColumnId equals oc.Id
                        join r in this.DataContext.Rules on ocr.RuleId equals r.Id
                        join p in this.DataContext.Properties on r.PropertyId equals p.Id
                        where oc.FormatId == formatId && oc.ProjectId == Session.Current.CurrentProject.Id
                        select new { oc, ocr, r, PropertyName = p.Name }).ToList();

            // The three dictionaries come from the caller and are added to, never cleared, so
            // entries from earlier calls remain.
            foreach (var row in rows)
            {
                // The rule row is copied into a storage entity, with the property name from the
                // join and the type cast to InputTypes.
                var rule = new BrivoRia.Storage.Entities.OutputColumnRule
                {
                    Id = row.ocr.Id,
                    ColumnId = row.ocr.ColumnId,
                    RuleId = row.ocr.RuleId,
                    Output = row.ocr.Output,
                    Conversion = row.ocr.Conversion,
                    PropertyName = row.PropertyName,
                    Rule = new BrivoRia.Storage.Entities.Rule
                    {
                        Id = row.r.Id,
                        Type = (InputTypes)row.r.Type,
                        DefinitionId = row.r.DefinitionId,
                        PropertyId = row.r.PropertyId,
                        InputId = row.r.InputId
                    }
                };
                var item = new Column2Output(row.oc, rule);

                // The key is the column GUID followed directly by the rule GUID as text; a
                // repeated pair overwrites the earlier entry, while the lists below keep both.
                ruleColumnDict[string.Format("{0}{1}", row.oc.Id, row.ocr.RuleId)] = item;

                List<Column2Output> byRule;
                // The first row for a rule creates its list; later rows for the same rule add to
                // that list.
                if (!ruleDict.TryGetValue(row.ocr.RuleId, out byRule))
                {
                    byRule = new List<Column2Output>();
                    ruleDict.Add(row.ocr.RuleId, byRule);
                }
                byRule.Add(item);

                List<Column2Output> byColumn;
                // Grouping by column works the same way, keyed by the output column id.
                if (!columnsGroupedByColumn.TryGetValue(row.oc.Id, out byColumn))
                {
                    byColumn = new List<Column2Output>();
                    columnsGroupedByColumn.Add(row.oc.Id, byColumn);
                }
                byColumn.Add(item);
            }
        }
    }
}
