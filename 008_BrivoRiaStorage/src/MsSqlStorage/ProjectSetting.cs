/*
 * Maps dbo.Project_Setting through LINQ to SQL: one optional text value per project, identified by
 * the project, the setting name and the group together. Column setters skip equal values;
 * otherwise they raise PropertyChanging, store the field and raise PropertyChanged. The three
 * columns that point at other rows (ProjectId, CreatedBy and ChangedBy) refuse direct changes once
 * their reference is loaded or assigned. The Project, User1 and User references keep those key
 * fields and the parents' collections in step. There is no child set and no serializing flag, so
 * deserialization only resets the references.
 */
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
    /// No reference carries DataMember, so keys and values are serialized but not the project or
    /// the users.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Project_Setting")]
	public class ProjectSetting : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _ProjectId;
		
		private string _Setting;
		
		private string _Group;
		
		private string _Value;
		
		private System.Guid _CreatedBy;
		
		private System.Nullable<System.Guid> _ChangedBy;

		private EntityRef<User> _User;
		
		private EntityRef<User> _User1;
		
		/// <summary>
		/// Backs ProjectId, which is both part of the primary key and a foreign key.
		/// </summary>
		private EntityRef<Project> _Project;
		
		public ProjectSetting()
		{
			this.Initialize();
		}
		
		/// <summary>
		/// First of the three key columns. Because it is also the foreign key to Project, it is
		/// locked once _Project is loaded or assigned, just like the user keys.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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
		
		/// <summary>
		/// Second key column; its setter has no foreign-key check and can change freely.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Setting", DbType="NVarChar(256) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public string Setting
		{
			get
			{
				return this._Setting;
			}
			set
			{
				if ((this._Setting != value))
				{
					this.SendPropertyChanging();
					this._Setting = value;
					this.SendPropertyChanged("Setting");
				}
			}
		}
		
		/// <summary>
		/// Third key column. The column name is bracketed because GROUP is an SQL keyword.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Group", DbType="NVarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true, Name="[Group]")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public string Group
		{
			get
			{
				return this._Group;
			}
			set
			{
				if ((this._Group != value))
				{
					this.SendPropertyChanging();
					this._Group = value;
					this.SendPropertyChanged("Group");
				}
			}
		}
		
		/// <summary>
		/// The only non-key text column. It is nullable, and only the database limits it to 256
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="NVarChar(256)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public string Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
		/// User drives ChangedBy and lists this setting in the user's Project_Settings collection,
		/// while User1 below drives CreatedBy through ProjectSettings.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_ProjectSetting", Storage="_User", ThisKey="ChangedBy", OtherKey="Id", IsForeignKey=true)]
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
						this._User.Entity = null;
						previousValue.Project_Settings.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.Project_Settings.Add(this);
						// Writes the field because the ChangedBy setter would throw now that _User
						// is assigned.
						this._ChangedBy = value.Id;
					}
					else
					{
						this._ChangedBy = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_ProjectSetting1", Storage="_User1", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ProjectSettings.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.ProjectSettings.Add(this);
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
		
		/// <summary>
		/// DeleteOnNull means that setting Project to null makes LINQ to SQL delete this row on
		/// submit instead of saving it with no project. DeleteRule records the cascading delete on
		/// the database side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_ProjectSetting", Storage="_Project", ThisKey="ProjectId", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Project Project
		{
			get
			{
				return this._Project.Entity;
			}
			set
			{
				Project previousValue = this._Project.Entity;
				// Reassigning moves the setting between projects' ProjectSettings collections.
				// Because ProjectId is part of the key, it also changes this row's identity.
				if (((previousValue != value) 
							|| (this._Project.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Project.Entity = null;
						previousValue.ProjectSettings.Remove(this);
					}
					this._Project.Entity = value;
					if ((value != null))
					{
						value.ProjectSettings.Add(this);
						this._ProjectId = value.Id;
					}
					else
					{
						// With no project, the key column resets to the Guid default, and
						// DeleteOnNull then removes the row rather than saving it.
						this._ProjectId = default(System.Guid);
					}
					this.SendPropertyChanged("Project");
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
		/// Only the three references need resetting here. This runs from the constructor and before
		/// deserialization, since the serializer skips the constructor.
		/// </summary>
		private void Initialize()
		{
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
			this._Project = default(EntityRef<Project>);
		}
		
		[global::System.Runtime.Serialization.OnDeserializingAttribute()]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.Initialize();
		}
	}
}
