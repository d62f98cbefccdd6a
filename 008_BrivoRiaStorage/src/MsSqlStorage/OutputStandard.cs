/*
 * Maps rows of the dbo.Output_Standard table to objects through LINQ to SQL and exposes them as
 * data contracts for serialization. Each scalar setter runs the same sequence: skip if unchanged,
 * call a partial Changing hook, raise PropertyChanging, store the value, raise PropertyChanged,
 * then call the Changed hook. Foreign-key setters refuse changes once their association is loaded
 * or assigned. Association setters keep both sides in step by moving this object between the
 * parents' OutputStandards collections and copying the parent's Id into the key field. Initialize
 * builds the column set and its callbacks, and it runs from both the constructor and
 * OnDeserializing.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Output_Standard")]
	[DataContractAttribute()]
	public partial class OutputStandard : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// raise, so listeners cannot tell from the arguments which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backs the primary key, which the column attribute marks as generated by the database.
		/// </summary>
		private System.Guid _Id;
		
		private System.Guid _ProjectId;
		
		private System.Guid _FormatId;
		
		private System.DateTime _CreateDate;
		
		private System.Guid _CreatedBy;
		
		private string _StandardizationCaption;
		
		private string _StandardizationDescription;
		
		private string _StandardizationInfo;
		
		private string _StandardizationSettings;
		
		/// <summary>
		/// Child columns whose OutputStandardId matches Id. The set is created in Initialize with
		/// attach and detach callbacks that set each child's back reference.
		/// </summary>
		private EntitySet<OutputStandardColumn> _OutputStandardColumns;
		
		/// <summary>
		/// These EntityRef fields hold the parent entities. Their HasLoadedOrAssignedValue flag
		/// decides whether the matching key property may still be set directly.
		/// </summary>
		private EntityRef<User> _User;
		
		private EntityRef<Project> _Project;
		
		private EntityRef<Format> _Format;

		/// <summary>
		/// All setup lives in Initialize so that the same work also happens on deserialization,
		/// which skips this constructor.
		/// </summary>
		public OutputStandard()
		{
			this.Initialize();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
		[DataMemberAttribute(Order=1)]
		public System.Guid Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Assigning the current value returns early and raises no events, so the object is
				// not marked as changed.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					// PropertyChanging is raised before the field is written, so a change tracker
					// listening to it can capture the original state.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[DataMemberAttribute(Order=2)]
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
					// Once Project has been loaded or assigned, setting ProjectId throws
					// ForeignKeyReferenceAlreadyHasValueException. From then on the key can change
					// only through the Project property, which keeps the key and the reference in
					// agreement.
					if (this._Project.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnProjectIdChanging(value);
					this.SendPropertyChanging();
					this._ProjectId = value;
					this.SendPropertyChanged("ProjectId");
					this.OnProjectIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormatId", DbType="UniqueIdentifier NOT NULL")]
		[DataMemberAttribute(Order=3)]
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
					// Same rule as ProjectId, tied to the Format reference.
					if (this._Format.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFormatIdChanging(value);
					this.SendPropertyChanging();
					this._FormatId = value;
					this.SendPropertyChanged("FormatId");
					this.OnFormatIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime NOT NULL")]
		[DataMemberAttribute(Order=4)]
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
					this.OnCreateDateChanging(value);
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
					this.OnCreateDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
		[DataMemberAttribute(Order=5)]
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
					// CreatedBy is the key of the User association, so the guard checks _User
					// rather than a field with a matching name.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCreatedByChanging(value);
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
					this.OnCreatedByChanged();
				}
			}
		}
		
		/// <summary>
		/// The 250-character limit exists only in the column mapping, because the setter does no
		/// length check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StandardizationCaption", DbType="NVarChar(250)")]
		[DataMemberAttribute(Order=6)]
		public string StandardizationCaption
		{
			get
			{
				return this._StandardizationCaption;
			}
			set
			{
				if ((this._StandardizationCaption != value))
				{
					this.OnStandardizationCaptionChanging(value);
					this.SendPropertyChanging();
					this._StandardizationCaption = value;
					this.SendPropertyChanged("StandardizationCaption");
					this.OnStandardizationCaptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StandardizationDescription", DbType="NVarChar(2500)")]
		[DataMemberAttribute(Order=7)]
		public string StandardizationDescription
		{
			get
			{
				return this._StandardizationDescription;
			}
			set
			{
				if ((this._StandardizationDescription != value))
				{
					this.OnStandardizationDescriptionChanging(value);
					this.SendPropertyChanging();
					this._StandardizationDescription = value;
					this.SendPropertyChanged("StandardizationDescription");
					this.OnStandardizationDescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StandardizationInfo", DbType="NVarChar(MAX)")]
		[DataMemberAttribute(Order=8)]
		public string StandardizationInfo
		{
			get
			{
				return this._StandardizationInfo;
			}
			set
			{
				if ((this._StandardizationInfo != value))
				{
					this.OnStandardizationInfoChanging(value);
					this.SendPropertyChanging();
					this._StandardizationInfo = value;
					this.SendPropertyChanged("StandardizationInfo");
					this.OnStandardizationInfoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StandardizationSettings", DbType="NVarChar(MAX)")]
		[DataMemberAttribute(Order=9)]
		public string StandardizationSettings
		{
			get
			{
				return this._StandardizationSettings;
			}
			set
			{
				if ((this._StandardizationSettings != value))
				{
					this.OnStandardizationSettingsChanging(value);
					this.SendPropertyChanging();
					this._StandardizationSettings = value;
					this.SendPropertyChanged("StandardizationSettings");
					this.OnStandardizationSettingsChanged();
				}
			}
		}

		/// <summary>
		/// This flag is true only between OnSerializing and OnSerialized. The OutputStandardColumns
		/// getter reads it.
		/// </summary>
		private bool serializing = false;

		[OnSerializing]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void OnSerializing(StreamingContext context)
		{
			this.serializing = true;
		}

		[OnSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void OnSerialized(StreamingContext context)
		{
			this.serializing = false;
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OutputStandard_OutputStandardColumn", Storage="_OutputStandardColumns", ThisKey="Id", OtherKey="OutputStandardId")]
		[DataMemberAttribute(Order=10, EmitDefaultValue=false)]
		public EntitySet<OutputStandardColumn> OutputStandardColumns
		{
			get
			{
				// During serialization, a set that was never loaded or assigned is returned as
				// null, and EmitDefaultValue=false then omits the member. This stops the
				// serializer from enumerating the set, which would load the child rows.
				if (serializing && !_OutputStandardColumns.HasLoadedOrAssignedValues)
				{
					return null;
				}
				return this._OutputStandardColumns;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the
				// instance, so the attach and detach callbacks from Initialize stay in place.
				this._OutputStandardColumns.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_OutputStandard", Storage="_User", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// The second condition lets even a null assignment proceed on a reference that was
				// never loaded, which marks it as assigned. Example: moving from user A to user B
				// removes this object from A.OutputStandards, sets B, adds it to
				// B.OutputStandards, and copies B.Id into _CreatedBy.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so any call back into this
						// setter during Remove sees no previous value and does nothing further.
						this._User.Entity = null;
						previousValue.OutputStandards.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.OutputStandards.Add(this);
						// The field is written directly, bypassing the CreatedBy setter's guard
						// and hooks. Only a change notification for "User" is raised.
						this._CreatedBy = value.Id;
					}
					else
					{
						// With no user, the key falls back to Guid.Empty.
						this._CreatedBy = default(System.Guid);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_OutputStandard", Storage="_Project", ThisKey="ProjectId", OtherKey="Id", IsForeignKey=true)]
		public Project Project
		{
			get
			{
				return this._Project.Entity;
			}
			set
			{
				// Follows the same sequence as the User setter, keeping Project.OutputStandards
				// and _ProjectId in step.
				Project previousValue = this._Project.Entity;
				if (((previousValue != value) 
							|| (this._Project.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Project.Entity = null;
						previousValue.OutputStandards.Remove(this);
					}
					this._Project.Entity = value;
					if ((value != null))
					{
						value.OutputStandards.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Format_OutputStandard", Storage="_Format", ThisKey="FormatId", OtherKey="Id", IsForeignKey=true)]
		public Format Format
		{
			get
			{
				return this._Format.Entity;
			}
			set
			{
				// Follows the same sequence for Format, keeping Format.OutputStandards and
				// _FormatId in step.
				Format previousValue = this._Format.Entity;
				if (((previousValue != value) 
							|| (this._Format.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Format.Entity = null;
						previousValue.OutputStandards.Remove(this);
					}
					this._Format.Entity = value;
					if ((value != null))
					{
						value.OutputStandards.Add(this);
						this._FormatId = value.Id;
					}
					else
					{
						this._FormatId = default(System.Guid);
					}
					this.SendPropertyChanged("Format");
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
		
		/// <summary>
		/// Unlike SendPropertyChanging, this creates new arguments on each call that carry the
		/// property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when a column is added to OutputStandardColumns. Setting the child's OutputStandard
		/// updates the child's key, and the child's setter returns early because its reference
		/// already points here.
		/// </summary>
		private void attach_OutputStandardColumns(OutputStandardColumn entity)
		{
			this.OnOutputStandardColumnsChanging(entity);
			this.SendPropertyChanging();
			entity.OutputStandard = this;
			this.OnOutputStandardColumnsChanged(entity);
		}
		
		/// <summary>
		/// Runs when a column is removed. The child's association is declared with DeleteOnNull, so
		/// clearing its OutputStandard makes the column a deletion on submit rather than an orphan.
		/// </summary>
		private void detach_OutputStandardColumns(OutputStandardColumn entity)
		{
			this.OnOutputStandardColumnsChanging(entity);
			this.SendPropertyChanging();
			entity.OutputStandard = null;
			this.OnOutputStandardColumnsChanged(entity);
		}

		/// <summary>
		/// Each call creates a new column set and resets the three references to empty, unloaded
		/// EntityRef values. OnCreated runs last on both the construction path and the
		/// deserialization path.
		/// </summary>
		private void Initialize()
		{
			this._OutputStandardColumns = new EntitySet<OutputStandardColumn>(new Action<OutputStandardColumn>(this.attach_OutputStandardColumns), new Action<OutputStandardColumn>(this.detach_OutputStandardColumns));
			this._User = default(EntityRef<User>);
			this._Project = default(EntityRef<Project>);
			this._Format = default(EntityRef<Format>);
			OnCreated();
		}

		#region Extensibility Method Definitions

		/// <summary>
		/// Any of these hooks that no other part of the class implements is dropped together with
		/// its calls, so unused hooks cost nothing.
		/// </summary>
		partial void OnCreated();
		partial void OnIdChanging(System.Guid value);
		partial void OnIdChanged();
		partial void OnProjectIdChanging(System.Guid value);
		partial void OnProjectIdChanged();
		partial void OnFormatIdChanging(System.Guid value);
		partial void OnFormatIdChanged();
		partial void OnCreateDateChanging(System.DateTime value);
		partial void OnCreateDateChanged();
		partial void OnCreatedByChanging(System.Guid value);
		partial void OnCreatedByChanged();
		partial void OnStandardizationCaptionChanging(string value);
		partial void OnStandardizationCaptionChanged();
		partial void OnStandardizationDescriptionChanging(string value);
		partial void OnStandardizationDescriptionChanged();
		partial void OnStandardizationInfoChanging(string value);
		partial void OnStandardizationInfoChanged();
		partial void OnStandardizationSettingsChanging(string value);
		partial void OnStandardizationSettingsChanged();
		partial void OnOutputStandardColumnsChanging(OutputStandardColumn value);
		partial void OnOutputStandardColumnsChanged(OutputStandardColumn value);

        [OnDeserializing]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void OnDeserializing(StreamingContext context)
		{
			// Data contract deserialization creates the object without running its constructor.
			// Initialize must therefore run here, before members are read, or the column set and
			// its callbacks would not exist.
			this.Initialize();
		}

		#endregion
	}
}
#pragma warning restore 1591
