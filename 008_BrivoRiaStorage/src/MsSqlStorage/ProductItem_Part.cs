/*
 * Maps one row of dbo.ProductItem_Part: a piece of text that belongs to one ProductItem and to one
 * ProductItem_ImportField, the latter through InputColumnId. The primary key is a database
 * identity. Both foreign keys are guarded so that, once their references are set, they change only
 * through those reference properties. Each reference setter also moves this part between the
 * ProductItem_Parts collections on its old and new parents.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductItem_Part")]
	public class ProductItem_Part : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// Shared args with an empty name, so listeners are not told which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _Id;

		private System.Guid _ProductItemId;

		private System.Guid _InputColumnId;

		private string _Data;

		private EntityRef<ProductItem> _ProductItem;

		private EntityRef<ProductItem_ImportField> _ProductItem_ImportField;

		public ProductItem_Part()
		{
			this.Initialize();
		}

		/// <summary>
		/// The database assigns Id on insert, and AutoSync.OnInsert reads it back into this object.
		/// Before insert it stays 0 unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		public long Id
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
					// Once the ProductItem reference is loaded or assigned, a different key here
					// throws ForeignKeyReferenceAlreadyHasValueException.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InputColumnId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public System.Guid InputColumnId
		{
			get
			{
				return this._InputColumnId;
			}
			set
			{
				if ((this._InputColumnId != value))
				{
					// The same guard applies for the import-field reference, so InputColumnId and
					// ProductItem_ImportField stay in agreement.
					if (this._ProductItem_ImportField.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._InputColumnId = value;
					this.SendPropertyChanged("InputColumnId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="NVarChar(MAX)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProductItem_ProductItem_Part", Storage="_ProductItem", ThisKey="ProductItemId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public ProductItem ProductItem
		{
			get
			{
				return this._ProductItem.Entity;
			}
			set
			{
				ProductItem previousValue = this._ProductItem.Entity;
				// A first assignment passes even when equal, such as null on a reference not yet
				// loaded, so the reference gets marked as assigned.
				if (((previousValue != value) 
							|| (this._ProductItem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old ProductItem's
						// collection, so a re-entrant null assignment finds nothing to change.
						this._ProductItem.Entity = null;
						previousValue.ProductItem_Parts.Remove(this);
					}
					this._ProductItem.Entity = value;
					if ((value != null))
					{
						value.ProductItem_Parts.Add(this);
						// Direct field write, bypassing the ProductItemId guard and its events.
						this._ProductItemId = value.Id;
					}
					else
					{
						// The key becomes Guid.Empty. DeleteOnNull=true on this association makes
						// LINQ to SQL delete the part on submit.
						this._ProductItemId = default(System.Guid);
					}
					this.SendPropertyChanged("ProductItem");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProductItem_ImportField_ProductItem_Part", Storage="_ProductItem_ImportField", ThisKey="InputColumnId", OtherKey="Id", IsForeignKey=true)]
		public ProductItem_ImportField ProductItem_ImportField
		{
			get
			{
				return this._ProductItem_ImportField.Entity;
			}
			set
			{
				ProductItem_ImportField previousValue = this._ProductItem_ImportField.Entity;
				if (((previousValue != value) 
							|| (this._ProductItem_ImportField.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Example: removing from the old field's set fires its
						// detach_ProductItem_Parts, which sets this property to null. Because
						// Entity was already cleared and counts as assigned, that nested call sees
						// null equal to null and stops.
						this._ProductItem_ImportField.Entity = null;
						previousValue.ProductItem_Parts.Remove(this);
					}
					this._ProductItem_ImportField.Entity = value;
					if ((value != null))
					{
						// Entity already holds the new field, so the attach_ProductItem_Parts
						// callback fired by Add assigns the same value back and the nested setter
						// does nothing.
						value.ProductItem_Parts.Add(this);
						this._InputColumnId = value.Id;
					}
					else
					{
						// This association has no DeleteOnNull, so only InputColumnId is reset to
						// Guid.Empty.
						this._InputColumnId = default(System.Guid);
					}
					this.SendPropertyChanged("ProductItem_ImportField");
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
			// Resets both references. This type owns no collections.
			this._ProductItem = default(EntityRef<ProductItem>);
			this._ProductItem_ImportField = default(EntityRef<ProductItem_ImportField>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// The constructor does not run on deserialization, so both references are reset here
			// before members are filled.
			this.Initialize();
		}
	}
}
#pragma warning restore 1591
