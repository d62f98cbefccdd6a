/*
 * Maps one row of dbo.ProductItem_ImportField: a field name with four flags, tied to one DataSet
 * and one Project by foreign keys. It also owns the ProductItem_Part rows whose InputColumnId
 * equals its Id. Setters raise change events only when values differ. The DataSet and Project
 * setters keep each reference, its key and the ProductItem_ImportFields collection on the other
 * entity aligned. The Parts set's callbacks keep each part's back reference aligned. During
 * data-contract serialization an unloaded Parts set is left out rather than loaded.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductItem_ImportField")]
	public class ProductItem_ImportField : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// Shared args with an empty property name, so PropertyChanging never says which member is
		/// changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _Id;

		private System.Guid _DataSetId;

		private System.Guid _ProjectId;

		private string _FieldName;

		private bool _IsTitlePart;

		private bool _IsAttributesPart;

		private bool _IsDescriptionPart;

		private bool _IsTextForRawMatching;

		private EntitySet<ProductItem_Part> _ProductItem_Parts;

		private EntityRef<DataSet> _DataSet;

		private EntityRef<Project> _Project;

		/// <summary>
		/// True only between OnSerializing and OnSerialized. The ProductItem_Parts getter reads it.
		/// </summary>
		private bool serializing;

		public ProductItem_ImportField()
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
					// Once the DataSet reference is loaded or assigned, a different key throws
					// ForeignKeyReferenceAlreadyHasValueException, so the key and the reference
					// cannot diverge.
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
					// The same guard applies to the Project reference.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FieldName", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public string FieldName
		{
			get
			{
				return this._FieldName;
			}
			set
			{
				if ((this._FieldName != value))
				{
					this.SendPropertyChanging();
					this._FieldName = value;
					this.SendPropertyChanged("FieldName");
				}
			}
		}

		/// <summary>
		/// Nothing in this class ties the four flags together. Each is set and announced on its
		/// own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsTitlePart", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public bool IsTitlePart
		{
			get
			{
				return this._IsTitlePart;
			}
			set
			{
				if ((this._IsTitlePart != value))
				{
					this.SendPropertyChanging();
					this._IsTitlePart = value;
					this.SendPropertyChanged("IsTitlePart");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAttributesPart", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public bool IsAttributesPart
		{
			get
			{
				return this._IsAttributesPart;
			}
			set
			{
				if ((this._IsAttributesPart != value))
				{
					this.SendPropertyChanging();
					this._IsAttributesPart = value;
					this.SendPropertyChanged("IsAttributesPart");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDescriptionPart", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public bool IsDescriptionPart
		{
			get
			{
				return this._IsDescriptionPart;
			}
			set
			{
				if ((this._IsDescriptionPart != value))
				{
					this.SendPropertyChanging();
					this._IsDescriptionPart = value;
					this.SendPropertyChanged("IsDescriptionPart");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsTextForRawMatching", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
		public bool IsTextForRawMatching
		{
			get
			{
				return this._IsTextForRawMatching;
			}
			set
			{
				if ((this._IsTextForRawMatching != value))
				{
					this.SendPropertyChanging();
					this._IsTextForRawMatching = value;
					this.SendPropertyChanged("IsTextForRawMatching");
				}
			}
		}

		/// <summary>
		/// Parts join to this row by their InputColumnId column, not by a key named after this
		/// type.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProductItem_ImportField_ProductItem_Part", Storage="_ProductItem_Parts", ThisKey="Id", OtherKey="InputColumnId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9, EmitDefaultValue=false)]
		public EntitySet<ProductItem_Part> ProductItem_Parts
		{
			get
			{
				// While serializing, an unloaded set yields null so it is not fetched just to be
				// written. EmitDefaultValue=false then omits it.
				if ((this.serializing && (this._ProductItem_Parts.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._ProductItem_Parts;
			}
			set
			{
				// Assign swaps the contents, sending each removed part through
				// detach_ProductItem_Parts and each added one through attach_ProductItem_Parts.
				this._ProductItem_Parts.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSet_ProductItem_ImportField", Storage="_DataSet", ThisKey="DataSetId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public DataSet DataSet
		{
			get
			{
				return this._DataSet.Entity;
			}
			set
			{
				DataSet previousValue = this._DataSet.Entity;
				// The second test lets a first assignment of an equal value, such as null on an
				// unloaded reference, still mark the reference as assigned.
				if (((previousValue != value) 
							|| (this._DataSet.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old DataSet's collection is touched,
						// so a callback that nulls this property back sees no change and stops.
						this._DataSet.Entity = null;
						previousValue.ProductItem_ImportFields.Remove(this);
					}
					this._DataSet.Entity = value;
					if ((value != null))
					{
						value.ProductItem_ImportFields.Add(this);
						// Direct field write, skipping the DataSetId guard and its events.
						this._DataSetId = value.Id;
					}
					else
					{
						// The key becomes Guid.Empty. DeleteOnNull=true on this association means
						// LINQ to SQL deletes this row on submit.
						this._DataSetId = default(System.Guid);
					}
					this.SendPropertyChanged("DataSet");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_ProductItem_ImportField", Storage="_Project", ThisKey="ProjectId", OtherKey="Id", IsForeignKey=true)]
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
						// Same ordering as for DataSet: clear first, then remove from the old
						// Project's collection.
						this._Project.Entity = null;
						previousValue.ProductItem_ImportFields.Remove(this);
					}
					this._Project.Entity = value;
					if ((value != null))
					{
						value.ProductItem_ImportFields.Add(this);
						this._ProjectId = value.Id;
					}
					else
					{
						// This association has no DeleteRule or DeleteOnNull, so nulling Project
						// only resets ProjectId to Guid.Empty and does not delete the row.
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
		/// Runs when a part joins the set. Assigning this field to the part makes its setter copy
		/// this Id into the part's InputColumnId.
		/// </summary>
		private void attach_ProductItem_Parts(ProductItem_Part entity)
		{
			this.SendPropertyChanging();
			entity.ProductItem_ImportField = this;
		}

		/// <summary>
		/// Runs when a part leaves the set. Its reference is cleared and its InputColumnId becomes
		/// Guid.Empty.
		/// </summary>
		private void detach_ProductItem_Parts(ProductItem_Part entity)
		{
			this.SendPropertyChanging();
			entity.ProductItem_ImportField = null;
		}

		private void Initialize()
		{
			// Passing the callbacks makes additions and removals through the collection also
			// update each part's back reference.
			this._ProductItem_Parts = new EntitySet<ProductItem_Part>(new Action<ProductItem_Part>(this.attach_ProductItem_Parts), new Action<ProductItem_Part>(this.detach_ProductItem_Parts));
			this._DataSet = default(EntityRef<DataSet>);
			this._Project = default(EntityRef<Project>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Deserialization skips the constructor, so the set and both references are rebuilt
			// here before members are filled.
			this.Initialize();
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializingAttribute]
		public void OnSerializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.serializing = true;
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializedAttribute]
		public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.serializing = false;
		}
	}
}
#pragma warning restore 1591
