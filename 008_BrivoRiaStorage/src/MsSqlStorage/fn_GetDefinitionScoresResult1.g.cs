namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	public class fn_GetDefinitionScoresResult1
	{
		
		private System.Nullable<System.Guid> _DefinitionId;
		
		private string _DefinitionName;
		
		private System.Nullable<int> _AverageScore;
		
		private System.Nullable<decimal> _MIBestScore;
		
		private System.Nullable<int> _MatchedItemsCount;
		
		public fn_GetDefinitionScoresResult1()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier", Storage="_DefinitionId")]
		[DataMemberAttribute(Order=1)]
		public System.Nullable<System.Guid> DefinitionId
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_AverageScore")]
		[DataMemberAttribute(Order=3)]
		public System.Nullable<int> AverageScore
		{
			get
			{
				return this._AverageScore;
			}
			set
			{
				if ((this._AverageScore != value))
				{
					this._AverageScore = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(38,10)", Storage="_MIBestScore")]
		public System.Nullable<decimal> MIBestScore
		{
			get
			{
				return this._MIBestScore;
			}
			set
			{
				if ((this._MIBestScore != value))
				{
					this._MIBestScore = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_MatchedItemsCount")]
		[DataMemberAttribute(Order=5)]
		public System.Nullable<int> MatchedItemsCount
		{
			get
			{
				return this._MatchedItemsCount;
			}
			set
			{
				if ((this._MatchedItemsCount != value))
				{
					this._MatchedItemsCount = value;
				}
			}
		}
	}
}
