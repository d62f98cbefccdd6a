/*
 * Maps one row of dbo.MasterData for LINQ to SQL and DataContract serialization: a table name,
 * free-form Fields and Data text, the owning project and the creating user. Scalar setters raise
 * PropertyChanging and then PropertyChanged, and only when the value really differs, so a change
 * tracker hears of every edit and of nothing else. ProjectId and CreatedBy are the foreign keys
 * behind the Project and User references. Once a reference is loaded or assigned, its key can only
 * change through the reference, whose setter rewrites the key and moves this row between the
 * parents' MasterDatas collections.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MasterData")]
	public class MasterData : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One shared args instance with an empty name serves every PropertyChanging call, because
		/// the event only signals that something is about to change, not which property, so no
		/// per-call allocation is needed.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _Id;

		private string _TableName;

		private string _Fields;

		private string _Data;

		private System.Guid _ProjectId;

		private System.Guid _CreatedBy;

		private System.DateTime _CreateDate;

		/// <summary>
		/// These holders track whether a parent has been loaded or assigned, and that state decides
		/// whether the matching key may still be written directly.
		/// </summary>
		private EntityRef<Project> _Project;

		private EntityRef<User> _User;

		/// <summary>
		/// The constructor and deserialization both go through Initialize, so the association
		/// holders start empty on either path.
		/// </summary>
		public MasterData()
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
				// Assigning the same Id again raises no events, so rewriting an unchanged value
				// does not mark the entity as changed.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// The column is non-nullable and limited to 250 characters, so a null or longer TableName
		/// fails when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableName", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public string TableName
		{
			get
			{
				return this._TableName;
			}
			set
			{
				if ((this._TableName != value))
				{
					this.SendPropertyChanging();
					this._TableName = value;
					this.SendPropertyChanged("TableName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fields", DbType="NVarChar(MAX)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public string Fields
		{
			get
			{
				return this._Fields;
			}
			set
			{
				if ((this._Fields != value))
				{
					this.SendPropertyChanging();
					this._Fields = value;
					this.SendPropertyChanged("Fields");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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
					// Once Project has been loaded or assigned, ProjectId has to follow it, so a
					// direct key change throws instead of letting the key and the reference
					// disagree; change Project instead.
					if (this._Project.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProjectId = value;
					this.SendPropertyChanged("ProjectId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
					// CreatedBy is locked by the User reference in the same way.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
				}
			}
		}

		/// <summary>
		/// SQL Server DateTime starts in 1753, so CreateDate must be set before insert;
		/// default(DateTime) lies outside that range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public System.DateTime CreateDate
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_MasterData", Storage="_Project", ThisKey="ProjectId", OtherKey="Id", IsForeignKey=true)]
		public Project Project
		{
			get
			{
				return this._Project.Entity;
			}
			set
			{
				Project previousValue = this._Project.Entity;
				// The second test lets a first assignment run even when it equals the current
				// value; for example, assigning null to a fresh instance still runs, marks the
				// reference as assigned and so locks ProjectId.
				if (((previousValue != value) 
							|| (this._Project.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if the old project's
						// collection calls back into this setter with null, that call finds
						// nothing to change and returns.
						this._Project.Entity = null;
						previousValue.MasterDatas.Remove(this);
					}
					// With the new project already stored, a callback from Add that assigns the
					// same project sees equal values and an assigned reference, so it does not
					// recurse.
					this._Project.Entity = value;
					if ((value != null))
					{
						value.MasterDatas.Add(this);
						// The key is copied straight into the field, which bypasses the guarded
						// ProjectId setter; a project with Id p gives ProjectId p.
						this._ProjectId = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to default(Guid) rather than
						// leaving the old parent's key.
						this._ProjectId = default(System.Guid);
					}
					this.SendPropertyChanged("Project");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_MasterData", Storage="_User", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// Same steps as Project, applied to CreatedBy and the user's MasterDatas
				// collection.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.MasterDatas.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.MasterDatas.Add(this);
						this._CreatedBy = value.Id;
					}
					else
					{
						this._CreatedBy = default(System.Guid);
					}
					this.SendPropertyChanged("User");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The method is virtual, so a subclass can override how changes are announced, and the
		/// null check covers the case where no one has subscribed.
		/// </summary>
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
		/// Resets both references to empty holders; this is needed on deserialization, because
		/// DataContractSerializer does not run the constructor.
		/// </summary>
		private void Initialize()
		{
			this._Project = default(EntityRef<Project>);
			this._User = default(EntityRef<User>);
		}

		/// <summary>
		/// Runs before DataContract deserialization fills the members, giving the object the same
		/// starting state the constructor would give it.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.Initialize();
		}
	}
}
#pragma warning restore 1591
