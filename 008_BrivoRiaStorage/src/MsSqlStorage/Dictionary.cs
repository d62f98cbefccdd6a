/*
 * Maps rows of the dbo.Dictionary table for LINQ to SQL and also serializes them with
 * DataContractSerializer. Every setter raises a changing notification before writing and a changed
 * notification after, which is how a DataContext can detect edits. The CreatedBy and ProjectID key
 * values are tied to the User and Project references: assigning a reference rewrites the key, and
 * the key can no longer be set directly once its reference is loaded or assigned. Reference
 * setters and the WordDictionaries callbacks update the other side of each link too. Serialization
 * callbacks switch the WordDictionaries getter into a mode that skips unloaded rows.
 */
#pragma warning disable 1591

namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using BrivoRia.Core;

	[Table(Name="dbo.Dictionary")]
	[DataContract]
	public class Dictionary : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private System.Guid _DictionaryId;
		
		private string _DictionaryCaption;
		
		private string _DictionaryDescription;
		
		private string _DictionaryType;
		
		private System.DateTime _CreateDate;
		
		private System.Nullable<System.Guid> _CreatedBy;
		
		private System.Nullable<System.Guid> _ProjectID;
		
		private EntitySet<WordDictionary> _WordDictionaries;
		
		private EntityRef<User> _User;
		
		private EntityRef<Project> _Project;
		
		/// <summary>
		/// True only between OnSerializing and OnSerialized; the WordDictionaries getter reads it.
		/// </summary>
		private bool serializing;

		public Dictionary()
		{
			this.Initialize();
		}

		[Column(DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true, Storage="_DictionaryId")]
		[DataMember(Order=1)]
		public System.Guid DictionaryId
		{
			get
			{
				return this._DictionaryId;
			}
			set
			{
				// Assigning an equal value raises no notifications, so the entity is not reported
				// as changed.
				if ((this._DictionaryId != value))
				{
					this.SendPropertyChanging();
					this._DictionaryId = value;
					this.SendPropertyChanged("DictionaryId");
				}
			}
		}
		
		[Column(CanBeNull=false, DbType="NVarChar(100) NOT NULL", Storage="_DictionaryCaption")]
		[DataMember(Order=2)]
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
		
		[Column(DbType="NVarChar(2500)", Storage="_DictionaryDescription")]
		[DataMember(Order=3)]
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
		
		[Column(CanBeNull=false, DbType="NVarChar(250) NOT NULL", Storage="_DictionaryType")]
		[DataMember(Order=4)]
		public string DictionaryType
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
		
		[Column(DbType="DateTime NOT NULL", Storage="_CreateDate")]
		[DataMember(Order=5)]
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
		
		[Column(DbType="UniqueIdentifier", Storage="_CreatedBy")]
		[DataMember(Order=6)]
		public System.Nullable<System.Guid> CreatedBy
		{
			get
			{
				return this._CreatedBy;
			}
			set
			{
				if ((this._CreatedBy != value))
				{
					// Once the User reference holds a value, the key belongs to it; throwing here
					// keeps the key and the reference from disagreeing, so change the creator
					// through User instead.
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
		
		[Column(DbType="UniqueIdentifier", Storage="_ProjectID")]
		[DataMember(Order=7)]
		public System.Nullable<System.Guid> ProjectID
		{
			get
			{
				return this._ProjectID;
			}
			set
			{
				if ((this._ProjectID != value))
				{
					// Same rule as CreatedBy: once Project is loaded or assigned, the key can only
					// change through the Project setter.
					if (this._Project.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProjectID = value;
					this.SendPropertyChanged("ProjectID");
				}
			}
		}
		
		[Association(Name="Dictionary_WordDictionary", Storage="_WordDictionaries", ThisKey="DictionaryId", OtherKey="DictionaryId")]
		[DataMember(Order=8, EmitDefaultValue=false)]
		public EntitySet<WordDictionary> WordDictionaries
		{
			get
			{
				// With EmitDefaultValue=false, returning null for an unloaded set leaves the
				// member out of the output instead of loading rows during serialization.
				if (this.serializing && !this._WordDictionaries.HasLoadedOrAssignedValues)
				{
					return null;
				}
				return this._WordDictionaries;
			}
			set
			{
				// Assign replaces the contents, and the set's attach and detach callbacks run for
				// the entries added and removed.
				this._WordDictionaries.Assign(value);
			}
		}
		
		[Association(Name="User_Dictionary", Storage="_User", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// The setter also runs when the value is unchanged but the reference was never
				// loaded or assigned; assigning null then still marks it assigned and clears
				// CreatedBy.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the previous user's collection is
						// updated, so a call back into this setter during Remove finds null
						// already stored and does nothing.
						this._User.Entity = null;
						previousValue.Dictionaries.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.Dictionaries.Add(this);
						// This writes the field directly because the CreatedBy setter would throw
						// now that the reference is assigned. A User whose Id is X sets CreatedBy
						// to X, and null sets it to null.
						this._CreatedBy = value.Id;
					}
					else
					{
						this._CreatedBy = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		[Association(Name="Project_Dictionary", Storage="_Project", ThisKey="ProjectID", OtherKey="Id", IsForeignKey=true)]
		public Project Project
		{
			get
			{
				return this._Project.Entity;
			}
			set
			{
				Project previousValue = this._Project.Entity;
				if (((previousValue != value) 
							|| (this._Project.HasLoadedOrAssignedValue == false)))
				{
					// This follows the same steps as the User setter, keeping ProjectID equal to
					// the assigned project's Id or null.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Project.Entity = null;
						previousValue.Dictionaries.Remove(this);
					}
					this._Project.Entity = value;
					if ((value != null))
					{
						value.Dictionaries.Add(this);
						this._ProjectID = value.Id;
					}
					else
					{
						this._ProjectID = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("Project");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// One shared static args object is reused for every changing notification, so
				// listeners are not told which property is changing.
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
		
		private void attach_WordDictionaries(WordDictionary entity)
		{
			this.SendPropertyChanging();
			// Runs when an entry is added to WordDictionaries; pointing its Dictionary back here
			// keeps both sides of the link consistent.
			entity.Dictionary = this;
		}
		
		private void detach_WordDictionaries(WordDictionary entity)
		{
			this.SendPropertyChanging();
			// Runs when an entry is removed, which unlinks its Dictionary reference.
			entity.Dictionary = null;
		}
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		private void Initialize()
		{
			// The set is built with the attach and detach callbacks. Default EntityRef values
			// start with nothing loaded or assigned.
			this._WordDictionaries = new EntitySet<WordDictionary>(new Action<WordDictionary>(this.attach_WordDictionaries), new Action<WordDictionary>(this.detach_WordDictionaries));
			this._User = default(EntityRef<User>);
			this._Project = default(EntityRef<Project>);
		}

        [global::System.Runtime.Serialization.OnDeserializing()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void OnDeserializing(StreamingContext context) {
            // DataContractSerializer does not run the constructor, so the set and references must
            // be rebuilt here before members are filled in.
            Initialize();
        }
        
        [global::System.Runtime.Serialization.OnSerializing()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void OnSerializing(StreamingContext context) {
            // While this is set, an unloaded WordDictionaries is returned as null.
            serializing = true;
        }
        
        [global::System.Runtime.Serialization.OnSerialized()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void OnSerialized(StreamingContext context) {
            // This restores normal getter behavior so later reads can load the collection.
            serializing = false;
        }
	}
}
#pragma warning restore 1591
