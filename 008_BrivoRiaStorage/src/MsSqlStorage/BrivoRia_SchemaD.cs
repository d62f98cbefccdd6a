/*
 * Maps two tables through LINQ to SQL: a project dictionary row, and the rows that link a
 * dictionary to a DataSet, each of which owns a set of ProjectWord rows. A column setter does
 * nothing when the new value equals the old one; otherwise it raises PropertyChanging, stores the
 * field and raises PropertyChanged, which is how a tracking DataContext notices edits. A
 * foreign-key column refuses direct changes once its matching reference has been loaded or
 * assigned. The reference properties keep both sides in step by moving the entity between parent
 * collections and copying the parent's key into the column field. Both classes are data contracts:
 * a serializing flag hides unloaded child sets, and deserialization re-runs Initialize.
 */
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
	/// One row of dbo.ProjectDictionary. The User and User1 references carry no DataMember, so only
	/// the CreatedBy and ChangedBy keys are serialized, not the users themselves.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProjectDictionary")]
	public class ProjectDictionary : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args instance serves every PropertyChanging raise of this type, so a change
		/// allocates nothing for that notification.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ProjectDictionaryId;
		
		private byte _DictionaryType;
		
		private string _DictionarySettings;
		
		private System.Guid _CreatedBy;
		
		private System.Nullable<System.Guid> _ChangedBy;
		
		private string _SettingsHash;
		
		private System.DateTime _CreateDate;
		
		private string _DictionaryCaption;
		
		private string _DictionaryDescription;
		
		private System.Guid _ProjectId;
		
		/// <summary>
		/// Child link rows. Initialize builds the set with callbacks that point each added or
		/// removed child back at this dictionary or away from it.
		/// </summary>
		private EntitySet<ProjectDictionary_DataSet> _ProjectDictionary_DataSets;
		
		/// <summary>
		/// _User backs ChangedBy and _User1 backs CreatedBy. A default EntityRef has no loaded or
		/// assigned value, so the key setters stay usable until one of these is set.
		/// </summary>
		private EntityRef<User> _User;

		private EntityRef<User> _User1;
		
		/// <summary>
		/// True only between OnSerializing and OnSerialized; read by the child-set getter.
		/// </summary>
		private bool serializing;

		public ProjectDictionary()
		{
			// Initialize must run first: until then the child-set field is null and its getter
			// would fail.
			this.Initialize();
		}
		
		/// <summary>
		/// Identity key filled in by the database. AutoSync OnInsert reads the generated value back
		/// into this property after an insert, so a new entity holds 0 until then unless it is set
		/// by hand.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectDictionaryId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		public int ProjectDictionaryId
		{
			get
			{
				return this._ProjectDictionaryId;
			}
			set
			{
				// The equality check means assigning the current value raises no events and
				// records no change; every column setter below follows this pattern.
				if ((this._ProjectDictionaryId != value))
				{
					this.SendPropertyChanging();
					this._ProjectDictionaryId = value;
					this.SendPropertyChanged("ProjectDictionaryId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DictionaryType", DbType="TinyInt NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public byte DictionaryType
		{
			get
			{
				return this._DictionaryType;
			}
			set
			{
				if ((this._DictionaryType != value))
				{
					this.SendPropertyChanging();
					this._DictionaryType = value;
					this.SendPropertyChanged("DictionaryType");
				}
			}
		}
		
		/// <summary>
		/// The setter checks neither null nor length; the NOT NULL and size limits apply only when
		/// the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DictionarySettings", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public string DictionarySettings
		{
			get
			{
				return this._DictionarySettings;
			}
			set
			{
				if ((this._DictionarySettings != value))
				{
					this.SendPropertyChanging();
					this._DictionarySettings = value;
					this.SendPropertyChanged("DictionarySettings");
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
					// Once User1 has been loaded or assigned, CreatedBy may change only through
					// User1, so a direct edit throws rather than leave the key and the reference
					// disagreeing.
					if (this._User1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangedBy", DbType="UniqueIdentifier")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public System.Nullable<System.Guid> ChangedBy
		{
			get
			{
				return this._ChangedBy;
			}
			set
			{
				if ((this._ChangedBy != value))
				{
					// ChangedBy is locked against _User in the same way; null is allowed, matching
					// the nullable column.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ChangedBy = value;
					this.SendPropertyChanged("ChangedBy");
				}
			}
		}
		
		/// <summary>
		/// Nothing in this class derives this value from DictionarySettings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SettingsHash", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public string SettingsHash
		{
			get
			{
				return this._SettingsHash;
			}
			set
			{
				if ((this._SettingsHash != value))
				{
					this.SendPropertyChanging();
					this._SettingsHash = value;
					this.SendPropertyChanged("SettingsHash");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public System.DateTime CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DictionaryCaption", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
		public string DictionaryCaption
		{
			get
			{
				return this._DictionaryCaption;
			}
			set
			{
				if ((this._DictionaryCaption != value))
				{
					this.SendPropertyChanging();
					this._DictionaryCaption = value;
					this.SendPropertyChanged("DictionaryCaption");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DictionaryDescription", DbType="NVarChar(2500)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
		public string DictionaryDescription
		{
			get
			{
				return this._DictionaryDescription;
			}
			set
			{
				if ((this._DictionaryDescription != value))
				{
					this.SendPropertyChanging();
					this._DictionaryDescription = value;
					this.SendPropertyChanged("DictionaryDescription");
				}
			}
		}
		
		/// <summary>
		/// Unlike CreatedBy and ChangedBy, this key has no reference property here, so it can be
		/// set at any time without a foreign-key check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
		public System.Guid ProjectId
		{
			get
			{
				return this._ProjectId;
			}
			set
			{
				if ((this._ProjectId != value))
				{
					this.SendPropertyChanging();
					this._ProjectId = value;
					this.SendPropertyChanged("ProjectId");
				}
			}
		}
		
		/// <summary>
		/// Children are joined on ProjectDictionaryId. EmitDefaultValue=false, together with the
		/// null return below, leaves an unloaded set out of serialized output; enumerating it
		/// instead would make LINQ to SQL fetch it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProjectDictionary_ProjectDictionary_DataSet", Storage="_ProjectDictionary_DataSets", ThisKey="ProjectDictionaryId", OtherKey="ProjectDictionaryId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=11, EmitDefaultValue=false)]
		public EntitySet<ProjectDictionary_DataSet> ProjectDictionary_DataSets
		{
			get
			{
				if ((this.serializing && (this._ProjectDictionary_DataSets.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._ProjectDictionary_DataSets;
			}
			set
			{
				// Assign fills the existing set rather than replacing the field, so the attach and
				// detach callbacks stay wired.
				this._ProjectDictionary_DataSets.Assign(value);
			}
		}
		
		/// <summary>
		/// Maps ChangedBy to User.Id, and this dictionary joins that user's ProjectDictionaries
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_ProjectDictionary", Storage="_User", ThisKey="ChangedBy", OtherKey="Id", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// Also proceeds when the same value is given to a reference that was never loaded
				// or assigned. For example, setting null on a fresh entity still marks the
				// reference as assigned and clears ChangedBy.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing this entity from the old user's
						// collection. A callback from that collection that sets User back to null
						// then finds nothing changed and does not recurse.
						this._User.Entity = null;
						previousValue.ProjectDictionaries.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.ProjectDictionaries.Add(this);
						// Writes the field, not the ChangedBy property, because that property
						// would now throw with _User assigned and would raise its own events.
						this._ChangedBy = value.Id;
					}
					else
					{
						this._ChangedBy = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the creator: User1 drives CreatedBy, and this dictionary is listed in
		/// the user's ProjectDictionaries1 collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_ProjectDictionary1", Storage="_User1", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ProjectDictionaries1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.ProjectDictionaries1.Add(this);
						this._CreatedBy = value.Id;
					}
					else
					{
						// CreatedBy is not nullable, so detaching the creator resets it to the
						// Guid default rather than to null.
						this._CreatedBy = default(System.Guid);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field changes, so a tracking DataContext can capture the original
		/// values first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call builds fresh args carrying the changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Invoked by the set when a link row is added. It raises PropertyChanging on this
		/// dictionary and points the row back here, and the row's setter then copies this
		/// ProjectDictionaryId into the row's key field.
		/// </summary>
		private void attach_ProjectDictionary_DataSets(ProjectDictionary_DataSet entity)
		{
			this.SendPropertyChanging();
			entity.ProjectDictionary = this;
		}
		
		/// <summary>
		/// Invoked on removal; the row's setter then resets the row's key field to 0.
		/// </summary>
		private void detach_ProjectDictionary_DataSets(ProjectDictionary_DataSet entity)
		{
			this.SendPropertyChanging();
			entity.ProjectDictionary = null;
		}
		
		/// <summary>
		/// Shared by the constructor and by deserialization: creates the child set with its
		/// callbacks and resets both user references.
		/// </summary>
		private void Initialize()
		{
			this._ProjectDictionary_DataSets = new EntitySet<ProjectDictionary_DataSet>(new Action<ProjectDictionary_DataSet>(this.attach_ProjectDictionary_DataSets), new Action<ProjectDictionary_DataSet>(this.detach_ProjectDictionary_DataSets));
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
		}
		
		/// <summary>
		/// The data contract serializer does not run the constructor, so without this call the
		/// child set would be null after deserialization.
		/// </summary>
		[global::System.Runtime.Serialization.OnDeserializing()]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.Initialize();
		}
		
		[global::System.Runtime.Serialization.OnSerializingAttribute()]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void OnSerializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Lets the child-set getter return null for an unloaded set during this serialization
			// pass.
			this.serializing = true;
		}
		
		[global::System.Runtime.Serialization.OnSerializedAttribute()]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.serializing = false;
		}
	}
	
	/// <summary>
	/// One row of dbo.ProjectDictionary_DataSet, linking a dictionary to a DataSet and owning
	/// ProjectWord rows. Its ProjectDictionary and DataSet references carry no DataMember, so only
	/// the two keys are serialized.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProjectDictionary_DataSet")]
	public class ProjectDictionary_DataSet : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ProjectDictionaryDataSetId;
		
		private int _ProjectDictionaryId;
		
		private System.Guid _DataSetId;
		
		private System.Nullable<int> _MiddleRowLength;
		
		private System.Nullable<int> _MinRowLength;
		
		private System.Nullable<int> _MaxRowLength;
		
		private bool _IsGenerated;
		
		private bool _IsSelected;
		
		/// <summary>
		/// Child words, wired in Initialize the same way as the dictionary's child set.
		/// </summary>
		private EntitySet<ProjectWord> _ProjectWords;
		
		private EntityRef<ProjectDictionary> _ProjectDictionary;
		
		private EntityRef<DataSet> _DataSet;
		
		private bool serializing;

		public ProjectDictionary_DataSet()
		{
			this.Initialize();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectDictionaryDataSetId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		public int ProjectDictionaryDataSetId
		{
			get
			{
				return this._ProjectDictionaryDataSetId;
			}
			set
			{
				if ((this._ProjectDictionaryDataSetId != value))
				{
					this.SendPropertyChanging();
					this._ProjectDictionaryDataSetId = value;
					this.SendPropertyChanged("ProjectDictionaryDataSetId");
				}
			}
		}
		
		/// <summary>
		/// Key to the parent dictionary. It is locked once ProjectDictionary is loaded or assigned,
		/// and after that only that reference changes it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectDictionaryId", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public int ProjectDictionaryId
		{
			get
			{
				return this._ProjectDictionaryId;
			}
			set
			{
				if ((this._ProjectDictionaryId != value))
				{
					if (this._ProjectDictionary.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProjectDictionaryId = value;
					this.SendPropertyChanged("ProjectDictionaryId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public System.Guid DataSetId
		{
			get
			{
				return this._DataSetId;
			}
			set
			{
				if ((this._DataSetId != value))
				{
					if (this._DataSet.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DataSetId = value;
					this.SendPropertyChanged("DataSetId");
				}
			}
		}
		
		/// <summary>
		/// MinRowLength, MiddleRowLength and MaxRowLength are nullable and unchecked; nothing here
		/// keeps them in order relative to each other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiddleRowLength", DbType="Int")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public System.Nullable<int> MiddleRowLength
		{
			get
			{
				return this._MiddleRowLength;
			}
			set
			{
				if ((this._MiddleRowLength != value))
				{
					this.SendPropertyChanging();
					this._MiddleRowLength = value;
					this.SendPropertyChanged("MiddleRowLength");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinRowLength", DbType="Int")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public System.Nullable<int> MinRowLength
		{
			get
			{
				return this._MinRowLength;
			}
			set
			{
				if ((this._MinRowLength != value))
				{
					this.SendPropertyChanging();
					this._MinRowLength = value;
					this.SendPropertyChanged("MinRowLength");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxRowLength", DbType="Int")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public System.Nullable<int> MaxRowLength
		{
			get
			{
				return this._MaxRowLength;
			}
			set
			{
				if ((this._MaxRowLength != value))
				{
					this.SendPropertyChanging();
					this._MaxRowLength = value;
					this.SendPropertyChanged("MaxRowLength");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsGenerated", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public bool IsGenerated
		{
			get
			{
				return this._IsGenerated;
			}
			set
			{
				if ((this._IsGenerated != value))
				{
					this.SendPropertyChanging();
					this._IsGenerated = value;
					this.SendPropertyChanged("IsGenerated");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSelected", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
		public bool IsSelected
		{
			get
			{
				return this._IsSelected;
			}
			set
			{
				if ((this._IsSelected != value))
				{
					this.SendPropertyChanging();
					this._IsSelected = value;
					this.SendPropertyChanged("IsSelected");
				}
			}
		}

		/// <summary>
		/// Words are joined on ProjectDictionaryDataSetId. While unloaded, the set is hidden during
		/// serialization, as in the parent's child set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProjectDictionary_DataSet_ProjectWord", Storage="_ProjectWords", ThisKey="ProjectDictionaryDataSetId", OtherKey="ProjectDictionaryDataSetId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9, EmitDefaultValue=false)]
		public EntitySet<ProjectWord> ProjectWords
		{
			get
			{
				if ((this.serializing && (this._ProjectWords.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._ProjectWords;
			}
			set
			{
				this._ProjectWords.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProjectDictionary_ProjectDictionary_DataSet", Storage="_ProjectDictionary", ThisKey="ProjectDictionaryId", OtherKey="ProjectDictionaryId", IsForeignKey=true)]
		public ProjectDictionary ProjectDictionary
		{
			get
			{
				return this._ProjectDictionary.Entity;
			}
			set
			{
				ProjectDictionary previousValue = this._ProjectDictionary.Entity;
				// Moving a row from dictionary A to B: previous is A, so the reference is cleared
				// and the row is removed from A's set. A's detach callback sets ProjectDictionary
				// to null, which re-enters here with previous and value both null and the
				// reference already assigned, so nothing happens. The row is then added to B's
				// set, whose attach callback re-enters with previous equal to B and returns at
				// once. Finally, the key field takes B.ProjectDictionaryId.
				if (((previousValue != value) 
							|| (this._ProjectDictionary.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProjectDictionary.Entity = null;
						previousValue.ProjectDictionary_DataSets.Remove(this);
					}
					this._ProjectDictionary.Entity = value;
					if ((value != null))
					{
						value.ProjectDictionary_DataSets.Add(this);
						// Writing the field bypasses the key setter's foreign-key check.
						this._ProjectDictionaryId = value.ProjectDictionaryId;
					}
					else
					{
						// With no dictionary, the key falls back to 0.
						this._ProjectDictionaryId = default(int);
					}
					this.SendPropertyChanged("ProjectDictionary");
				}
			}
		}
		
		/// <summary>
		/// Maps DataSetId to DataSet.Id, and this row joins that data set's
		/// ProjectDictionary_DataSets collection, following the same move-and-copy steps as above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSet_ProjectDictionary_DataSet", Storage="_DataSet", ThisKey="DataSetId", OtherKey="Id", IsForeignKey=true)]
		public DataSet DataSet
		{
			get
			{
				return this._DataSet.Entity;
			}
			set
			{
				DataSet previousValue = this._DataSet.Entity;
				if (((previousValue != value) 
							|| (this._DataSet.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DataSet.Entity = null;
						previousValue.ProjectDictionary_DataSets.Remove(this);
					}
					this._DataSet.Entity = value;
					if ((value != null))
					{
						value.ProjectDictionary_DataSets.Add(this);
						this._DataSetId = value.Id;
					}
					else
					{
						this._DataSetId = default(System.Guid);
					}
					this.SendPropertyChanged("DataSet");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Invoked when a word is added to ProjectWords; points the word's
		/// ProjectDictionary_DataSet at this row.
		/// </summary>
		private void attach_ProjectWords(ProjectWord entity)
		{
			this.SendPropertyChanging();
			entity.ProjectDictionary_DataSet = this;
		}
		
		private void detach_ProjectWords(ProjectWord entity)
		{
			this.SendPropertyChanging();
			entity.ProjectDictionary_DataSet = null;
		}
		
		/// <summary>
		/// Runs from the constructor and before deserialization, so the word set always exists and
		/// both references start unassigned.
		/// </summary>
		private void Initialize()
		{
			this._ProjectWords = new EntitySet<ProjectWord>(new Action<ProjectWord>(this.attach_ProjectWords), new Action<ProjectWord>(this.detach_ProjectWords));
			this._ProjectDictionary = default(EntityRef<ProjectDictionary>);
			this._DataSet = default(EntityRef<DataSet>);
		}
		
		[global::System.Runtime.Serialization.OnDeserializing()]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.Initialize();
		}
		
		[global::System.Runtime.Serialization.OnSerializingAttribute()]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void OnSerializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Read by the ProjectWords getter to skip an unloaded set during this pass.
			this.serializing = true;
		}
		
		[global::System.Runtime.Serialization.OnSerializedAttribute()]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.serializing = false;
		}
	}
}
