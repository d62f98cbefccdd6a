/*
 * Maps one row of dbo.Property_Popularity, which links a Property and a DataSet by key and holds a
 * nullable products count and a short rule hash string. Column setters follow the same pattern:
 * they compare first, raise PropertyChanging, write, then raise PropertyChanged with the property
 * name. Both keys are guarded by their EntityRef and are written directly by the association
 * setters, which also add or remove this object in the parent's Property_Popularities collection.
 * Both associations cascade on delete and use DeleteOnNull.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Property_Popularity")]
	[global::System.Runtime.Serialization.DataContractAttribute()]
	public class Property_Popularity : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name arguments, so PropertyChanging never says which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private System.Guid _PropertyId;
		
		private System.Guid _DataSetId;
		
		private System.Nullable<int> _ProductsCount;
		
		private string _RuleHash;
		
		private EntityRef<DataSet> _DataSet;
		
		private EntityRef<Property> _Property;
		
		public Property_Popularity()
		{
			this.Initialize();
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyId", DbType="UniqueIdentifier NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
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
					// Throws once Property has been loaded or assigned; change the link through
					// the Property association instead. Assigning the same Guid skips the check.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetId", DbType="UniqueIdentifier NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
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
					// Same guard for the DataSet reference.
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
		/// Nullable count: null and 0 compare as different, so changing one to the other raises
		/// change events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductsCount", DbType="Int")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
		public System.Nullable<int> ProductsCount
		{
			get
			{
				return this._ProductsCount;
			}
			set
			{
				if ((this._ProductsCount != value))
				{
					this.SendPropertyChanging();
					this._ProductsCount = value;
					this.SendPropertyChanged("ProductsCount");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) is a non-Unicode column of at most 50 characters, a limit this setter does
		/// not enforce.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RuleHash", DbType="VarChar(50)")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
		public string RuleHash
		{
			get
			{
				return this._RuleHash;
			}
			set
			{
				if ((this._RuleHash != value))
				{
					this.SendPropertyChanging();
					this._RuleHash = value;
					this.SendPropertyChanged("RuleHash");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means clearing DataSet marks this row for deletion on submit, and deleting
		/// the DataSet cascades to it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSet_Property_Popularity", Storage="_DataSet", ThisKey="DataSetId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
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
						// The reference is cleared before the old data set's collection drops this
						// entity.
						previousValue.Property_Popularities.Remove(this);
					}
					this._DataSet.Entity = value;
					if ((value != null))
					{
						value.Property_Popularities.Add(this);
						// Written straight to the field because the DataSetId setter would throw
						// while _DataSet holds a value.
						this._DataSetId = value.Id;
					}
					else
					{
						// The NOT NULL key falls back to Guid.Empty when the data set is cleared.
						this._DataSetId = default(System.Guid);
					}
					this.SendPropertyChanged("DataSet");
				}
			}
		}
		
		/// <summary>
		/// Also cascading with DeleteOnNull, so a row disappears when either its property or its
		/// data set goes away.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Property_Property_Popularity", Storage="_Property", ThisKey="PropertyId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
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
						previousValue.Property_Popularities.Remove(this);
					}
					this._Property.Entity = value;
					if ((value != null))
					{
						value.Property_Popularities.Add(this);
						// Bypasses the PropertyId setter, which would throw now that _Property is
						// assigned.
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
		/// Resets both references to their default, unassigned state, so the key setters accept
		/// direct writes.
		/// </summary>
		private void Initialize()
		{
			this._DataSet = default(EntityRef<DataSet>);
			this._Property = default(EntityRef<Property>);
		}

                /// <summary>
                /// Deserialization skips the constructor, so this hook calls Initialize to give the
                /// references the same starting state a constructed object gets.
                /// </summary>
                [global::System.Runtime.Serialization.OnDeserializing, global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
                public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
                {
                    Initialize();
                }
	}
}
#pragma warning restore 1591
