/*
 * Maps a Property row for LINQ to SQL and DataContract serialization: Name, Description,
 * CategoryName and a numeric ValueType within one project. Four foreign keys each pair a key
 * column with an entity reference: ProjectId with Project, BaseUnitId with UnitMeasure, ChangedBy
 * with User, and CreatedBy with User1. Each reference setter copies the parent's Id into its key
 * and updates a collection on the parent. Three child sets, Rules, PropertyDefinitions and
 * Property_Popularities, use attach and detach callbacks to point their members back at this
 * Property. A serializing flag, set around DataContract serialization, keeps unloaded child sets
 * out of the output.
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

	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Property")]
	public class Property : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _Id;

		private string _Name;

		private string _Description;

		private string _CategoryName;

		private short _ValueType;

		private System.Guid _ProjectId;

		private System.Nullable<System.Guid> _BaseUnitId;

		private System.Guid _CreatedBy;

		private System.Nullable<System.Guid> _ChangedBy;

		private EntitySet<Rule> _Rules;

		private EntitySet<PropertyDefinition> _PropertyDefinitions;

		private EntitySet<Property_Popularity> _Property_Popularities;

		private EntityRef<Project> _Project;

		private EntityRef<UnitMeasure> _UnitMeasure;

		private EntityRef<User> _User;

		private EntityRef<User> _User1;

		/// <summary>
		/// True only between OnSerializing and OnSerialized; all three child-set getters read it.
		/// </summary>
		private bool serializing;

		public Property()
		{
			this.Initialize();
		}

		/// <summary>
		/// Unlike ProjectWord.Id this key is not database generated, so the row is inserted with
		/// whatever Guid the caller has set.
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CategoryName", DbType="NVarChar(250)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValueType", DbType="SmallInt NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public short ValueType
		{
			get
			{
				return this._ValueType;
			}
			set
			{
				if ((this._ValueType != value))
				{
					this.SendPropertyChanging();
					this._ValueType = value;
					this.SendPropertyChanged("ValueType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
					// Refused once Project is loaded or assigned; otherwise ProjectId and Project
					// could name different rows.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseUnitId", DbType="UniqueIdentifier")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public System.Nullable<System.Guid> BaseUnitId
		{
			get
			{
				return this._BaseUnitId;
			}
			set
			{
				// Uses nullable comparison: null to a value, or a value to null, counts as a
				// change, while two nulls do not.
				if ((this._BaseUnitId != value))
				{
					if (this._UnitMeasure.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BaseUnitId = value;
					this.SendPropertyChanged("BaseUnitId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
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
					// CreatedBy is guarded by _User1, not _User, because the creator key belongs
					// to the User1 association.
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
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
					// ChangedBy is guarded by _User, the reference that the User property maps to
					// ChangedBy.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Property_Rule", Storage="_Rules", ThisKey="Id", OtherKey="PropertyId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=10, EmitDefaultValue=false)]
		public EntitySet<Rule> Rules
		{
			get
			{
				// An unloaded set reads as null while serializing, and EmitDefaultValue=false then
				// omits it, so the serializer does not enumerate and load the rules.
				// PropertyDefinitions and Property_Popularities follow the same pattern.
				if ((this.serializing && (this._Rules.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._Rules;
			}
			set
			{
				// Assign replaces the contents, running attach_Rules or detach_Rules for each
				// entry that comes or goes.
				this._Rules.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Property_PropertyDefinition", Storage="_PropertyDefinitions", ThisKey="Id", OtherKey="PropertyId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=11, EmitDefaultValue=false)]
		public EntitySet<PropertyDefinition> PropertyDefinitions
		{
			get
			{
				if ((this.serializing && (this._PropertyDefinitions.HasLoadedOrAssignedValues == false)))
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Property_Property_Popularity", Storage="_Property_Popularities", ThisKey="Id", OtherKey="PropertyId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=12, EmitDefaultValue=false)]
		public EntitySet<Property_Popularity> Property_Popularities
		{
			get
			{
				if ((this.serializing && (this._Property_Popularities.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._Property_Popularities;
			}
			set
			{
				this._Property_Popularities.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_Property", Storage="_Project", ThisKey="ProjectId", OtherKey="Id", IsForeignKey=true)]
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
						// Cleared before Remove, so a re-entrant null assignment triggered by the
						// project's collection finds nothing to undo.
						previousValue.Properties.Remove(this);
					}
					this._Project.Entity = value;
					if ((value != null))
					{
						value.Properties.Add(this);
						// Written to the field, since the ProjectId setter would throw with the
						// reference now assigned.
						this._ProjectId = value.Id;
					}
					else
					{
						// This association has no DeleteOnNull, so setting Project to null only
						// resets ProjectId to its default; nothing here marks the row for
						// deletion.
						this._ProjectId = default(System.Guid);
					}
					this.SendPropertyChanged("Project");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitMeasure_Property", Storage="_UnitMeasure", ThisKey="BaseUnitId", OtherKey="Id", IsForeignKey=true)]
		public UnitMeasure UnitMeasure
		{
			get
			{
				return this._UnitMeasure.Entity;
			}
			set
			{
				UnitMeasure previousValue = this._UnitMeasure.Entity;
				if (((previousValue != value) 
							|| (this._UnitMeasure.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UnitMeasure.Entity = null;
						previousValue.Properties.Remove(this);
					}
					this._UnitMeasure.Entity = value;
					if ((value != null))
					{
						value.Properties.Add(this);
						this._BaseUnitId = value.Id;
					}
					else
					{
						// BaseUnitId is nullable, so clearing the unit stores null instead of a
						// default key.
						this._BaseUnitId = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("UnitMeasure");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Property", Storage="_User", ThisKey="ChangedBy", OtherKey="Id", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						// The changer reference maintains the user's Properties collection; the
						// UnitMeasure and Project setters also use a collection named Properties
						// on their own types.
						previousValue.Properties.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.Properties.Add(this);
						// The user's Id goes into ChangedBy here, not CreatedBy.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Property1", Storage="_User1", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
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
						// The creator reference maintains Properties1, a separate collection from
						// the one User uses, so a user who is both creator and last changer lists
						// the property in both.
						previousValue.Properties1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.Properties1.Add(this);
						this._CreatedBy = value.Id;
					}
					else
					{
						// CreatedBy is not nullable, so clearing User1 resets it to the Guid
						// default rather than to null.
						this._CreatedBy = default(System.Guid);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before each write, using one shared args instance; a subscriber such as a change
		/// tracker can capture the old state at this point.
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
		/// Runs when a Rule is added to Rules. It raises PropertyChanging on this Property and sets
		/// the rule's Property to this, so the child's side of the link follows the set.
		/// </summary>
		private void attach_Rules(Rule entity)
		{
			this.SendPropertyChanging();
			entity.Property = this;
		}

		/// <summary>
		/// Runs on removal from Rules and sets the rule's Property to null, detaching it from this
		/// Property.
		/// </summary>
		private void detach_Rules(Rule entity)
		{
			this.SendPropertyChanging();
			entity.Property = null;
		}

		/// <summary>
		/// PropertyDefinitions and Property_Popularities use the same pattern, each with its own
		/// pair of callbacks passed in Initialize.
		/// </summary>
		private void attach_PropertyDefinitions(PropertyDefinition entity)
		{
			this.SendPropertyChanging();
			entity.Property = this;
		}

		private void detach_PropertyDefinitions(PropertyDefinition entity)
		{
			this.SendPropertyChanging();
			entity.Property = null;
		}

		private void attach_Property_Popularities(Property_Popularity entity)
		{
			this.SendPropertyChanging();
			entity.Property = this;
		}

		private void detach_Property_Popularities(Property_Popularity entity)
		{
			this.SendPropertyChanging();
			entity.Property = null;
		}

		private void Initialize()
		{
			// The three sets are created here with their callbacks; the four references are
			// structs and only need their defaults.
			this._Rules = new EntitySet<Rule>(new Action<Rule>(this.attach_Rules), new Action<Rule>(this.detach_Rules));
			this._PropertyDefinitions = new EntitySet<PropertyDefinition>(new Action<PropertyDefinition>(this.attach_PropertyDefinitions), new Action<PropertyDefinition>(this.detach_PropertyDefinitions));
			this._Property_Popularities = new EntitySet<Property_Popularity>(new Action<Property_Popularity>(this.attach_Property_Popularities), new Action<Property_Popularity>(this.detach_Property_Popularities));
			this._Project = default(EntityRef<Project>);
			this._UnitMeasure = default(EntityRef<UnitMeasure>);
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Deserialization skips the constructor. Without this call the three sets would be
			// null and their setters' Assign calls would throw.
			this.Initialize();
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializingAttribute]
		public void OnSerializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Set before members are read, so the child-set getters see the flag.
			this.serializing = true;
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializedAttribute]
		public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Cleared afterwards, so later reads return the sets again even when they are
			// unloaded.
			this.serializing = false;
		}
	}
}
#pragma warning restore 1591
