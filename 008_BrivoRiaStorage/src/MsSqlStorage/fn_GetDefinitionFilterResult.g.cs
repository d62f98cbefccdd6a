namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	public class fn_GetDefinitionFilterResult
	{
		
		private System.Guid _Id;
		
		private System.Nullable<System.Guid> _ParentId;
		
		private System.Guid _RealId;
		
		private System.Nullable<int> _ItemType;
		
		private string _CategoryName;
		
		private System.Nullable<System.Guid> _RealParentId;
		
		private System.Nullable<bool> _IsDisabled;
		
		private bool _IsRoot;
		
		public fn_GetDefinitionFilterResult()
		{
		}
		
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
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL", Storage="_RealId")]
		public System.Guid RealId
		{
			get
			{
				return this._RealId;
			}
			set
			{
				if ((this._RealId != value))
				{
					this._RealId = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_ItemType")]
		public System.Nullable<int> ItemType
		{
			get
			{
				return this._ItemType;
			}
			set
			{
				if ((this._ItemType != value))
				{
					this._ItemType = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(400)", Storage="_CategoryName")]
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
		
		[DataMemberAttribute(Order=6)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier", Storage="_RealParentId")]
		public System.Nullable<System.Guid> RealParentId
		{
			get
			{
				return this._RealParentId;
			}
			set
			{
				if ((this._RealParentId != value))
				{
					this._RealParentId = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=7)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit", Storage="_IsDisabled")]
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
					this._IsDisabled = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=8)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit NOT NULL", Storage="_IsRoot")]
		public bool IsRoot
		{
			get
			{
				return this._IsRoot;
			}
			set
			{
				if ((this._IsRoot != value))
				{
					this._IsRoot = value;
				}
			}
		}
	}
}
