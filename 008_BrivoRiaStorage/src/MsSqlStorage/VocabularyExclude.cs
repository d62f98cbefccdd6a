/*
 * Maps a row of dbo.Vocabulary_Exclude, a word tied to a project, to a LINQ to SQL entity that can
 * also be sent with DataContractSerializer. The row carries three foreign keys, and each is paired
 * with a reference: ProjectId with Project, CreatedBy with User1, and the nullable ChangedBy with
 * User. Assigning a reference writes its key and moves this row between the referenced objects'
 * collections. Setting a key directly is refused once its reference has a value. Every real change
 * raises PropertyChanging before and PropertyChanged after, which is how a change tracker notices
 * edits.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Vocabulary_Exclude")]
	public class VocabularyExclude : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// A single shared empty-named argument serves every PropertyChanging event, so no
		/// allocation happens per change and listeners are not told which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _Id;

		private string _Word;

		private System.Guid _ProjectId;

		private System.Guid _CreatedBy;

		private System.Nullable<System.Guid> _ChangedBy;

		private EntityRef<Project> _Project;

		/// <summary>
		/// _User carries the ChangedBy link and _User1 the CreatedBy link; both point at User rows,
		/// so the key name, not the field name, tells them apart.
		/// </summary>
		private EntityRef<User> _User;

		private EntityRef<User> _User1;

		public VocabularyExclude()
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
		/// CanBeNull=false records the NOT NULL column for LINQ to SQL; the setter itself does not
		/// reject null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Word", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public string Word
		{
			get
			{
				return this._Word;
			}
			set
			{
				if ((this._Word != value))
				{
					this.SendPropertyChanging();
					this._Word = value;
					this.SendPropertyChanged("Word");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
					// While Project holds an entity, a different raw ProjectId would contradict
					// it, so the change is refused; assign Project instead.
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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
					// CreatedBy is guarded by _User1, the reference that owns this key, not by
					// _User.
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public System.Nullable<System.Guid> ChangedBy
		{
			get
			{
				return this._ChangedBy;
			}
			set
			{
				// Nullable comparison: null against a Guid counts as a change, and null against
				// null does not, so clearing an already empty ChangedBy raises no events.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_VocabularyExclude", Storage="_Project", ThisKey="ProjectId", OtherKey="Id", IsForeignKey=true)]
		public Project Project
		{
			get
			{
				return this._Project.Entity;
			}
			set
			{
				Project previousValue = this._Project.Entity;
				// The HasLoadedOrAssignedValue test lets a first assignment equal to the current
				// value, such as null, still mark the reference as assigned.
				if (((previousValue != value) 
							|| (this._Project.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removal means a callback from the
						// project's collection that sets Project to null finds no change and
						// stops.
						this._Project.Entity = null;
						previousValue.VocabularyExcludes.Remove(this);
					}
					this._Project.Entity = value;
					if ((value != null))
					{
						value.VocabularyExcludes.Add(this);
						// The key is written to the field because the ProjectId setter would throw
						// now that the reference has a value.
						this._ProjectId = value.Id;
					}
					else
					{
						this._ProjectId = default(System.Guid);
					}
					this.SendPropertyChanged("Project");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_VocabularyExclude", Storage="_User", ThisKey="ChangedBy", OtherKey="Id", IsForeignKey=true)]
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
						// The changer link uses the user's Vocabulary_Excludes collection, while
						// User1 below uses VocabularyExcludes, so the two roles are listed
						// separately on the same user.
						previousValue.Vocabulary_Excludes.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.Vocabulary_Excludes.Add(this);
						this._ChangedBy = value.Id;
					}
					else
					{
						// Clearing the changer leaves ChangedBy null, not Guid.Empty, because the
						// column is nullable; Project and User1 fall back to Guid.Empty instead.
						this._ChangedBy = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_VocabularyExclude1", Storage="_User1", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.VocabularyExcludes.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						// Registering in the creator's collection and copying its Id keep
						// CreatedBy and User1 in step, e.g. assigning a user with Id X makes
						// CreatedBy X.
						value.VocabularyExcludes.Add(this);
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

		private void Initialize()
		{
			// All three references start as empty EntityRef values, which is what allows the
			// matching keys to be set freely until a reference is loaded or assigned.
			this._Project = default(EntityRef<Project>);
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Runs before DataContractSerializer fills members, since that serializer skips the
			// constructor and the references would otherwise be left uninitialised.
			this.Initialize();
		}
	}
}
#pragma warning restore 1591
