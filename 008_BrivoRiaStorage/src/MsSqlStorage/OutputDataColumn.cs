/*
 * Maps one row of dbo.Output_DataColumn, a named string value that may be null and belongs to one
 * OutputData row, for LINQ to SQL and DataContract serialization. The OutputData setter here and
 * OutputData's attach and detach callbacks call each other. As a result, the reference,
 * OutputDataId and the parent's OutputDataColumns set stay in agreement whichever side is changed.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.ComponentModel;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Output_DataColumn")]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class OutputDataColumn : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _Id;

		private System.Guid _OutputDataId;

		private string _ColumnName;

		private string _ColumnValue;

		private EntityRef<OutputData> _OutputData;

		public OutputDataColumn()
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

		[Column(Storage="_OutputDataId", DbType="UniqueIdentifier NOT NULL")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public System.Guid OutputDataId
		{
			get
			{
				return this._OutputDataId;
			}
			set
			{
				if ((this._OutputDataId != value))
				{
					// Once the reference is loaded or assigned, the row must be moved by assigning
					// OutputData, whose setter writes the key field itself.
					if (this._OutputData.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OutputDataId = value;
					this.SendPropertyChanged("OutputDataId");
				}
			}
		}

		[Column(Storage="_ColumnName", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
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

		/// <summary>
		/// The only nullable column here; ColumnName is NOT NULL and limited to 255 characters.
		/// </summary>
		[Column(Storage="_ColumnValue", DbType="NVarChar(MAX)")]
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

		/// <summary>
		/// DeleteOnNull means that a row whose OutputData becomes null is deleted on submit, rather
		/// than saved with an empty key; this includes removal from the parent's OutputDataColumns.
		/// </summary>
		[Association(Name="OutputData_OutputDataColumn", Storage="_OutputData", ThisKey="OutputDataId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public OutputData OutputData
		{
			get
			{
				return this._OutputData.Entity;
			}
			set
			{
				OutputData previousValue = this._OutputData.Entity;
				// The second test lets the first assignment run even when the value is unchanged,
				// so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._OutputData.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The entity is cleared before the removal, so the parent's detach
						// callback sets OutputData to null again, finds the previous value already
						// null and the reference assigned, and returns at the check above.
						this._OutputData.Entity = null;
						previousValue.OutputDataColumns.Remove(this);
					}
					this._OutputData.Entity = value;
					if ((value != null))
					{
						value.OutputDataColumns.Add(this);
						// Written to the field because the OutputDataId setter would throw now
						// that the reference is assigned.
						this._OutputDataId = value.Id;
					}
					else
					{
						this._OutputDataId = default(System.Guid);
					}
					this.SendPropertyChanged("OutputData");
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
		/// Run by the constructor and by OnDeserializing, since DataContract deserialization does
		/// not call constructors.
		/// </summary>
		private void Initialize()
		{
			this._OutputData = default(EntityRef<OutputData>);
		}

		[global::System.Runtime.Serialization.OnDeserializingAttribute()]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void OnDeserializing(StreamingContext context)
		{
			this.Initialize();
		}
	}
}
