/*
 * Maps three SQL Server tables to LINQ to SQL entity classes that also serialize as data
 * contracts: unit measures, unit measure types, and conversions between two units. Each scalar
 * property is stored in the private field named by its Column attribute. It raises
 * PropertyChanging before a real change and PropertyChanged after it, so a change-tracking context
 * can observe edits. Each association pairs an EntityRef on the foreign-key side with an EntitySet
 * on the other side. The reference setters and the sets' attach and detach callbacks keep both
 * sides and the foreign-key field in step. Initialize must run before any association is touched,
 * so both the constructor and the pre-deserialization hook call it.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.SqlClient;
	using System.Runtime.Serialization;

	/// <summary>
	/// A unit row. It points to one UnitMeasureType and optionally to a parent unit and a Regexp
	/// row. It owns child units, conversions that start or end at it, and Property rows whose
	/// BaseUnitId is its Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UnitMeasure")]
	[DataContract()]
	public class UnitMeasure : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Static, so one instance is reused by every PropertyChanging notification of every
		/// UnitMeasure.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private string _Name;
		
		private string _UnitMeasureDescription;
		
		private System.Guid _UnitMeasureTypeId;
		
		private decimal _Сoefficient;
		
		private System.Nullable<System.Guid> _ParentId;
		
		private string _Designation;
		
		private string _DesignationVariants;
		
		private System.Nullable<System.Guid> _RegexpDesignationId;

		/// <summary>
		/// Child units whose ParentId equals this Id; the reverse side of UnitMeasure1.
		/// </summary>
		private EntitySet<UnitMeasure> _UnitMeasures;
		
		/// <summary>
		/// Conversions whose UnitFromId equals this Id.
		/// </summary>
		private EntitySet<UnitMeasureСonversion> _UnitMeasureСonversions;
		
		/// <summary>
		/// Conversions whose UnitToId equals this Id.
		/// </summary>
		private EntitySet<UnitMeasureСonversion> _UnitMeasureСonversions1;
		
		private EntitySet<Property> _Properties;
		
		private EntityRef<Regexp> _Regexp;
		
		/// <summary>
		/// Parent unit reached through ParentId.
		/// </summary>
		private EntityRef<UnitMeasure> _UnitMeasure1;
		
		private EntityRef<UnitMeasureType> _UnitMeasureType;
		
		public UnitMeasure()
		{
			// The association fields are built in Initialize, so any association getter or setter
			// would fail on null sets before this call.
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
				// Assigning the current value raises neither event, so a no-op assignment is not
				// reported as a change.
				if ((this._Id != value))
				{
					// Changing is raised before the write so a listener can capture the old value
					// before it is overwritten.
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
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitMeasureDescription", DbType="NVarChar(2000) NOT NULL", CanBeNull=false)]
		public string UnitMeasureDescription
		{
			get
			{
				return this._UnitMeasureDescription;
			}
			set
			{
				if ((this._UnitMeasureDescription != value))
				{
					this.SendPropertyChanging();
					this._UnitMeasureDescription = value;
					this.SendPropertyChanged("UnitMeasureDescription");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitMeasureTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid UnitMeasureTypeId
		{
			get
			{
				return this._UnitMeasureTypeId;
			}
			set
			{
				if ((this._UnitMeasureTypeId != value))
				{
					// Once the type reference has been loaded or assigned, the raw key can no
					// longer be changed here and this throws. Change it through UnitMeasureType
					// instead, whose setter writes _UnitMeasureTypeId directly and so skips this
					// check.
					if (this._UnitMeasureType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UnitMeasureTypeId = value;
					this.SendPropertyChanged("UnitMeasureTypeId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Сoefficient", DbType="Decimal(12,12) NOT NULL")]
		public decimal Сoefficient
		{
			get
			{
				return this._Сoefficient;
			}
			set
			{
				if ((this._Сoefficient != value))
				{
					this.SendPropertyChanging();
					this._Сoefficient = value;
					this.SendPropertyChanged("Сoefficient");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentId", DbType="UniqueIdentifier")]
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
					// Same guard as for the type key: after UnitMeasure1 is loaded or assigned,
					// reparent by setting UnitMeasure1 rather than ParentId.
					if (this._UnitMeasure1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ParentId = value;
					this.SendPropertyChanged("ParentId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				if ((this._Designation != value))
				{
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DesignationVariants", DbType="NVarChar(500)")]
		public string DesignationVariants
		{
			get
			{
				return this._DesignationVariants;
			}
			set
			{
				if ((this._DesignationVariants != value))
				{
					this.SendPropertyChanging();
					this._DesignationVariants = value;
					this.SendPropertyChanged("DesignationVariants");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegexpDesignationId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> RegexpDesignationId
		{
			get
			{
				return this._RegexpDesignationId;
			}
			set
			{
				if ((this._RegexpDesignationId != value))
				{
					// Same guard for the Regexp reference; set Regexp instead once it has a value.
					if (this._Regexp.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RegexpDesignationId = value;
					this.SendPropertyChanged("RegexpDesignationId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitMeasure_UnitMeasure", Storage="_UnitMeasures", ThisKey="Id", OtherKey="ParentId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=10, EmitDefaultValue=false)]
		public EntitySet<UnitMeasure> UnitMeasures
		{
			get
			{
				// During serialization a set that was never loaded or assigned is returned as null
				// instead of being enumerated and loaded. With EmitDefaultValue=false, that member
				// is then left out of the output.
				if ((this.serializing && (this._UnitMeasures.HasLoadedOrAssignedValues == false)))
					return null;
				return this._UnitMeasures;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the field,
				// so the set keeps the attach and detach callbacks given in Initialize.
				this._UnitMeasures.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitMeasure_UnitMeasureСonversion", Storage="_UnitMeasureСonversions", ThisKey="Id", OtherKey="UnitFromId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=11, EmitDefaultValue=false)]
		public EntitySet<UnitMeasureСonversion> UnitMeasureСonversions
		{
			get
			{
				if ((this.serializing && (this._UnitMeasureСonversions.HasLoadedOrAssignedValues == false)))
					return null;
				return this._UnitMeasureСonversions;
			}
			set
			{
				this._UnitMeasureСonversions.Assign(value);
			}
		}

		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitMeasure_UnitMeasureСonversion1", Storage="_UnitMeasureСonversions1", ThisKey="Id", OtherKey="UnitToId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=12, EmitDefaultValue=false)]
		public EntitySet<UnitMeasureСonversion> UnitMeasureСonversions1
		{
			get
			{
				if ((this.serializing && (this._UnitMeasureСonversions1.HasLoadedOrAssignedValues == false)))
					return null;
				return this._UnitMeasureСonversions1;
			}
			set
			{
				this._UnitMeasureСonversions1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitMeasure_Property", Storage="_Properties", ThisKey="Id", OtherKey="BaseUnitId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=13, EmitDefaultValue=false)]
		public EntitySet<Property> Properties
		{
			get
			{
				if ((this.serializing && (this._Properties.HasLoadedOrAssignedValues == false)))
					return null;
				return this._Properties;
			}
			set
			{
				this._Properties.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Regexp_UnitMeasure", Storage="_Regexp", ThisKey="RegexpDesignationId", OtherKey="Id", IsForeignKey=true)]
		public Regexp Regexp
		{
			get
			{
				return this._Regexp.Entity;
			}
			set
			{
				Regexp previousValue = this._Regexp.Entity;
				// The body also runs when the reference was never loaded or assigned, so even a
				// first assignment of null is recorded and later blocks direct edits of
				// RegexpDesignationId.
				if (((previousValue != value) 
							|| (this._Regexp.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so any detach callback that
						// assigns this reference back to null finds it already null and does
						// nothing.
						this._Regexp.Entity = null;
						previousValue.UnitMeasures.Remove(this);
					}
					// The new entity is stored before Add, so any attach callback that assigns
					// this reference back finds it already equal and stops instead of recursing.
					this._Regexp.Entity = value;
					if ((value != null))
					{
						value.UnitMeasures.Add(this);
						// The key follows the new entity; for example, assigning a Regexp whose Id
						// is G sets RegexpDesignationId to G without going through its guarded
						// setter.
						this._RegexpDesignationId = value.Id;
					}
					else
					{
						// Assigning null both drops the reference and clears the nullable key.
						this._RegexpDesignationId = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("Regexp");
				}
			}
		}
		
		/// <summary>
		/// Self-association to the parent unit. Setting c.UnitMeasure1 = P removes c from the old
		/// parent's UnitMeasures, stores P, adds c to P.UnitMeasures and copies P.Id into
		/// c._ParentId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitMeasure_UnitMeasure", Storage="_UnitMeasure1", ThisKey="ParentId", OtherKey="Id", IsForeignKey=true)]
		public UnitMeasure UnitMeasure1
		{
			get
			{
				return this._UnitMeasure1.Entity;
			}
			set
			{
				UnitMeasure previousValue = this._UnitMeasure1.Entity;
				if (((previousValue != value) 
							|| (this._UnitMeasure1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UnitMeasure1.Entity = null;
						// This Remove runs P.detach_UnitMeasures, which sets this.UnitMeasure1 =
						// null again. That nested call sees an already-null, assigned reference
						// and returns without work.
						previousValue.UnitMeasures.Remove(this);
					}
					this._UnitMeasure1.Entity = value;
					if ((value != null))
					{
						// This Add runs the parent's attach_UnitMeasures, which assigns
						// this.UnitMeasure1 = value. The reference already holds value, so the
						// nested call changes nothing.
						value.UnitMeasures.Add(this);
						this._ParentId = value.Id;
					}
					else
					{
						this._ParentId = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("UnitMeasure1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitMeasureType_UnitMeasure", Storage="_UnitMeasureType", ThisKey="UnitMeasureTypeId", OtherKey="Id", IsForeignKey=true)]
		public UnitMeasureType UnitMeasureType
		{
			get
			{
				return this._UnitMeasureType.Entity;
			}
			set
			{
				// Same pattern as the parent reference, but the set kept in step is the type's
				// UnitMeasures.
				UnitMeasureType previousValue = this._UnitMeasureType.Entity;
				if (((previousValue != value) 
							|| (this._UnitMeasureType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UnitMeasureType.Entity = null;
						previousValue.UnitMeasures.Remove(this);
					}
					this._UnitMeasureType.Entity = value;
					if ((value != null))
					{
						value.UnitMeasures.Add(this);
						this._UnitMeasureTypeId = value.Id;
					}
					else
					{
						// The key is not nullable, so clearing the type leaves default(Guid) in
						// _UnitMeasureTypeId rather than null.
						this._UnitMeasureTypeId = default(System.Guid);
					}
					this.SendPropertyChanged("UnitMeasureType");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised only when a handler is attached; it always passes the shared static args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this allocates new args carrying the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by _UnitMeasures when a child is added. For example, P.UnitMeasures.Add(c) runs
		/// this on P, which sets c.UnitMeasure1 = P and thereby sets c's ParentId to P.Id.
		/// </summary>
		private void attach_UnitMeasures(UnitMeasure entity)
		{
			this.SendPropertyChanging();
			entity.UnitMeasure1 = this;
		}
		
		/// <summary>
		/// Called when a child is removed from _UnitMeasures; setting the child's parent to null
		/// also clears its ParentId.
		/// </summary>
		private void detach_UnitMeasures(UnitMeasure entity)
		{
			this.SendPropertyChanging();
			entity.UnitMeasure1 = null;
		}
		
		/// <summary>
		/// Added conversions take this unit as their source, so their UnitFromId becomes this Id.
		/// </summary>
		private void attach_UnitMeasureСonversions(UnitMeasureСonversion entity)
		{
			this.SendPropertyChanging();
			entity.UnitMeasure = this;
		}
		
		/// <summary>
		/// Clearing the source of a removed conversion resets its UnitFromId to default(Guid).
		/// </summary>
		private void detach_UnitMeasureСonversions(UnitMeasureСonversion entity)
		{
			this.SendPropertyChanging();
			entity.UnitMeasure = null;
		}
		
		/// <summary>
		/// Added conversions take this unit as their target, so their UnitToId becomes this Id.
		/// </summary>
		private void attach_UnitMeasureСonversions1(UnitMeasureСonversion entity)
		{
			this.SendPropertyChanging();
			entity.UnitMeasure1 = this;
		}
		
		private void detach_UnitMeasureСonversions1(UnitMeasureСonversion entity)
		{
			this.SendPropertyChanging();
			entity.UnitMeasure1 = null;
		}
		
		/// <summary>
		/// Added Property rows get this unit through their UnitMeasure reference.
		/// </summary>
		private void attach_Properties(Property entity)
		{
			this.SendPropertyChanging();
			entity.UnitMeasure = this;
		}
		
		private void detach_Properties(Property entity)
		{
			this.SendPropertyChanging();
			entity.UnitMeasure = null;
		}
		
        /// <summary>
        /// Builds every set with its attach and detach callbacks and resets every reference to an
        /// empty EntityRef with nothing loaded. The constructor and OnDeserializing both depend on
        /// this.
        /// </summary>
        private void Initialize()
		{
			this._UnitMeasures = new EntitySet<UnitMeasure>(new Action<UnitMeasure>(this.attach_UnitMeasures), new Action<UnitMeasure>(this.detach_UnitMeasures));
			this._UnitMeasureСonversions = new EntitySet<UnitMeasureСonversion>(new Action<UnitMeasureСonversion>(this.attach_UnitMeasureСonversions), new Action<UnitMeasureСonversion>(this.detach_UnitMeasureСonversions));
			this._UnitMeasureСonversions1 = new EntitySet<UnitMeasureСonversion>(new Action<UnitMeasureСonversion>(this.attach_UnitMeasureСonversions1), new Action<UnitMeasureСonversion>(this.detach_UnitMeasureСonversions1));
			this._Properties = new EntitySet<Property>(new Action<Property>(this.attach_Properties), new Action<Property>(this.detach_Properties));
			this._Regexp = default(EntityRef<Regexp>);
			this._UnitMeasure1 = default(EntityRef<UnitMeasure>);
			this._UnitMeasureType = default(EntityRef<UnitMeasureType>);
		}
		
		/// <summary>
		/// True only between OnSerializing and OnSerialized; the association getters read it.
		/// </summary>
		bool serializing;
		
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[OnDeserializing]
		public void OnDeserializing(StreamingContext context)
		{
			// The data contract serializer does not run constructors, so without this call the
			// sets would be null when deserialized members are assigned.
			this.Initialize();
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[OnSerializing]
		public void OnSerializing(StreamingContext context)
		{
			// Turns on the null-for-unloaded behaviour of the set getters for the length of one
			// serialization.
			this.serializing = true;
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[OnSerialized]
		public void OnSerialized(StreamingContext context)
		{
			// Restores normal getters, so later reads return the sets even when they are unloaded.
			this.serializing = false;
		}
	}
	
	/// <summary>
	/// A unit type row that owns every UnitMeasure whose UnitMeasureTypeId equals its Id. Its
	/// change and serialization handling follow the same pattern as UnitMeasure.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UnitMeasureType")]
	[DataContract()]
	public class UnitMeasureType : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private string _Name;
		
		private string _UnitMeasureTypeDescription;
		
		private EntitySet<UnitMeasure> _UnitMeasures;
		
		public UnitMeasureType()
		{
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitMeasureTypeDescription", DbType="NVarChar(2000) NOT NULL", CanBeNull=false)]
		public string UnitMeasureTypeDescription
		{
			get
			{
				return this._UnitMeasureTypeDescription;
			}
			set
			{
				if ((this._UnitMeasureTypeDescription != value))
				{
					this.SendPropertyChanging();
					this._UnitMeasureTypeDescription = value;
					this.SendPropertyChanged("UnitMeasureTypeDescription");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitMeasureType_UnitMeasure", Storage="_UnitMeasures", ThisKey="Id", OtherKey="UnitMeasureTypeId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4, EmitDefaultValue=false)]
		public EntitySet<UnitMeasure> UnitMeasures
		{
			get
			{
				// Returns null for an unloaded set while serializing, so the member is omitted
				// rather than loaded.
				if ((this.serializing && (this._UnitMeasures.HasLoadedOrAssignedValues == false)))
					return null;
				return this._UnitMeasures;
			}
			set
			{
				this._UnitMeasures.Assign(value);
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
		
		private void attach_UnitMeasures(UnitMeasure entity)
		{
			this.SendPropertyChanging();
			// For example, T.UnitMeasures.Add(u) runs this on T and sets u.UnitMeasureType = T,
			// which copies T.Id into u's UnitMeasureTypeId.
			entity.UnitMeasureType = this;
		}
		
		private void detach_UnitMeasures(UnitMeasure entity)
		{
			this.SendPropertyChanging();
			// Removal clears the unit's type reference, which leaves default(Guid) in its type
			// key.
			entity.UnitMeasureType = null;
		}
		
        private void Initialize()
		{
			// The only association here; it must exist before UnitMeasures is read or assigned.
			this._UnitMeasures = new EntitySet<UnitMeasure>(new Action<UnitMeasure>(this.attach_UnitMeasures), new Action<UnitMeasure>(this.detach_UnitMeasures));
		}
		
		bool serializing;
		
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[OnDeserializing]
		public void OnDeserializing(StreamingContext context)
		{
			this.Initialize();
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[OnSerializing]
		public void OnSerializing(StreamingContext context)
		{
			this.serializing = true;
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[OnSerialized]
		public void OnSerialized(StreamingContext context)
		{
			this.serializing = false;
		}
	}
	
	/// <summary>
	/// A conversion row linking a source unit (UnitFromId through UnitMeasure) and a target unit
	/// (UnitToId through UnitMeasure1) with a coefficient. Neither reference is a data member, so
	/// this class has no serializing flag.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UnitMeasureСonversion")]
	[DataContract()]
	public class UnitMeasureСonversion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private System.Guid _UnitFromId;
		
		private System.Guid _UnitToId;
		
		private decimal _СoefficientToParent;

		private EntityRef<UnitMeasure> _UnitMeasure;
		
		private EntityRef<UnitMeasure> _UnitMeasure1;
		
		public UnitMeasureСonversion()
		{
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitFromId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public System.Guid UnitFromId
		{
			get
			{
				return this._UnitFromId;
			}
			set
			{
				if ((this._UnitFromId != value))
				{
					// After the source reference is loaded or assigned, direct edits of UnitFromId
					// throw; set UnitMeasure instead.
					if (this._UnitMeasure.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UnitFromId = value;
					this.SendPropertyChanged("UnitFromId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitToId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid UnitToId
		{
			get
			{
				return this._UnitToId;
			}
			set
			{
				if ((this._UnitToId != value))
				{
					// After the target reference is loaded or assigned, direct edits of UnitToId
					// throw; set UnitMeasure1 instead.
					if (this._UnitMeasure1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UnitToId = value;
					this.SendPropertyChanged("UnitToId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_СoefficientToParent", DbType="Decimal(12,12) NOT NULL")]
		public decimal СoefficientToParent
		{
			get
			{
				return this._СoefficientToParent;
			}
			set
			{
				if ((this._СoefficientToParent != value))
				{
					this.SendPropertyChanging();
					this._СoefficientToParent = value;
					this.SendPropertyChanged("СoefficientToParent");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitMeasure_UnitMeasureСonversion", Storage="_UnitMeasure", ThisKey="UnitFromId", OtherKey="Id", IsForeignKey=true)]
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
						// Removal from the old unit's UnitMeasureСonversions runs that unit's
						// detach callback. It sets this reference to null, which is already the
						// stored value, so the nested call does nothing.
						previousValue.UnitMeasureСonversions.Remove(this);
					}
					this._UnitMeasure.Entity = value;
					if ((value != null))
					{
						// Adding to the new unit's UnitMeasureСonversions runs its attach
						// callback, which assigns this same unit back and stops at the equality
						// guard. Then UnitFromId takes the unit's Id.
						value.UnitMeasureСonversions.Add(this);
						this._UnitFromId = value.Id;
					}
					else
					{
						this._UnitFromId = default(System.Guid);
					}
					this.SendPropertyChanged("UnitMeasure");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitMeasure_UnitMeasureСonversion1", Storage="_UnitMeasure1", ThisKey="UnitToId", OtherKey="Id", IsForeignKey=true)]
		public UnitMeasure UnitMeasure1
		{
			get
			{
				return this._UnitMeasure1.Entity;
			}
			set
			{
				UnitMeasure previousValue = this._UnitMeasure1.Entity;
				if (((previousValue != value) 
							|| (this._UnitMeasure1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UnitMeasure1.Entity = null;
						// Pairs with UnitMeasureСonversions1 on the old target unit, not with
						// UnitMeasureСonversions.
						previousValue.UnitMeasureСonversions1.Remove(this);
					}
					this._UnitMeasure1.Entity = value;
					if ((value != null))
					{
						// The target unit's UnitMeasureСonversions1 gains this row, and UnitToId
						// becomes that unit's Id.
						value.UnitMeasureСonversions1.Add(this);
						this._UnitToId = value.Id;
					}
					else
					{
						this._UnitToId = default(System.Guid);
					}
					this.SendPropertyChanged("UnitMeasure1");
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
		
        private void Initialize()
		{
			// Only references exist here; resetting them means nothing counts as loaded or
			// assigned, so the key setters accept direct edits.
			this._UnitMeasure = default(EntityRef<UnitMeasure>);
			this._UnitMeasure1 = default(EntityRef<UnitMeasure>);
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[OnDeserializing]
		public void OnDeserializing(StreamingContext context)
		{
			// Runs before deserialized members are set, because the data contract serializer skips
			// the constructor.
			this.Initialize();
		}
	}
}
#pragma warning restore 1591
