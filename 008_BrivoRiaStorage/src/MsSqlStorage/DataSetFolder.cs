/*
 * Maps a row of dbo.DataSet_Folder, which links one folder to one data set and is keyed by the
 * pair FolderId and DataSetId. Each key column has a matching reference, Folder or DataSet, whose
 * setter moves this link between the old and new owner's DataSetFolders collections and copies the
 * owner's Id into the key. Once a reference is loaded or assigned, its key can only change through
 * it. Both references use DeleteOnNull, so clearing either one deletes the link row on submit.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DataSet_Folder")]
	public class DataSetFolder : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _FolderId;
		
		private System.Guid _DataSetId;
		
		private EntityRef<Folder> _Folder;
		
		private EntityRef<DataSet> _DataSet;
		
		public DataSetFolder()
		{
			this.Initialize();
		}
		
		/// <summary>
		/// Half of the composite key. Together with DataSetId it identifies the row, so a given
		/// folder and data set pair can be linked only once.
		/// </summary>
		[DataMember(Order = 1)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FolderId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid FolderId
		{
			get
			{
				return this._FolderId;
			}
			set
			{
				if ((this._FolderId != value))
				{
					// Refused while Folder is loaded or assigned, because the key must match
					// Folder.Id; change Folder instead.
					if (this._Folder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FolderId = value;
					this.SendPropertyChanged("FolderId");
				}
			}
		}
		
		[DataMember(Order = 2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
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
		
		/// <summary>
		/// DeleteOnNull means that setting Folder to null marks this link row for deletion on
		/// submit, rather than leaving a row with an empty key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Folder_DataSetFolder", Storage="_Folder", ThisKey="FolderId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public Folder Folder
		{
			get
			{
				return this._Folder.Entity;
			}
			set
			{
				Folder previousValue = this._Folder.Entity;
				if (((previousValue != value) 
							|| (this._Folder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Folder.Entity = null;
						previousValue.DataSetFolders.Remove(this);
					}
					// Stored before Add, so a re-entrant assignment from the folder's collection
					// sees no change.
					this._Folder.Entity = value;
					if ((value != null))
					{
						value.DataSetFolders.Add(this);
						this._FolderId = value.Id;
					}
					else
					{
						// Null clears the key to Guid.Empty.
						this._FolderId = default(System.Guid);
					}
					this.SendPropertyChanged("Folder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSet_DataSetFolder", Storage="_DataSet", ThisKey="DataSetId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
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
						// Cleared first, so detach_DataSetFolders, which sets DataSet to null,
						// finds the reference already null and stops.
						this._DataSet.Entity = null;
						previousValue.DataSetFolders.Remove(this);
					}
					this._DataSet.Entity = value;
					if ((value != null))
					{
						// Adding fires DataSet.attach_DataSetFolders, which assigns this same data
						// set again; because _DataSet.Entity already equals value, the nested call
						// changes nothing.
						value.DataSetFolders.Add(this);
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
			this._Folder = default(EntityRef<Folder>);
			this._DataSet = default(EntityRef<DataSet>);
		}

        // Low level object serialization customization
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [global::System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
        {
            // Deserialization skips the constructor, so both references are reset here to hold no
            // loaded or assigned value, which leaves the key setters usable.
            this.Initialize();
        }
    }

}
