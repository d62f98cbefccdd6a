/*
 * Holds one row of the dbo.vwPatternsByCategories view as LINQ to SQL reads it, and carries it
 * through data-contract serialization in the sequence the DataMember orders fix. LINQ to SQL loads
 * each column straight into the private field named by its Storage setting, so the setters run
 * only when other code assigns a property. No column is marked as a primary key, so LINQ to SQL
 * does not track changes to these rows.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	/// <summary>
	/// The mapped view name is plural while the class name is singular; renaming the view in the
	/// database means changing this Name, not the class.
	/// </summary>
	[DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPatternsByCategories")]
	public class vwPatternsByCategory
	{
		
		private System.Guid _Id;
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL in the DbType; Name, CategoryName and Regexp are
		/// the only strings declared this way here, so Description, MatchExample and
		/// RelationAttributes may load as null.
		/// </summary>
		private string _Name;
		
		private string _CategoryName;
		
		private string _Description;
		
		private string _MatchExample;
		
		private string _Regexp;
		
		/// <summary>
		/// The flags map Bit NOT NULL columns, so plain bool is enough; a nullable Bit column would
		/// need bool? instead.
		/// </summary>
		private bool _ShowInUi;
		
		private bool _UseForMatch;
		
		private bool _IsChildRegexp;
		
		private bool _AssociatedWithDefenitions;
		
		private string _RelationAttributes;
		
		/// <summary>
		/// ProjectId is the one nullable value column here; a row whose project column is NULL
		/// reads back with HasValue false.
		/// </summary>
		private System.Nullable<System.Guid> _ProjectId;
		
		public vwPatternsByCategory()
		{
		}
		
		/// <summary>
		/// The DataMember orders run from 1 to 12 in field order, and DataContractSerializer writes
		/// members by this Order, so a new column added in the middle needs the later numbers
		/// shifted to keep the sequence.
		/// </summary>
		[DataMemberAttribute(Order=1)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL", Storage="_Id")]
		public System.Guid Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// The comparison skips the store when the value is unchanged; no change event is
				// raised either way, so assigning has no other effect.
				if ((this._Id != value))
				{
					this._Id = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250) NOT NULL", Storage="_Name", CanBeNull=false)]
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
					this._Name = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250) NOT NULL", Storage="_CategoryName", CanBeNull=false)]
		public string CategoryName
		{
			get
			{
				return this._CategoryName;
			}
			set
			{
				if ((this._CategoryName != value))
				{
					this._CategoryName = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250)", Storage="_Description")]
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
					this._Description = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250)", Storage="_MatchExample")]
		public string MatchExample
		{
			get
			{
				return this._MatchExample;
			}
			set
			{
				if ((this._MatchExample != value))
				{
					this._MatchExample = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=6)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(MAX) NOT NULL", Storage="_Regexp", CanBeNull=false)]
		public string Regexp
		{
			get
			{
				return this._Regexp;
			}
			set
			{
				if ((this._Regexp != value))
				{
					this._Regexp = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=7)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit NOT NULL", Storage="_ShowInUi")]
		public bool ShowInUi
		{
			get
			{
				return this._ShowInUi;
			}
			set
			{
				if ((this._ShowInUi != value))
				{
					this._ShowInUi = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=8)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit NOT NULL", Storage="_UseForMatch")]
		public bool UseForMatch
		{
			get
			{
				return this._UseForMatch;
			}
			set
			{
				if ((this._UseForMatch != value))
				{
					this._UseForMatch = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=9)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit NOT NULL", Storage="_IsChildRegexp")]
		public bool IsChildRegexp
		{
			get
			{
				return this._IsChildRegexp;
			}
			set
			{
				if ((this._IsChildRegexp != value))
				{
					this._IsChildRegexp = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=10)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit NOT NULL", Storage="_AssociatedWithDefenitions")]
		public bool AssociatedWithDefenitions
		{
			get
			{
				return this._AssociatedWithDefenitions;
			}
			set
			{
				if ((this._AssociatedWithDefenitions != value))
				{
					this._AssociatedWithDefenitions = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=11)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(MAX)", Storage="_RelationAttributes")]
		public string RelationAttributes
		{
			get
			{
				return this._RelationAttributes;
			}
			set
			{
				if ((this._RelationAttributes != value))
				{
					this._RelationAttributes = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=12)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier", Storage="_ProjectId")]
		public System.Nullable<System.Guid> ProjectId
		{
			get
			{
				return this._ProjectId;
			}
			set
			{
				// For Nullable<Guid>, != is false only when both sides are null or both hold the
				// same Guid, so going from null to a value, or back, counts as a change.
				if ((this._ProjectId != value))
				{
					this._ProjectId = value;
				}
			}
		}
	}
}
