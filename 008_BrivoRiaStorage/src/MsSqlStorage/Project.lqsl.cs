/*
 * Maps one row of the dbo.Project table to an object that LINQ to SQL can track and that the
 * DataContract serializer can write out. Scalar properties write their backing fields between a
 * PropertyChanging and a PropertyChanged notification, and setters return early when the value is
 * unchanged. Fourteen EntitySet collections hold child rows keyed by this Id, and their attach and
 * detach callbacks point each child's Project back at this object. Two EntityRef links tie
 * CreatedBy and UpdatedBy to User rows. Initialize builds the collections in both the constructor
 * and OnDeserializing, and the serializing flag makes unloaded collections serialize as null.
 */
#pragma warning disable 1591

namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Only members marked DataMember are written by the serializer, so the User and User1
	/// navigation properties are never part of the serialized form.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Project")]
	public class Project : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// event, so listeners learn that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _Id;

		private string _Name;

		private string _Description;

		/// <summary>
		/// Holds the foreign key to the creating User; the User setter writes this field directly
		/// so the key and the loaded entity stay in step.
		/// </summary>
		private System.Guid _CreatedBy;

		/// <summary>
		/// Nullable foreign key to a second User, kept in step with _User1 by the User1 setter in
		/// the same way.
		/// </summary>
		private System.Nullable<System.Guid> _UpdatedBy;

		private bool _IsDeleted;

		private bool _BuildVocabulary;

		/// <summary>
		/// The EntitySet fields are created in Initialize rather than inline, so the same setup can
		/// be repeated when an instance is deserialized.
		/// </summary>
		private EntitySet<DataSetSelection> _DataSetSelections;

		private EntitySet<MasterData> _MasterDatas;

		private EntitySet<ProjectUser> _ProjectUsers;

		private EntitySet<Regexp> _Regexps;

		private EntitySet<VocabularyExclude> _VocabularyExcludes;

		private EntitySet<ProjectSetting> _ProjectSettings;

		private EntitySet<Folder> _Folders;

		private EntitySet<Format_Definition> _Format_Definitions;

		private EntitySet<OutputStandard> _OutputStandards;

		private EntitySet<Dictionary> _Dictionaries;

		private EntitySet<Property> _Properties;

		private EntitySet<ProductItem_ImportField> _ProductItem_ImportFields;

		private EntitySet<Format> _Formats;

		private EntitySet<ProductItem> _ProductItems;

		/// <summary>
		/// EntityRef is a struct; its default value reports HasLoadedOrAssignedValue as false until
		/// an entity is loaded or assigned.
		/// </summary>
		private EntityRef<User> _User;

		private EntityRef<User> _User1;

		/// <summary>
		/// True only between OnSerializing and OnSerialized; the collection getters read it to
		/// decide whether to hide unloaded sets.
		/// </summary>
		private bool serializing;

        public Project()
        {
            // Without this call every EntitySet field would be null and the first collection
            // access would throw.
            this.Initialize();
        }

		/// <summary>
		/// Primary key of the row; the mapping marks it NOT NULL, and the setter places no other
		/// limit on the Guid.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		public System.Guid Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Skipping equal values keeps the change tracker and UI listeners from seeing a
				// change that did not happen.
				if ((this._Id != value))
				{
                    // Changing is raised before the field is written so a listener can still read
                    // the old value; Changed follows with the property name.
                    this.SendPropertyChanging();
					this._Id = value;
                    this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// NOT NULL and the 256-character limit are declared only in the mapping; the setter itself
		/// accepts any string, including null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
                    this.SendPropertyChanging();
					this._Name = value;
                    this.SendPropertyChanged("Name");
				}
			}
		}

		/// <summary>
		/// Unlike Name, this column allows null, so an empty or missing description can round-trip.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(256)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
                    this.SendPropertyChanging();
					this._Description = value;
                    this.SendPropertyChanged("Description");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public System.Guid CreatedBy
		{
			get
			{
				return this._CreatedBy;
			}
			set
			{
				if ((this._CreatedBy != value))
				{
					// Once the User reference has been loaded or assigned, the key may no longer
					// be set directly; for example, after project.User = someUser, setting
					// CreatedBy to another Guid throws, and the change has to go through the User
					// property instead.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
					this._CreatedBy = value;
                    this.SendPropertyChanged("CreatedBy");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdatedBy", DbType="UniqueIdentifier")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public System.Nullable<System.Guid> UpdatedBy
		{
			get
			{
				return this._UpdatedBy;
			}
			set
			{
				// The lifted != on Nullable<Guid> treats null and any Guid as different, so
				// setting null over a stored key counts as a change and reaches the same guard.
				if ((this._UpdatedBy != value))
				{
					if (this._User1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
					this._UpdatedBy = value;
                    this.SendPropertyChanged("UpdatedBy");
				}
			}
		}

		/// <summary>
		/// A plain flag column; nothing in this class filters or hides rows where it is true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDeleted", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
		/// Another bit column with no behaviour of its own in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BuildVocabulary", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public bool BuildVocabulary
		{
			get
			{
				return this._BuildVocabulary;
			}
			set
			{
				if ((this._BuildVocabulary != value))
				{
                    this.SendPropertyChanging();
					this._BuildVocabulary = value;
                    this.SendPropertyChanged("BuildVocabulary");
				}
			}
		}

		/// <summary>
		/// Each child set joins this Id to the child's ProjectId; EmitDefaultValue=false lets a
		/// null result drop the member from the serialized output entirely.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_DataSetSelection", Storage="_DataSetSelections", ThisKey="Id", OtherKey="ProjectId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8, EmitDefaultValue=false)]
		public EntitySet<DataSetSelection> DataSetSelections
		{
			get
			{
                // While serializing, a set that was never loaded or assigned is returned as null
                // so the serializer omits it instead of enumerating it, which would pull rows from
                // the database.
                if ((this.serializing && (this._DataSetSelections.HasLoadedOrAssignedValues == false)))
                {
                    return null;
                }
				return this._DataSetSelections;
			}
			set
			{
				// Assign replaces the set's contents, and the attach and detach callbacks given in
				// Initialize fire for the entities added and removed.
				this._DataSetSelections.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_MasterData", Storage="_MasterDatas", ThisKey="Id", OtherKey="ProjectId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9, EmitDefaultValue=false)]
		public EntitySet<MasterData> MasterDatas
		{
			get
			{
                if ((this.serializing && (this._MasterDatas.HasLoadedOrAssignedValues == false)))
                {
                    return null;
                }
				return this._MasterDatas;
			}
			set
			{
				this._MasterDatas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_ProjectUser", Storage="_ProjectUsers", ThisKey="Id", OtherKey="ProjectId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=10, EmitDefaultValue=false)]
		public EntitySet<ProjectUser> ProjectUsers
		{
			get
			{
                if ((this.serializing && (this._ProjectUsers.HasLoadedOrAssignedValues == false)))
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_Regexp", Storage="_Regexps", ThisKey="Id", OtherKey="ProjectId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=11, EmitDefaultValue=false)]
		public EntitySet<Regexp> Regexps
		{
			get
			{
                if ((this.serializing && (this._Regexps.HasLoadedOrAssignedValues == false)))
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_VocabularyExclude", Storage="_VocabularyExcludes", ThisKey="Id", OtherKey="ProjectId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=12, EmitDefaultValue=false)]
		public EntitySet<VocabularyExclude> VocabularyExcludes
		{
			get
			{
                if ((this.serializing && (this._VocabularyExcludes.HasLoadedOrAssignedValues == false)))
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_ProjectSetting", Storage="_ProjectSettings", ThisKey="Id", OtherKey="ProjectId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=13, EmitDefaultValue=false)]
		public EntitySet<ProjectSetting> ProjectSettings
		{
			get
			{
                if ((this.serializing && (this._ProjectSettings.HasLoadedOrAssignedValues == false)))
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_Folder", Storage="_Folders", ThisKey="Id", OtherKey="ProjectId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=14, EmitDefaultValue=false)]
		public EntitySet<Folder> Folders
		{
			get
			{
                if ((this.serializing && (this._Folders.HasLoadedOrAssignedValues == false)))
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_Format_Definition", Storage="_Format_Definitions", ThisKey="Id", OtherKey="ProjectId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=15, EmitDefaultValue=false)]
		public EntitySet<Format_Definition> Format_Definitions
		{
			get
			{
                if ((this.serializing && (this._Format_Definitions.HasLoadedOrAssignedValues == false)))
                {
                    return null;
                }
				return this._Format_Definitions;
			}
			set
			{
				this._Format_Definitions.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_OutputStandard", Storage="_OutputStandards", ThisKey="Id", OtherKey="ProjectId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=16, EmitDefaultValue=false)]
		public EntitySet<OutputStandard> OutputStandards
		{
			get
			{
                if ((this.serializing && (this._OutputStandards.HasLoadedOrAssignedValues == false)))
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
		/// This association names the child key ProjectID, unlike the ProjectId used by the other
		/// child sets, so the key name here follows the Dictionary class.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_Dictionary", Storage="_Dictionaries", ThisKey="Id", OtherKey="ProjectID")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=17, EmitDefaultValue=false)]
		public EntitySet<Dictionary> Dictionaries
		{
			get
			{
                if ((this.serializing && (this._Dictionaries.HasLoadedOrAssignedValues == false)))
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_Property", Storage="_Properties", ThisKey="Id", OtherKey="ProjectId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=18, EmitDefaultValue=false)]
		public EntitySet<Property> Properties
		{
			get
			{
                if ((this.serializing && (this._Properties.HasLoadedOrAssignedValues == false)))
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_ProductItem_ImportField", Storage="_ProductItem_ImportFields", ThisKey="Id", OtherKey="ProjectId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=19, EmitDefaultValue=false)]
		public EntitySet<ProductItem_ImportField> ProductItem_ImportFields
		{
			get
			{
                if ((this.serializing && (this._ProductItem_ImportFields.HasLoadedOrAssignedValues == false)))
                {
                    return null;
                }
				return this._ProductItem_ImportFields;
			}
			set
			{
				this._ProductItem_ImportFields.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_Format", Storage="_Formats", ThisKey="Id", OtherKey="ProjectId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=20, EmitDefaultValue=false)]
		public EntitySet<Format> Formats
		{
			get
			{
                if ((this.serializing && (this._Formats.HasLoadedOrAssignedValues == false)))
                {
                    return null;
                }
				return this._Formats;
			}
			set
			{
				this._Formats.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_ProductItem", Storage="_ProductItems", ThisKey="Id", OtherKey="ProjectId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=21, EmitDefaultValue=false)]
		public EntitySet<ProductItem> ProductItems
		{
			get
			{
                if ((this.serializing && (this._ProductItems.HasLoadedOrAssignedValues == false)))
                {
                    return null;
                }
				return this._ProductItems;
			}
			set
			{
				this._ProductItems.Assign(value);
			}
		}

		/// <summary>
		/// Navigation to the User whose Id is stored in CreatedBy; it has no DataMember, so it is
		/// left out of serialization.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Project", Storage="_User", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// The second test makes the first assignment run even when both values are null,
				// so that assignment marks the reference as assigned and resets the key.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing this project from the old
						// user's collection, so a nested call back into this setter with null
						// finds nothing left to undo.
						this._User.Entity = null;
						previousValue.Projects.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						// Adding to the new user's Projects keeps the other side of the
						// relationship in step, and the key is copied from value.Id into the
						// field, bypassing the CreatedBy setter and its guard.
						value.Projects.Add(this);
						this._CreatedBy = value.Id;
					}
					else
					{
						// With no user, the non-nullable key falls back to Guid.Empty rather than
						// null.
						this._CreatedBy = default(System.Guid);
					}
					this.SendPropertyChanged("User");
				}
			}
		}

		/// <summary>
		/// Same pattern as User, but for the UpdatedBy key and the user's Projects1 collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Project1", Storage="_User1", ThisKey="UpdatedBy", OtherKey="Id", IsForeignKey=true)]
		public User User1
		{
			get
			{
				return this._User1.Entity;
			}
			set
			{
				User previousValue = this._User1.Entity;
				if (((previousValue != value) 
							|| (this._User1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User1.Entity = null;
						previousValue.Projects1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.Projects1.Add(this);
						this._UpdatedBy = value.Id;
					}
					else
					{
						// Clearing the updating user sets UpdatedBy back to null, because this key
						// is nullable.
						this._UpdatedBy = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every changing notification carries the shared empty-name arguments; overrides can add
		/// behaviour but receive no property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A new event-args object is built on each call because it carries the property name, for
		/// example "Name" or "User1".
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by the EntitySet when a DataSetSelection is added; pointing the child's Project
		/// at this object keeps the child's side of the link in step, and the parent's changing
		/// event is raised first.
		/// </summary>
		private void attach_DataSetSelections(DataSetSelection entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		/// <summary>
		/// Called when a DataSetSelection is removed; clearing the child's Project detaches it from
		/// this project.
		/// </summary>
		private void detach_DataSetSelections(DataSetSelection entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		/// <summary>
		/// The remaining attach and detach pairs follow the same rule for their own child types:
		/// attach points the child at this project and detach clears it.
		/// </summary>
		private void attach_MasterDatas(MasterData entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		private void detach_MasterDatas(MasterData entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		private void attach_ProjectUsers(ProjectUser entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		private void detach_ProjectUsers(ProjectUser entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		private void attach_Regexps(Regexp entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		private void detach_Regexps(Regexp entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		private void attach_VocabularyExcludes(VocabularyExclude entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		private void detach_VocabularyExcludes(VocabularyExclude entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		private void attach_ProjectSettings(ProjectSetting entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		private void detach_ProjectSettings(ProjectSetting entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		private void attach_Folders(Folder entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		private void detach_Folders(Folder entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		private void attach_Format_Definitions(Format_Definition entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		private void detach_Format_Definitions(Format_Definition entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		private void attach_OutputStandards(OutputStandard entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		private void detach_OutputStandards(OutputStandard entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		/// <summary>
		/// Dictionary children are linked by their ProjectID key, but the callback still works
		/// through the child's Project property.
		/// </summary>
		private void attach_Dictionaries(Dictionary entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		private void detach_Dictionaries(Dictionary entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		private void attach_Properties(Property entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		private void detach_Properties(Property entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		private void attach_ProductItem_ImportFields(ProductItem_ImportField entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		private void detach_ProductItem_ImportFields(ProductItem_ImportField entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		private void attach_Formats(Format entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		private void detach_Formats(Format entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		/// <summary>
		/// The last pair, covering ProductItems, behaves exactly like the others.
		/// </summary>
		private void attach_ProductItems(ProductItem entity)
		{
			this.SendPropertyChanging();
			entity.Project = this;
		}

		private void detach_ProductItems(ProductItem entity)
		{
			this.SendPropertyChanging();
			entity.Project = null;
		}

		/// <summary>
		/// Builds every collection with its attach and detach callbacks and resets both user links
		/// to an unloaded state; it runs from the constructor and again on deserialization.
		/// </summary>
		private void Initialize()
        {
            this._DataSetSelections = new EntitySet<DataSetSelection>(new Action<DataSetSelection>(this.attach_DataSetSelections), new Action<DataSetSelection>(this.detach_DataSetSelections));
            this._MasterDatas = new EntitySet<MasterData>(new Action<MasterData>(this.attach_MasterDatas), new Action<MasterData>(this.detach_MasterDatas));
            this._ProjectUsers = new EntitySet<ProjectUser>(new Action<ProjectUser>(this.attach_ProjectUsers), new Action<ProjectUser>(this.detach_ProjectUsers));
            this._Regexps = new EntitySet<Regexp>(new Action<Regexp>(this.attach_Regexps), new Action<Regexp>(this.detach_Regexps));
            this._VocabularyExcludes = new EntitySet<VocabularyExclude>(new Action<VocabularyExclude>(this.attach_VocabularyExcludes), new Action<VocabularyExclude>(this.detach_VocabularyExcludes));
            this._ProjectSettings = new EntitySet<ProjectSetting>(new Action<ProjectSetting>(this.attach_ProjectSettings), new Action<ProjectSetting>(this.detach_ProjectSettings));
            this._Folders = new EntitySet<Folder>(new Action<Folder>(this.attach_Folders), new Action<Folder>(this.detach_Folders));
            this._Format_Definitions = new EntitySet<Format_Definition>(new Action<Format_Definition>(this.attach_Format_Definitions), new Action<Format_Definition>(this.detach_Format_Definitions));
            this._OutputStandards = new EntitySet<OutputStandard>(new Action<OutputStandard>(this.attach_OutputStandards), new Action<OutputStandard>(this.detach_OutputStandards));
            this._Dictionaries = new EntitySet<Dictionary>(new Action<Dictionary>(this.attach_Dictionaries), new Action<Dictionary>(this.detach_Dictionaries));
            this._Properties = new EntitySet<Property>(new Action<Property>(this.attach_Properties), new Action<Property>(this.detach_Properties));
            this._ProductItem_ImportFields = new EntitySet<ProductItem_ImportField>(new Action<ProductItem_ImportField>(this.attach_ProductItem_ImportFields), new Action<ProductItem_ImportField>(this.detach_ProductItem_ImportFields));
            this._Formats = new EntitySet<Format>(new Action<Format>(this.attach_Formats), new Action<Format>(this.detach_Formats));
            this._ProductItems = new EntitySet<ProductItem>(new Action<ProductItem>(this.attach_ProductItems), new Action<ProductItem>(this.detach_ProductItems));
            // Resetting to default leaves the link unloaded, so CreatedBy and UpdatedBy can be set
            // directly until a User is assigned.
            this._User = default(EntityRef<User>);
            this._User1 = default(EntityRef<User>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// The DataContract serializer creates the object without running the constructor, so
			// the collections are built here, before any member values are read in.
			this.Initialize();
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializingAttribute]
		public void OnSerializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// From here until OnSerialized runs, the collection getters return null for sets that
			// were never loaded or assigned.
			this.serializing = true;
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializedAttribute]
		public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Clearing the flag restores normal getter behaviour, so later reads return the
			// EntitySet even when it is still unloaded.
			this.serializing = false;
		}
	}
}
#pragma warning restore 1591
