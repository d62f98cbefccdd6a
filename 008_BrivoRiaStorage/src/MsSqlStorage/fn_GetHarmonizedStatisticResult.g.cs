namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	public class fn_GetHarmonizedStatisticResult
	{
		
		private System.Nullable<int> _CountGoodScore;
		
		private System.Nullable<int> _CountHarmonizationProduct;
		
		private System.Nullable<int> _CountProcessed;
		
		private System.Nullable<int> _TotalCount;
		
		private System.Nullable<int> _CountMIGoodScore;
		
		public fn_GetHarmonizedStatisticResult()
		{
		}
		
		[DataMemberAttribute(Order=1)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_CountGoodScore")]
		public System.Nullable<int> CountGoodScore
		{
			get
			{
				return this._CountGoodScore;
			}
			set
			{
				if ((this._CountGoodScore != value))
				{
					this._CountGoodScore = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_CountHarmonizationProduct")]
		public System.Nullable<int> CountHarmonizationProduct
		{
			get
			{
				return this._CountHarmonizationProduct;
			}
			set
			{
				if ((this._CountHarmonizationProduct != value))
				{
					this._CountHarmonizationProduct = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_CountProcessed")]
		public System.Nullable<int> CountProcessed
		{
			get
			{
				return this._CountProcessed;
			}
			set
			{
				if ((this._CountProcessed != value))
				{
					this._CountProcessed = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_TotalCount")]
		[DataMemberAttribute(Order=4)]
		public System.Nullable<int> TotalCount
		{
			get
			{
				return this._TotalCount;
			}
			set
			{
				if ((this._TotalCount != value))
				{
					this._TotalCount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_CountMIGoodScore")]
		[DataMemberAttribute(Order=5)]
		public System.Nullable<int> CountMIGoodScore
		{
			get
			{
				return this._CountMIGoodScore;
			}
			set
			{
				if ((this._CountMIGoodScore != value))
				{
					this._CountMIGoodScore = value;
				}
			}
		}
	}
}
