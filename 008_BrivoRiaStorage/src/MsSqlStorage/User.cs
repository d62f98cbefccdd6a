/*
 * Maps one row of the dbo.[User] table to an object for LINQ to SQL and lets it be sent through
 * DataContractSerializer. Five scalar properties carry the row's columns, and each EntitySet
 * property holds the child rows whose foreign key column (CreatedBy, ChangedBy, UpdatedBy or
 * UserId) holds this user's Id. Every scalar setter raises PropertyChanging before and
 * PropertyChanged after a real change, so a DataContext can record original values. Initialize
 * builds each set with attach and detach callbacks that keep the child's back-reference in step
 * with the set, and it runs both from the constructor and before deserialization. While this
 * object is being serialized, the serializing flag makes collections that were never loaded read
 * as null, so they are left out instead of being fetched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.Storage.MsSqlStorage
{
	/// <summary>
	/// The table name is bracketed because USER is a reserved word in T-SQL. The DataContract
	/// attribute makes only the DataMember-marked properties part of the serialized form, in the
	/// order given by each Order value.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.[User]")]
    [System.Runtime.Serialization.DataContractAttribute()]
	public class User : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing fields named by each column's Storage setting; LINQ to SQL writes loaded values
		/// straight into these fields, so materializing a row raises no change events.
		/// </summary>
		private System.Guid _Id;
		private string _Login;
		private string _Password;
		private int _Role;
		private bool _IsDeleted;
		/// <summary>
		/// One EntitySet per association. Where a child table has two foreign keys to User, there
		/// are two sets of the same element type, told apart only by the OtherKey on their
		/// properties and by which child reference their callbacks write.
		/// </summary>
		private EntitySet<MasterData> _MasterDatas;
		private EntitySet<OutputColumnRule> _OutputColumn_Rules;
		private EntitySet<OutputColumnRule> _OutputColumnRules;
		private EntitySet<ProjectUser> _ProjectUsers;
		private EntitySet<Regexp> _Regexps;
		private EntitySet<Regexp> _Regexps1;
		private EntitySet<Setting> _Settings;
		private EntitySet<UserProfile> _UserProfiles;
		private EntitySet<VocabularyExclude> _Vocabulary_Excludes;
		private EntitySet<VocabularyExclude> _VocabularyExcludes;
		private EntitySet<ProjectSetting> _Project_Settings;
		private EntitySet<ProjectSetting> _ProjectSettings;
		private EntitySet<Folder> _Folders;
		private EntitySet<OutputStandard> _OutputStandards;
		private EntitySet<Dictionary> _Dictionaries;
		private EntitySet<ProjectDictionary> _ProjectDictionaries;
		private EntitySet<ProjectDictionary> _ProjectDictionaries1;
		private EntitySet<OutputColumn> _OutputColumns;
		private EntitySet<OutputColumn> _OutputColumns1;
		private EntitySet<Definition> _Definitions;
		private EntitySet<Definition> _Definitions1;
		private EntitySet<PropertyDefinition> _Property_Definitions;
		private EntitySet<PropertyDefinition> _PropertyDefinitions;
		private EntitySet<Rule> _Rules;
		private EntitySet<Rule> _Rules1;
		private EntitySet<Property> _Properties;
		private EntitySet<Property> _Properties1;
		private EntitySet<DataSet> _DataSets;
		private EntitySet<Project> _Projects;
		private EntitySet<Project> _Projects1;
		/// <summary>
		/// True only between OnSerializing and OnSerialized; the association getters read it to
		/// hide sets that were never loaded.
		/// </summary>
		private bool serializing;

		public User()
		{
			// Building the sets here gives a new User empty, tracked collections that accept Add
			// before it is attached to any DataContext.
			Initialize();
		}
		/// <summary>
		/// One shared args instance with an empty property name serves every PropertyChanging call,
		/// so handlers learn that this entity is about to change but not which property; the name
		/// is given only in PropertyChanged.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Primary key. The mapping sets no IsDbGenerated, so on insert LINQ to SQL sends whatever
        /// value this holds rather than reading one back; nothing in this class assigns it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        [DataMember(Order = 1)]
		public System.Guid Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Equal values return early, so assigning the same Guid again raises no events and
				// does not mark the entity as modified.
				if ((this._Id != value))
				{
					// Changing must fire before the field is written so a listening DataContext
					// can snapshot the old state; swapping these two lines would let it record the
					// new value as the original.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
        /// <summary>
        /// Non-nullable NVarChar(250) column. The setter checks neither null nor length, so a null
        /// or 251-character value is accepted here and only meets the column's limits when the row
        /// is written.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Login", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
        [DataMember(Order = 2)]
		public string Login
		{
			get
			{
				return this._Login;
			}
			set
			{
				// C# string inequality compares contents, so assigning "abc" over a different
				// "abc" instance raises nothing; a change from "abc" to "abd" raises
				// PropertyChanging with no name, then PropertyChanged("Login").
				if ((this._Login != value))
				{
					this.SendPropertyChanging();
					this._Login = value;
					this.SendPropertyChanged("Login");
				}
			}
		}
		
        /// <summary>
        /// Non-nullable NVarChar(50) column; like Login, the setter enforces no length, and the
        /// value is part of the data contract at order 3.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Password", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        [DataMember(Order = 3)]
		public string Password
		{
			get
			{
				return this._Password;
			}
			set
			{
				if ((this._Password != value))
				{
					this.SendPropertyChanging();
					this._Password = value;
					this.SendPropertyChanged("Password");
				}
			}
		}
		
        /// <summary>
        /// Stored as a plain int with no range check, so any int value is accepted; the comparison
        /// below serves only change detection.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Role", DbType="Int NOT NULL")]
        [DataMember(Order = 4)]
		public int Role
		{
			get
			{
				return this._Role;
			}
			set
			{
				if ((this._Role != value))
				{
					this.SendPropertyChanging();
					this._Role = value;
					this.SendPropertyChanged("Role");
				}
			}
		}
		
        /// <summary>
        /// Setting this only flips the bit column; the row and every child set stay as they are.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDeleted", DbType="Bit NOT NULL")]
        [DataMember(Order = 5)]
		public bool IsDeleted
		{
			get
			{
				return this._IsDeleted;
			}
			set
			{
				if ((this._IsDeleted != value))
				{
					this.SendPropertyChanging();
					this._IsDeleted = value;
					this.SendPropertyChanged("IsDeleted");
				}
			}
		}
		
        /// <summary>
        /// Rows whose CreatedBy holds this Id. EmitDefaultValue=false pairs with the null returned
        /// below: a null member is omitted from the serialized output.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_MasterData", Storage="_MasterDatas", OtherKey="CreatedBy")]
        [DataMember(Order = 6, EmitDefaultValue = false)]
        public EntitySet<MasterData> MasterDatas
		{
            get
			{
				// HasLoadedOrAssignedValues stays false until the set is loaded or assigned.
				// Returning null then keeps the serializer from enumerating it, which would
				// otherwise start a deferred load. Example: a User fetched alone and serialized
				// emits none of its sets; after code enumerates MasterDatas, that set alone is
				// included.
				if (serializing && !_MasterDatas.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                // Outside serialization the live set is returned; its rows are loaded on first
                // enumeration when the user is attached to a DataContext with deferred loading.
                return this._MasterDatas;
			}
			set
			{
				// Assign replaces the set's contents with the given entities, and the callbacks
				// wired in Initialize update each child's User reference as entities enter or
				// leave.
				this._MasterDatas.Assign(value);
			}
		}
		
        /// <summary>
        /// ChangedBy side of OutputColumnRule; its callbacks write the child's User reference.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_OutputColumnRule", Storage="_OutputColumn_Rules", OtherKey="ChangedBy")]
        [DataMember(Order = 7, EmitDefaultValue = false)]
        public EntitySet<OutputColumnRule> OutputColumn_Rules
		{
            get
			{
				if (serializing && !_OutputColumn_Rules.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._OutputColumn_Rules;
			}
			set
			{
				this._OutputColumn_Rules.Assign(value);
			}
		}
		
        /// <summary>
        /// CreatedBy side of OutputColumnRule, sharing the element type with OutputColumn_Rules;
        /// its callbacks write User1, so adding a rule to the wrong one of the two points the other
        /// foreign key at this user.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_OutputColumnRule1", Storage="_OutputColumnRules", OtherKey="CreatedBy")]
        [DataMember(Order = 8, EmitDefaultValue = false)]
        public EntitySet<OutputColumnRule> OutputColumnRules
		{
            get
			{
				if (serializing && !_OutputColumnRules.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._OutputColumnRules;
			}
			set
			{
				this._OutputColumnRules.Assign(value);
			}
		}
		
        /// <summary>
        /// Rows whose UserId holds this Id, linked through ProjectUser.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_ProjectUser", Storage="_ProjectUsers", OtherKey="UserId")]
        [DataMember(Order = 9, EmitDefaultValue = false)]
        public EntitySet<ProjectUser> ProjectUsers
		{
            get
			{
				if (serializing && !_ProjectUsers.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._ProjectUsers;
			}
			set
			{
				this._ProjectUsers.Assign(value);
			}
		}
		
        /// <summary>
        /// Regexp rows whose ChangedBy holds this Id; callbacks write Regexp.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Regexp", Storage="_Regexps", OtherKey="ChangedBy")]
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public EntitySet<Regexp> Regexps
		{
            get
			{
				if (serializing && !_Regexps.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Regexps;
			}
			set
			{
				this._Regexps.Assign(value);
			}
		}
		
        /// <summary>
        /// Regexp rows whose CreatedBy holds this Id; callbacks write Regexp.User1, not User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Regexp1", Storage="_Regexps1", OtherKey="CreatedBy")]
        [DataMember(Order = 11, EmitDefaultValue = false)]
        public EntitySet<Regexp> Regexps1
		{
            get
			{
				if (serializing && !_Regexps1.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Regexps1;
			}
			set
			{
				this._Regexps1.Assign(value);
			}
		}
		
        /// <summary>
        /// Setting rows whose UserId holds this Id, linked through Setting.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Setting", Storage="_Settings", OtherKey="UserId")]
        [DataMember(Order = 12, EmitDefaultValue = false)]
        public EntitySet<Setting> Settings
		{
            get
			{
				if (serializing && !_Settings.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Settings;
			}
			set
			{
				this._Settings.Assign(value);
			}
		}
		
        /// <summary>
        /// UserProfile rows keyed by UserId, linked through UserProfile.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_UserProfile", Storage="_UserProfiles", OtherKey="UserId")]
        [DataMember(Order = 13, EmitDefaultValue = false)]
        public EntitySet<UserProfile> UserProfiles
		{
            get
			{
				if (serializing && !_UserProfiles.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._UserProfiles;
			}
			set
			{
				this._UserProfiles.Assign(value);
			}
		}
		
        /// <summary>
        /// ChangedBy side of VocabularyExclude; the name differs from the CreatedBy set below only
        /// by the underscore.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_VocabularyExclude", Storage="_Vocabulary_Excludes", OtherKey="ChangedBy")]
        [DataMember(Order = 14, EmitDefaultValue = false)]
        public EntitySet<VocabularyExclude> Vocabulary_Excludes
		{
            get
			{
				if (serializing && !_Vocabulary_Excludes.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Vocabulary_Excludes;
			}
			set
			{
				this._Vocabulary_Excludes.Assign(value);
			}
		}
		
        /// <summary>
        /// CreatedBy side of VocabularyExclude; callbacks write User1.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_VocabularyExclude1", Storage="_VocabularyExcludes", OtherKey="CreatedBy")]
        [DataMember(Order = 15, EmitDefaultValue = false)]
        public EntitySet<VocabularyExclude> VocabularyExcludes
		{
            get
			{
				if (serializing && !_VocabularyExcludes.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._VocabularyExcludes;
			}
			set
			{
				this._VocabularyExcludes.Assign(value);
			}
		}
		
        /// <summary>
        /// ChangedBy side of ProjectSetting, written through ProjectSetting.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_ProjectSetting", Storage="_Project_Settings", OtherKey="ChangedBy")]
        [DataMember(Order = 16, EmitDefaultValue = false)]
        public EntitySet<ProjectSetting> Project_Settings
		{
            get
			{
				if (serializing && !_Project_Settings.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Project_Settings;
			}
			set
			{
				this._Project_Settings.Assign(value);
			}
		}
		
        /// <summary>
        /// CreatedBy side of ProjectSetting, written through ProjectSetting.User1.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_ProjectSetting1", Storage="_ProjectSettings", OtherKey="CreatedBy")]
        [DataMember(Order = 17, EmitDefaultValue = false)]
        public EntitySet<ProjectSetting> ProjectSettings
		{
            get
			{
				if (serializing && !_ProjectSettings.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._ProjectSettings;
			}
			set
			{
				this._ProjectSettings.Assign(value);
			}
		}
		
        /// <summary>
        /// Folder has a single link to User here, so its CreatedBy set uses Folder.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Folder", Storage="_Folders", OtherKey="CreatedBy")]
        [DataMember(Order = 18, EmitDefaultValue = false)]
        public EntitySet<Folder> Folders
		{
            get
			{
				if (serializing && !_Folders.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Folders;
			}
			set
			{
				this._Folders.Assign(value);
			}
		}
		
        /// <summary>
        /// Single CreatedBy link, written through OutputStandard.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_OutputStandard", Storage="_OutputStandards", OtherKey="CreatedBy")]
        [DataMember(Order = 19, EmitDefaultValue = false)]
        public EntitySet<OutputStandard> OutputStandards
		{
            get
			{
				if (serializing && !_OutputStandards.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._OutputStandards;
			}
			set
			{
				this._OutputStandards.Assign(value);
			}
		}
		
        /// <summary>
        /// Single CreatedBy link, written through Dictionary.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Dictionary", Storage="_Dictionaries", OtherKey="CreatedBy")]
        [DataMember(Order = 20, EmitDefaultValue = false)]
        public EntitySet<Dictionary> Dictionaries
		{
            get
			{
				if (serializing && !_Dictionaries.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Dictionaries;
			}
			set
			{
				this._Dictionaries.Assign(value);
			}
		}
		
        /// <summary>
        /// ChangedBy side of ProjectDictionary, paired with User on the child.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_ProjectDictionary", Storage="_ProjectDictionaries", OtherKey="ChangedBy")]
        [DataMember(Order = 21, EmitDefaultValue = false)]
        public EntitySet<ProjectDictionary> ProjectDictionaries
		{
            get
			{
				if (serializing && !_ProjectDictionaries.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._ProjectDictionaries;
			}
			set
			{
				this._ProjectDictionaries.Assign(value);
			}
		}
		
        /// <summary>
        /// CreatedBy side of ProjectDictionary; the trailing 1 here matches User1 on the child.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_ProjectDictionary1", Storage="_ProjectDictionaries1", OtherKey="CreatedBy")]
        [DataMember(Order = 22, EmitDefaultValue = false)]
        public EntitySet<ProjectDictionary> ProjectDictionaries1
		{
            get
			{
				if (serializing && !_ProjectDictionaries1.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._ProjectDictionaries1;
			}
			set
			{
				this._ProjectDictionaries1.Assign(value);
			}
		}
		
        /// <summary>
        /// ChangedBy side of OutputColumn, through OutputColumn.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_OutputColumn", Storage="_OutputColumns", OtherKey="ChangedBy")]
        [DataMember(Order = 23, EmitDefaultValue = false)]
        public EntitySet<OutputColumn> OutputColumns
		{
            get
			{
				if (serializing && !_OutputColumns.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._OutputColumns;
			}
			set
			{
				this._OutputColumns.Assign(value);
			}
		}
		
        /// <summary>
        /// CreatedBy side of OutputColumn, through OutputColumn.User1.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_OutputColumn1", Storage="_OutputColumns1", OtherKey="CreatedBy")]
        [DataMember(Order = 24, EmitDefaultValue = false)]
        public EntitySet<OutputColumn> OutputColumns1
		{
            get
			{
				if (serializing && !_OutputColumns1.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._OutputColumns1;
			}
			set
			{
				this._OutputColumns1.Assign(value);
			}
		}
		
        /// <summary>
        /// ChangedBy side of Definition, through Definition.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Definition", Storage="_Definitions", OtherKey="ChangedBy")]
        [DataMember(Order = 25, EmitDefaultValue = false)]
        public EntitySet<Definition> Definitions
		{
            get
			{
				if (serializing && !_Definitions.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Definitions;
			}
			set
			{
				this._Definitions.Assign(value);
			}
		}
		
        /// <summary>
        /// CreatedBy side of Definition, through Definition.User1.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Definition1", Storage="_Definitions1", OtherKey="CreatedBy")]
        [DataMember(Order = 26, EmitDefaultValue = false)]
        public EntitySet<Definition> Definitions1
		{
            get
			{
				if (serializing && !_Definitions1.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Definitions1;
			}
			set
			{
				this._Definitions1.Assign(value);
			}
		}
		
        /// <summary>
        /// ChangedBy side of PropertyDefinition; the underscore marks this one, against the
        /// CreatedBy set below.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_PropertyDefinition", Storage="_Property_Definitions", OtherKey="ChangedBy")]
        [DataMember(Order = 27, EmitDefaultValue = false)]
        public EntitySet<PropertyDefinition> Property_Definitions
		{
            get
			{
				if (serializing && !_Property_Definitions.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Property_Definitions;
			}
			set
			{
				this._Property_Definitions.Assign(value);
			}
		}
		
        /// <summary>
        /// CreatedBy side of PropertyDefinition, through User1.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_PropertyDefinition1", Storage="_PropertyDefinitions", OtherKey="CreatedBy")]
        [DataMember(Order = 28, EmitDefaultValue = false)]
        public EntitySet<PropertyDefinition> PropertyDefinitions
		{
            get
			{
				if (serializing && !_PropertyDefinitions.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._PropertyDefinitions;
			}
			set
			{
				this._PropertyDefinitions.Assign(value);
			}
		}
		
        /// <summary>
        /// ChangedBy side of Rule, through Rule.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Rule", Storage="_Rules", OtherKey="ChangedBy")]
        [DataMember(Order = 29, EmitDefaultValue = false)]
        public EntitySet<Rule> Rules
		{
            get
			{
				if (serializing && !_Rules.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Rules;
			}
			set
			{
				this._Rules.Assign(value);
			}
		}
		
        /// <summary>
        /// CreatedBy side of Rule, through Rule.User1.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Rule1", Storage="_Rules1", OtherKey="CreatedBy")]
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public EntitySet<Rule> Rules1
		{
            get
			{
				if (serializing && !_Rules1.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Rules1;
			}
			set
			{
				this._Rules1.Assign(value);
			}
		}
		
        /// <summary>
        /// ChangedBy side of Property, through Property.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Property", Storage="_Properties", OtherKey="ChangedBy")]
        [DataMember(Order = 31, EmitDefaultValue = false)]
        public EntitySet<Property> Properties
		{
            get
			{
				if (serializing && !_Properties.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Properties;
			}
			set
			{
				this._Properties.Assign(value);
			}
		}
		
        /// <summary>
        /// CreatedBy side of Property, through Property.User1.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Property1", Storage="_Properties1", OtherKey="CreatedBy")]
        [DataMember(Order = 32, EmitDefaultValue = false)]
        public EntitySet<Property> Properties1
		{
            get
			{
				if (serializing && !_Properties1.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Properties1;
			}
			set
			{
				this._Properties1.Assign(value);
			}
		}
		
        /// <summary>
        /// Single CreatedBy link, written through DataSet.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_DataSet", Storage="_DataSets", OtherKey="CreatedBy")]
        [DataMember(Order = 33, EmitDefaultValue = false)]
        public EntitySet<DataSet> DataSets
		{
            get
			{
				if (serializing && !_DataSets.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._DataSets;
			}
			set
			{
				this._DataSets.Assign(value);
			}
		}
		
        /// <summary>
        /// CreatedBy side of Project, through Project.User.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Project", Storage="_Projects", OtherKey="CreatedBy")]
        [DataMember(Order = 34, EmitDefaultValue = false)]
        public EntitySet<Project> Projects
		{
            get
			{
				if (serializing && !_Projects.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Projects;
			}
			set
			{
				this._Projects.Assign(value);
			}
		}
		
        /// <summary>
        /// Project's second link uses UpdatedBy rather than ChangedBy, and its callbacks write
        /// Project.User1.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Project1", Storage="_Projects1", OtherKey="UpdatedBy")]
        [DataMember(Order = 35, EmitDefaultValue = false)]
        public EntitySet<Project> Projects1
		{
            get
			{
				if (serializing && !_Projects1.HasLoadedOrAssignedValues)
                {
                    return null;
                }
                return this._Projects1;
			}
			set
			{
				this._Projects1.Assign(value);
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called from every scalar setter and from each attach and detach callback before state
        /// changes; an override that skips this base call would hide those changes from any
        /// listener.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // A user that no one has subscribed to, such as one not yet attached, raises nothing
            // and simply proceeds.
            if (((this.PropertyChanging != null))) {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds new args on each call because the name varies; the scalar setters call this only
        /// after the field is written.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (((this.PropertyChanged != null))) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Run by _MasterDatas for each added entity. PropertyChanging on this user fires first so
        /// a tracker notices the relationship change, then the child's User reference is pointed
        /// here.
        /// </summary>
        private void attach_MasterDatas(MasterData entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		/// <summary>
		/// Run for each entity removed from the set; it clears the child's User reference, and the
		/// effect on the child's foreign key lies in that child's setter.
		/// </summary>
		private void detach_MasterDatas(MasterData entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_OutputColumn_Rules(OutputColumnRule entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_OutputColumn_Rules(OutputColumnRule entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		/// <summary>
		/// Each set must write its own reference: _OutputColumnRules is the CreatedBy set and goes
		/// with User1, so swapping User and User1 here would move the link to the other column.
		/// </summary>
		private void attach_OutputColumnRules(OutputColumnRule entity)
		{
			this.SendPropertyChanging();
			entity.User1 = this;
		}
		
		private void detach_OutputColumnRules(OutputColumnRule entity)
		{
			this.SendPropertyChanging();
			entity.User1 = null;
		}
		
		/// <summary>
		/// Links a ProjectUser to this user when it is added to ProjectUsers.
		/// </summary>
		private void attach_ProjectUsers(ProjectUser entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_ProjectUsers(ProjectUser entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_Regexps(Regexp entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Regexps(Regexp entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		/// <summary>
		/// Second Regexp set, so it writes User1 to match the CreatedBy key.
		/// </summary>
		private void attach_Regexps1(Regexp entity)
		{
			this.SendPropertyChanging();
			entity.User1 = this;
		}
		
		private void detach_Regexps1(Regexp entity)
		{
			this.SendPropertyChanging();
			entity.User1 = null;
		}
		
		/// <summary>
		/// Same pattern for the UserId-based Setting link.
		/// </summary>
		private void attach_Settings(Setting entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Settings(Setting entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_UserProfiles(UserProfile entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_UserProfiles(UserProfile entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_Vocabulary_Excludes(VocabularyExclude entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Vocabulary_Excludes(VocabularyExclude entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		/// <summary>
		/// CreatedBy set for VocabularyExclude; writes User1, unlike attach_Vocabulary_Excludes
		/// above.
		/// </summary>
		private void attach_VocabularyExcludes(VocabularyExclude entity)
		{
			this.SendPropertyChanging();
			entity.User1 = this;
		}
		
		private void detach_VocabularyExcludes(VocabularyExclude entity)
		{
			this.SendPropertyChanging();
			entity.User1 = null;
		}
		
		private void attach_Project_Settings(ProjectSetting entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Project_Settings(ProjectSetting entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_ProjectSettings(ProjectSetting entity)
		{
			this.SendPropertyChanging();
			entity.User1 = this;
		}
		
		private void detach_ProjectSettings(ProjectSetting entity)
		{
			this.SendPropertyChanging();
			entity.User1 = null;
		}
		
		/// <summary>
		/// Folders has one link only, so attach and detach both use Folder.User.
		/// </summary>
		private void attach_Folders(Folder entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Folders(Folder entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_OutputStandards(OutputStandard entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_OutputStandards(OutputStandard entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_Dictionaries(Dictionary entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Dictionaries(Dictionary entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_ProjectDictionaries(ProjectDictionary entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_ProjectDictionaries(ProjectDictionary entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		/// <summary>
		/// The 1-suffixed set writes User1, keeping the set name and child reference aligned.
		/// </summary>
		private void attach_ProjectDictionaries1(ProjectDictionary entity)
		{
			this.SendPropertyChanging();
			entity.User1 = this;
		}
		
		private void detach_ProjectDictionaries1(ProjectDictionary entity)
		{
			this.SendPropertyChanging();
			entity.User1 = null;
		}
		
		private void attach_OutputColumns(OutputColumn entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_OutputColumns(OutputColumn entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_OutputColumns1(OutputColumn entity)
		{
			this.SendPropertyChanging();
			entity.User1 = this;
		}
		
		private void detach_OutputColumns1(OutputColumn entity)
		{
			this.SendPropertyChanging();
			entity.User1 = null;
		}
		
		private void attach_Definitions(Definition entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Definitions(Definition entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_Definitions1(Definition entity)
		{
			this.SendPropertyChanging();
			entity.User1 = this;
		}
		
		private void detach_Definitions1(Definition entity)
		{
			this.SendPropertyChanging();
			entity.User1 = null;
		}
		
		private void attach_Property_Definitions(PropertyDefinition entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Property_Definitions(PropertyDefinition entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_PropertyDefinitions(PropertyDefinition entity)
		{
			this.SendPropertyChanging();
			entity.User1 = this;
		}
		
		private void detach_PropertyDefinitions(PropertyDefinition entity)
		{
			this.SendPropertyChanging();
			entity.User1 = null;
		}
		
		private void attach_Rules(Rule entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Rules(Rule entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		/// <summary>
		/// Rules1 is the CreatedBy set and, like every other 1-suffixed set here, writes User1.
		/// </summary>
		private void attach_Rules1(Rule entity)
		{
			this.SendPropertyChanging();
			entity.User1 = this;
		}
		
		private void detach_Rules1(Rule entity)
		{
			this.SendPropertyChanging();
			entity.User1 = null;
		}
		
		private void attach_Properties(Property entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Properties(Property entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_Properties1(Property entity)
		{
			this.SendPropertyChanging();
			entity.User1 = this;
		}
		
		private void detach_Properties1(Property entity)
		{
			this.SendPropertyChanging();
			entity.User1 = null;
		}
		
		private void attach_DataSets(DataSet entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_DataSets(DataSet entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		/// <summary>
		/// CreatedBy link for Project: added projects get User set to this user.
		/// </summary>
		private void attach_Projects(Project entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Projects(Project entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		/// <summary>
		/// UpdatedBy link for Project: added projects get User1 set to this user, leaving their
		/// User reference untouched.
		/// </summary>
		private void attach_Projects1(Project entity)
		{
			this.SendPropertyChanging();
			entity.User1 = this;
		}
		
		/// <summary>
		/// Clears only User1, so a project removed from Projects1 keeps whatever User reference it
		/// had.
		/// </summary>
		private void detach_Projects1(Project entity)
		{
			this.SendPropertyChanging();
			entity.User1 = null;
		}

        /// <summary>
        /// Builds every EntitySet with its matching attach and detach pair. The sets must exist
        /// before any association getter or setter runs, since both dereference the fields
        /// directly.
        /// </summary>
        private void Initialize() {
            // Each set gets the callbacks of the same name; pairing a set with another set's
            // callbacks would write the wrong child reference on add or remove.
            this._MasterDatas = new EntitySet<MasterData>(new Action<MasterData>(this.attach_MasterDatas), new Action<MasterData>(this.detach_MasterDatas));
            this._OutputColumn_Rules = new EntitySet<OutputColumnRule>(new Action<OutputColumnRule>(this.attach_OutputColumn_Rules), new Action<OutputColumnRule>(this.detach_OutputColumn_Rules));
            this._OutputColumnRules = new EntitySet<OutputColumnRule>(new Action<OutputColumnRule>(this.attach_OutputColumnRules), new Action<OutputColumnRule>(this.detach_OutputColumnRules));
            this._ProjectUsers = new EntitySet<ProjectUser>(new Action<ProjectUser>(this.attach_ProjectUsers), new Action<ProjectUser>(this.detach_ProjectUsers));
            this._Regexps = new EntitySet<Regexp>(new Action<Regexp>(this.attach_Regexps), new Action<Regexp>(this.detach_Regexps));
            this._Regexps1 = new EntitySet<Regexp>(new Action<Regexp>(this.attach_Regexps1), new Action<Regexp>(this.detach_Regexps1));
            this._Settings = new EntitySet<Setting>(new Action<Setting>(this.attach_Settings), new Action<Setting>(this.detach_Settings));
            this._UserProfiles = new EntitySet<UserProfile>(new Action<UserProfile>(this.attach_UserProfiles), new Action<UserProfile>(this.detach_UserProfiles));
            this._Vocabulary_Excludes = new EntitySet<VocabularyExclude>(new Action<VocabularyExclude>(this.attach_Vocabulary_Excludes), new Action<VocabularyExclude>(this.detach_Vocabulary_Excludes));
            this._VocabularyExcludes = new EntitySet<VocabularyExclude>(new Action<VocabularyExclude>(this.attach_VocabularyExcludes), new Action<VocabularyExclude>(this.detach_VocabularyExcludes));
            this._Project_Settings = new EntitySet<ProjectSetting>(new Action<ProjectSetting>(this.attach_Project_Settings), new Action<ProjectSetting>(this.detach_Project_Settings));
            this._ProjectSettings = new EntitySet<ProjectSetting>(new Action<ProjectSetting>(this.attach_ProjectSettings), new Action<ProjectSetting>(this.detach_ProjectSettings));
            this._Folders = new EntitySet<Folder>(new Action<Folder>(this.attach_Folders), new Action<Folder>(this.detach_Folders));
            this._OutputStandards = new EntitySet<OutputStandard>(new Action<OutputStandard>(this.attach_OutputStandards), new Action<OutputStandard>(this.detach_OutputStandards));
            this._Dictionaries = new EntitySet<Dictionary>(new Action<Dictionary>(this.attach_Dictionaries), new Action<Dictionary>(this.detach_Dictionaries));
            this._ProjectDictionaries = new EntitySet<ProjectDictionary>(new Action<ProjectDictionary>(this.attach_ProjectDictionaries), new Action<ProjectDictionary>(this.detach_ProjectDictionaries));
            this._ProjectDictionaries1 = new EntitySet<ProjectDictionary>(new Action<ProjectDictionary>(this.attach_ProjectDictionaries1), new Action<ProjectDictionary>(this.detach_ProjectDictionaries1));
            this._OutputColumns = new EntitySet<OutputColumn>(new Action<OutputColumn>(this.attach_OutputColumns), new Action<OutputColumn>(this.detach_OutputColumns));
            this._OutputColumns1 = new EntitySet<OutputColumn>(new Action<OutputColumn>(this.attach_OutputColumns1), new Action<OutputColumn>(this.detach_OutputColumns1));
            this._Definitions = new EntitySet<Definition>(new Action<Definition>(this.attach_Definitions), new Action<Definition>(this.detach_Definitions));
            this._Definitions1 = new EntitySet<Definition>(new Action<Definition>(this.attach_Definitions1), new Action<Definition>(this.detach_Definitions1));
            this._Property_Definitions = new EntitySet<PropertyDefinition>(new Action<PropertyDefinition>(this.attach_Property_Definitions), new Action<PropertyDefinition>(this.detach_Property_Definitions));
            this._PropertyDefinitions = new EntitySet<PropertyDefinition>(new Action<PropertyDefinition>(this.attach_PropertyDefinitions), new Action<PropertyDefinition>(this.detach_PropertyDefinitions));
            this._Rules = new EntitySet<Rule>(new Action<Rule>(this.attach_Rules), new Action<Rule>(this.detach_Rules));
            this._Rules1 = new EntitySet<Rule>(new Action<Rule>(this.attach_Rules1), new Action<Rule>(this.detach_Rules1));
            this._Properties = new EntitySet<Property>(new Action<Property>(this.attach_Properties), new Action<Property>(this.detach_Properties));
            this._Properties1 = new EntitySet<Property>(new Action<Property>(this.attach_Properties1), new Action<Property>(this.detach_Properties1));
            this._DataSets = new EntitySet<DataSet>(new Action<DataSet>(this.attach_DataSets), new Action<DataSet>(this.detach_DataSets));
            this._Projects = new EntitySet<Project>(new Action<Project>(this.attach_Projects), new Action<Project>(this.detach_Projects));
            this._Projects1 = new EntitySet<Project>(new Action<Project>(this.attach_Projects1), new Action<Project>(this.detach_Projects1));
        }

		/// <summary>
		/// DataContractSerializer creates the object without running its constructor, so the sets
		/// would be null; this hook builds them before members are read, giving the setters live
		/// sets to Assign into.
		/// </summary>
		[global::System.Runtime.Serialization.OnDeserializingAttribute()]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void OnDeserializing(StreamingContext context) {
			// Members absent from the input, such as unloaded sets that were omitted, are left as
			// these fresh, empty sets.
			Initialize();
		}

        /// <summary>
        /// Runs before this object's members are written, so from here on the getters of unloaded
        /// sets read as null and those members are omitted.
        /// </summary>
        [global::System.Runtime.Serialization.OnSerializingAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void OnSerializing(StreamingContext context)
        {
            serializing = true;
        }

        [global::System.Runtime.Serialization.OnSerializedAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void OnSerialized(StreamingContext context)
        {
            // Cleared after this object is written so ordinary code gets the live sets again;
            // while the flag is set, reads of unloaded sets through the properties also return
            // null.
            serializing = false;
        }
	}
}
