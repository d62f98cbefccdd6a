namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	public class fn_GetPatternCategoriesResult
	{
		
		private int _Id;
		
		private string _PatternCategory;
		
		private string _DisplayValue;
		
		private int _SortOrder;
		
		private System.Nullable<int> _ParentCategory;
		
		public fn_GetPatternCategoriesResult()
		{
		}
		
		[DataMemberAttribute(Order=1)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_Id")]
		public int Id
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
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250)", Storage="_PatternCategory")]
		public string PatternCategory
		{
			get
			{
				return this._PatternCategory;
			}
			set
			{
				if ((this._PatternCategory != value))
				{
					this._PatternCategory = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(300)", Storage="_DisplayValue")]
		public string DisplayValue
		{
			get
			{
				return this._DisplayValue;
			}
			set
			{
				if ((this._DisplayValue != value))
				{
					this._DisplayValue = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_SortOrder")]
		public int SortOrder
		{
			get
			{
				return this._SortOrder;
			}
			set
			{
				if ((this._SortOrder != value))
				{
					this._SortOrder = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_ParentCategory")]
		public System.Nullable<int> ParentCategory
		{
			get
			{
				return this._ParentCategory;
			}
			set
			{
				if ((this._ParentCategory != value))
				{
					this._ParentCategory = value;
				}
			}
		}
	}
}
