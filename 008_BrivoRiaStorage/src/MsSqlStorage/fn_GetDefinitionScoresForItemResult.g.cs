namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	public class fn_GetDefinitionScoresForItemResult
	{
		
		private System.Guid _DefinitionId;
		
		private string _CategoryPath;
		
		private System.Guid _ProductItemId;
		
		private System.Nullable<int> _MaxScore;
		
		private int _Score;
		
		private System.Nullable<bool> _IsPreffered;
		
		private System.Nullable<decimal> _GalbeRelScore;
		
		private System.Nullable<int> _RequiredCount;
		
		private System.Nullable<int> _TotalWeight;
		
		private System.Nullable<int> _AttributeCount;
		
		private string _DefinitionName;
		
		public fn_GetDefinitionScoresForItemResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL", Storage="_DefinitionId")]
		[DataMemberAttribute(Order=1)]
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
					this._DefinitionId = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(4000)", Storage="_CategoryPath")]
		public string CategoryPath
		{
			get
			{
				return this._CategoryPath;
			}
			set
			{
				if ((this._CategoryPath != value))
				{
					this._CategoryPath = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL", Storage="_ProductItemId")]
		[DataMemberAttribute(Order=3)]
		public System.Guid ProductItemId
		{
			get
			{
				return this._ProductItemId;
			}
			set
			{
				if ((this._ProductItemId != value))
				{
					this._ProductItemId = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_MaxScore")]
		public System.Nullable<int> MaxScore
		{
			get
			{
				return this._MaxScore;
			}
			set
			{
				if ((this._MaxScore != value))
				{
					this._MaxScore = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_Score")]
		public int Score
		{
			get
			{
				return this._Score;
			}
			set
			{
				if ((this._Score != value))
				{
					this._Score = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=6)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit", Storage="_IsPreffered")]
		public System.Nullable<bool> IsPreffered
		{
			get
			{
				return this._IsPreffered;
			}
			set
			{
				if ((this._IsPreffered != value))
				{
					this._IsPreffered = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=7)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(24,10)", Storage="_GalbeRelScore")]
		public System.Nullable<decimal> GalbeRelScore
		{
			get
			{
				return this._GalbeRelScore;
			}
			set
			{
				if ((this._GalbeRelScore != value))
				{
					this._GalbeRelScore = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=8)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_RequiredCount")]
		public System.Nullable<int> RequiredCount
		{
			get
			{
				return this._RequiredCount;
			}
			set
			{
				if ((this._RequiredCount != value))
				{
					this._RequiredCount = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=9)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_TotalWeight")]
		public System.Nullable<int> TotalWeight
		{
			get
			{
				return this._TotalWeight;
			}
			set
			{
				if ((this._TotalWeight != value))
				{
					this._TotalWeight = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=10)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_AttributeCount")]
		public System.Nullable<int> AttributeCount
		{
			get
			{
				return this._AttributeCount;
			}
			set
			{
				if ((this._AttributeCount != value))
				{
					this._AttributeCount = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=11)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(400)", Storage="_DefinitionName")]
		public string DefinitionName
		{
			get
			{
				return this._DefinitionName;
			}
			set
			{
				if ((this._DefinitionName != value))
				{
					this._DefinitionName = value;
				}
			}
		}
	}
}
