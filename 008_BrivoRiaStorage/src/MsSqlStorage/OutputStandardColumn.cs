/*
 * Maps rows of dbo.Output_StandardColumn, each a name and value pair that belongs to one
 * OutputStandard and one ProductItem, and exposes them as data contracts. Scalar setters follow
 * the same skip-if-equal, hook, notify, store, notify order as OutputStandard. The two association
 * setters move this column between the parents' OutputStandardColumns collections and copy the
 * parent's Id into the key. For OutputStandard, that collection's attach and detach callbacks call
 * back into this class's setter. Initialize resets both references, and it runs from the
 * constructor and before deserialization.
 */
namespace BrivoRia.Storage.MsSqlStorage {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Runtime.Serialization;
	using BrivoRia.Core;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Output_StandardColumn")]
	[DataContractAttribute()]
	public partial class OutputStandardColumn : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Guid _OutputStandardId;
		
		private System.Guid _ProductItemId;
		
		private string _ColumnName;
		
		private string _ColumnValue;
		
		private EntityRef<OutputStandard> _OutputStandard;
		
		private EntityRef<ProductItem> _ProductItem;

		public OutputStandardColumn()
		{
			this.Initialize();
		}
		
		/// <summary>
		/// This key is an identity column. AutoSync.OnInsert reads the value the database assigned
		/// back into Id after the row is inserted, so a new column has Id 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		[DataMemberAttribute(Order=1)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutputStandardId", DbType="UniqueIdentifier NOT NULL")]
		[DataMemberAttribute(Order=2)]
		public System.Guid OutputStandardId
		{
			get
			{
				return this._OutputStandardId;
			}
			set
			{
				if ((this._OutputStandardId != value))
				{
					// Once the OutputStandard reference is loaded or assigned, the key may change
					// only through that property. Otherwise this throws
					// ForeignKeyReferenceAlreadyHasValueException.
					if (this._OutputStandard.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnOutputStandardIdChanging(value);
					this.SendPropertyChanging();
					this._OutputStandardId = value;
					this.SendPropertyChanged("OutputStandardId");
					this.OnOutputStandardIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductItemId", DbType="UniqueIdentifier NOT NULL")]
		[DataMemberAttribute(Order=3)]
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
					// Same rule, tied to the ProductItem reference.
					if (this._ProductItem.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnProductItemIdChanging(value);
					this.SendPropertyChanging();
					this._ProductItemId = value;
					this.SendPropertyChanged("ProductItemId");
					this.OnProductItemIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The mapping declares the column non-null, but the setter itself accepts a null string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ColumnName", CanBeNull=false, DbType="NVarChar(255) NOT NULL")]
		[DataMemberAttribute(Order=4)]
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
					this.OnColumnNameChanging(value);
					this.SendPropertyChanging();
					this._ColumnName = value;
					this.SendPropertyChanged("ColumnName");
					this.OnColumnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ColumnValue", DbType="NVarChar(MAX)")]
		[DataMemberAttribute(Order=5)]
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
					this.OnColumnValueChanging(value);
					this.SendPropertyChanging();
					this._ColumnValue = value;
					this.SendPropertyChanged("ColumnValue");
					this.OnColumnValueChanged();
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting this reference to null turns the row into a deletion on
		/// submit instead of saving it with an empty key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OutputStandard_OutputStandardColumn", Storage="_OutputStandard", ThisKey="OutputStandardId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public OutputStandard OutputStandard
		{
			get
			{
				return this._OutputStandard.Entity;
			}
			set
			{
				// Example: moving from standard S1 to S2 clears the reference, removes this column
				// from S1's set, sets S2, adds the column to S2's set, and copies S2.Id into
				// _OutputStandardId.
				OutputStandard previousValue = this._OutputStandard.Entity;
				if (((previousValue != value) 
							|| (this._OutputStandard.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference first matters. Remove runs
						// detach_OutputStandardColumns, which sets this property to null again,
						// and that nested call sees null on both sides with the reference already
						// assigned, so it exits without repeating work.
						this._OutputStandard.Entity = null;
						previousValue.OutputStandardColumns.Remove(this);
					}
					this._OutputStandard.Entity = value;
					if ((value != null))
					{
						// Add runs attach_OutputStandardColumns, which assigns this property back
						// to the parent. The reference was already set just before, so that nested
						// call finds no change and returns.
						value.OutputStandardColumns.Add(this);
						this._OutputStandardId = value.Id;
					}
					else
					{
						// Without a parent, the key becomes Guid.Empty.
						this._OutputStandardId = default(System.Guid);
					}
					this.SendPropertyChanged("OutputStandard");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProductItem_OutputStandardColumn", Storage="_ProductItem", ThisKey="ProductItemId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public ProductItem ProductItem
		{
			get
			{
				return this._ProductItem.Entity;
			}
			set
			{
				// Follows the same sequence for ProductItem, keeping
				// ProductItem.OutputStandardColumns and _ProductItemId in step.
				ProductItem previousValue = this._ProductItem.Entity;
				if (((previousValue != value) 
							|| (this._ProductItem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProductItem.Entity = null;
						previousValue.OutputStandardColumns.Remove(this);
					}
					this._ProductItem.Entity = value;
					if ((value != null))
					{
						value.OutputStandardColumns.Add(this);
						this._ProductItemId = value.Id;
					}
					else
					{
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
		/// Only the two references are reset here, since this class owns no child collection.
		/// OnCreated runs afterwards on both paths.
		/// </summary>
		private void Initialize()
		{
			this._OutputStandard = default(EntityRef<OutputStandard>);
			this._ProductItem = default(EntityRef<ProductItem>);
			OnCreated();
		}
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnOutputStandardIdChanging(System.Guid value);
		partial void OnOutputStandardIdChanged();
		partial void OnProductItemIdChanging(System.Guid value);
		partial void OnProductItemIdChanged();
		partial void OnColumnNameChanging(string value);
		partial void OnColumnNameChanged();
		partial void OnColumnValueChanging(string value);
		partial void OnColumnValueChanged();
        [OnDeserializing]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnDeserializing(StreamingContext context)
        {
            // Deserialization skips the constructor, so this call gives the references their empty
            // state before members are filled in.
            Initialize();
        }
   #endregion
	}
}
#pragma warning restore 1591
