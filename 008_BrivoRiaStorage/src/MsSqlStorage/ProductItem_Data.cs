/*
 * Maps one row of the dbo.ProductItem_Data table for LINQ to SQL and for data-contract
 * serialization. Each row holds a text payload, a user name and a creation date. It belongs to one
 * ProductItem through ProductItemId and owns a set of ProductItem_DataColumn rows that point back
 * to it through ProductItemDataId. Setters raise PropertyChanging before and PropertyChanged after
 * a real change. The association setter and the set's attach and detach callbacks keep the object
 * references, the foreign keys and the other side's collection in step.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductItem_Data")]
	public class ProductItem_Data : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One shared instance with an empty property name, so PropertyChanging listeners learn
		/// only that this entity is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _Id;

		private System.Guid _ProductItemId;

		private string _Data;

		private string _UserName;

		private System.Nullable<System.DateTime> _CreateDate;

		private EntitySet<ProductItem_DataColumn> _ProductItem_DataColumns;

		private EntityRef<ProductItem> _ProductItem;

		/// <summary>
		/// True only between OnSerializing and OnSerialized. The ProductItem_DataColumns getter
		/// reads it.
		/// </summary>
		private bool serializing;

		public ProductItem_Data()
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductItemId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public System.Guid ProductItemId
		{
			get
			{
				return this._ProductItemId;
			}
			set
			{
				if ((this._ProductItemId != value))
				{
					// Once the ProductItem reference has been loaded or assigned, the key may
					// change only through the ProductItem property, so the key and the reference
					// cannot disagree.
					if (this._ProductItem.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProductItemId = value;
					this.SendPropertyChanged("ProductItemId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public string Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(256)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public System.Nullable<System.DateTime> CreateDate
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProductItem_Data_ProductItem_DataColumn", Storage="_ProductItem_DataColumns", ThisKey="Id", OtherKey="ProductItemDataId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6, EmitDefaultValue=false)]
		public EntitySet<ProductItem_DataColumn> ProductItem_DataColumns
		{
			get
			{
				// While serializing, a set that was never loaded or assigned returns null so it is
				// not loaded just to be written. With EmitDefaultValue=false the member is then
				// left out of the output.
				if ((this.serializing && (this._ProductItem_DataColumns.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._ProductItem_DataColumns;
			}
			set
			{
				// Assign replaces the set's contents, so each removed or added column passes
				// through the detach or attach callback below.
				this._ProductItem_DataColumns.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProductItem_ProductItem_Data", Storage="_ProductItem", ThisKey="ProductItemId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public ProductItem ProductItem
		{
			get
			{
				return this._ProductItem.Entity;
			}
			set
			{
				ProductItem previousValue = this._ProductItem.Entity;
				// The second test lets a first assignment through even when it equals the current
				// value, such as null on a reference not yet loaded, so the reference becomes
				// marked as assigned.
				if (((previousValue != value) 
							|| (this._ProductItem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// parent's collection, so any callback that sets it back to null finds
						// nothing left to change.
						this._ProductItem.Entity = null;
						previousValue.ProductItem_Datas.Remove(this);
					}
					this._ProductItem.Entity = value;
					if ((value != null))
					{
						value.ProductItem_Datas.Add(this);
						// Written to the field directly, which skips the throwing check in the
						// ProductItemId setter and its events.
						this._ProductItemId = value.Id;
					}
					else
					{
						// With no parent the key falls to Guid.Empty. The mapping has
						// DeleteOnNull=true, so LINQ to SQL deletes this row on submit.
						this._ProductItemId = default(System.Guid);
					}
					this.SendPropertyChanged("ProductItem");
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
		/// Runs when a column is added to the set. Setting the column's ProductItem_Data runs its
		/// setter, which copies this Id into its ProductItemDataId.
		/// </summary>
		private void attach_ProductItem_DataColumns(ProductItem_DataColumn entity)
		{
			this.SendPropertyChanging();
			entity.ProductItem_Data = this;
		}

		/// <summary>
		/// Runs when a column leaves the set. Clearing its reference resets its key to Guid.Empty
		/// through the column's setter.
		/// </summary>
		private void detach_ProductItem_DataColumns(ProductItem_DataColumn entity)
		{
			this.SendPropertyChanging();
			entity.ProductItem_Data = null;
		}

		private void Initialize()
		{
			// Passing the callbacks makes changes made through the collection also update each
			// column's back reference.
			this._ProductItem_DataColumns = new EntitySet<ProductItem_DataColumn>(new Action<ProductItem_DataColumn>(this.attach_ProductItem_DataColumns), new Action<ProductItem_DataColumn>(this.detach_ProductItem_DataColumns));
			this._ProductItem = default(EntityRef<ProductItem>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Deserialization does not run the constructor, so the set and reference are rebuilt
			// here before members are filled.
			this.Initialize();
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializingAttribute]
		public void OnSerializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.serializing = true;
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializedAttribute]
		public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.serializing = false;
		}
	}
}
#pragma warning restore 1591
