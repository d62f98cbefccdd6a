/*
 * Maps a row of the dbo.DataSet table to an object that LINQ to SQL can track and that
 * DataContract serialization can write, and keeps its links to related rows in step on both ends.
 * Each scalar property raises PropertyChanging before and PropertyChanged after a real change, so
 * a listener sees every edit. Six EntitySet collections hold child rows whose DataSetId equals
 * this Id; their attach and detach callbacks, wired in Initialize, set or clear each child's
 * DataSet reference as the collection changes. The User reference and the CreatedBy column
 * describe one link, so once User is loaded or assigned, that link can only change through User.
 * OnSerializing and OnSerialized set and clear a flag that makes unloaded child collections read
 * as null, so the serializer leaves them out.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DataSet")]
	public class DataSet : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance and every change, so PropertyChanging always reports an empty
		/// property name: listeners learn that something is about to change, not what.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private int _SourceType;
		
		private string _ConnString;
		
		private string _TableName;
		
		private System.DateTime _CreateDate;
		
		private System.Guid _ProjectId;
		
		private System.Guid _CreatedBy;
		
		private bool _BuildDictionary;

 		private string _DataSetCaption;
		
		private string _DataSetDescription;
		
		private int _DataSetRows;

        /// <summary>
        /// Child collection; each DataSetSelection in it points back here through its DataSet
        /// reference, which attach_DataSetSelections and detach_DataSetSelections keep in step.
        /// </summary>
        private EntitySet<DataSetSelection> _DataSetSelections;

        private EntitySet<DataSetFolder> _DataSetFolders;

        private EntitySet<ProjectDictionary_DataSet> _ProjectDictionary_DataSets;

        private EntitySet<Property_Popularity> _Property_Popularities;

        private EntitySet<ProductItem_ImportField> _ProductItem_ImportFields;

        private EntitySet<ProductItem> _ProductItems;

        /// <summary>
        /// Reference to the creating user. A default EntityRef holds no value, so
        /// HasLoadedOrAssignedValue stays false until the user is loaded or assigned through User.
        /// </summary>
        private EntityRef<User> _User;
		
		public DataSet()
		{
			// The collections must exist before any property is used, because the association
			// getters and setters call into them without null checks.
			this.Initialize();
		}

		/// <summary>
		/// Primary key. Changing it does not update children already attached, whose DataSetId was
		/// copied from Id when they were linked.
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
				// Only a real change raises events, so assigning the current value again leaves
				// listeners unaware of it.
				if ((this._Id != value))
				{
					// Changing is raised before the field is written, so a listener can still read
					// the old value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceType", DbType="Int NOT NULL")]
        [DataMember(Order = 2)]
		public int SourceType
		{
			get
			{
				return this._SourceType;
			}
			set
			{
				if ((this._SourceType != value))
				{
					this.SendPropertyChanging();
					this._SourceType = value;
					this.SendPropertyChanged("SourceType");
				}
			}
		}
		
		/// <summary>
		/// Mapped as NOT NULL with CanBeNull=false, but this setter itself does not reject null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnString", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
        [DataMember(Order = 3)]
		public string ConnString
		{
			get
			{
				return this._ConnString;
			}
			set
			{
				if ((this._ConnString != value))
				{
					this.SendPropertyChanging();
					this._ConnString = value;
					this.SendPropertyChanged("ConnString");
				}
			}
		}
		
		/// <summary>
		/// The column holds up to 250 characters, and the setter does not check the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableName", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
        [DataMember(Order = 4)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime NOT NULL")]
        [DataMember(Order = 5)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
        [DataMember(Order = 6)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
        [DataMember(Order = 7)]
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
					// While User is loaded or assigned, changing the key alone would make it
					// disagree with User.Id, so it is refused; assign User instead, which writes
					// _CreatedBy itself.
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

        [DataMember(Order = 8)]
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BuildDictionary", DbType="Bit NOT NULL")]
		public bool BuildDictionary
		{
			get
			{
				return this._BuildDictionary;
			}
			set
			{
				if ((this._BuildDictionary != value))
				{
					this.SendPropertyChanging();
					this._BuildDictionary = value;
					this.SendPropertyChanged("BuildDictionary");
				}
			}
		}
		
		/// <summary>
		/// Nullable, unlike TableName, so null is a valid caption.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetCaption", DbType="NVarChar(250)")]
        [DataMember(Order = 9)]
		public string DataSetCaption
		{
			get
			{
				return this._DataSetCaption;
			}
			set
			{
				if ((this._DataSetCaption != value))
				{
					this.SendPropertyChanging();
					this._DataSetCaption = value;
					this.SendPropertyChanged("DataSetCaption");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetDescription", DbType="NVarChar(2500)")]
        [DataMember(Order = 10)]
		public string DataSetDescription
		{
			get
			{
				return this._DataSetDescription;
			}
			set
			{
				if ((this._DataSetDescription != value))
				{
					this.SendPropertyChanging();
					this._DataSetDescription = value;
					this.SendPropertyChanged("DataSetDescription");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetRows", DbType="Int NOT NULL")]
        [DataMember(Order = 11)]
		public int DataSetRows
		{
			get
			{
				return this._DataSetRows;
			}
			set
			{
				if ((this._DataSetRows != value))
				{
					this.SendPropertyChanging();
					this._DataSetRows = value;
					this.SendPropertyChanged("DataSetRows");
				}
			}
		}
		
        /// <summary>
        /// EmitDefaultValue=false together with the null returned during serialization leaves
        /// unloaded children out of the output.
        /// </summary>
        [DataMember(Order = 12, EmitDefaultValue = false)]
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSet_DataSetSelection", Storage="_DataSetSelections", ThisKey="Id", OtherKey="DataSetId")]
        public EntitySet<DataSetSelection> DataSetSelections
		{
			get
			{
                // During serialization an unloaded set reads as null, so the serializer skips it
                // instead of enumerating it, which with a deferred source attached would query the
                // database. Example: a data set read without its selections is written with no
                // DataSetSelections element; once items are added or loaded, they are included.
                if (serializing && !_DataSetSelections.HasLoadedOrAssignedValues)
                    return null;
                return this._DataSetSelections;
			}
			set
			{
				// Assign replaces the set's contents rather than the EntitySet object, so the
				// callbacks wired in Initialize stay in place.
				this._DataSetSelections.Assign(value);
			}
		}
		
        [DataMember(Order = 13, EmitDefaultValue = false)]
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSet_DataSetFolder", Storage="_DataSetFolders", ThisKey="Id", OtherKey="DataSetId")]
        public EntitySet<DataSetFolder> DataSetFolders
		{
			get
			{
                // Same null-while-serializing rule as DataSetSelections, for folder links.
                if (serializing && !_DataSetFolders.HasLoadedOrAssignedValues)
                    return null;
                return this._DataSetFolders;
			}
			set
			{
                this._DataSetFolders.Assign(value);
			}
		}

        [DataMember(Order = 14, EmitDefaultValue = false)]
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSet_ProjectDictionary_DataSet", Storage="_ProjectDictionary_DataSets", ThisKey="Id", OtherKey="DataSetId")]
        public EntitySet<ProjectDictionary_DataSet> ProjectDictionary_DataSets
		{
			get
			{
                if (serializing && !_ProjectDictionary_DataSets.HasLoadedOrAssignedValues)
                    return null;
                return this._ProjectDictionary_DataSets;
			}
			set
			{
				this._ProjectDictionary_DataSets.Assign(value);
			}
		}

        [DataMember(Order = 15, EmitDefaultValue = false)]
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSet_Property_Popularity", Storage="_Property_Popularities", ThisKey="Id", OtherKey="DataSetId")]
        public EntitySet<Property_Popularity> Property_Popularities
		{
			get
			{
                if (serializing && !_Property_Popularities.HasLoadedOrAssignedValues)
                    return null;
                return this._Property_Popularities;
			}
			set
			{
				this._Property_Popularities.Assign(value);
			}
		}

        [DataMember(Order = 16, EmitDefaultValue = false)]
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSet_ProductItem_ImportField", Storage="_ProductItem_ImportFields", ThisKey="Id", OtherKey="DataSetId")]
        public EntitySet<ProductItem_ImportField> ProductItem_ImportFields
		{
			get
			{
                if (serializing && !_ProductItem_ImportFields.HasLoadedOrAssignedValues)
                    return null;
                return this._ProductItem_ImportFields;
			}
			set
			{
				this._ProductItem_ImportFields.Assign(value);
			}
		}
		
        [DataMember(Order = 17, EmitDefaultValue = false)]
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="DataSet_ProductItem", Storage="_ProductItems", ThisKey="Id", OtherKey="DataSetId")]
        public EntitySet<ProductItem> ProductItems
		{
			get
			{
                if (serializing && !_ProductItems.HasLoadedOrAssignedValues)
                    return null;
                return this._ProductItems;
			}
			set
			{
				this._ProductItems.Assign(value);
			}
		}
		
        /// <summary>
        /// Not a DataMember, so the creating user is never serialized with the data set; the link
        /// is written only as CreatedBy.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_DataSet", Storage="_User", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// The setter also proceeds when the reference was never loaded or assigned, so
				// even assigning null then records an assignment and brings CreatedBy in line.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if removal sets this entity's
						// User back to null, the setter sees no change and returns.
						this._User.Entity = null;
						previousValue.DataSets.Remove(this);
					}
					// The reference is stored before Add, so a re-entrant assignment of the same
					// user from the user's collection finds nothing to change.
					this._User.Entity = value;
					if ((value != null))
					{
						value.DataSets.Add(this);
						// The key follows the reference. Example: assigning a user whose Id is G
						// sets CreatedBy to G.
						this._CreatedBy = value.Id;
					}
					else
					{
						// Clearing the user sets CreatedBy to Guid.Empty.
						this._CreatedBy = default(System.Guid);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every scalar setter, association setter and attach or detach callback goes through here;
        /// it is virtual so a subclass can change how changes are reported.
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
        /// Runs when an entity is added to _DataSetSelections. It raises PropertyChanging on this
        /// data set because its collection changes, then points the child here; the child's DataSet
        /// setter copies this Id into its DataSetId.
        /// </summary>
        private void attach_DataSetSelections(DataSetSelection entity)
        {
            this.SendPropertyChanging();
            entity.DataSet = this;
        }

        /// <summary>
        /// Runs when an entity leaves _DataSetSelections. Clearing the child's DataSet sets its
        /// DataSetId to Guid.Empty, and because that association has DeleteOnNull, the child row is
        /// deleted on submit rather than left without a parent.
        /// </summary>
        private void detach_DataSetSelections(DataSetSelection entity)
        {
            this.SendPropertyChanging();
            entity.DataSet = null;
        }

        /// <summary>
        /// Same pattern as the selection callbacks, for folder links; DataSetFolder.DataSet also
        /// uses DeleteOnNull.
        /// </summary>
        private void attach_DataSetFolders(DataSetFolder entity)
        {
            this.SendPropertyChanging();
            entity.DataSet = this;
        }

        private void detach_DataSetFolders(DataSetFolder entity)
        {
            this.SendPropertyChanging();
            entity.DataSet = null;
        }

        private void attach_ProjectDictionary_DataSets(ProjectDictionary_DataSet entity)
		{
            this.SendPropertyChanging();
			entity.DataSet = this;
		}

        private void detach_ProjectDictionary_DataSets(ProjectDictionary_DataSet entity)
		{
            this.SendPropertyChanging();
			entity.DataSet = null;
		}

        /// <summary>
        /// Same attach pattern for popularity rows, whose setter is not in this document.
        /// </summary>
        private void attach_Property_Popularities(Property_Popularity entity)
        {
            this.SendPropertyChanging();
            entity.DataSet = this;
        }

        private void detach_Property_Popularities(Property_Popularity entity)
        {
            this.SendPropertyChanging();
            entity.DataSet = null;
        }

        private void attach_ProductItem_ImportFields(ProductItem_ImportField entity)
        {
            this.SendPropertyChanging();
            entity.DataSet = this;
        }

        private void detach_ProductItem_ImportFields(ProductItem_ImportField entity)
        {
            this.SendPropertyChanging();
            entity.DataSet = null;
        }
		
		/// <summary>
		/// Same attach pattern for product items.
		/// </summary>
		private void attach_ProductItems(ProductItem entity)
		{
            this.SendPropertyChanging();
			entity.DataSet = this;
		}
		
		private void detach_ProductItems(ProductItem entity)
		{
            this.SendPropertyChanging();
			entity.DataSet = null;
		}
		
		/// <summary>
		/// Builds each child collection with its attach and detach callbacks and resets the user
		/// reference. It is called from the constructor and again before deserialization.
		/// </summary>
		private void Initialize() {
            this._DataSetSelections = new EntitySet<DataSetSelection>(new Action<DataSetSelection>(this.attach_DataSetSelections), new Action<DataSetSelection>(this.detach_DataSetSelections));
		    this._DataSetFolders = new EntitySet<DataSetFolder>(new Action<DataSetFolder>(this.attach_DataSetFolders), new Action<DataSetFolder>(this.detach_DataSetFolders));
			this._ProjectDictionary_DataSets = new EntitySet<ProjectDictionary_DataSet>(new Action<ProjectDictionary_DataSet>(this.attach_ProjectDictionary_DataSets), new Action<ProjectDictionary_DataSet>(this.detach_ProjectDictionary_DataSets));
            this._Property_Popularities = new EntitySet<Property_Popularity>(new Action<Property_Popularity>(this.attach_Property_Popularities), new Action<Property_Popularity>(this.detach_Property_Popularities));
            this._ProductItem_ImportFields = new EntitySet<ProductItem_ImportField>(new Action<ProductItem_ImportField>(this.attach_ProductItem_ImportFields), new Action<ProductItem_ImportField>(this.detach_ProductItem_ImportFields));
            this._ProductItems = new EntitySet<ProductItem>(new Action<ProductItem>(this.attach_ProductItems), new Action<ProductItem>(this.detach_ProductItems));
			// A default EntityRef has no loaded or assigned value, so CreatedBy can be set
			// directly until User is touched.
			this._User = default(EntityRef<User>);
		}

        // Low level object serialization customization
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [global::System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
        {
            // DataContract deserialization does not run the constructor, so without this call the
            // EntitySet fields would be null and the association setters would fail on Assign.
            this.Initialize();
        }

        /// <summary>
        /// True only between OnSerializing and OnSerialized; the collection getters read it.
        /// </summary>
        private bool serializing = false;
        [global::System.Runtime.Serialization.OnSerializing]
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void OnSerializing(global::System.Runtime.Serialization.StreamingContext context)
        {
            serializing = true;
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [global::System.Runtime.Serialization.OnSerialized]
        public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
        {
            serializing = false;
        }
    }

}
