/*
 * Maps one row of dbo.OutputColumn_Rule for LINQ to SQL change tracking and DataContract
 * serialization. The row links an OutputColumn to a Rule and records the creating User and,
 * optionally, the last changing User. Each mapped foreign-key Guid is paired with an EntityRef.
 * The association setters keep the Guid, the parent's collection and the change events in step.
 * The raw key setters refuse changes once the matching reference has been loaded or assigned.
 * Output also serves as a comma-separated list of "$"-prefixed Guids, which RegexpParts writes and
 * GetRegexpPartIds reads back.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Linq;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OutputColumn_Rule")]
    [DataContract]
    public class OutputColumnRule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed for every PropertyChanging
		/// event on every row, so listeners learn only that something on the row is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        /// <summary>
        /// Used only to record the exceptions that RegexpParts and GetRegexpPartIds catch and
        /// swallow.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(OutputColumnRule));

		private System.Guid _Id;

		private System.Guid _ColumnId;

		private System.Guid _RuleId;

		private string _Output;

		private string _Conversion;

		private System.Guid _CreatedBy;

		private System.Nullable<System.Guid> _ChangedBy;

		/// <summary>
		/// Backs User, keyed by ChangedBy; _User1 below backs User1, keyed by CreatedBy.
		/// </summary>
		private EntityRef<User> _User;

		private EntityRef<User> _User1;

		private EntityRef<OutputColumn> _OutputColumn;

		private EntityRef<Rule> _Rule;

		public OutputColumnRule()
		{
			this.Initialize();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ColumnId", DbType = "UniqueIdentifier NOT NULL")]
        [DataMember(Order=2)]
		public System.Guid ColumnId
		{
			get
			{
				return this._ColumnId;
			}
			set
			{
				if ((this._ColumnId != value))
				{
					// Once the OutputColumn reference is loaded or assigned, the key must be
					// changed by assigning OutputColumn, whose setter writes _ColumnId itself.
					if (this._OutputColumn.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ColumnId = value;
					this.SendPropertyChanged("ColumnId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_RuleId", DbType = "UniqueIdentifier NOT NULL")]
        [DataMember(Order=3)]
		public System.Guid RuleId
		{
			get
			{
				return this._RuleId;
			}
			set
			{
				if ((this._RuleId != value))
				{
					if (this._Rule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RuleId = value;
					this.SendPropertyChanged("RuleId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Output", DbType = "NVarChar(250)")]
        [DataMember(Order=4)]
		public string Output
		{
			get
			{
				return this._Output;
			}
			set
			{
				if ((this._Output != value))
				{
					this.SendPropertyChanging();
					this._Output = value;
					this.SendPropertyChanged("Output");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Conversion", DbType = "NVarChar(250)")]
        [DataMember(Order=5)]
		public string Conversion
		{
			get
			{
				return this._Conversion;
			}
			set
			{
				if ((this._Conversion != value))
				{
					this.SendPropertyChanging();
					this._Conversion = value;
					this.SendPropertyChanged("Conversion");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CreatedBy", DbType = "UniqueIdentifier NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ChangedBy", DbType = "UniqueIdentifier")]
        [DataMember(Order=7)]
		public System.Nullable<System.Guid> ChangedBy
		{
			get
			{
				return this._ChangedBy;
			}
			set
			{
				if ((this._ChangedBy != value))
				{
					// ChangedBy follows the same rule, paired with User rather than User1.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name = "User_OutputColumnRule", Storage = "_User", ThisKey = "ChangedBy", OtherKey = "Id", IsForeignKey = true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				// The second test lets the first assignment run even when the value equals the
				// current entity (including null), so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The entity is cleared before the removal, so any call back into this
						// setter made while the old user's collection removes this row finds no
						// previous value and stops at the check above.
						this._User.Entity = null;
						// User maintains User.OutputColumn_Rules while User1 maintains
						// User.OutputColumnRules, so the two associations keep separate
						// collections on User.
						previousValue.OutputColumn_Rules.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.OutputColumn_Rules.Add(this);
						// Writes the field rather than the ChangedBy property, whose setter would
						// throw now that the reference is assigned.
						this._ChangedBy = value.Id;
					}
					else
					{
						// Unlinking the changing user sets ChangedBy back to null, which the
						// nullable column allows.
						this._ChangedBy = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name = "User_OutputColumnRule1", Storage = "_User1", ThisKey = "CreatedBy", OtherKey = "Id", IsForeignKey = true)]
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
						previousValue.OutputColumnRules.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.OutputColumnRules.Add(this);
						this._CreatedBy = value.Id;
					}
					else
					{
						// CreatedBy is not nullable, so unlinking the creator leaves Guid.Empty in
						// the key instead of null.
						this._CreatedBy = default(System.Guid);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}

		/// <summary>
		/// With DeleteOnNull, LINQ to SQL deletes this row on submit when OutputColumn is set to
		/// null; DeleteRule records that deleting the column cascades to its rule rows in the
		/// database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name = "OutputColumn_OutputColumnRule", Storage = "_OutputColumn", DeleteRule="CASCADE", DeleteOnNull=true, OtherKey="Id", ThisKey="ColumnId", IsForeignKey = true)]
		public OutputColumn OutputColumn
		{
			get
			{
				return this._OutputColumn.Entity;
			}
			set
			{
				OutputColumn previousValue = this._OutputColumn.Entity;
				if (((previousValue != value) 
							|| (this._OutputColumn.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._OutputColumn.Entity = null;
						previousValue.OutputColumnRules.Remove(this);
					}
					this._OutputColumn.Entity = value;
					if ((value != null))
					{
						value.OutputColumnRules.Add(this);
						this._ColumnId = value.Id;
					}
					else
					{
						this._ColumnId = default(System.Guid);
					}
					this.SendPropertyChanged("OutputColumn");
				}
			}
		}

		/// <summary>
		/// Same as OutputColumn: setting Rule to null marks this row for deletion, and deleting the
		/// rule cascades to it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Rule_OutputColumnRule", Storage = "_Rule", OtherKey = "Id", ThisKey = "RuleId", DeleteRule="CASCADE", DeleteOnNull=true, IsForeignKey = true)]
		public Rule Rule
		{
			get
			{
				return this._Rule.Entity;
			}
			set
			{
				Rule previousValue = this._Rule.Entity;
				if (((previousValue != value) 
							|| (this._Rule.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Rule.Entity = null;
						previousValue.OutputColumnRules.Remove(this);
					}
					this._Rule.Entity = value;
					if ((value != null))
					{
						value.OutputColumnRules.Add(this);
						this._RuleId = value.Id;
					}
					else
					{
						this._RuleId = default(System.Guid);
					}
					this.SendPropertyChanged("Rule");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before each field write, so a tracking DataContext can keep the original values
		/// before they change.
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
		/// Resets every EntityRef to an empty reference; the constructor calls it, and
		/// OnDeserializing calls it again.
		/// </summary>
		private void Initialize()
		{
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
			this._OutputColumn = default(EntityRef<OutputColumn>);
			this._Rule = default(EntityRef<Rule>);
		}

		/// <summary>
		/// DataContract deserialization does not run the constructor, so this hook reruns
		/// Initialize before the members are filled in.
		/// </summary>
		[global::System.Runtime.Serialization.OnDeserializingAttribute()]
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void OnDeserializing(StreamingContext context)
		{
			this.Initialize();
		}

		#region RegexpParts - Fields and methods 

		/// <summary>
		/// Composite format that writes an id as "$" followed by the id; GetRegexpPartIds escapes
		/// the "$" to build its regular expression from the same string.
		/// </summary>
		private const string VariableFormat = "${0}";

		/// <summary>
		/// Not a DataMember and not a mapped column, so nothing is stored or serialized for it
		/// directly; it only reads and writes Output.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public List<Guid> RegexpParts
		{
			get
			{
				// Parses Output on every read, so the returned list is a fresh one and adding to
				// it does not change Output.
				return GetRegexpPartIds(this.Output);
			}
			set
			{
				try
				{
					string result = null;
					if (value != null && value.Count > 0)
					{
						// Example: ids g1 and g2 become "$g1,$g2" in the default hyphenated form,
						// which takes 37 characters per id plus one per comma, so six ids use 227
						// of the 250 characters declared for Output.
						result = string.Join(",", value.Select(b => string.Format(VariableFormat, b.ToString())));
					}
					// A null or empty list stores null in Output, not an empty string.
					this.Output = result;
				}
				catch (Exception ex)
				{
					// Any exception, including one thrown by a PropertyChanged handler, is logged
					// and swallowed, so a caller of the setter never sees a failure.
					log.Error(ex);
				}
			}
		}
		#endregion

		#region PropertyName - Fields and methods       

        /// <summary>
        /// Held only in memory: it has no column mapping, is not a DataMember, and is excluded from
        /// XML serialization.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
		public string PropertyName { get; set; }

		#endregion

		/// <summary>
		/// Returns every Guid written as "$" plus the Guid, in order of appearance, or an empty
		/// list for null, blank or unparsable input.
		/// </summary>
		public static List<Guid> GetRegexpPartIds(string formatedString)
		{
			var result = new List<Guid>();

			try
			{
				if (!string.IsNullOrWhiteSpace(formatedString))
				{
					// The pattern becomes "\$" followed by a named group. The group matches 32 hex
					// digits, with an optional hyphen after the 8th, 12th, 16th and 20th digits,
					// an optional leading "{" or "(" and an optional trailing "}" or ")". Commas
					// and any other text between matches are ignored.
					var pattern = String.Format(VariableFormat.Replace("$", @"\$"), @"(?<guid>[{(]?[0-9a-fA-F]{8}[-]?([0-9a-fA-F]{4}[-]?){3}[0-9a-fA-F]{12}[)}]?)");
					var regex = new System.Text.RegularExpressions.Regex(pattern);
					var matches = regex.Matches(formatedString);
					foreach (System.Text.RegularExpressions.Match match in matches)
					{
						if (match.Success)
						{
							// Each match holds one capture of the named group, which Guid.Parse
							// converts; a capture that Guid.Parse rejects, such as one with
							// mismatched brackets, throws into the catch below.
							result.AddRange(match.Groups["guid"].Captures.Cast<object>().Select(b => Guid.Parse(b.ToString())));
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Clearing discards the ids already parsed from earlier matches, so callers get
				// either all ids or none.
				result.Clear();
				log.Error(ex);
			}

			return result;
		}
	}
}
