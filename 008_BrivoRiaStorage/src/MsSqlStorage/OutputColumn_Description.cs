/*
 * Maps one row of dbo.OutputColumn_Description for LINQ to SQL change tracking and DataContract
 * serialization; the row holds a nullable flag and a nullable integer for one OutputColumn. The
 * association setter keeps OutputColumnId and the OutputColumn reference in step, and moves the
 * row between parents' OutputColumn_Descriptions collections. The raw key setter refuses changes
 * once the reference is loaded or assigned. Every setter skips equal values; otherwise it raises
 * PropertyChanging before the write and PropertyChanged after it.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.ComponentModel;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OutputColumn_Description")]
    [DataContract]
    public class OutputColumn_Description : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single shared, empty-named instance is reused for every PropertyChanging event on any
        /// row.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private System.Guid _Id;
        
        private System.Guid _OutputColumnId;
        
        /// <summary>
        /// Both this column and _OrderInDescription are nullable, so null means no value was
        /// stored, which differs from false or zero.
        /// </summary>
        private System.Nullable<bool> _UseInDescription;
        
        private System.Nullable<int> _OrderInDescription;
        
        private EntityRef<OutputColumn> _OutputColumn;
        
        public OutputColumn_Description()
        {
            this.Initialize();
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        [DataMember(Order=1)]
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
        
        [Column(Storage="_OutputColumnId", DbType="UniqueIdentifier NOT NULL")]
        [DataMember(Order=2)]
        public System.Guid OutputColumnId
        {
            get
            {
                return this._OutputColumnId;
            }
            set
            {
                if ((this._OutputColumnId != value))
                {
                    // Once the reference is loaded or assigned, the parent must be changed by
                    // assigning OutputColumn, whose setter writes the key field itself.
                    if (this._OutputColumn.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._OutputColumnId = value;
                    this.SendPropertyChanged("OutputColumnId");
                }
            }
        }
        
        [Column(Storage="_UseInDescription", DbType="Bit")]
        [DataMember(Order=3)]
        public System.Nullable<bool> UseInDescription
        {
            get
            {
                return this._UseInDescription;
            }
            set
            {
                // Lifted nullable comparison: null to false counts as a change, while null to null
                // does not.
                if ((this._UseInDescription != value))
                {
                    this.SendPropertyChanging();
                    this._UseInDescription = value;
                    this.SendPropertyChanged("UseInDescription");
                }
            }
        }
        
        [DataMember(Order=4)]
        [Column(Storage="_OrderInDescription", DbType="Int")]
        public System.Nullable<int> OrderInDescription
        {
            get
            {
                return this._OrderInDescription;
            }
            set
            {
                if ((this._OrderInDescription != value))
                {
                    this.SendPropertyChanging();
                    this._OrderInDescription = value;
                    this.SendPropertyChanged("OrderInDescription");
                }
            }
        }
        
        /// <summary>
        /// No DeleteOnNull is set, so setting OutputColumn to null only resets OutputColumnId to
        /// Guid.Empty and does not mark the row for deletion.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="OutputColumn_OutputColumn_Description", Storage="_OutputColumn", ThisKey="OutputColumnId", OtherKey="Id", IsForeignKey=true)]
        public OutputColumn OutputColumn
        {
            get
            {
                return this._OutputColumn.Entity;
            }
            set
            {
                OutputColumn previousValue = this._OutputColumn.Entity;
                // Also runs on the first assignment of a value equal to the current one, so the
                // reference becomes marked as assigned.
                if (((previousValue != value) 
                            || (this._OutputColumn.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The entity is cleared before the removal, so a call back into this
                        // setter while the old parent's collection removes this row finds no
                        // previous value and does nothing.
                        this._OutputColumn.Entity = null;
                        previousValue.OutputColumn_Descriptions.Remove(this);
                    }
                    this._OutputColumn.Entity = value;
                    if ((value != null))
                    {
                        value.OutputColumn_Descriptions.Add(this);
                        // Writes the field rather than OutputColumnId, whose setter would throw
                        // now that the reference is assigned.
                        this._OutputColumnId = value.Id;
                    }
                    else
                    {
                        this._OutputColumnId = default(System.Guid);
                    }
                    this.SendPropertyChanged("OutputColumn");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;

        
        /// <summary>
        /// Raised before a write, so a tracking DataContext can record the original values first.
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
        /// Called by the constructor and by OnDeserializing, because DataContract deserialization
        /// skips constructors; it leaves the reference empty.
        /// </summary>
        private void Initialize()
        {
            this._OutputColumn = default(EntityRef<OutputColumn>);
        }
        
        [global::System.Runtime.Serialization.OnDeserializingAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void OnDeserializing(StreamingContext context)
        {
            this.Initialize();
        }
    }
}
