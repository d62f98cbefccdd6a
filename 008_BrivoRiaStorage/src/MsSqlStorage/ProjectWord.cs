/*
 * Maps a ProjectWord row for LINQ to SQL and DataContract serialization: a Word with WordsCount,
 * RecordsCount and a Weight, belonging to one ProjectDictionary_DataSet. The row owns a set of
 * ProjectWordRelation children, and both links are two-way. The EntitySet callbacks here and the
 * ProjectWord setter on the child keep each child's reference and foreign key in step with this
 * set. Id comes from the database identity and is read back after insert. A serializing flag, set
 * and cleared around DataContract serialization, keeps the child set out of the output when it was
 * never loaded.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProjectWord")]
	public class ProjectWord : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _Id;

		private int _ProjectDictionaryDataSetId;

		private string _Word;

		private int _WordsCount;

		private int _RecordsCount;

		private float _Weight;

		private EntitySet<ProjectWordRelation> _ProjectWordRelations;

		private EntityRef<ProjectDictionary_DataSet> _ProjectDictionary_DataSet;

		/// <summary>
		/// True only between OnSerializing and OnSerialized; read by the ProjectWordRelations
		/// getter.
		/// </summary>
		private bool serializing;

		public ProjectWord()
		{
			this.Initialize();
		}

		/// <summary>
		/// Because the column is database generated with AutoSync.OnInsert, the database assigns Id
		/// on insert and the value is copied back here; a new, unsubmitted instance holds 0 unless
		/// set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		public long Id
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectDictionaryDataSetId", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public int ProjectDictionaryDataSetId
		{
			get
			{
				return this._ProjectDictionaryDataSetId;
			}
			set
			{
				if ((this._ProjectDictionaryDataSetId != value))
				{
					// Blocks a direct key change once the data-set reference is loaded or
					// assigned, so the key and ProjectDictionary_DataSet cannot disagree.
					if (this._ProjectDictionary_DataSet.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProjectDictionaryDataSetId = value;
					this.SendPropertyChanged("ProjectDictionaryDataSetId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Word", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WordsCount", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public int WordsCount
		{
			get
			{
				return this._WordsCount;
			}
			set
			{
				if ((this._WordsCount != value))
				{
					this.SendPropertyChanging();
					this._WordsCount = value;
					this.SendPropertyChanged("WordsCount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecordsCount", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public int RecordsCount
		{
			get
			{
				return this._RecordsCount;
			}
			set
			{
				if ((this._RecordsCount != value))
				{
					this.SendPropertyChanging();
					this._RecordsCount = value;
					this.SendPropertyChanged("RecordsCount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Weight", DbType="Real NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public float Weight
		{
			get
			{
				return this._Weight;
			}
			set
			{
				if ((this._Weight != value))
				{
					this.SendPropertyChanging();
					this._Weight = value;
					this.SendPropertyChanged("Weight");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProjectWord_ProjectWordRelation", Storage="_ProjectWordRelations", ThisKey="Id", OtherKey="ProjectWordId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7, EmitDefaultValue=false)]
		public EntitySet<ProjectWordRelation> ProjectWordRelations
		{
			get
			{
				// While serializing, an unloaded set reads as null, and EmitDefaultValue=false
				// then omits the member. As a result, serialization does not enumerate the set and
				// pull its rows from the database.
				if ((this.serializing && (this._ProjectWordRelations.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._ProjectWordRelations;
			}
			set
			{
				// Assign replaces the set's contents with the given entities, so the attach and
				// detach callbacks run for the entries that come and go.
				this._ProjectWordRelations.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProjectDictionary_DataSet_ProjectWord", Storage="_ProjectDictionary_DataSet", ThisKey="ProjectDictionaryDataSetId", OtherKey="ProjectDictionaryDataSetId", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public ProjectDictionary_DataSet ProjectDictionary_DataSet
		{
			get
			{
				return this._ProjectDictionary_DataSet.Entity;
			}
			set
			{
				ProjectDictionary_DataSet previousValue = this._ProjectDictionary_DataSet.Entity;
				if (((previousValue != value) 
							|| (this._ProjectDictionary_DataSet.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a re-entrant null assignment
						// during removal finds nothing to undo.
						this._ProjectDictionary_DataSet.Entity = null;
						previousValue.ProjectWords.Remove(this);
					}
					this._ProjectDictionary_DataSet.Entity = value;
					if ((value != null))
					{
						value.ProjectWords.Add(this);
						// Copies the parent's key into the field directly, since the
						// ProjectDictionaryDataSetId setter would throw now that the reference is
						// assigned.
						this._ProjectDictionaryDataSetId = value.ProjectDictionaryDataSetId;
					}
					else
					{
						this._ProjectDictionaryDataSetId = default(int);
					}
					this.SendPropertyChanged("ProjectDictionary_DataSet");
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
		/// Runs when a relation is added to ProjectWordRelations. Setting entity.ProjectWord to
		/// this goes through the child's setter, which removes the child from any previous word's
		/// set and copies this word's Id into its ProjectWordId.
		/// </summary>
		private void attach_ProjectWordRelations(ProjectWordRelation entity)
		{
			this.SendPropertyChanging();
			entity.ProjectWord = this;
		}

		/// <summary>
		/// Runs when a relation leaves the set; nulling the child's reference makes its setter
		/// reset ProjectWordId to 0.
		/// </summary>
		private void detach_ProjectWordRelations(ProjectWordRelation entity)
		{
			this.SendPropertyChanging();
			entity.ProjectWord = null;
		}

		private void Initialize()
		{
			// EntitySet is a class, so it is created here with both callbacks wired in; the
			// EntityRef is a struct and only needs its default.
			this._ProjectWordRelations = new EntitySet<ProjectWordRelation>(new Action<ProjectWordRelation>(this.attach_ProjectWordRelations), new Action<ProjectWordRelation>(this.detach_ProjectWordRelations));
			this._ProjectDictionary_DataSet = default(EntityRef<ProjectDictionary_DataSet>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// DataContract deserialization skips the constructor. Without this call
			// _ProjectWordRelations would be null and the setter's Assign would throw.
			this.Initialize();
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializingAttribute]
		public void OnSerializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Set before members are read, so the ProjectWordRelations getter can return null for
			// an unloaded set.
			this.serializing = true;
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializedAttribute]
		public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Cleared afterwards, so later reads return the set again even when it is unloaded.
			this.serializing = false;
		}
	}
}
#pragma warning restore 1591
