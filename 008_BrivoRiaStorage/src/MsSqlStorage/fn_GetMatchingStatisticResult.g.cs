namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	public class fn_GetMatchingStatisticResult
	{
		
		private System.Nullable<System.DateTime> _Date;
		
		private int _MatchedRows;
		
		private int _NonMatchedRows;
		
		private int _BadMatchedRows;
		
		public fn_GetMatchingStatisticResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Date", Storage="_Date")]
		[DataMemberAttribute(Order=1)]
		public System.Nullable<System.DateTime> Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this._Date = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_MatchedRows")]
		[DataMemberAttribute(Order=2)]
		public int MatchedRows
		{
			get
			{
				return this._MatchedRows;
			}
			set
			{
				if ((this._MatchedRows != value))
				{
					this._MatchedRows = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_NonMatchedRows")]
		[DataMemberAttribute(Order=3)]
		public int NonMatchedRows
		{
			get
			{
				return this._NonMatchedRows;
			}
			set
			{
				if ((this._NonMatchedRows != value))
				{
					this._NonMatchedRows = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_BadMatchedRows")]
		[DataMemberAttribute(Order=4)]
		public int BadMatchedRows
		{
			get
			{
				return this._BadMatchedRows;
			}
			set
			{
				if ((this._BadMatchedRows != value))
				{
					this._BadMatchedRows = value;
				}
			}
		}
	}
}
