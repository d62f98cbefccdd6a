/*
 * Maps one row of dbo.Property_Definition to an object that LINQ to SQL can track and that
 * DataContract serialization can carry. Each column property stores into a private field and, only
 * when the new value differs, raises PropertyChanging before the write and PropertyChanged with
 * its own name after it. Four key columns (DefinitionId, PropertyId, CreatedBy, ChangedBy) are
 * paired with EntityRef associations. Writing a key directly is refused once its reference holds a
 * value, while assigning the association writes the key itself and updates the other entity's
 * collection. Initialize resets the references and runs from both the constructor and
 * OnDeserializing.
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
	/// Serialization is opt-in under DataContract, so only the 22 column properties marked
	/// DataMember travel; the four association properties carry no DataMember and are left out of
	/// serialized copies.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Property_Definition")]
	[global::System.Runtime.Serialization.DataContractAttribute()]
	public class PropertyDefinition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty name serves every PropertyChanging call, so listeners
		/// learn that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _Id;

		private System.Guid _DefinitionId;

		private System.Guid _PropertyId;

		private int _Weight;

		private bool _IsRequired;

		private bool _IsVirtual;

		private bool _IsInherited;

		private System.Nullable<bool> _IsLocked;

		private System.Nullable<bool> _IsExclude;

		private int _Order;

		private System.Guid _CreatedBy;

		private System.Nullable<System.Guid> _ChangedBy;

		private string _DefaultValue;

		private System.Nullable<decimal> _MinValue;

		private System.Nullable<decimal> _MaxValue;

		private System.Nullable<bool> _IsDisabled;

		private string _SearchOrderInfo;

		private System.Nullable<decimal> _Score;

		private System.Nullable<decimal> _Treshold;

		private System.Nullable<bool> _IsPrimary;

		private System.Nullable<bool> _IsIgnoreEmptyValue;

		private bool _IsSpecial;

		/// <summary>
		/// Backs the User association, which is keyed by ChangedBy.
		/// </summary>
		private EntityRef<User> _User;

		/// <summary>
		/// Backs the User1 association, which is keyed by CreatedBy, not by ChangedBy.
		/// </summary>
		private EntityRef<User> _User1;

		/// <summary>
		/// Backs the Definition association, keyed by DefinitionId and mapped with cascade delete
		/// and DeleteOnNull.
		/// </summary>
		private EntityRef<Definition> _Definition;

		private EntityRef<Property> _Property;

		public PropertyDefinition()
		{
			this.Initialize();
		}

                /// <summary>
                /// DataContract deserialization builds the object without running the constructor,
                /// so this hook repeats the constructor's reset of the entity references before
                /// members are filled in.
                /// </summary>
                [global::System.Runtime.Serialization.OnDeserializing]
                [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
                public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
                {
                    Initialize();
                }

		/// <summary>
		/// Primary key. The setter compares before writing, so assigning the current value raises
		/// no events; otherwise PropertyChanging fires while the old value is still in place.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionId", DbType="UniqueIdentifier NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
		public System.Guid DefinitionId
		{
			get
			{
				return this._DefinitionId;
			}
			set
			{
				if ((this._DefinitionId != value))
				{
					// Once Definition has been loaded or assigned, the key can only change through
					// the Definition property; a direct write throws. Because the check sits
					// inside the inequality test, assigning the same Guid again does nothing and
					// never throws.
					if (this._Definition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DefinitionId = value;
					this.SendPropertyChanged("DefinitionId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyId", DbType="UniqueIdentifier NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
		public System.Guid PropertyId
		{
			get
			{
				return this._PropertyId;
			}
			set
			{
				if ((this._PropertyId != value))
				{
					// Same rule as DefinitionId, but tied to the Property reference: change the
					// key through Property once that reference holds a value.
					if (this._Property.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PropertyId = value;
					this.SendPropertyChanged("PropertyId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Weight", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
		public int Weight
		{
			get
			{
				return this._Weight;
			}
			set
			{
				if ((this._Weight != value))
				{
					this.SendPropertyChanging();
					this._Weight = value;
					this.SendPropertyChanged("Weight");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRequired", DbType="Bit NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
		public bool IsRequired
		{
			get
			{
				return this._IsRequired;
			}
			set
			{
				if ((this._IsRequired != value))
				{
					this.SendPropertyChanging();
					this._IsRequired = value;
					this.SendPropertyChanged("IsRequired");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsVirtual", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
		public bool IsVirtual
		{
			get
			{
				return this._IsVirtual;
			}
			set
			{
				if ((this._IsVirtual != value))
				{
					this.SendPropertyChanging();
					this._IsVirtual = value;
					this.SendPropertyChanged("IsVirtual");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsInherited", DbType="Bit NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
		public bool IsInherited
		{
			get
			{
				return this._IsInherited;
			}
			set
			{
				if ((this._IsInherited != value))
				{
					this.SendPropertyChanging();
					this._IsInherited = value;
					this.SendPropertyChanged("IsInherited");
				}
			}
		}

		/// <summary>
		/// Nullable comparison is lifted, so null and false count as different; changing IsLocked
		/// from null to false raises both events even though neither value is true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsLocked", DbType="Bit")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsExclude", DbType="Bit")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
		public System.Nullable<bool> IsExclude
		{
			get
			{
				return this._IsExclude;
			}
			set
			{
				if ((this._IsExclude != value))
				{
					this.SendPropertyChanging();
					this._IsExclude = value;
					this.SendPropertyChanged("IsExclude");
				}
			}
		}

		/// <summary>
		/// The column name is bracket-quoted because ORDER is a reserved word in SQL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Order", DbType="Int NOT NULL", Name="[Order]")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
		public int Order
		{
			get
			{
				return this._Order;
			}
			set
			{
				if ((this._Order != value))
				{
					this.SendPropertyChanging();
					this._Order = value;
					this.SendPropertyChanged("Order");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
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
					// CreatedBy is guarded by _User1 (the User1 association), not by _User; the
					// two user references are crossed relative to their field names.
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
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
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
					// ChangedBy is guarded by _User, the association named User.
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
		/// String inequality compares contents, so assigning an equal string held in a different
		/// instance raises nothing. The 250-character limit is the column's and is not checked
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultValue", DbType="NVarChar(250)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
		public string DefaultValue
		{
			get
			{
				return this._DefaultValue;
			}
			set
			{
				if ((this._DefaultValue != value))
				{
					this.SendPropertyChanging();
					this._DefaultValue = value;
					this.SendPropertyChanged("DefaultValue");
				}
			}
		}

		/// <summary>
		/// Decimal(24,10) allows 14 digits before the point and 10 after. Decimal equality ignores
		/// scale, so changing 1.0 to 1.00 counts as no change and raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinValue", DbType="Decimal(24,10)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
		public System.Nullable<decimal> MinValue
		{
			get
			{
				return this._MinValue;
			}
			set
			{
				if ((this._MinValue != value))
				{
					this.SendPropertyChanging();
					this._MinValue = value;
					this.SendPropertyChanged("MinValue");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxValue", DbType="Decimal(24,10)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
		public System.Nullable<decimal> MaxValue
		{
			get
			{
				return this._MaxValue;
			}
			set
			{
				if ((this._MaxValue != value))
				{
					this.SendPropertyChanging();
					this._MaxValue = value;
					this.SendPropertyChanged("MaxValue");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDisabled", DbType="Bit")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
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

		/// <summary>
		/// NVarChar(MAX) column; no length limit applies beyond what the server enforces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SearchOrderInfo", DbType="NVarChar(MAX)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
		public string SearchOrderInfo
		{
			get
			{
				return this._SearchOrderInfo;
			}
			set
			{
				if ((this._SearchOrderInfo != value))
				{
					this.SendPropertyChanging();
					this._SearchOrderInfo = value;
					this.SendPropertyChanged("SearchOrderInfo");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Score", DbType="Decimal(24,10)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 18)]
		public System.Nullable<decimal> Score
		{
			get
			{
				return this._Score;
			}
			set
			{
				if ((this._Score != value))
				{
					this.SendPropertyChanging();
					this._Score = value;
					this.SendPropertyChanged("Score");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Treshold", DbType="Decimal(24,10)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 19)]
		public System.Nullable<decimal> Treshold
		{
			get
			{
				return this._Treshold;
			}
			set
			{
				if ((this._Treshold != value))
				{
					this.SendPropertyChanging();
					this._Treshold = value;
					this.SendPropertyChanged("Treshold");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsPrimary", DbType="Bit")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 20)]
		public System.Nullable<bool> IsPrimary
		{
			get
			{
				return this._IsPrimary;
			}
			set
			{
				if ((this._IsPrimary != value))
				{
					this.SendPropertyChanging();
					this._IsPrimary = value;
					this.SendPropertyChanged("IsPrimary");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsIgnoreEmptyValue", DbType="Bit")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 21)]
		public System.Nullable<bool> IsIgnoreEmptyValue
		{
			get
			{
				return this._IsIgnoreEmptyValue;
			}
			set
			{
				if ((this._IsIgnoreEmptyValue != value))
				{
					this.SendPropertyChanging();
					this._IsIgnoreEmptyValue = value;
					this.SendPropertyChanged("IsIgnoreEmptyValue");
				}
			}
		}

		/// <summary>
		/// Unlike IsPrimary and IsIgnoreEmptyValue, this flag is NOT NULL and cannot hold a third
		/// state.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSpecial", DbType="Bit NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 22)]
		public bool IsSpecial
		{
			get
			{
				return this._IsSpecial;
			}
			set
			{
				if ((this._IsSpecial != value))
				{
					this.SendPropertyChanging();
					this._IsSpecial = value;
					this.SendPropertyChanged("IsSpecial");
				}
			}
		}

		/// <summary>
		/// The setter runs when the user actually changes, or when the reference has never been
		/// loaded or assigned. So assigning null to an untouched reference still goes through and
		/// sets ChangedBy to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_PropertyDefinition", Storage="_User", ThisKey="ChangedBy", OtherKey="Id", IsForeignKey=true)]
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
						// This side is cleared before the old user's collection is told to remove
						// this entity, so by then the reference no longer points at that user.
						this._User.Entity = null;
						previousValue.Property_Definitions.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.Property_Definitions.Add(this);
						// The key is written to the field directly, because the ChangedBy setter
						// would now throw: _User has just been assigned. No separate ChangedBy
						// notification is raised; only "User" is.
						this._ChangedBy = new System.Nullable<System.Guid>(value.Id);
					}
					else
					{
						// Clearing the user makes ChangedBy null, which the nullable column
						// allows.
						this._ChangedBy = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// Keyed by CreatedBy. The matching collection on User is PropertyDefinitions, while the
		/// ChangedBy association uses Property_Definitions.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_PropertyDefinition1", Storage="_User1", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.PropertyDefinitions.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.PropertyDefinitions.Add(this);
						// Writes the field directly for the same reason as ChangedBy above: the
						// CreatedBy setter would throw now that _User1 holds a value.
						this._CreatedBy = value.Id;
					}
					else
					{
						// CreatedBy is NOT NULL, so clearing the creator leaves Guid.Empty in the
						// key rather than null.
						this._CreatedBy = default(System.Guid);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}
		
		/// <summary>
		/// With DeleteOnNull, setting Definition to null marks this row for deletion when changes
		/// are submitted, rather than leaving it orphaned. Cascade also removes it when its
		/// Definition is deleted.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_PropertyDefinition", Storage="_Definition", ThisKey="DefinitionId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public Definition Definition
		{
			get
			{
				return this._Definition.Entity;
			}
			set
			{
				Definition previousValue = this._Definition.Entity;
				if (((previousValue != value) 
							|| (this._Definition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Definition.Entity = null;
						previousValue.PropertyDefinitions.Remove(this);
					}
					this._Definition.Entity = value;
					if ((value != null))
					{
						value.PropertyDefinitions.Add(this);
						this._DefinitionId = value.Id;
					}
					else
					{
						// DefinitionId falls back to Guid.Empty, which a later submit would not
						// persist if the DeleteOnNull rule removes the row.
						this._DefinitionId = default(System.Guid);
					}
					this.SendPropertyChanged("Definition");
				}
			}
		}
		
		/// <summary>
		/// Unlike Definition, this association has no cascade or DeleteOnNull; clearing Property
		/// only sets PropertyId to Guid.Empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Property_PropertyDefinition", Storage="_Property", ThisKey="PropertyId", OtherKey="Id", IsForeignKey=true)]
		public Property Property
		{
			get
			{
				return this._Property.Entity;
			}
			set
			{
				Property previousValue = this._Property.Entity;
				if (((previousValue != value) 
							|| (this._Property.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Property.Entity = null;
						previousValue.PropertyDefinitions.Remove(this);
					}
					this._Property.Entity = value;
					if ((value != null))
					{
						value.PropertyDefinitions.Add(this);
						this._PropertyId = value.Id;
					}
					else
					{
						this._PropertyId = default(System.Guid);
					}
					this.SendPropertyChanged("Property");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Invokes handlers with the shared empty-name arguments; nothing is raised when no handler
		/// is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new arguments each time. The names passed in are literal strings, so renaming a
		/// property means changing its string in the setter too.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// A default EntityRef has no loaded or assigned value, which is what lets the key setters
		/// accept direct writes on a fresh or freshly deserialized object.
		/// </summary>
		private void Initialize()
		{
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
			this._Definition = default(EntityRef<Definition>);
			this._Property = default(EntityRef<Property>);
		}
	}
}
#pragma warning restore 1591
