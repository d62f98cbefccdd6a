/*
 * Maps one row of the dbo.Definition table to an object that LINQ to SQL can track and that
 * DataContract serialization can send. Column values sit in private fields behind properties that
 * raise PropertyChanging before a real change and PropertyChanged after it, which is how a change
 * tracker learns the entity was modified. Relationships are held in EntitySet collections (rows
 * whose key points at this row) and EntityRef references (rows this row points at). The reference
 * setters and the attach/detach callbacks keep both ends of each pair and the matching key column
 * in step. Initialize builds those holders and must run both on construction and before
 * deserialization fills the object. The serializing flag, set only between OnSerializing and
 * OnSerialized, makes unloaded associations serialize as absent.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;
namespace BrivoRia.Storage.MsSqlStorage
{
	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Definition")]
	public class Definition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// PropertyChanging is always raised without naming the property, so one shared instance
		/// with an empty name serves every change and no new event args object is allocated per
		/// call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		/// <summary>
		/// Backing fields for the mapped columns; the ColumnAttribute Storage names below refer to
		/// these fields by name, so renaming one means updating its attribute too.
		/// </summary>
		private System.Guid _Id;
		private System.Nullable<System.Guid> _ParentId;
		private string _Description;
		private string _Name;
		private System.Guid _ProjectId;
		private System.Guid _CreatedBy;
		private System.Nullable<System.Guid> _ChangedBy;
		private bool _IsDeleted;
		private System.Nullable<int> _TotalWeight;
		private System.Nullable<int> _AttributeCount;
		private System.Nullable<int> _RequiredCount;
		private System.Nullable<bool> _IsLocked;
		private System.Nullable<bool> _IsDisabled;
		private System.Nullable<int> _PrimaryAttributesCount;
		/// <summary>
		/// Collection ends of associations: each set holds rows of another table, or of this one,
		/// whose key column equals this row's Id.
		/// </summary>
		private EntitySet<Format_Definition> _Format_Definitions;
		private EntitySet<ProductItemDefinition> _ProductItemDefinitions;
		/// <summary>
		/// Single-reference ends of associations; an EntityRef left at its default has neither
		/// loaded nor assigned a value, and the setters below test exactly that state.
		/// </summary>
		private EntityRef<Definition> _Definition2;
		private EntitySet<Definition> _Definitions;
		private EntitySet<PropertyDefinition> _PropertyDefinitions;
		private EntitySet<Rule> _Rules;
		private EntitySet<ProductItem> _ProductItems;
		private EntitySet<ProductItem> _ProductItems1;
		private EntityRef<Definition> _Definition1;
		private EntityRef<Definition> _Definition3;
		private EntityRef<User> _User;
		private EntityRef<User> _User1;
		/// <summary>
		/// True only while this object is being serialized; the association getters read it to
		/// decide whether to hand out an unloaded collection or reference.
		/// </summary>
		private bool serializing;
		public Definition()
		{
			// Initialize must run before any association property is touched, because the
			// EntitySet fields are null until it creates them.
			this.Initialize();
		}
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
				// Each setter acts only when the value really differs, so assigning the current
				// value raises no events and marks nothing as changed.
				if ((this._Id != value))
				{
					// Id is also the foreign key behind Definition1; once that reference is loaded
					// or assigned, changing Id directly would contradict it, so the change is
					// refused and must go through Definition1 instead.
					if (this._Definition1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentId", DbType="UniqueIdentifier")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public System.Nullable<System.Guid> ParentId
		{
			get
			{
				return this._ParentId;
			}
			set
			{
				if ((this._ParentId != value))
				{
					// ParentId is the key behind Definition3, so it is locked in the same way once
					// that parent reference is loaded or assigned; set Definition3 to move a row
					// under a different parent.
					if (this._Definition3.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ParentId = value;
					this.SendPropertyChanged("ParentId");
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
				// String comparison is by value, so null and an empty string count as different
				// and switching between them raises both events.
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(400)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
					// CreatedBy backs the User1 reference and is refused here once User1 is loaded
					// or assigned.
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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
					// ChangedBy backs the User reference; being nullable, it can be cleared to
					// null through User without touching this check.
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
		/// IsDeleted is the only flag mapped as NOT NULL, so it is a plain bool, while IsLocked and
		/// IsDisabled are nullable and can hold a third, unknown state.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDeleted", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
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
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWeight", DbType="Int")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
		public System.Nullable<int> TotalWeight
		{
			get
			{
				return this._TotalWeight;
			}
			set
			{
				if ((this._TotalWeight != value))
				{
					this.SendPropertyChanging();
					this._TotalWeight = value;
					this.SendPropertyChanged("TotalWeight");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributeCount", DbType="Int")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
		public System.Nullable<int> AttributeCount
		{
			get
			{
				return this._AttributeCount;
			}
			set
			{
				if ((this._AttributeCount != value))
				{
					this.SendPropertyChanging();
					this._AttributeCount = value;
					this.SendPropertyChanged("AttributeCount");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequiredCount", DbType="Int")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
		public System.Nullable<int> RequiredCount
		{
			get
			{
				return this._RequiredCount;
			}
			set
			{
				if ((this._RequiredCount != value))
				{
					this.SendPropertyChanging();
					this._RequiredCount = value;
					this.SendPropertyChanged("RequiredCount");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsLocked", DbType="Bit")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=12)]
		public System.Nullable<bool> IsLocked
		{
			get
			{
				return this._IsLocked;
			}
			set
			{
				if ((this._IsLocked != value))
				{
					this.SendPropertyChanging();
					this._IsLocked = value;
					this.SendPropertyChanged("IsLocked");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDisabled", DbType="Bit")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
		public System.Nullable<bool> IsDisabled
		{
			get
			{
				return this._IsDisabled;
			}
			set
			{
				if ((this._IsDisabled != value))
				{
					this.SendPropertyChanging();
					this._IsDisabled = value;
					this.SendPropertyChanged("IsDisabled");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrimaryAttributesCount", DbType="Int")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=14)]
		public System.Nullable<int> PrimaryAttributesCount
		{
			get
			{
				return this._PrimaryAttributesCount;
			}
			set
			{
				if ((this._PrimaryAttributesCount != value))
				{
					this.SendPropertyChanging();
					this._PrimaryAttributesCount = value;
					this.SendPropertyChanged("PrimaryAttributesCount");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_Format_Definition", Storage="_Format_Definitions", ThisKey="Id", OtherKey="DefinitionId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=15, EmitDefaultValue=false)]
		public EntitySet<Format_Definition> Format_Definitions
		{
			get
			{
				// While serializing, an unloaded set is reported as null; with
				// EmitDefaultValue=false the member is then left out of the output rather than
				// being read, which could load it from the database.
				if ((this.serializing && (this._Format_Definitions.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._Format_Definitions;
			}
			set
			{
				// Assign replaces the set's contents with the items of value, and the set's add
				// and remove callbacks from Initialize fire for the items involved.
				this._Format_Definitions.Assign(value);
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_ProductItemDefinition", Storage="_ProductItemDefinitions", ThisKey="Id", OtherKey="DefinitionId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=16, EmitDefaultValue=false)]
		public EntitySet<ProductItemDefinition> ProductItemDefinitions
		{
			get
			{
				if ((this.serializing && (this._ProductItemDefinitions.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._ProductItemDefinitions;
			}
			set
			{
				this._ProductItemDefinitions.Assign(value);
			}
		}
		/// <summary>
		/// Definition2 is the non-foreign-key end of a one-to-one link from Id to Id, paired with
		/// Definition1; it is serialized, while Definition1 is not.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_Definition", Storage="_Definition2", ThisKey="Id", OtherKey="Id", IsUnique=true, IsForeignKey=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=17, EmitDefaultValue=false)]
		public Definition Definition2
		{
			get
			{
				if ((this.serializing && (this._Definition2.HasLoadedOrAssignedValue == false)))
				{
					return null;
				}
				return this._Definition2.Entity;
			}
			set
			{
				Definition previousValue = this._Definition2.Entity;
				// The block also runs when the values are equal but nothing has been loaded or
				// assigned yet, so a first assignment, even of null, marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Definition2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Own side is cleared before the old partner is told to drop its
						// Definition1; when that partner calls back into this setter, it finds
						// null already stored and the reference assigned, so the call ends and
						// does not recurse.
						this._Definition2.Entity = null;
						previousValue.Definition1 = null;
					}
					this._Definition2.Entity = value;
					if ((value != null))
					{
						// Setting the partner's Definition1 to this also copies this row's Id into
						// the partner's Id field and calls back into this setter, which then sees
						// the same value and stops.
						value.Definition1 = this;
					}
					this.SendPropertyChanged("Definition2");
				}
			}
		}
		/// <summary>
		/// Child rows whose ParentId equals this row's Id; the other end of each child's
		/// Definition3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_Definition1", Storage="_Definitions", ThisKey="Id", OtherKey="ParentId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=18, EmitDefaultValue=false)]
		public EntitySet<Definition> Definitions
		{
			get
			{
				if ((this.serializing && (this._Definitions.HasLoadedOrAssignedValues == false)))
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
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_PropertyDefinition", Storage="_PropertyDefinitions", ThisKey="Id", OtherKey="DefinitionId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=19, EmitDefaultValue=false)]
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
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_Rule", Storage="_Rules", ThisKey="Id", OtherKey="DefinitionId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=20, EmitDefaultValue=false)]
		public EntitySet<Rule> Rules
		{
			get
			{
				if ((this.serializing && (this._Rules.HasLoadedOrAssignedValues == false)))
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
		/// ProductItem rows whose BestDefinitionId equals this Id; a second set below covers the
		/// PrefferedDefinitionId column on the same table.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_ProductItem", Storage="_ProductItems", ThisKey="Id", OtherKey="BestDefinitionId")]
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
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_ProductItem1", Storage="_ProductItems1", ThisKey="Id", OtherKey="PrefferedDefinitionId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=22, EmitDefaultValue=false)]
		public EntitySet<ProductItem> ProductItems1
		{
			get
			{
				if ((this.serializing && (this._ProductItems1.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._ProductItems1;
			}
			set
			{
				this._ProductItems1.Assign(value);
			}
		}
		/// <summary>
		/// Foreign-key end of the Id-to-Id link; it carries no DataMember attribute, so it is never
		/// serialized and only the Id column travels.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_Definition", Storage="_Definition1", ThisKey="Id", OtherKey="Id", IsForeignKey=true)]
		public Definition Definition1
		{
			get
			{
				return this._Definition1.Entity;
			}
			set
			{
				Definition previousValue = this._Definition1.Entity;
				if (((previousValue != value) 
							|| (this._Definition1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Definition1.Entity = null;
						previousValue.Definition2 = null;
					}
					this._Definition1.Entity = value;
					if ((value != null))
					{
						value.Definition2 = this;
						// Id is written through the field, not the property, because the property
						// would throw now that _Definition1 holds an assigned value; clearing the
						// reference resets Id to Guid.Empty.
						this._Id = value.Id;
					}
					else
					{
						this._Id = default(System.Guid);
					}
					this.SendPropertyChanged("Definition1");
				}
			}
		}
		/// <summary>
		/// Foreign-key end of the parent link through ParentId; not serialized, so receivers
		/// rebuild the hierarchy from ParentId values.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_Definition1", Storage="_Definition3", ThisKey="ParentId", OtherKey="Id", IsForeignKey=true)]
		public Definition Definition3
		{
			get
			{
				return this._Definition3.Entity;
			}
			set
			{
				Definition previousValue = this._Definition3.Entity;
				if (((previousValue != value) 
							|| (this._Definition3.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Definition3.Entity = null;
						// Removing from the old parent's Definitions fires that set's detach
						// callback, which sets this.Definition3 to null; that inner call finds
						// null already stored and does nothing.
						previousValue.Definitions.Remove(this);
					}
					this._Definition3.Entity = value;
					if ((value != null))
					{
						// Adding fires attach_Definitions on the new parent, which sets
						// this.Definition3 to that parent; the inner call sees the same value and
						// stops, then ParentId is copied from the parent's Id.
						value.Definitions.Add(this);
						this._ParentId = value.Id;
					}
					else
					{
						// Clearing the parent makes ParentId null, so the row becomes a top-level
						// definition.
						this._ParentId = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("Definition3");
				}
			}
		}
		/// <summary>
		/// Reference to the user stored in ChangedBy; this row is kept in that user's Definitions
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Definition", Storage="_User", ThisKey="ChangedBy", OtherKey="Id", IsForeignKey=true)]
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
						// Step order matches Definition3: own reference cleared first, then the
						// old user's collection is updated, so any callback from that collection
						// sees nothing left to undo.
						previousValue.Definitions.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.Definitions.Add(this);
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
		/// Reference to the user stored in CreatedBy; this row is kept in that user's Definitions1
		/// collection, separate from the one used for ChangedBy.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Definition1", Storage="_User1", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Definitions1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.Definitions1.Add(this);
						this._CreatedBy = value.Id;
					}
					else
					{
						// CreatedBy is NOT NULL, so clearing User1 leaves it at Guid.Empty instead
						// of null.
						this._CreatedBy = default(System.Guid);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Called before every field change and every attach/detach; subclasses may override it to
		/// observe changes.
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
				// PropertyChanged, unlike PropertyChanging, carries the property's name and gets a
				// new args object on each call.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// Attach and detach callbacks run when an item is added to or removed from the matching
		/// EntitySet; each raises PropertyChanging on this object and then points the item's back
		/// reference at this object or at null, so the item's own setter can keep its key in step.
		/// </summary>
		private void attach_Format_Definitions(Format_Definition entity)
		{
			this.SendPropertyChanging();
			entity.Definition = this;
		}
		private void detach_Format_Definitions(Format_Definition entity)
		{
			this.SendPropertyChanging();
			entity.Definition = null;
		}
		private void attach_ProductItemDefinitions(ProductItemDefinition entity)
		{
			this.SendPropertyChanging();
			entity.Definition = this;
		}
		private void detach_ProductItemDefinitions(ProductItemDefinition entity)
		{
			this.SendPropertyChanging();
			entity.Definition = null;
		}
		/// <summary>
		/// Adding to Definitions makes the child's Definition3 this object, which in turn sets the
		/// child's ParentId to this Id.
		/// </summary>
		private void attach_Definitions(Definition entity)
		{
			this.SendPropertyChanging();
			entity.Definition3 = this;
		}
		private void detach_Definitions(Definition entity)
		{
			this.SendPropertyChanging();
			entity.Definition3 = null;
		}
		private void attach_PropertyDefinitions(PropertyDefinition entity)
		{
			this.SendPropertyChanging();
			entity.Definition = this;
		}
		private void detach_PropertyDefinitions(PropertyDefinition entity)
		{
			this.SendPropertyChanging();
			entity.Definition = null;
		}
		private void attach_Rules(Rule entity)
		{
			this.SendPropertyChanging();
			entity.Definition = this;
		}
		private void detach_Rules(Rule entity)
		{
			this.SendPropertyChanging();
			entity.Definition = null;
		}
		private void attach_ProductItems(ProductItem entity)
		{
			this.SendPropertyChanging();
			entity.Definition = this;
		}
		private void detach_ProductItems(ProductItem entity)
		{
			this.SendPropertyChanging();
			entity.Definition = null;
		}
		/// <summary>
		/// ProductItems1 is paired with the item's Definition1 reference, while ProductItems above
		/// uses the item's Definition reference; the two must not be swapped.
		/// </summary>
		private void attach_ProductItems1(ProductItem entity)
		{
			this.SendPropertyChanging();
			entity.Definition1 = this;
		}
		private void detach_ProductItems1(ProductItem entity)
		{
			this.SendPropertyChanging();
			entity.Definition1 = null;
		}
		
		/// <summary>
		/// Builds every association holder: each EntitySet is bound to its attach and detach
		/// callbacks, and each EntityRef starts empty with nothing loaded or assigned.
		/// </summary>
		private void Initialize()
		{
			this._Format_Definitions = new EntitySet<Format_Definition>(new Action<Format_Definition>(this.attach_Format_Definitions), new Action<Format_Definition>(this.detach_Format_Definitions));
			this._ProductItemDefinitions = new EntitySet<ProductItemDefinition>(new Action<ProductItemDefinition>(this.attach_ProductItemDefinitions), new Action<ProductItemDefinition>(this.detach_ProductItemDefinitions));
			this._Definition2 = default(EntityRef<Definition>);
			this._Definitions = new EntitySet<Definition>(new Action<Definition>(this.attach_Definitions), new Action<Definition>(this.detach_Definitions));
			this._PropertyDefinitions = new EntitySet<PropertyDefinition>(new Action<PropertyDefinition>(this.attach_PropertyDefinitions), new Action<PropertyDefinition>(this.detach_PropertyDefinitions));
			this._Rules = new EntitySet<Rule>(new Action<Rule>(this.attach_Rules), new Action<Rule>(this.detach_Rules));
			this._ProductItems = new EntitySet<ProductItem>(new Action<ProductItem>(this.attach_ProductItems), new Action<ProductItem>(this.detach_ProductItems));
			this._ProductItems1 = new EntitySet<ProductItem>(new Action<ProductItem>(this.attach_ProductItems1), new Action<ProductItem>(this.detach_ProductItems1));
			this._Definition1 = default(EntityRef<Definition>);
			this._Definition3 = default(EntityRef<Definition>);
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
		}

		[global::System.Runtime.Serialization.OnDeserializingAttribute()]
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// DataContract deserialization does not run the constructor, so without this call the
			// EntitySet fields would stay null while members are being filled in.
			Initialize();
		}

		[global::System.Runtime.Serialization.OnSerializingAttribute()]
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void OnSerializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Raised before serialization starts; from here until OnSerialized the association
			// getters report unloaded values as null.
			serializing = true;
		}

		[global::System.Runtime.Serialization.OnSerializedAttribute()]
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Reset after serialization so that normal reads of the associations, including
			// loading them on demand, work again.
			serializing = false;
		}
		
	}
}
#pragma warning restore 1591
