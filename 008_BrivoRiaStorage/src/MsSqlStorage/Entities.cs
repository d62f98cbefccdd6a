/*
 * Maps four SQL Server tables (Rule, Security_Control, Security_ControlAccess, Setting) to LINQ to
 * SQL entity classes, and defines plain classes for the result rows of stored procedures whose
 * names start with sp_. Each entity raises PropertyChanging before a field is written and
 * PropertyChanged after it, so a DataContext can track edits. A key column that has a matching
 * reference property rejects direct edits once that reference holds a value. Reference setters and
 * EntitySet attach/detach callbacks keep both sides of a relation in step. Serialization hooks
 * rebuild references and collections on deserialization and hide unloaded child collections while
 * serializing.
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
	using System.Runtime.Serialization;

	/// <summary>
	/// Rule maps to dbo.[Rule]; the table name is bracketed because RULE is a reserved word in
	/// T-SQL.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.[Rule]")]
	[DataContract()]
	public class Rule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance is passed to every PropertyChanging event, so raising it allocates
		/// nothing. Its property name is empty, so listeners cannot tell which member is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		private System.Guid _Id;

		private System.Guid _DefinitionId;

		private int _Type;

		private System.Guid _PropertyId;

		private System.Guid _InputId;

		private System.Guid _CreatedBy;

		private System.Nullable<System.Guid> _ChangedBy;

		private System.Guid _ProjectId;

		private System.Nullable<bool> _IsDisabled;

		private System.Nullable<System.Guid> _BaseRuleId;

		/// <summary>
		/// Child rows of OutputColumnRule whose RuleId equals this Id. The set is built in
		/// Initialize with attach/detach callbacks, never in a field initializer.
		/// </summary>
		private EntitySet<OutputColumnRule> _OutputColumnRules;

		/// <summary>
		/// Reference for the ChangedBy column; see the User_Rule association below.
		/// </summary>
		private EntityRef<User> _User;

		/// <summary>
		/// Reference for the CreatedBy column; see User_Rule1. Each of the two User references
		/// guards its own key property, not the one with the matching name.
		/// </summary>
		private EntityRef<User> _User1;

		private EntityRef<Definition> _Definition;

		private EntityRef<Property> _Property;

		/// <summary>
		/// True only between OnSerializing and OnSerialized. While it is set, the OutputColumnRules
		/// getter returns null for a set that has not been loaded, so that member is left out.
		/// </summary>
		private bool serializing;

    public Rule()
		{
			// Initialize is also run from OnDeserializing, so set-up that must hold for
			// deserialized objects belongs there, not here.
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
				// Raises the events only when the value really changes; assigning the current
				// value does nothing.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order=2)]
		public System.Guid DefinitionId
		{
			get
			{
				return this._DefinitionId;
			}
			set
			{
				if ((this._DefinitionId != value))
				{
                    // After Definition has been loaded or assigned, changing the key directly
                    // throws ForeignKeyReferenceAlreadyHasValueException. Change the Definition
                    // property instead; its setter writes _DefinitionId straight to the field and
                    // skips this check.
                    if (this._Definition.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
					this.SendPropertyChanging();
					this._DefinitionId = value;
					this.SendPropertyChanged("DefinitionId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="Int NOT NULL")]
		[DataMember(Order=3)]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order=4)]
		public System.Guid PropertyId
		{
			get
			{
				return this._PropertyId;
			}
			set
			{
				if ((this._PropertyId != value))
				{
                    if (this._Property.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
					this.SendPropertyChanging();
					this._PropertyId = value;
					this.SendPropertyChanged("PropertyId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InputId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order=5)]
		public System.Guid InputId
		{
			get
			{
				return this._InputId;
			}
			set
			{
				if ((this._InputId != value))
				{
					this.SendPropertyChanging();
					this._InputId = value;
					this.SendPropertyChanged("InputId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order=6)]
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
                    // CreatedBy is tied to _User1, not _User, by the User_Rule1 association.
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
		[DataMember(Order=7)]
		public System.Nullable<System.Guid> ChangedBy
		{
			get
			{
				return this._ChangedBy;
			}
			set
			{
				// This is a Nullable comparison, so null to a Guid, or a Guid to null, counts as a
				// change, while null to null does not.
				if ((this._ChangedBy != value))
				{
                    // ChangedBy is tied to _User by the User_Rule association.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order=8)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDisabled", DbType="Bit")]
		[DataMember(Order=9)]
		public System.Nullable<bool> IsDisabled
		{
			get
			{
				return this._IsDisabled;
			}
			set
			{
				if ((this._IsDisabled != value))
				{
					this.SendPropertyChanging();
					this._IsDisabled = value;
					this.SendPropertyChanged("IsDisabled");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseRuleId", DbType="UniqueIdentifier")]
		[DataMember(Order=10)]
		public System.Nullable<System.Guid> BaseRuleId
		{
			get
			{
				return this._BaseRuleId;
			}
			set
			{
				if ((this._BaseRuleId != value))
				{
					this.SendPropertyChanging();
					this._BaseRuleId = value;
					this.SendPropertyChanged("BaseRuleId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Rule_OutputColumnRule", Storage="_OutputColumnRules", ThisKey="Id", OtherKey="RuleId")]
		[DataMember(Order=11, EmitDefaultValue=false)]
		public EntitySet<OutputColumnRule> OutputColumnRules
		{
			get
			{
                // The getter returns null only while serializing a set that has not been loaded.
                // Because the member has EmitDefaultValue=false, it is then omitted rather than
                // enumerated, and enumerating an unloaded set would load it.
                if (serializing && !_OutputColumnRules.HasLoadedOrAssignedValues)
                {
                    return null;
                }
				return this._OutputColumnRules;
			}
			set
			{
				// Assign copies the given entities into the existing EntitySet rather than
				// replacing the field, so the attach/detach callbacks wired up in Initialize stay
				// in effect.
				this._OutputColumnRules.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Rule", Storage="_User", ThisKey="ChangedBy", OtherKey="Id", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// The body runs when the entity differs. It also runs when nothing has been loaded
				// or assigned yet, so the first assignment is recorded even if it equals the
				// current null.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove. If removing from the old user's Rules
						// re-enters this setter with null, that call finds no change and stops
						// instead of recursing.
						this._User.Entity = null;
						previousValue.Rules.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						// Entity is already set, so a callback from Rules.Add that assigns this
						// same user again finds previousValue equal to value and does nothing.
						value.Rules.Add(this);
						// The key follows the new reference. Writing the field directly avoids the
						// ForeignKeyReferenceAlreadyHasValueException check in the ChangedBy
						// setter, which would now throw.
						this._ChangedBy = value.Id;
					}
					else
					{
						// ChangedBy is a nullable column, so clearing the user sets it to null.
						// The NOT NULL keys below fall back to Guid.Empty instead.
						this._ChangedBy = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Rule1", Storage="_User1", ThisKey="CreatedBy", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Rules1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.Rules1.Add(this);
						this._CreatedBy = value.Id;
					}
					else
					{
						// CreatedBy is NOT NULL, so clearing User1 leaves Guid.Empty rather than
						// null.
						this._CreatedBy = default(System.Guid);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}

		/// <summary>
		/// With DeleteOnNull=true, setting Definition to null on an attached Rule marks the Rule
		/// for deletion at SubmitChanges, not merely for an empty key. DeleteRule=CASCADE describes
		/// the database constraint.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_Rule", Storage="_Definition", ThisKey="DefinitionId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public Definition Definition
		{
			get
			{
				return this._Definition.Entity;
			}
			set
			{
				Definition previousValue = this._Definition.Entity;
				if (((previousValue != value) 
							|| (this._Definition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Definition.Entity = null;
						previousValue.Rules.Remove(this);
					}
					this._Definition.Entity = value;
					if ((value != null))
					{
						value.Rules.Add(this);
						this._DefinitionId = value.Id;
					}
					else
					{
						// The key drops to Guid.Empty. Because DeleteOnNull is set, the row is
						// deleted rather than saved with that key.
						this._DefinitionId = default(System.Guid);
					}
					this.SendPropertyChanged("Definition");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Property_Rule", Storage="_Property", ThisKey="PropertyId", OtherKey="Id", IsForeignKey=true)]
		public Property Property
		{
			get
			{
				return this._Property.Entity;
			}
			set
			{
				Property previousValue = this._Property.Entity;
				if (((previousValue != value) 
							|| (this._Property.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Property.Entity = null;
						previousValue.Rules.Remove(this);
					}
					this._Property.Entity = value;
					if ((value != null))
					{
						value.Rules.Add(this);
						this._PropertyId = value.Id;
					}
					else
					{
						this._PropertyId = default(System.Guid);
					}
					this.SendPropertyChanged("Property");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called before every field write so a change tracker can capture the original values;
		/// calling it after the write would record the new value as the original.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A new args object is built for each call, carrying the name of the changed property; the
		/// changing event above does not carry one.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when an OutputColumnRule is added to OutputColumnRules. Setting its Rule to this
		/// keeps the child's reference, and through it its key, in step with the collection.
		/// </summary>
		private void attach_OutputColumnRules(OutputColumnRule entity)
		{
			this.SendPropertyChanging();
			entity.Rule = this;
		}

		/// <summary>
		/// Runs when an item is removed from the set; it clears the child's Rule reference to
		/// match.
		/// </summary>
		private void detach_OutputColumnRules(OutputColumnRule entity)
		{
			this.SendPropertyChanging();
			entity.Rule = null;
		}

        /// <summary>
        /// DataContractSerializer does not run constructors. Without this, _OutputColumnRules would
        /// be null and the OutputColumnRules setter's Assign call would throw a
        /// NullReferenceException during deserialization.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }
        [System.Runtime.Serialization.OnSerializing()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void OnSerializing(StreamingContext context)
        {
            // Turns on the null-for-unloaded behaviour of the collection getter for the length of
            // one serialization.
            serializing = true;
        }
        [System.Runtime.Serialization.OnSerialized()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void OnSerialized(StreamingContext context)
        {
            // Restores normal getter behaviour once serialization ends.
            serializing = false;
        }

        private void Initialize()
        {
            // Passing the attach/detach methods here makes every Add or Remove on the set update
            // the child's Rule reference.
            _OutputColumnRules = new EntitySet<OutputColumnRule>(new Action<OutputColumnRule>(this.attach_OutputColumnRules), new Action<OutputColumnRule>(this.detach_OutputColumnRules));
            // A default EntityRef holds no entity and reports no loaded or assigned value, so the
            // key setters accept direct edits until a reference is assigned or loaded.
            this._User = default(EntityRef<User>);
            this._User1 = default(EntityRef<User>);
            this._Definition = default(EntityRef<Definition>);
            this._Property = default(EntityRef<Property>);
        }
    }

	/// <summary>
	/// SecurityControl maps dbo.Security_Control and owns many SecurityControlAccess rows through
	/// their SecurityControlId.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Security_Control")]
	[DataContract()]
	public class SecurityControl : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		private System.Guid _Id;

		private string _ParentControl;

		private string _Control;

		private EntitySet<SecurityControlAccess> _SecurityControlAccesses;

		/// <summary>
		/// Same role as in Rule: set only during serialization so that an unloaded
		/// SecurityControlAccesses set is omitted.
		/// </summary>
		private bool serializing;

    public SecurityControl()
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentControl", DbType="NVarChar(150)")]
		[DataMember(Order=2)]
		public string ParentControl
		{
			get
			{
				return this._ParentControl;
			}
			set
			{
				// The string != operator compares by value, so assigning an equal string raises no
				// events.
				if ((this._ParentControl != value))
				{
					this.SendPropertyChanging();
					this._ParentControl = value;
					this.SendPropertyChanged("ParentControl");
				}
			}
		}

		/// <summary>
		/// CanBeNull=false tells LINQ to SQL that the NVarChar(150) NOT NULL column may not hold
		/// null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Control", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
		[DataMember(Order=3)]
		public string Control
		{
			get
			{
				return this._Control;
			}
			set
			{
				if ((this._Control != value))
				{
					this.SendPropertyChanging();
					this._Control = value;
					this.SendPropertyChanged("Control");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SecurityControl_SecurityControlAccess", Storage="_SecurityControlAccesses", ThisKey="Id", OtherKey="SecurityControlId")]
		[DataMember(Order=4, EmitDefaultValue=false)]
		public EntitySet<SecurityControlAccess> SecurityControlAccesses
		{
			get
			{
                // Returns null only while serializing a set that has not been loaded; otherwise it
                // returns the live set.
                if (serializing && !_SecurityControlAccesses.HasLoadedOrAssignedValues)
                {
                    return null;
                }
				return this._SecurityControlAccesses;
			}
			set
			{
				// Assign fills the existing set, keeping the callbacks that were wired up in
				// Initialize.
				this._SecurityControlAccesses.Assign(value);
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

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs on each Add to SecurityControlAccesses and points the access row back at this
		/// control.
		/// </summary>
		private void attach_SecurityControlAccesses(SecurityControlAccess entity)
		{
			this.SendPropertyChanging();
			entity.SecurityControl = this;
		}

		/// <summary>
		/// Runs on each Remove and clears the access row's reference.
		/// </summary>
		private void detach_SecurityControlAccesses(SecurityControlAccess entity)
		{
			this.SendPropertyChanging();
			entity.SecurityControl = null;
		}

        /// <summary>
        /// Recreates the EntitySet and its callbacks, which a constructor-less deserialization
        /// would otherwise leave null.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }
        [System.Runtime.Serialization.OnSerializing()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void OnSerializing(StreamingContext context)
        {
            serializing = true;
        }
        [System.Runtime.Serialization.OnSerialized()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void OnSerialized(StreamingContext context)
        {
            serializing = false;
        }

        private void Initialize()
        {
            // This is the only state to rebuild here, because SecurityControl has no reference
            // properties.
            _SecurityControlAccesses = new EntitySet<SecurityControlAccess>(new Action<SecurityControlAccess>(this.attach_SecurityControlAccesses), new Action<SecurityControlAccess>(this.detach_SecurityControlAccesses));
        }
    }

	/// <summary>
	/// SecurityControlAccess maps dbo.Security_ControlAccess. It has no child collection, so it
	/// carries no serializing flag and no OnSerializing/OnSerialized pair.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Security_ControlAccess")]
	[DataContract()]
	public class SecurityControlAccess : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		private System.Guid _Id;

		private System.Guid _SecurityControlId;

		private int _Role;

		private int _Access;

		private EntityRef<SecurityControl> _SecurityControl;

    public SecurityControlAccess()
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecurityControlId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order=2)]
		public System.Guid SecurityControlId
		{
			get
			{
				return this._SecurityControlId;
			}
			set
			{
				if ((this._SecurityControlId != value))
				{
                    // Once SecurityControl has been loaded or assigned, the key can only change
                    // through that property; a direct change throws.
                    if (this._SecurityControl.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
					this.SendPropertyChanging();
					this._SecurityControlId = value;
					this.SendPropertyChanged("SecurityControlId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Role", DbType="Int NOT NULL")]
		[DataMember(Order=3)]
		public int Role
		{
			get
			{
				return this._Role;
			}
			set
			{
				if ((this._Role != value))
				{
					this.SendPropertyChanging();
					this._Role = value;
					this.SendPropertyChanged("Role");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Access", DbType="Int NOT NULL")]
		[DataMember(Order=4)]
		public int Access
		{
			get
			{
				return this._Access;
			}
			set
			{
				if ((this._Access != value))
				{
					this.SendPropertyChanging();
					this._Access = value;
					this.SendPropertyChanged("Access");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SecurityControl_SecurityControlAccess", Storage="_SecurityControl", ThisKey="SecurityControlId", OtherKey="Id", IsForeignKey=true)]
		public SecurityControl SecurityControl
		{
			get
			{
				return this._SecurityControl.Entity;
			}
			set
			{
				SecurityControl previousValue = this._SecurityControl.Entity;
				// The same reference-setter pattern as in Rule. The old control gives up this row
				// before the new one gains it, and the key is copied from the new control's Id.
				if (((previousValue != value) 
							|| (this._SecurityControl.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared first so that a re-entrant call from the old collection's Remove
						// finds nothing left to change.
						this._SecurityControl.Entity = null;
						previousValue.SecurityControlAccesses.Remove(this);
					}
					this._SecurityControl.Entity = value;
					if ((value != null))
					{
						value.SecurityControlAccesses.Add(this);
						this._SecurityControlId = value.Id;
					}
					else
					{
						// SecurityControlId is NOT NULL, so an unlinked row carries Guid.Empty.
						this._SecurityControlId = default(System.Guid);
					}
					this.SendPropertyChanged("SecurityControl");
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

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Deserialization skips the constructor, so this resets the reference to its empty
        /// default.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }

        private void Initialize()
        {
            this._SecurityControl = default(EntityRef<SecurityControl>);
        }
    }

	/// <summary>
	/// Setting maps dbo.Setting; its primary key is the pair Key plus UserId.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Setting")]
	[DataContract()]
	public class Setting : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		private string _Key;

		private System.Guid _UserId;

		private string _Value;

		private EntityRef<User> _User;

    public Setting()
		{
			this.Initialize();
		}

		/// <summary>
		/// The column is named [Key] because KEY is reserved in T-SQL. NChar(256) is fixed length,
		/// so SQL Server pads stored values with trailing spaces up to 256 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Key", DbType="NChar(256) NOT NULL", CanBeNull=false, IsPrimaryKey=true, Name="[Key]")]
		[DataMember(Order=1)]
		public string Key
		{
			get
			{
				return this._Key;
			}
			set
			{
				if ((this._Key != value))
				{
					this.SendPropertyChanging();
					this._Key = value;
					this.SendPropertyChanged("Key");
				}
			}
		}

		/// <summary>
		/// Part of the composite key and also the foreign key to User. Direct edits throw once User
		/// has been loaded or assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		[DataMember(Order=2)]
		public System.Guid UserId
		{
			get
			{
				return this._UserId;
			}
			set
			{
				if ((this._UserId != value))
				{
                    if (this._User.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
					this.SendPropertyChanging();
					this._UserId = value;
					this.SendPropertyChanged("UserId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		[DataMember(Order=3)]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_Setting", Storage="_User", ThisKey="UserId", OtherKey="Id", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				// Same pattern as the other reference setters: the old user's Settings lose this
				// row first, the new user's gain it, and the key follows.
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.Settings.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.Settings.Add(this);
						this._UserId = value.Id;
					}
					else
					{
						// UserId is NOT NULL, so clearing User leaves Guid.Empty in the key.
						this._UserId = default(System.Guid);
					}
					this.SendPropertyChanged("User");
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

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Only resets _User, since Setting has no child collection to rebuild.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing()]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }

        private void Initialize()
        {
            this._User = default(EntityRef<User>);
        }
    }

	/// <summary>
	/// Holds the single nullable PropertyId column of a result row. It has no change notification
	/// and no table mapping, so it is only a value holder.
	/// </summary>
	[DataContract()]
	public class sp_AddAttributeResult
	{
		private System.Nullable<System.Guid> _PropertyId;

    public sp_AddAttributeResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyId", DbType="UniqueIdentifier")]
		[DataMember(Order=1)]
		public System.Nullable<System.Guid> PropertyId
		{
			get
			{
				return this._PropertyId;
			}
			set
			{
				// The inequality check only skips redundant writes; no events exist on this class.
				if ((this._PropertyId != value))
				{
					this._PropertyId = value;
				}
			}
		}
	}

	[DataContract()]
	public class sp_AddNewUserResult
	{
		/// <summary>
		/// Nullable because the result column is declared as a plain UniqueIdentifier that may be
		/// NULL.
		/// </summary>
		private System.Nullable<System.Guid> _UserId;

    public sp_AddNewUserResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserId", DbType="UniqueIdentifier")]
		[DataMember(Order=1)]
		public System.Nullable<System.Guid> UserId
		{
			get
			{
				return this._UserId;
			}
			set
			{
				if ((this._UserId != value))
				{
					this._UserId = value;
				}
			}
		}
	}

	[DataContract()]
	public class sp_AddProjectResult
	{
		/// <summary>
		/// Nullable for the same reason; a NULL in the result column leaves ProjectId null.
		/// </summary>
		private System.Nullable<System.Guid> _ProjectId;

    public sp_AddProjectResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier")]
		[DataMember(Order=1)]
		public System.Nullable<System.Guid> ProjectId
		{
			get
			{
				return this._ProjectId;
			}
			set
			{
				if ((this._ProjectId != value))
				{
					this._ProjectId = value;
				}
			}
		}
	}

	/// <summary>
	/// Holds three nullable integer counts from one result row. Each is null when its column comes
	/// back NULL, so callers must tell null apart from zero.
	/// </summary>
	[DataContract()]
	public class sp_ApproveStatisticResult
	{
		private System.Nullable<int> _NewRecordCount;

		/// <summary>
		/// Mapped from an Int column that allows NULL, like the other two counts.
		/// </summary>
		private System.Nullable<int> _ModifiedRecordCount;

		private System.Nullable<int> _ApprovedRecordCount;

    public sp_ApproveStatisticResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewRecordCount", DbType="Int")]
		[DataMember(Order=1)]
		public System.Nullable<int> NewRecordCount
		{
			get
			{
				return this._NewRecordCount;
			}
			set
			{
				if ((this._NewRecordCount != value))
				{
					this._NewRecordCount = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedRecordCount", DbType="Int")]
		[DataMember(Order=2)]
		public System.Nullable<int> ModifiedRecordCount
		{
			get
			{
				return this._ModifiedRecordCount;
			}
			set
			{
				if ((this._ModifiedRecordCount != value))
				{
					this._ModifiedRecordCount = value;
				}
			}
		}

		/// <summary>
		/// Third column in the result order; DataMember Order 3 keeps the serialized order the same
		/// as the declared order.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApprovedRecordCount", DbType="Int")]
		[DataMember(Order=3)]
		public System.Nullable<int> ApprovedRecordCount
		{
			get
			{
				return this._ApprovedRecordCount;
			}
			set
			{
				if ((this._ApprovedRecordCount != value))
				{
					this._ApprovedRecordCount = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
