/*
 * Maps the dbo.Regexp table row to a LINQ to SQL entity that can also be sent through the data
 * contract serializer. Scalar setters store a column value only when it differs from the current
 * one, and raise PropertyChanging before and PropertyChanged after the store, which lets a
 * DataContext track edits. Three EntitySets hold the rows that point at this regexp, and three
 * EntityRefs hold the users and project it points at. Association setters keep both sides and the
 * foreign key Guid in step. The serializing flag, set between OnSerializing and OnSerialized,
 * makes unloaded collections serialize as absent instead of triggering a database load.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.Serialization;
using System.ComponentModel;
	
	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Regexp")]
	public class Regexp : INotifyPropertyChanged, INotifyPropertyChanging
	{

		/// <summary>
		/// One shared instance is reused for every changing notification, so PropertyChanging
		/// handlers never receive a property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private System.Guid _Id;
		
		private string _Expression;
		
		private string _MatchExample;
		
		private string _CategoryName;
		
		private bool _ShowInUi;
		
		private bool _UseForMatch;
		
		private string _Name;
		
		private string _Description;
		
		private System.Nullable<System.Guid> _CreatedBy;
		
		private System.Nullable<System.Guid> _ChangedBy;
		
		private System.Nullable<System.Guid> _ProjectId;
		
		/// <summary>
		/// Relations whose ChildId equals this Id; paired with RegexpRelation.Regexp.
		/// </summary>
		private EntitySet<RegexpRelation> _Regexp_Relations;
		
		/// <summary>
		/// Relations whose ParentId equals this Id; paired with RegexpRelation.Regexp1.
		/// </summary>
		private EntitySet<RegexpRelation> _RegexpRelations;
		
		private EntitySet<UnitMeasure> _UnitMeasures;
		
		/// <summary>
		/// Backs the ChangedBy foreign key, while _User1 backs CreatedBy.
		/// </summary>
		private EntityRef<User> _User;
		
		private EntityRef<User> _User1;
		
		private EntityRef<Project> _Project;
    /// <summary>
    /// This property has no column or data member attribute, so LINQ to SQL never loads or saves it
    /// and the serializer drops it; it holds only what callers assign in memory.
    /// </summary>
    public global::System.Text.RegularExpressions.Regex RegexpObject{ get; set;}

		public Regexp()
		{
			// The EntitySets must exist before any property is touched, because the collection
			// getters and setters dereference them.
			this.Initialize();
		}

		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Assigning the current value is a no-op and raises no events, so the context does
				// not record a change.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expression", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Expression
		{
			get
			{
				return this._Expression;
			}
			set
			{
				if ((this._Expression != value))
				{
					this.SendPropertyChanging();
					this._Expression = value;
					this.SendPropertyChanged("Expression");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MatchExample", DbType="NVarChar(250)")]
		public string MatchExample
		{
			get
			{
				return this._MatchExample;
			}
			set
			{
				if ((this._MatchExample != value))
				{
					this.SendPropertyChanging();
					this._MatchExample = value;
					this.SendPropertyChanged("MatchExample");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CategoryName", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string CategoryName
		{
			get
			{
				return this._CategoryName;
			}
			set
			{
				if ((this._CategoryName != value))
				{
					this.SendPropertyChanging();
					this._CategoryName = value;
					this.SendPropertyChanged("CategoryName");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShowInUi", DbType="Bit NOT NULL")]
		public bool ShowInUi
		{
			get
			{
				return this._ShowInUi;
			}
			set
			{
				if ((this._ShowInUi != value))
				{
					this.SendPropertyChanging();
					this._ShowInUi = value;
					this.SendPropertyChanged("ShowInUi");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseForMatch", DbType="Bit NOT NULL")]
		public bool UseForMatch
		{
			get
			{
				return this._UseForMatch;
			}
			set
			{
				if ((this._UseForMatch != value))
				{
					this.SendPropertyChanging();
					this._UseForMatch = value;
					this.SendPropertyChanged("UseForMatch");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(250)")]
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
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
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
					// Once the User1 reference has been loaded or assigned, the key may only
					// change through User1; a direct write would leave the key and the loaded
					// entity disagreeing, so it throws.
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
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangedBy", DbType="UniqueIdentifier")]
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
					// Same guard as CreatedBy, tied to the User reference.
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
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="uniqueidentifier null")]
		public System.Nullable<System.Guid> ProjectId
		{
			get
			{
				return this._ProjectId;
			}
			set
			{
				if ((this._ProjectId != value))
				{
					// Same guard, tied to the Project reference.
					if (this._Project.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProjectId = value;
					this.SendPropertyChanged("ProjectId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=12, EmitDefaultValue=false)]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Regexp_RegexpRelation", Storage="_Regexp_Relations", ThisKey="Id", OtherKey="ChildId")]
		public EntitySet<RegexpRelation> Regexp_Relations
		{
			get
			{
				// During serialization a collection never loaded or assigned returns null, and
				// EmitDefaultValue=false then omits it, so writing the object does not query the
				// database.
				if (this.serializing && !this._Regexp_Relations.HasLoadedOrAssignedValues)
				{
					return null;
				}
				return this._Regexp_Relations;
			}
			set
			{
				// Assign replaces the set's contents; each removed or added item runs the detach
				// or attach handler wired in Initialize.
				this._Regexp_Relations.Assign(value);
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=13, EmitDefaultValue=false)]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Regexp_RegexpRelation1", Storage="_RegexpRelations", ThisKey="Id", OtherKey="ParentId")]
		public EntitySet<RegexpRelation> RegexpRelations
		{
			get
			{
				if (this.serializing && !this._RegexpRelations.HasLoadedOrAssignedValues)
				{
					return null;
				}
				return this._RegexpRelations;
			}
			set
			{
				this._RegexpRelations.Assign(value);
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=14, EmitDefaultValue=false)]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Regexp_UnitMeasure", Storage="_UnitMeasures", ThisKey="Id", OtherKey="RegexpDesignationId")]
		public EntitySet<UnitMeasure> UnitMeasures
		{
			get
			{
				if (this.serializing && !this._UnitMeasures.HasLoadedOrAssignedValues)
				{
					return null;
				}
				return this._UnitMeasures;
			}
			set
			{
				this._UnitMeasures.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Regexp", Storage="_User", ThisKey="ChangedBy", OtherKey="Id", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// Also runs when the reference was never loaded, so assigning null the first time
				// still marks it as assigned and clears ChangedBy.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing this from the old user's
						// collection, so when that removal leads back into this setter, the value
						// already matches and the setter returns without recursing.
						this._User.Entity = null;
						previousValue.Regexps.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.Regexps.Add(this);
						// The key is written to the field directly, because the ChangedBy setter
						// would throw now that the reference holds a value.
						this._ChangedBy = value.Id;
					}
					else
					{
						// Setting the user to null also nulls ChangedBy.
						this._ChangedBy = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Regexp1", Storage="_User1", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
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
					// Same sequence as User, but through Regexps1 and the CreatedBy key.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User1.Entity = null;
						previousValue.Regexps1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.Regexps1.Add(this);
						this._CreatedBy = value.Id;
					}
					else
					{
						this._CreatedBy = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule CASCADE describes deleting this row when its project is deleted; the setter
		/// keeps ProjectId and the project's Regexps in step like the user setters.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_Regexp", Storage="_Project", ThisKey="ProjectId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE")]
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
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Project.Entity = null;
						previousValue.Regexps.Remove(this);
					}
					this._Project.Entity = value;
					if ((value != null))
					{
						value.Regexps.Add(this);
						this._ProjectId = value.Id;
					}
					else
					{
						this._ProjectId = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("Project");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every change so a tracking context can snapshot the original values.
		/// </summary>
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
		/// Runs when a relation is added to Regexp_Relations: setting entity.Regexp points the
		/// relation's ChildId at this regexp. Its setter then adds to this set again, but the
		/// reference already equals this, so it stops.
		/// </summary>
		private void attach_Regexp_Relations(RegexpRelation entity)
		{
			this.SendPropertyChanging();
			entity.Regexp = this;
		}
		
		/// <summary>
		/// Runs when a relation is removed from Regexp_Relations; nulling entity.Regexp also nulls
		/// its ChildId.
		/// </summary>
		private void detach_Regexp_Relations(RegexpRelation entity)
		{
			this.SendPropertyChanging();
			entity.Regexp = null;
		}
		
		/// <summary>
		/// Same pairing for RegexpRelations through Regexp1 and ParentId.
		/// </summary>
		private void attach_RegexpRelations(RegexpRelation entity)
		{
			this.SendPropertyChanging();
			entity.Regexp1 = this;
		}
		
		private void detach_RegexpRelations(RegexpRelation entity)
		{
			this.SendPropertyChanging();
			entity.Regexp1 = null;
		}
		
		/// <summary>
		/// Same pairing for UnitMeasures through UnitMeasure.Regexp.
		/// </summary>
		private void attach_UnitMeasures(UnitMeasure entity)
		{
			this.SendPropertyChanging();
			entity.Regexp = this;
		}
		
		private void detach_UnitMeasures(UnitMeasure entity)
		{
			this.SendPropertyChanging();
			entity.Regexp = null;
		}
		
		/// <summary>
		/// Each EntitySet gets its attach/detach callbacks here; the EntityRefs start in their
		/// default, unloaded state.
		/// </summary>
		private void Initialize()
		{
			this._Regexp_Relations = new EntitySet<RegexpRelation>(new Action<RegexpRelation>(this.attach_Regexp_Relations), new Action<RegexpRelation>(this.detach_Regexp_Relations));
			this._RegexpRelations = new EntitySet<RegexpRelation>(new Action<RegexpRelation>(this.attach_RegexpRelations), new Action<RegexpRelation>(this.detach_RegexpRelations));
			this._UnitMeasures = new EntitySet<UnitMeasure>(new Action<UnitMeasure>(this.attach_UnitMeasures), new Action<UnitMeasure>(this.detach_UnitMeasures));
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
			this._Project = default(EntityRef<Project>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never), global::System.Runtime.Serialization.OnDeserializing()]
		public void OnDeserializing(StreamingContext context) {
            this.Initialize();
        }

		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never), global::System.Runtime.Serialization.OnSerializing]
		public void OnSerializing(StreamingContext context)
		{
			// Lets the collection getters report unloaded sets as null while the object is being
			// written.
			this.serializing = true;
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never), global::System.Runtime.Serialization.OnSerialized]
		public void OnSerialized(StreamingContext context)
		{
			// Restores normal getter behavior, so later reads load collections again.
			this.serializing = false;
		}

        /// <summary>
        /// Defaults to false on construction and deserialization.
        /// </summary>
        bool serializing;
    }
}
