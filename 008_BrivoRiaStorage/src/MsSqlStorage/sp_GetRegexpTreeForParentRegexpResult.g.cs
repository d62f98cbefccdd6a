namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	public class sp_GetRegexpTreeForParentRegexpResult
	{
		
		private System.Nullable<System.Guid> _Id;
		
		private System.Nullable<System.Guid> _ParentId;
		
		private System.Nullable<System.Guid> _Root;
		
		private System.Nullable<int> _IndexX;
		
		private System.Nullable<int> _IndexY;
		
		private string _Options;
		
		private System.Nullable<System.Guid> _RelationId;
		
		private System.Nullable<int> _Level;
		
		private string _Name;
		
		private string _Expression;
		
		private string _MatchExample;
		
		private string _CategoryName;
		
		private string _Description;
		
		private bool _UseForMatch;
		
		private bool _ShowInUi;
		
		public sp_GetRegexpTreeForParentRegexpResult()
		{
		}
		
		[DataMemberAttribute(Order=1)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier", Storage="_Id")]
		public System.Nullable<System.Guid> Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this._Id = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier", Storage="_ParentId")]
		public System.Nullable<System.Guid> ParentId
		{
			get
			{
				return this._ParentId;
			}
			set
			{
				if ((this._ParentId != value))
				{
					this._ParentId = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier", Storage="_Root")]
		public System.Nullable<System.Guid> Root
		{
			get
			{
				return this._Root;
			}
			set
			{
				if ((this._Root != value))
				{
					this._Root = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_IndexX")]
		public System.Nullable<int> IndexX
		{
			get
			{
				return this._IndexX;
			}
			set
			{
				if ((this._IndexX != value))
				{
					this._IndexX = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_IndexY")]
		public System.Nullable<int> IndexY
		{
			get
			{
				return this._IndexY;
			}
			set
			{
				if ((this._IndexY != value))
				{
					this._IndexY = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=6)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(MAX)", Storage="_Options")]
		public string Options
		{
			get
			{
				return this._Options;
			}
			set
			{
				if ((this._Options != value))
				{
					this._Options = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=7)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier", Storage="_RelationId")]
		public System.Nullable<System.Guid> RelationId
		{
			get
			{
				return this._RelationId;
			}
			set
			{
				if ((this._RelationId != value))
				{
					this._RelationId = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=8)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_Level")]
		public System.Nullable<int> Level
		{
			get
			{
				return this._Level;
			}
			set
			{
				if ((this._Level != value))
				{
					this._Level = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=9)]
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
		
		[DataMemberAttribute(Order=10)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(MAX) NOT NULL", Storage="_Expression", CanBeNull=false)]
		public string Expression
		{
			get
			{
				return this._Expression;
			}
			set
			{
				if ((this._Expression != value))
				{
					this._Expression = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=11)]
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
		
		[DataMemberAttribute(Order=12)]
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
		
		[DataMemberAttribute(Order=13)]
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
		
		[DataMemberAttribute(Order=14)]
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
		
		[DataMemberAttribute(Order=15)]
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
	}
}
