/*
 * Maps one row of dbo.ProductItem_DataColumn: a required name and an optional value attached to
 * one ProductItem_Data row through ProductItemDataId. Setters raise PropertyChanging and
 * PropertyChanged only when the value actually differs. The ProductItem_Data setter keeps the
 * reference, the key and the parent's ProductItem_DataColumns set consistent with one another.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductItem_DataColumn")]
	public class ProductItem_DataColumn : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// Shared args with an empty name, so listeners are told a change is coming but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _Id;

		private System.Guid _ProductItemDataId;

		private string _ColumnName;

		private string _ColumnValue;

		private EntityRef<ProductItem_Data> _ProductItem_Data;

		public ProductItem_DataColumn()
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductItemDataId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public System.Guid ProductItemDataId
		{
			get
			{
				return this._ProductItemDataId;
			}
			set
			{
				if ((this._ProductItemDataId != value))
				{
					// After the parent reference is loaded or assigned, the key is fixed here.
					// Change the parent through ProductItem_Data instead, which updates this key
					// itself.
					if (this._ProductItem_Data.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProductItemDataId = value;
					this.SendPropertyChanged("ProductItemDataId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ColumnName", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public string ColumnName
		{
			get
			{
				return this._ColumnName;
			}
			set
			{
				if ((this._ColumnName != value))
				{
					this.SendPropertyChanging();
					this._ColumnName = value;
					this.SendPropertyChanged("ColumnName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ColumnValue", DbType="NVarChar(MAX)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public string ColumnValue
		{
			get
			{
				return this._ColumnValue;
			}
			set
			{
				if ((this._ColumnValue != value))
				{
					this.SendPropertyChanging();
					this._ColumnValue = value;
					this.SendPropertyChanged("ColumnValue");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProductItem_Data_ProductItem_DataColumn", Storage="_ProductItem_Data", ThisKey="ProductItemDataId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public ProductItem_Data ProductItem_Data
		{
			get
			{
				return this._ProductItem_Data.Entity;
			}
			set
			{
				ProductItem_Data previousValue = this._ProductItem_Data.Entity;
				// A first assignment passes even when it equals the current value, so the
				// reference gets marked as assigned.
				if (((previousValue != value) 
							|| (this._ProductItem_Data.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Example moving a column from parent A to parent B. The reference is
						// cleared first, and then A's set removes the column. That removal fires
						// A's detach callback, which sets this property to null. In that nested
						// call the previous value and the new value are both null and the
						// reference is already assigned, so it stops at once.
						this._ProductItem_Data.Entity = null;
						previousValue.ProductItem_DataColumns.Remove(this);
					}
					this._ProductItem_Data.Entity = value;
					if ((value != null))
					{
						// Entity already holds B here, so when B's attach callback assigns B back,
						// the nested setter sees no change and returns.
						value.ProductItem_DataColumns.Add(this);
						// Direct field write, bypassing the ProductItemDataId check and its
						// events.
						this._ProductItemDataId = value.Id;
					}
					else
					{
						// The key becomes Guid.Empty. DeleteOnNull=true on this association makes
						// LINQ to SQL delete the orphaned row on submit.
						this._ProductItemDataId = default(System.Guid);
					}
					this.SendPropertyChanged("ProductItem_Data");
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
			// Only the parent reference needs resetting. This type owns no collection.
			this._ProductItem_Data = default(EntityRef<ProductItem_Data>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// The constructor is not run on deserialization, so the reference is reset here first.
			this.Initialize();
		}
	}
}
#pragma warning restore 1591
