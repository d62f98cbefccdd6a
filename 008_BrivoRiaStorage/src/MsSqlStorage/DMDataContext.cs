/*
 * Gives the program typed LINQ to SQL access to the product database. Each constructor binds a
 * connection string to the one static attribute mapping, each Table property returns the queryable
 * table for one mapped class or view, and each method carrying FunctionAttribute calls the named
 * procedure or SQL function with typed parameters. Procedure wrappers and scalar functions run at
 * once through ExecuteMethodCall, while table-valued functions return an IQueryable from
 * CreateMethodCallQuery that runs only when enumerated. The helpers at the end query formats and
 * rules for the project of Session.Current. Warning 1591, missing XML comments on public members,
 * is silenced from here to the restore after the namespace.
 */
#pragma warning disable 1591

namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System;
	using BrivoRia.Core.Entities.Security;

	/// <summary>
	/// The product database. Tables and views are reached through the Table properties, stored
	/// procedures and functions through the methods mapped with FunctionAttribute.
	/// </summary>
	public partial class DMDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// Schema that holds every object of the product database.
		/// </summary>
		public const string SchemaName = "dbo";

		/// <summary>
		/// Static, so every context shares one AttributeMappingSource, and the mapping read from
		/// the attributes is built once rather than per instance. All three constructors hand this
		/// same source to the base class.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// Keeps the default ObjectTrackingEnabled of true, so loaded objects are tracked and
		/// SubmitChanges can write their changes. The string is handed to DataContext, which
		/// creates its own connection from it.
		/// </summary>
		public DMDataContext(string connection) :
				base(connection, mappingSource)
		{
		}

		/// <summary>
		/// ObjectTrackingEnabled has to be set before the first query, and setting it in the
		/// constructor guarantees that. With false, the context returns read-only objects, does no
		/// deferred loading, and SubmitChanges throws.
		/// </summary>
		public DMDataContext(string connection, bool objectTrackingEnabled) :
				base(connection, mappingSource)
		{
			this.ObjectTrackingEnabled = objectTrackingEnabled;
		}

		/// <summary>
		/// Takes only the connection string from the session, so the context opens its own
		/// connection instead of sharing the session's connection object. A null session or
		/// connection throws NullReferenceException before the chained constructor runs.
		/// </summary>
		public DMDataContext(Session session, bool objectTrackingEnabled) :
				this(session.Connection.ConnectionString, objectTrackingEnabled)
		{
		}

		/// <summary>
		/// GetTable hands back the Table&lt;T&gt; for the mapped type. Reading the property runs no
		/// SQL; a query starts only when a LINQ expression over it is enumerated. Every Table
		/// property below follows the same pattern.
		/// </summary>
		public System.Data.Linq.Table<DataSet> DataSets
		{
			get
			{
				return this.GetTable<DataSet>();
			}
		}

		public System.Data.Linq.Table<DataSetFolder> DataSetFolders
		{
			get
			{
				return this.GetTable<DataSetFolder>();
			}
		}

		public System.Data.Linq.Table<DataSetSelection> DataSetSelections
		{
			get
			{
				return this.GetTable<DataSetSelection>();
			}
		}

		public System.Data.Linq.Table<Definition> Definitions
		{
			get
			{
				return this.GetTable<Definition>();
			}
		}

		public System.Data.Linq.Table<Dictionary> Dictionaries
		{
			get
			{
				return this.GetTable<Dictionary>();
			}
		}

		public System.Data.Linq.Table<Folder> Folders
		{
			get
			{
				return this.GetTable<Folder>();
			}
		}

		/// <summary>
		/// Queried by DefaultFormat and CheckRemoveLastFormat below, which filter it by the current
		/// project and by the IsDefault and IsDeleted flags.
		/// </summary>
		public System.Data.Linq.Table<Format> Formats
		{
			get
			{
				return this.GetTable<Format>();
			}
		}

		public System.Data.Linq.Table<Format_Definition> Format_Definitions
		{
			get
			{
				return this.GetTable<Format_Definition>();
			}
		}

		public System.Data.Linq.Table<MasterData> MasterDatas
		{
			get
			{
				return this.GetTable<MasterData>();
			}
		}

		public System.Data.Linq.Table<MatchDefinitionAttribute> MatchDefinitionAttributes
		{
			get
			{
				return this.GetTable<MatchDefinitionAttribute>();
			}
		}

		public System.Data.Linq.Table<MatchDefinitionCategory> MatchDefinitionCategories
		{
			get
			{
				return this.GetTable<MatchDefinitionCategory>();
			}
		}

		public System.Data.Linq.Table<MatchingLog> MatchingLogs
		{
			get
			{
				return this.GetTable<MatchingLog>();
			}
		}

		public System.Data.Linq.Table<OutputColumn> OutputColumns
		{
			get
			{
				return this.GetTable<OutputColumn>();
			}
		}

		public System.Data.Linq.Table<OutputColumnRule> OutputColumnRules
		{
			get
			{
				return this.GetTable<OutputColumnRule>();
			}
		}

		public System.Data.Linq.Table<OutputColumn_Description> OutputColumn_Descriptions
		{
			get
			{
				return this.GetTable<OutputColumn_Description>();
			}
		}

		public System.Data.Linq.Table<OutputData> OutputDatas
		{
			get
			{
				return this.GetTable<OutputData>();
			}
		}

		public System.Data.Linq.Table<OutputDataColumn> OutputDataColumns
		{
			get
			{
				return this.GetTable<OutputDataColumn>();
			}
		}

		/// <summary>
		/// CheckRemoveFormat asks this table whether any row still points at a given format.
		/// </summary>
		public System.Data.Linq.Table<OutputStandard> OutputStandards
		{
			get
			{
				return this.GetTable<OutputStandard>();
			}
		}

		public System.Data.Linq.Table<OutputStandardColumn> OutputStandardColumns
		{
			get
			{
				return this.GetTable<OutputStandardColumn>();
			}
		}

		public System.Data.Linq.Table<ProductItem> ProductItems
		{
			get
			{
				return this.GetTable<ProductItem>();
			}
		}

		public System.Data.Linq.Table<ProductItemDefinition> ProductItemDefinitions
		{
			get
			{
				return this.GetTable<ProductItemDefinition>();
			}
		}

		public System.Data.Linq.Table<ProductItemWord> ProductItemWords
		{
			get
			{
				return this.GetTable<ProductItemWord>();
			}
		}

		public System.Data.Linq.Table<ProductItem_Data> ProductItem_Datas
		{
			get
			{
				return this.GetTable<ProductItem_Data>();
			}
		}

		public System.Data.Linq.Table<ProductItem_DataColumn> ProductItem_DataColumns
		{
			get
			{
				return this.GetTable<ProductItem_DataColumn>();
			}
		}

		public System.Data.Linq.Table<ProductItem_ImportField> ProductItem_ImportFields
		{
			get
			{
				return this.GetTable<ProductItem_ImportField>();
			}
		}

		public System.Data.Linq.Table<ProductItem_Part> ProductItem_Parts
		{
			get
			{
				return this.GetTable<ProductItem_Part>();
			}
		}

		public System.Data.Linq.Table<Project> Projects
		{
			get
			{
				return this.GetTable<Project>();
			}
		}

		public System.Data.Linq.Table<ProjectDictionary> ProjectDictionaries
		{
			get
			{
				return this.GetTable<ProjectDictionary>();
			}
		}

		public System.Data.Linq.Table<ProjectDictionary_DataSet> ProjectDictionary_DataSets
		{
			get
			{
				return this.GetTable<ProjectDictionary_DataSet>();
			}
		}

		public System.Data.Linq.Table<ProjectSetting> ProjectSettings
		{
			get
			{
				return this.GetTable<ProjectSetting>();
			}
		}

		public System.Data.Linq.Table<ProjectState> ProjectStates
		{
			get
			{
				return this.GetTable<ProjectState>();
			}
		}

		public System.Data.Linq.Table<ProjectUser> ProjectUsers
		{
			get
			{
				return this.GetTable<ProjectUser>();
			}
		}

		public System.Data.Linq.Table<ProjectWord> ProjectWords
		{
			get
			{
				return this.GetTable<ProjectWord>();
			}
		}

		public System.Data.Linq.Table<ProjectWordRelation> ProjectWordRelations
		{
			get
			{
				return this.GetTable<ProjectWordRelation>();
			}
		}

		public System.Data.Linq.Table<Property> Properties
		{
			get
			{
				return this.GetTable<Property>();
			}
		}

		public System.Data.Linq.Table<PropertyDefinition> PropertyDefinitions
		{
			get
			{
				return this.GetTable<PropertyDefinition>();
			}
		}

		public System.Data.Linq.Table<PropertyDefinitionRelation> PropertyDefinitionRelations
		{
			get
			{
				return this.GetTable<PropertyDefinitionRelation>();
			}
		}

		public System.Data.Linq.Table<Property_Popularity> Property_Popularities
		{
			get
			{
				return this.GetTable<Property_Popularity>();
			}
		}

		/// <summary>
		/// GetRegexp looks up single rows here by Id.
		/// </summary>
		public System.Data.Linq.Table<Regexp> Regexps
		{
			get
			{
				return this.GetTable<Regexp>();
			}
		}

		public System.Data.Linq.Table<RegexpRelation> RegexpRelations
		{
			get
			{
				return this.GetTable<RegexpRelation>();
			}
		}

		/// <summary>
		/// Read by GetRulesByPropertyAndDefinition and GetRulesByPropertyDefinitionInputIdAndType.
		/// CopyRulesFromPropertyDefinition both reads it and writes to it through InsertOnSubmit.
		/// </summary>
		public System.Data.Linq.Table<Rule> Rules
		{
			get
			{
				return this.GetTable<Rule>();
			}
		}

		public System.Data.Linq.Table<SecurityControl> SecurityControls
		{
			get
			{
				return this.GetTable<SecurityControl>();
			}
		}

		public System.Data.Linq.Table<SecurityControlAccess> SecurityControlAccesses
		{
			get
			{
				return this.GetTable<SecurityControlAccess>();
			}
		}

		public System.Data.Linq.Table<Setting> Settings
		{
			get
			{
				return this.GetTable<Setting>();
			}
		}

		public System.Data.Linq.Table<UnitMeasure> UnitMeasures
		{
			get
			{
				return this.GetTable<UnitMeasure>();
			}
		}

		public System.Data.Linq.Table<UnitMeasureType> UnitMeasureTypes
		{
			get
			{
				return this.GetTable<UnitMeasureType>();
			}
		}

		public System.Data.Linq.Table<UnitMeasureСonversion> UnitMeasureСonversions
		{
			get
			{
				return this.GetTable<UnitMeasureСonversion>();
			}
		}

		public System.Data.Linq.Table<User> Users
		{
			get
			{
				return this.GetTable<User>();
			}
		}

		public System.Data.Linq.Table<UserProfile> UserProfiles
		{
			get
			{
				return this.GetTable<UserProfile>();
			}
		}

		public System.Data.Linq.Table<VocabularyExclude> VocabularyExcludes
		{
			get
			{
				return this.GetTable<VocabularyExclude>();
			}
		}

		public System.Data.Linq.Table<VocabularyWord> VocabularyWords
		{
			get
			{
				return this.GetTable<VocabularyWord>();
			}
		}

		public System.Data.Linq.Table<VocabularyWordPart> VocabularyWordParts
		{
			get
			{
				return this.GetTable<VocabularyWordPart>();
			}
		}

		public System.Data.Linq.Table<VocabularyWordVariation> VocabularyWordVariations
		{
			get
			{
				return this.GetTable<VocabularyWordVariation>();
			}
		}

		public System.Data.Linq.Table<WordDictionary> WordDictionaries
		{
			get
			{
				return this.GetTable<WordDictionary>();
			}
		}

		/// <summary>
		/// From here on, the Table properties carry the vw prefix of their classes. They are
		/// queried exactly like the tables above.
		/// </summary>
		public System.Data.Linq.Table<vwAllDictionaryDataSet> vwAllDictionaryDataSets
		{
			get
			{
				return this.GetTable<vwAllDictionaryDataSet>();
			}
		}

		public System.Data.Linq.Table<vwAllSource> vwAllSources
		{
			get
			{
				return this.GetTable<vwAllSource>();
			}
		}

		public System.Data.Linq.Table<vwAttributeDefaultValue> vwAttributeDefaultValues
		{
			get
			{
				return this.GetTable<vwAttributeDefaultValue>();
			}
		}

		public System.Data.Linq.Table<vwDeletedProject> vwDeletedProjects
		{
			get
			{
				return this.GetTable<vwDeletedProject>();
			}
		}

		public System.Data.Linq.Table<vwExactRule> vwExactRules
		{
			get
			{
				return this.GetTable<vwExactRule>();
			}
		}

		public System.Data.Linq.Table<vwFormatDefinition> vwFormatDefinitions
		{
			get
			{
				return this.GetTable<vwFormatDefinition>();
			}
		}

		public System.Data.Linq.Table<vwItemDefinition> vwItemDefinitions
		{
			get
			{
				return this.GetTable<vwItemDefinition>();
			}
		}

		public System.Data.Linq.Table<vwPatternsByCategory> vwPatternsByCategories
		{
			get
			{
				return this.GetTable<vwPatternsByCategory>();
			}
		}

		public System.Data.Linq.Table<vwProjectsUser> vwProjectsUsers
		{
			get
			{
				return this.GetTable<vwProjectsUser>();
			}
		}

		public System.Data.Linq.Table<vwRegexpRule> vwRegexpRules
		{
			get
			{
				return this.GetTable<vwRegexpRule>();
			}
		}

		public System.Data.Linq.Table<vwRegexpTree> vwRegexpTrees
		{
			get
			{
				return this.GetTable<vwRegexpTree>();
			}
		}

		public System.Data.Linq.Table<vwSpecialRule> vwSpecialRules
		{
			get
			{
				return this.GetTable<vwSpecialRule>();
			}
		}

		public System.Data.Linq.Table<vwUser> vwUsers
		{
			get
			{
				return this.GetTable<vwUser>();
			}
		}

		public System.Data.Linq.Table<vwVocabularyWord_ProductItem> vwVocabularyWord_ProductItems
		{
			get
			{
				return this.GetTable<vwVocabularyWord_ProductItem>();
			}
		}

		/// <summary>
		/// The FunctionAttribute name and each ParameterAttribute DbType are read through
		/// reflection when the method runs. A parameter without an explicit Name is sent under its
		/// C# name, so renaming one here changes the SQL parameter name the procedure receives.
		/// Guid, bool and int values are Nullable so that a caller can pass null, which reaches the
		/// procedure as SQL NULL. The ref id is both sent in and read back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_AddNewDefinition")]
		public int AddNewDefinition([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(400)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string description, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> parentId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> isConflict, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> createSpecialAttribute, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> attributeCount, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> requiredCount, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> totalWeight, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> id)
		{
			// GetCurrentMethod yields this wrapper's MethodInfo, from whose attributes
			// ExecuteMethodCall finds the procedure and its parameter list. The values are matched
			// by position, so they must follow in the same order as the declared parameters.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), name, description, parentId, isConflict, projectId, createSpecialAttribute, attributeCount, requiredCount, totalWeight, id);
			// Output values are read back by position. Counting from name at 0 through totalWeight
			// at 8, index 9 is id. Adding or moving a parameter before id means changing this
			// index too; otherwise the wrong value is handed back to the caller.
			id = ((System.Nullable<System.Guid>)(result.GetParameterValue(9)));
			// ReturnValue here is the integer the procedure passes to RETURN, not a row count. A
			// procedure that sets no return value yields 0.
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Returns the procedure's result set as sp_AddNewUserResult objects. The procedure has run
		/// by the time this method returns, but the rows are read while the caller enumerates them,
		/// and an ISingleResult can be enumerated only once.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_AddNewUser")]
		public ISingleResult<sp_AddNewUserResult> AddNewUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string login, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string password, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> role, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(255)")] string firstName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(255)")] string lastName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2000)")] string description, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string mobilePhone, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string workPhone)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), login, password, role, firstName, lastName, description, mobilePhone, workPhone);
			return ((ISingleResult<sp_AddNewUserResult>)(result.ReturnValue));
		}

		/// <summary>
		/// Both texts are sent as NVarChar(256) parameters. This method checks neither their length
		/// nor null, and the result set has to be read before this context is disposed.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_AddProject")]
		public ISingleResult<sp_AddProjectResult> AddProject([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(256)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(256)")] string description)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), name, description);
			return ((ISingleResult<sp_AddProjectResult>)(result.ReturnValue));
		}

		/// <summary>
		/// Takes a project id and a user id, in that order. Both are Guid?, so either may be null
		/// and is then sent as SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_AddProjectUser")]
		public int AddProjectUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> userId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, userId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// The two ids have the same type, so swapping them still compiles but silently swaps their
		/// roles in the procedure. RemoveDependentRelation below takes the same pair in the same
		/// order.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_AddPropertyDefinitionRelations")]
		public int AddPropertyDefinitionRelations([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> generalPropertyId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> dependentPropertyId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), generalPropertyId, dependentPropertyId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Runs at once and returns the procedure's rows, one sp_ApproveStatisticResult each; they
		/// can be enumerated only once.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_ApproveStatistic")]
		public ISingleResult<sp_ApproveStatisticResult> ApproveStatistic([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
			return ((ISingleResult<sp_ApproveStatisticResult>)(result.ReturnValue));
		}

		/// <summary>
		/// Takes the column id alone; the integer result is the procedure's return code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_ClearOutputColumnRules")]
		public int ClearOutputColumnRules([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> columnId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), columnId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Five Guid? parameters of one type, in the order property, target definition, source
		/// definition, category, project. The target comes before the source, and the compiler does
		/// not catch a swap.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_CopyPropertyToDefinition")]
		public int CopyPropertyToDefinition([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> propertyId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionIdTo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionIdFrom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> categoryId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), propertyId, definitionIdTo, definitionIdFrom, categoryId, projectId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// name is sent as NVarChar(250). GetRegexp below reads Regexp rows through the table
		/// rather than through a procedure.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_CopyRegexp")]
		public int CopyRegexp([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> regexpId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), regexpId, name, projectId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Takes the type as a plain Int. The overload further down that takes InputTypes converts
		/// the enum and forwards to this method.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_CreateRule")]
		public int CreateRule([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> propertyDefinitionId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> propertyId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> inputId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> type)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), propertyDefinitionId, propertyId, inputId, type);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Acts on a whole project id, while DeleteDefinition below also takes a single definition
		/// id.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_DeleteAllDefinitions")]
		public int DeleteAllDefinitions([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_DeleteDefinition")]
		public int DeleteDefinition([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), definitionId, projectId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// DeleteProject, RemoveProject and RestoreProject each pass only a project id to their own
		/// procedure and return its code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_DeleteProject")]
		public int DeleteProject([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_DeleteProjectUser")]
		public int DeleteProjectUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> userId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, userId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Takes the property id first and the definition id second; both are Guid?, so a reversed
		/// call still compiles.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_DeleteProperty")]
		public int DeleteProperty([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> propertyId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), propertyId, definitionId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_DeleteSpecialRules")]
		public int DeleteSpecialRules([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_DeleteUser")]
		public int DeleteUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> userId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// IsComposable marks a table-valued function. CreateMethodCallQuery returns an IQueryable
		/// that sends nothing yet, so callers can add Where, OrderBy or joins, and the whole query
		/// runs as one SQL statement when it is enumerated. The context must still be open at that
		/// point.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetApproveStatisticForAllUsers", IsComposable=true)]
		public IQueryable<fn_GetApproveStatisticForAllUsersResult> GetApproveStatisticForAllUsers([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> timeZoneOffset, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			return this.CreateMethodCallQuery<fn_GetApproveStatisticForAllUsersResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), timeZoneOffset, projectId);
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetApproveStatisticForUser", IsComposable=true)]
		public IQueryable<fn_GetApproveStatisticForUserResult> GetApproveStatisticForUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> timeZoneOffset, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> userId)
		{
			return this.CreateMethodCallQuery<fn_GetApproveStatisticForUserResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), timeZoneOffset, projectId, userId);
		}

		/// <summary>
		/// Takes no parameters. The procedure's rows are materialized straight into the mapped
		/// Project class, so the result columns must carry the names that class maps.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_GetAvailableProjects")]
		public ISingleResult<Project> GetAvailableProjects()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((ISingleResult<Project>)(result.ReturnValue));
		}

		/// <summary>
		/// A scalar function whose SQL type is given by the return ParameterAttribute. Unlike the
		/// table-valued wrappers, this one runs at once through ExecuteMethodCall and casts
		/// ReturnValue; a SQL NULL result comes back as null, hence int?.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetCalculatedRowsInPercents", IsComposable=true)]
		[return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")]
		public System.Nullable<int> GetCalculatedRowsInPercents([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string ruleHash)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, ruleHash).ReturnValue));
		}

		/// <summary>
		/// Takes the project id first and the definition id second, as GetHierarchyForDefinition
		/// does.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetChildHierarchyForDefinition", IsComposable=true)]
		public IQueryable<fn_GetChildHierarchyForDefinitionResult> GetChildHierarchyForDefinition([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionId)
		{
			return this.CreateMethodCallQuery<fn_GetChildHierarchyForDefinitionResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, definitionId);
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetDataSetFolder", IsComposable=true)]
		public IQueryable<fn_GetDataSetFolderResult> GetDataSetFolder([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> dataSetId)
		{
			return this.CreateMethodCallQuery<fn_GetDataSetFolderResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, dataSetId);
		}

		/// <summary>
		/// The filter text is sent first, as NVarChar(400), followed by the two ids.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetDefinitionFilter", IsComposable=true)]
		public IQueryable<fn_GetDefinitionFilterResult> GetDefinitionFilter([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(400)")] string filter, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionId)
		{
			return this.CreateMethodCallQuery<fn_GetDefinitionFilterResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), filter, projectId, definitionId);
		}

		/// <summary>
		/// A scalar function returning NVarChar(4000) text. It runs at once, and a SQL NULL result
		/// arrives as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetDefinitionPath", IsComposable=true)]
		[return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")]
		public string GetDefinitionPath([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), definitionId, projectId).ReturnValue));
		}

		/// <summary>
		/// Rows are typed as fn_GetDefinitionScoresResult1, the result class named in
		/// CreateMethodCallQuery below.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetDefinitionScores", IsComposable=true)]
		public IQueryable<fn_GetDefinitionScoresResult1> GetDefinitionScores([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			return this.CreateMethodCallQuery<fn_GetDefinitionScoresResult1>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
		}

		/// <summary>
		/// The createSpecialAttribute flag comes before the project and product item ids, in the
		/// same leading position as in GetPropDefHierarchy.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetDefinitionScoresForItem", IsComposable=true)]
		public IQueryable<fn_GetDefinitionScoresForItemResult> GetDefinitionScoresForItem([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> createSpecialAttribute, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> productItemId)
		{
			return this.CreateMethodCallQuery<fn_GetDefinitionScoresForItemResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), createSpecialAttribute, projectId, productItemId);
		}

		/// <summary>
		/// type is SmallInt, so the caller passes a short?, not an int?. ruleHash is VarChar(50)
		/// and is sent as non-Unicode text.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetHarmonizedStatistic", IsComposable=true)]
		public IQueryable<fn_GetHarmonizedStatisticResult> GetHarmonizedStatistic([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string ruleHash, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="SmallInt")] System.Nullable<short> type)
		{
			return this.CreateMethodCallQuery<fn_GetHarmonizedStatisticResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, ruleHash, type);
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetHierarchyForDefinition", IsComposable=true)]
		public IQueryable<fn_GetHierarchyForDefinitionResult> GetHierarchyForDefinition([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionId)
		{
			return this.CreateMethodCallQuery<fn_GetHierarchyForDefinitionResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, definitionId);
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetPatternCategories", IsComposable=true)]
		public IQueryable<fn_GetPatternCategoriesResult> GetPatternCategories([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			return this.CreateMethodCallQuery<fn_GetPatternCategoriesResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
		}

		/// <summary>
		/// quantity is an Int sent as the third argument, after the project id and ruleHash.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetProductsByMethod", IsComposable=true)]
		public IQueryable<fn_GetProductsByMethodResult1> GetProductsByMethod([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string ruleHash, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> quantity)
		{
			return this.CreateMethodCallQuery<fn_GetProductsByMethodResult1>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, ruleHash, quantity);
		}

		/// <summary>
		/// Takes four arguments in the order flag, filter text, project id, definition id. Any of
		/// them left null is sent as SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetPropDefHierarchy", IsComposable=true)]
		public IQueryable<fn_GetPropDefHierarchyResult> GetPropDefHierarchy([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> createSpecialAttribute, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(400)")] string filter, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionId)
		{
			return this.CreateMethodCallQuery<fn_GetPropDefHierarchyResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), createSpecialAttribute, filter, projectId, definitionId);
		}

		/// <summary>
		/// A procedure, not a composable function. It runs at once, and its rows cannot be folded
		/// into a larger LINQ query; any filtering happens in memory after enumeration.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_GetRegexpTreeForParentRegexp")]
		public ISingleResult<sp_GetRegexpTreeForParentRegexpResult> GetRegexpTreeForParentRegexp([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> regexpId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), regexpId);
			return ((ISingleResult<sp_GetRegexpTreeForParentRegexpResult>)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_GetVocabularyCategories", IsComposable=true)]
		public IQueryable<fn_GetVocabularyCategoriesResult> GetVocabularyCategories([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			return this.CreateMethodCallQuery<fn_GetVocabularyCategoriesResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
		}

		/// <summary>
		/// Returns the function's Int result as int?, not as a bool, so callers decide what value
		/// counts as found. A SQL NULL comes back as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_IsWordExists", IsComposable=true)]
		[return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")]
		public System.Nullable<int> IsWordExists([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string word, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), word, projectId).ReturnValue));
		}

		/// <summary>
		/// Takes a regexp id and a name of up to 250 characters, and returns the procedure's return
		/// code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_MakeSystemRegexp")]
		public int MakeSystemRegexp([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> regexpId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string name)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), regexpId, name);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Like ProjectStatistic below, this returns a single result set that can be enumerated
		/// only once.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_MatchingStatistic")]
		public ISingleResult<sp_MatchingStatisticResult> MatchingStatistic([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
			return ((ISingleResult<sp_MatchingStatisticResult>)(result.ReturnValue));
		}

		/// <summary>
		/// NormalizeHierarhy and NormalizeInheritance take the same arguments in the same order:
		/// project id, then definition id.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_NormalizeHierarhy")]
		public int NormalizeHierarhy([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, definitionId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_NormalizeInheritance")]
		public int NormalizeInheritance([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, definitionId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_ProjectStatistic")]
		public ISingleResult<sp_ProjectStatisticResult> ProjectStatistic([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
			return ((ISingleResult<sp_ProjectStatisticResult>)(result.ReturnValue));
		}

		/// <summary>
		/// Sends no parameters: ExecuteMethodCall receives the MethodInfo alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_ReleasePropertyDefinitionLocks")]
		public int ReleasePropertyDefinitionLocks()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Takes the same argument order as AddPropertyDefinitionRelations: general property first,
		/// dependent property second.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_RemoveDependentRelation")]
		public int RemoveDependentRelation([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> generalPropertyId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> dependentPropertyId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), generalPropertyId, dependentPropertyId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Takes a format id rather than a project id.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_RemoveEmptyColumns")]
		public int RemoveEmptyColumns([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> formatId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), formatId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_RemoveProject")]
		public int RemoveProject([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Repeats CreateRule's first four arguments and adds the project id. type is a plain int?
		/// here and has no InputTypes overload, so a caller converts the enum itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_RemoveRule")]
		public int RemoveRule([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> propertyDefinitionId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> propertyId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> inputId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> type, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), propertyDefinitionId, propertyId, inputId, type, projectId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Passes only the project id.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_ResetVocabularyWordParts")]
		public int ResetVocabularyWordParts([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_RestoreProject")]
		public int RestoreProject([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// separator and textSeparator are NVarChar(50) each. A null is sent as SQL NULL, not as an
		/// empty string.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_SetOutputFormat")]
		public int SetOutputFormat([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> columnId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> outputFormatId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string separator, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string textSeparator)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), columnId, outputFormatId, separator, textSeparator);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Returns a result set of sp_SetPrefferedDefinitionResult rows rather than a return code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_SetPrefferedDefinition")]
		public ISingleResult<sp_SetPrefferedDefinitionResult> SetPrefferedDefinition([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> productItemId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productItemId, definitionId);
			return ((ISingleResult<sp_SetPrefferedDefinitionResult>)(result.ReturnValue));
		}

		/// <summary>
		/// status is a plain int?; no enum conversion is applied here.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_SetProductItemStatus")]
		public int SetProductItemStatus([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> productItemId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> status)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productItemId, status);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateApproveLog")]
		public int UpdateApproveLog([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// valueType is SmallInt here, passed as short?, while UpdateProperty sends its valueType
		/// as Int, passed as int?. The two cannot share a variable without a cast.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateAttribute")]
		public int UpdateAttribute([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> propertyId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(200)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string description, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> userId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string categoryName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="SmallInt")] System.Nullable<short> valueType, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> baseUnitId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), propertyId, name, description, projectId, userId, categoryName, valueType, baseUnitId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// isFirstPass is a Bit; the project-wide variant below takes the same flag without a data
		/// set id.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateBuildDictionaryForDataSet")]
		public int UpdateBuildDictionaryForDataSet([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> dataSetId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> isFirstPass)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, dataSetId, isFirstPass);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateBuildDictionaryForProject")]
		public int UpdateBuildDictionaryForProject([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> isFirstPass)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, isFirstPass);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateDataSetRowsCount")]
		public int UpdateDataSetRowsCount([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateDefaultValueAfterImportProject")]
		public int UpdateDefaultValueAfterImportProject([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateDefinition")]
		public int UpdateDefinition([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(400)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string description, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> parentId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), definitionId, name, description, parentId, projectId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateDefinitionCalculationFields")]
		public int UpdateDefinitionCalculationFields([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateFolder")]
		public int UpdateFolder([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> folderId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(255)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2000)")] string description)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, folderId, name, description);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Three int? counts in the order window, item count, match count, followed by the project
		/// id. The compiler does not check the order of the counts.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateMatchingLog")]
		public int UpdateMatchingLog([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> window, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> itemCount, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> matchCount, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), window, itemCount, matchCount, projectId);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// The hash is sent as NVarChar(256) together with the product item id.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateProductItemHash")]
		public int UpdateProductItemHash([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> productItemId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(256)")] string hash)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), productItemId, hash);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Three Guid? values, then ruleHash as VarChar(50), the same text type as the ruleHash
		/// arguments of the statistic functions.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateProjectState")]
		public int UpdateProjectState([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> sessionId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> userId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string ruleHash)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), projectId, sessionId, userId, ruleHash);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Takes fifteen arguments. minValue and maxValue are sent as Decimal(24,6), pattern and
		/// description as NVarChar(MAX). Each nullable value left null reaches the procedure as SQL
		/// NULL, so the procedure alone decides what a null means.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateProperty")]
		public int UpdateProperty([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> propertyId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(200)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string description, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> valueType, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> readOnly, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> changeable, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> definitionId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> categoryId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> confirmable, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string pattern, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(24,6)")] System.Nullable<decimal> minValue, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(24,6)")] System.Nullable<decimal> maxValue, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> onlyMandatoryLibrary, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> projectId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string displayColorName)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), propertyId, name, description, valueType, readOnly, changeable, definitionId, categoryId, confirmable, pattern, minValue, maxValue, onlyMandatoryLibrary, projectId, displayColorName);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Takes the same fields as AddNewUser with the user id first and no password. Among these
		/// wrappers, only UpdateUserPassword sends a password for an existing user.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateUser")]
		public int UpdateUser([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> userId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string login, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> role, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(255)")] string firstName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(255)")] string lastName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2000)")] string description, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string mobilePhone, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string workPhone)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userId, login, role, firstName, lastName, description, mobilePhone, workPhone);
			return ((int)(result.ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_UpdateUserPassword")]
		public int UpdateUserPassword([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> userId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string password)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userId, password);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// The default format of the current project, or null when it has none.
		/// </summary>
		public Format DefaultFormat
		{
			// Each read runs a new query, and the current project id is evaluated when the query
			// is translated and sent as a parameter. FirstOrDefault becomes a TOP 1 select with no
			// ORDER BY. If several undeleted formats of the project are flagged default, which one
			// comes back is up to the database.
			get
			{
				return this.Formats.FirstOrDefault(f => f.IsDefault && !f.IsDeleted && f.ProjectId == Session.Current.CurrentProject.Id);
			}
		}

		/// <summary>
		/// True when the current project keeps another format besides the one being removed.
		/// </summary>
		public bool CheckRemoveLastFormat()
		{
			// Counts the project's undeleted formats in SQL: with 2 it returns true, with 1 or 0
			// it returns false. It does not look at which format is being removed.
			return this.Formats.Count(f => !f.IsDeleted && f.ProjectId == Session.Current.CurrentProject.Id) > 1;
		}

		/// <summary>
		/// True when stored standardization data refers to the format.
		/// </summary>
		public bool CheckRemoveFormat(System.Guid formatId)
		{
			// Any becomes an EXISTS query. It matches rows by format id alone, without filtering
			// by project or a deleted flag, and returns false when no row refers to the format.
			return this.OutputStandards.Any(s => s.FormatId == formatId);
		}

		/// <summary>
		/// Runs a query on every call and returns null when no row has the given id.
		/// </summary>
		public Regexp GetRegexp(System.Nullable<System.Guid> regexpId)
		{
			return this.Regexps.FirstOrDefault(r => r.Id == regexpId);
		}

		/// <summary>
		/// The enum is cast to int and then to int?, and the Guids convert implicitly to Guid?, so
		/// the call binds to the procedure wrapper above. Passing the InputTypes value uncast would
		/// bind to this same method and recurse.
		/// </summary>
		public int CreateRule(System.Guid propertyDefinitionId, System.Guid propertyId, System.Guid inputId, BrivoRia.Core.Common.InputTypes type)
		{
			return this.CreateRule(propertyDefinitionId, propertyId, inputId, (int?)(int)type);
		}

		/// <summary>
		/// ToList runs the query at once and returns a new list, empty rather than null when
		/// nothing matches. Later changes to the table are not reflected in it.
		/// </summary>
		public List<Rule> GetRulesByPropertyAndDefinition(System.Guid definitionId, System.Guid propertyId)
		{
			return this.Rules.Where(r => r.PropertyId == propertyId && r.DefinitionId == definitionId).ToList();
		}

		/// <summary>
		/// The enum is cast to int inside the expression, so the comparison is translated into SQL
		/// against the Int Type column. All four conditions must hold.
		/// </summary>
		public List<Rule> GetRulesByPropertyDefinitionInputIdAndType(System.Guid definitionId, System.Guid propertyId, System.Guid inputId, BrivoRia.Core.Common.InputTypes type)
		{
			return this.Rules.Where(r => r.PropertyId == propertyId && r.DefinitionId == definitionId && r.InputId == inputId && r.Type == (int)type).ToList();
		}

		/// <summary>
		/// Copies the rules that the source definition holds for the property to each target
		/// definition. A rule with the input and type of one in rulesToIgnoreCopy is not copied, nor
		/// one the target definition already holds.
		/// </summary>
		public void CopyRulesFromPropertyDefinition(System.Guid sourceDefinitionId, System.Guid propertyId, List<System.Guid> targetDefinitionIds, List<Rule> rulesToIgnoreCopy)
		{
			// The first ToList runs the database query for the source definition and property. The
			// second Where runs in memory against the local rulesToIgnoreCopy list, dropping any
			// rule whose InputId and Type match an entry there. Example: source rules (A,1), (A,2)
			// and (B,1), with (A,2) in the ignore list, leave (A,1) and (B,1).
			var sourceRules = this.Rules.Where(r => r.DefinitionId == sourceDefinitionId && r.PropertyId == propertyId).ToList()
				.Where(r => !rulesToIgnoreCopy.Any(i => i.InputId == r.InputId && i.Type == r.Type)).ToList();
			// An empty targetDefinitionIds list inserts nothing, though SubmitChanges below still
			// runs.
			foreach (var targetDefinitionId in targetDefinitionIds)
			{
				// Read once per target, before that target's inserts. It holds only stored rows;
				// rows queued by InsertOnSubmit earlier in this call are not in it. Continuing the
				// example, a target that already stores (B,1) receives only (A,1).
				var targetRules = this.Rules.Where(r => r.DefinitionId == targetDefinitionId && r.PropertyId == propertyId).ToList();
				foreach (var rule in sourceRules)
				{
					// The match uses only InputId and Type; other fields of an existing target
					// rule are not compared.
					if (targetRules.Any(r => r.InputId == rule.InputId && r.Type == rule.Type))
					{
						continue;
					}
					// Queues the insert without writing it. The copy gets a fresh Guid as Id and
					// the target definition id, and takes the source rule's property, input, type,
					// project, creator and disabled flag. Its BaseRuleId points back at the source
					// rule's Id.
					this.Rules.InsertOnSubmit(new Rule
						{
							Id = System.Guid.NewGuid(),
							DefinitionId = targetDefinitionId,
							PropertyId = rule.PropertyId,
							InputId = rule.InputId,
							Type = rule.Type,
							ProjectId = rule.ProjectId,
							CreatedBy = rule.CreatedBy,
							IsDisabled = rule.IsDisabled,
							BaseRuleId = rule.Id
						});
				}
			}
			// One SubmitChanges writes every queued insert for all targets. LINQ to SQL wraps it
			// in a transaction when none is open, so a failing insert leaves none of them written.
			// On a context built with objectTrackingEnabled set to false, this call throws.
			this.SubmitChanges();
		}
	}
}
#pragma warning restore 1591
