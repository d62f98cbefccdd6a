/*
 * Maps the dbo.Format table for LINQ to SQL and DataContract serialization, using the same
 * change-notification pattern as Folder: scalar setters skip equal values and notify before and
 * after each write. Two child sets, OutputStandards and Format_Definitions, both matched on
 * FormatId, call attach/detach handlers that point each child's Format back here. The Project
 * reference keeps ProjectId and the project's Formats collection in step. Initialize builds all
 * three holders from the constructor and again before deserialization.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Format")]
	public class Format : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// Shared by every PropertyChanging call; the empty property name means the whole object is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _Id;

		private string _Name;

		private string _Description;

		private System.Guid _ProjectId;

		private bool _IsDefault;

		private bool _IsDeleted;

		private EntitySet<OutputStandard> _OutputStandards;

		private EntitySet<Format_Definition> _Format_Definitions;

		private EntityRef<Project> _Project;

		private bool serializing;

		public Format()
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
		/// Unlike Folder.Name this column is nullable, so null is a valid Name and is stored as
		/// NULL; the 250-character limit is not checked in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(250)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(250)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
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
					// Blocks key writes once the Project reference is loaded or assigned, keeping
					// Guid and entity consistent; set Project instead to move the format to
					// another project.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDefault", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public bool IsDefault
		{
			get
			{
				return this._IsDefault;
			}
			set
			{
				if ((this._IsDefault != value))
				{
					this.SendPropertyChanging();
					this._IsDefault = value;
					this.SendPropertyChanged("IsDefault");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDeleted", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public bool IsDeleted
		{
			get
			{
				return this._IsDeleted;
			}
			set
			{
				if ((this._IsDeleted != value))
				{
					this.SendPropertyChanging();
					this._IsDeleted = value;
					this.SendPropertyChanged("IsDeleted");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Format_OutputStandard", Storage="_OutputStandards", ThisKey="Id", OtherKey="FormatId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7, EmitDefaultValue=false)]
		public EntitySet<OutputStandard> OutputStandards
		{
			get
			{
				// While serializing, a never-loaded set is reported as null so
				// EmitDefaultValue=false omits it rather than enumerating it.
				if ((this.serializing && (this._OutputStandards.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._OutputStandards;
			}
			set
			{
				this._OutputStandards.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Format_Format_Definition", Storage="_Format_Definitions", ThisKey="Id", OtherKey="FormatId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8, EmitDefaultValue=false)]
		public EntitySet<Format_Definition> Format_Definitions
		{
			get
			{
				// Same rule as OutputStandards, so either set can be omitted from the serialized
				// output independently of the other.
				if ((this.serializing && (this._Format_Definitions.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._Format_Definitions;
			}
			set
			{
				this._Format_Definitions.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_Format", Storage="_Project", ThisKey="ProjectId", OtherKey="Id", IsForeignKey=true)]
		public Project Project
		{
			get
			{
				return this._Project.Entity;
			}
			set
			{
				Project previousValue = this._Project.Entity;
				// An unchanged value still proceeds when the reference was never loaded or
				// assigned, so a first assignment of null marks it assigned and resets ProjectId.
				if (((previousValue != value) 
							|| (this._Project.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing this format from the old
						// project's collection means a callback that sets Project to null during
						// the removal finds no change to make.
						this._Project.Entity = null;
						previousValue.Formats.Remove(this);
					}
					this._Project.Entity = value;
					if ((value != null))
					{
						value.Formats.Add(this);
						// Written straight to the field because the ProjectId setter would throw
						// once the reference holds a value; a null project leaves the key as
						// Guid.Empty.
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
		/// PropertyChanging is raised before the child's Format is set, so a tracking context sees
		/// this format change before the child is linked to it.
		/// </summary>
		private void attach_OutputStandards(OutputStandard entity)
		{
			this.SendPropertyChanging();
			entity.Format = this;
		}

		/// <summary>
		/// Removing a child from OutputStandards nulls its Format reference, keeping both sides of
		/// the association consistent.
		/// </summary>
		private void detach_OutputStandards(OutputStandard entity)
		{
			this.SendPropertyChanging();
			entity.Format = null;
		}

		private void attach_Format_Definitions(Format_Definition entity)
		{
			this.SendPropertyChanging();
			entity.Format = this;
		}

		private void detach_Format_Definitions(Format_Definition entity)
		{
			this.SendPropertyChanging();
			entity.Format = null;
		}

		/// <summary>
		/// Both EntitySets get their attach and detach callbacks here; skipping this after
		/// deserialization would leave the sets null and the Project reference unset.
		/// </summary>
		private void Initialize()
		{
			this._OutputStandards = new EntitySet<OutputStandard>(new Action<OutputStandard>(this.attach_OutputStandards), new Action<OutputStandard>(this.detach_OutputStandards));
			this._Format_Definitions = new EntitySet<Format_Definition>(new Action<Format_Definition>(this.attach_Format_Definitions), new Action<Format_Definition>(this.detach_Format_Definitions));
			this._Project = default(EntityRef<Project>);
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
			// Set before serialization so unloaded child sets read as null and are omitted.
			this.serializing = true;
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializedAttribute]
		public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Cleared afterwards so both child-set getters return their sets again.
			this.serializing = false;
		}
	}
}
#pragma warning restore 1591
