/*
 * Maps a row of dbo.DataSet_Selection, identified by its own Id, that ties a data set to a
 * project. DataSetId and ProjectId are foreign keys mirrored by the DataSet and Project
 * references. Each reference setter moves this row between the old and new owner's
 * DataSetSelections collections and copies the owner's Id into the key. Of the two associations,
 * only DataSet deletes the row when set to null. Only the three key columns are serialized,
 * because the references are not DataMembers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlTypes;
using System.Runtime.Serialization;

namespace BrivoRia.Storage.MsSqlStorage
{
	[DataContract]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DataSet_Selection")]
	public class DataSetSelection : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private System.Guid _DataSetId;
		
		private System.Guid _ProjectId;
		
		private EntityRef<DataSet> _DataSet;
		
		private EntityRef<Project> _Project;
		
		public DataSetSelection()
		{
			this.Initialize();
		}
		
		/// <summary>
		/// This row has its own primary key, so nothing in this class stops the same data set and
		/// project pair from appearing in several rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        [DataMember(Order = 1)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetId", DbType="UniqueIdentifier NOT NULL")]
        [DataMember(Order = 2)]
		public System.Guid DataSetId
		{
			get
			{
				return this._DataSetId;
			}
			set
			{
				if ((this._DataSetId != value))
				{
					// Blocked while DataSet is loaded or assigned; set the DataSet property
					// instead so the key and the reference stay equal.
					if (this._DataSet.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DataSetId = value;
					this.SendPropertyChanged("DataSetId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
        [DataMember(Order = 3)]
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
					// Same rule for Project: once it is loaded or assigned, ProjectId changes only
					// through it.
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
		/// DeleteOnNull: removing this row from a data set's collection clears DataSet through
		/// detach_DataSetSelections, so the row is deleted on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSet_DataSetSelection", Storage="_DataSet", ThisKey="DataSetId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public DataSet DataSet
		{
			get
			{
				return this._DataSet.Entity;
			}
			set
			{
				DataSet previousValue = this._DataSet.Entity;
				if (((previousValue != value) 
							|| (this._DataSet.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove, so the detach callback's null assignment sees no
						// change and does not recurse.
						this._DataSet.Entity = null;
						previousValue.DataSetSelections.Remove(this);
					}
					this._DataSet.Entity = value;
					if ((value != null))
					{
						// attach_DataSetSelections runs here and sets DataSet to the value already
						// stored, so the nested call changes nothing.
						value.DataSetSelections.Add(this);
						this._DataSetId = value.Id;
					}
					else
					{
						this._DataSetId = default(System.Guid);
					}
					this.SendPropertyChanged("DataSet");
				}
			}
		}
		
        /// <summary>
        /// No DeleteOnNull here: clearing Project only sets ProjectId to Guid.Empty and does not
        /// schedule the row for deletion.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_DataSetSelection", Storage="_Project", ThisKey="ProjectId", OtherKey="Id", IsForeignKey=true)]
		public Project Project
		{
			get
			{
				return this._Project.Entity;
			}
			set
			{
				Project previousValue = this._Project.Entity;
				if (((previousValue != value) 
							|| (this._Project.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Project.Entity = null;
						previousValue.DataSetSelections.Remove(this);
					}
					this._Project.Entity = value;
					if ((value != null))
					{
						value.DataSetSelections.Add(this);
						// Example: assigning a project with Id P sets ProjectId to P after adding
						// this row to that project's DataSetSelections.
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

        private void Initialize()
        {
			this._DataSet = default(EntityRef<DataSet>);
			this._Project = default(EntityRef<Project>);
		}

        // Low level object serialization customization
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [global::System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
        {
            // Deserialization skips the constructor, so both references are reset here to hold no
            // loaded or assigned value.
            this.Initialize();
        }
    }

}
