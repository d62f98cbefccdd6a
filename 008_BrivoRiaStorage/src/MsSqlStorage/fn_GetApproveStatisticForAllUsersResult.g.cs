namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	public class fn_GetApproveStatisticForAllUsersResult
	{
		
		private System.Nullable<System.DateTime> _Date;
		
		private int _NewRows;
		
		private int _ModifiedRows;
		
		private int _ApprovedRows;
		
		public fn_GetApproveStatisticForAllUsersResult()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_NewRows")]
		[DataMemberAttribute(Order=2)]
		public int NewRows
		{
			get
			{
				return this._NewRows;
			}
			set
			{
				if ((this._NewRows != value))
				{
					this._NewRows = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_ModifiedRows")]
		[DataMemberAttribute(Order=3)]
		public int ModifiedRows
		{
			get
			{
				return this._ModifiedRows;
			}
			set
			{
				if ((this._ModifiedRows != value))
				{
					this._ModifiedRows = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_ApprovedRows")]
		[DataMemberAttribute(Order=4)]
		public int ApprovedRows
		{
			get
			{
				return this._ApprovedRows;
			}
			set
			{
				if ((this._ApprovedRows != value))
				{
					this._ApprovedRows = value;
				}
			}
		}
	}
}
