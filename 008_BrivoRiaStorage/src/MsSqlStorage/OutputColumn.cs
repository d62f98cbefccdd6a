/*
 * Maps dbo.OutputColumn rows: a named, positioned column with a type code, format and project ids,
 * and two user keys, CreatedBy and the nullable ChangedBy. It owns two child sets,
 * OutputColumnRules joined on ColumnId and OutputColumn_Descriptions joined on OutputColumnId,
 * whose attach and detach callbacks point each child's OutputColumn at this object or at null. Its
 * two User references pair User with ChangedBy and User1 with CreatedBy. Each reference guards its
 * key and moves this column between that user's OutputColumns or OutputColumns1 collection. A
 * serializing flag hides unloaded child sets during DataContract serialization.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OutputColumn")]
	public class OutputColumn : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _Id;

		private string _Name;

		private System.Guid _FormatId;

		private System.Guid _ProjectId;

		private int _Pos;

		private short _Type;

		private System.Guid _CreatedBy;

		private System.Nullable<System.Guid> _ChangedBy;

		/// <summary>
		/// Initialize sets both set fields, and they are not null afterwards; only the getters
		/// return null, during serialization.
		/// </summary>
		private EntitySet<OutputColumnRule> _OutputColumnRules;

		private EntitySet<OutputColumn_Description> _OutputColumn_Descriptions;

		/// <summary>
		/// As the Association attributes below state, _User pairs with ChangedBy and _User1 pairs
		/// with CreatedBy, and the key setters check the references in that pairing.
		/// </summary>
		private EntityRef<User> _User;

		private EntityRef<User> _User1;

		private bool serializing;

		public OutputColumn()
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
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

		/// <summary>
		/// FormatId and ProjectId have no reference in this class, so they can be set at any time
		/// without a foreign-key check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormatId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public System.Guid FormatId
		{
			get
			{
				return this._FormatId;
			}
			set
			{
				if ((this._FormatId != value))
				{
					this.SendPropertyChanging();
					this._FormatId = value;
					this.SendPropertyChanged("FormatId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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

		/// <summary>
		/// Pos and Type are plain NOT NULL integers, and nothing here keeps Pos unique or
		/// contiguous within a project.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pos", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public int Pos
		{
			get
			{
				return this._Pos;
			}
			set
			{
				if ((this._Pos != value))
				{
					this.SendPropertyChanging();
					this._Pos = value;
					this.SendPropertyChanged("Pos");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="SmallInt NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public short Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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
					// CreatedBy is locked by _User1, not _User: once User1 is loaded or assigned,
					// change User1 instead.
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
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
					// ChangedBy is locked by _User; null is an accepted key because the column is
					// nullable.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OutputColumn_OutputColumnRule", Storage="_OutputColumnRules", ThisKey="Id", OtherKey="ColumnId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9, EmitDefaultValue=false)]
		public EntitySet<OutputColumnRule> OutputColumnRules
		{
			get
			{
				// While serializing, an unloaded set comes back as null, so with
				// EmitDefaultValue=false it is omitted rather than loaded.
				if ((this.serializing && (this._OutputColumnRules.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._OutputColumnRules;
			}
			set
			{
				// Assign swaps in the given rules, running detach on removed rules and attach on
				// added ones, so each rule's OutputColumn follows.
				this._OutputColumnRules.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OutputColumn_OutputColumn_Description", Storage="_OutputColumn_Descriptions", ThisKey="Id", OtherKey="OutputColumnId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=10, EmitDefaultValue=false)]
		public EntitySet<OutputColumn_Description> OutputColumn_Descriptions
		{
			get
			{
				// The descriptions set is hidden during serialization in the same way when it has
				// not been loaded.
				if ((this.serializing && (this._OutputColumn_Descriptions.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._OutputColumn_Descriptions;
			}
			set
			{
				this._OutputColumn_Descriptions.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_OutputColumn", Storage="_User", ThisKey="ChangedBy", OtherKey="Id", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// Same order as the other association setters: clear the reference, remove this
				// column from the old user's OutputColumns, store the new user, add this column,
				// then copy the key.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.OutputColumns.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.OutputColumns.Add(this);
						this._ChangedBy = value.Id;
					}
					else
					{
						// default(Nullable<Guid>) is null, so clearing User leaves ChangedBy null;
						// a column whose ChangedBy was u stores null afterwards.
						this._ChangedBy = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_OutputColumn1", Storage="_User1", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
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
					// User1 uses the user's OutputColumns1 collection, so the creating and
					// changing roles of the same user stay in separate collections.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User1.Entity = null;
						previousValue.OutputColumns1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.OutputColumns1.Add(this);
						// A user with Id u gives CreatedBy u, while clearing User1 resets
						// CreatedBy to default(Guid), not null, because the column is NOT NULL.
						this._CreatedBy = value.Id;
					}
					else
					{
						this._CreatedBy = default(System.Guid);
					}
					this.SendPropertyChanged("User1");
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
		/// Attach and detach for both child sets first mark this column as changing and then point
		/// the child's OutputColumn at this column or at null.
		/// </summary>
		private void attach_OutputColumnRules(OutputColumnRule entity)
		{
			this.SendPropertyChanging();
			entity.OutputColumn = this;
		}

		private void detach_OutputColumnRules(OutputColumnRule entity)
		{
			this.SendPropertyChanging();
			entity.OutputColumn = null;
		}

		private void attach_OutputColumn_Descriptions(OutputColumn_Description entity)
		{
			this.SendPropertyChanging();
			entity.OutputColumn = this;
		}

		private void detach_OutputColumn_Descriptions(OutputColumn_Description entity)
		{
			this.SendPropertyChanging();
			entity.OutputColumn = null;
		}

		/// <summary>
		/// Builds both child sets with this instance's callbacks and resets both user references;
		/// OnDeserializing calls it because DataContractSerializer skips the constructor.
		/// </summary>
		private void Initialize()
		{
			this._OutputColumnRules = new EntitySet<OutputColumnRule>(new Action<OutputColumnRule>(this.attach_OutputColumnRules), new Action<OutputColumnRule>(this.detach_OutputColumnRules));
			this._OutputColumn_Descriptions = new EntitySet<OutputColumn_Description>(new Action<OutputColumn_Description>(this.attach_OutputColumn_Descriptions), new Action<OutputColumn_Description>(this.detach_OutputColumn_Descriptions));
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.Initialize();
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializingAttribute]
		public void OnSerializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Raised before serialization starts; the child-set getters read this flag.
			this.serializing = true;
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializedAttribute]
		public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Cleared afterwards, so normal access again returns the sets and loads them on
			// demand.
			this.serializing = false;
		}
	}
}
#pragma warning restore 1591
