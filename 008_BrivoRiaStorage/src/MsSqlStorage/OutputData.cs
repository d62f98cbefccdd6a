/*
 * Maps one row of dbo.Output_Data: a stored text payload with a key, a user name and an optional
 * creation time. Each row is owned by a ProductItem and owns a set of OutputDataColumn rows. The
 * ProductItem association keeps ProductItemId and the parent's OutputDatas collection in step. The
 * OutputDataColumns set calls back into the attach and detach methods, so each child's OutputData
 * reference follows the set. During DataContract serialization, the serializing flag makes a child
 * set that was never loaded serialize as absent; the serialization callbacks set and clear the
 * flag.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Output_Data")]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class OutputData : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance with an empty property name is used for every PropertyChanging
		/// event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _Id;

		private string _Data;

		private System.Guid _ProductItemId;

		private string _Key;

		private string _UserName;

		private System.Nullable<System.DateTime> _CreateDate;

		private EntitySet<OutputDataColumn> _OutputDataColumns;

		private EntityRef<ProductItem> _ProductItem;
		
		public OutputData()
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

		/// <summary>
		/// Data, Key and UserName are all declared NOT NULL with CanBeNull=false, so none of them
		/// can be stored as null.
		/// </summary>
		[Column(Storage="_Data", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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

		[Column(Storage="_ProductItemId", DbType="UniqueIdentifier NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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

		/// <summary>
		/// The mapped name is bracketed because KEY is a reserved word in SQL Server, so the
		/// generated SQL must quote it.
		/// </summary>
		[Column(Storage="_Key", DbType="NVarChar(2000) NOT NULL", CanBeNull=false, Name="[Key]")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public string Key
		{
			get
			{
				return this._Key;
			}
			set
			{
				if ((this._Key != value))
				{
					this.SendPropertyChanging();
					this._Key = value;
					this.SendPropertyChanged("Key");
				}
			}
		}

		[Column(Storage="_UserName", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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

		/// <summary>
		/// Unlike the other scalar columns here, this one is nullable; nothing in this class fills
		/// it.
		/// </summary>
		[Column(Storage="_CreateDate", DbType="DateTime")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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

		/// <summary>
		/// This side has no IsForeignKey, because the key lives in OutputDataColumn.OutputDataId;
		/// EmitDefaultValue=false leaves the member out of the output whenever the getter returns
		/// null.
		/// </summary>
		[Association(Name="OutputData_OutputDataColumn", Storage="_OutputDataColumns", OtherKey="OutputDataId", ThisKey="Id")]
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
		public EntitySet<OutputDataColumn> OutputDataColumns
		{
			get
            {
                // While serializing, a set that was never loaded or assigned returns null, so the
                // serializer omits it instead of enumerating it, which would run a deferred load
                // on an attached entity; outside serialization, the set itself is always returned.
                if (serializing && !this._OutputDataColumns.HasLoadedOrAssignedValues)
                    return null;
				return this._OutputDataColumns;
			}
			set
			{
				// Assign replaces the set's contents, and the attach and detach callbacks below
				// update each child's OutputData reference to match.
				this._OutputDataColumns.Assign(value);
			}
		}

		/// <summary>
		/// DeleteOnNull means that setting ProductItem to null marks this row for deletion on
		/// submit; deleting a ProductItem cascades to its rows.
		/// </summary>
		[Association(Name="ProductItem_OutputData", Storage="_ProductItem", ThisKey="ProductItemId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public ProductItem ProductItem
		{
			get
			{
				return this._ProductItem.Entity;
			}
			set
			{
				ProductItem previousValue = this._ProductItem.Entity;
				// The second test lets the first assignment run even when the value is unchanged,
				// so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._ProductItem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProductItem.Entity = null;
						previousValue.OutputDatas.Remove(this);
					}
					this._ProductItem.Entity = value;
					if ((value != null))
					{
						// Adds this row to the new parent's OutputDatas and copies the parent's Id
						// into the key field directly, because the ProductItemId setter would
						// throw now that the reference is assigned.
						value.OutputDatas.Add(this);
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
		/// Called by the EntitySet when a child is added; assigning OutputData removes the child
		/// from any previous parent's set and copies this row's Id into its OutputDataId.
		/// </summary>
		private void attach_OutputDataColumns(OutputDataColumn entity)
		{
			this.SendPropertyChanging();
			entity.OutputData = this;
		}

		/// <summary>
		/// Called when a child is removed; because the child's OutputData association has
		/// DeleteOnNull, nulling it here also marks the child for deletion on submit and sets its
		/// OutputDataId to Guid.Empty.
		/// </summary>
		private void detach_OutputDataColumns(OutputDataColumn entity)
		{
			this.SendPropertyChanging();
			entity.OutputData = null;
		}

		private void Initialize()
		{
			// Created here and recreated on deserialization; otherwise the field would be null
			// after DataContract deserialization, and both accessors of OutputDataColumns would
			// throw.
			this._OutputDataColumns = new EntitySet<OutputDataColumn>(new Action<OutputDataColumn>(this.attach_OutputDataColumns), new Action<OutputDataColumn>(this.detach_OutputDataColumns));
			this._ProductItem = default(EntityRef<ProductItem>);
		}

        [global::System.Runtime.Serialization.OnDeserializingAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void OnDeserializing(StreamingContext context)
        {
            this.Initialize();
        }

        /// <summary>
        /// True only between OnSerializing and OnSerialized for this instance; only the
        /// OutputDataColumns getter reads it.
        /// </summary>
        private bool serializing;

        [global::System.Runtime.Serialization.OnSerializingAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void OnSerializing(StreamingContext context)
        {
            this.serializing = true;
        }

        [global::System.Runtime.Serialization.OnSerializedAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void OnSerialized(StreamingContext context)
        {
            this.serializing = false;
        }
	}
}
