namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	public class fn_GetDataSetFolderResult
	{
		
		private System.Nullable<System.Guid> _DataSetId;
		
		private System.Guid _FolderId;
		
		private string _FolderName;
		
		private string _Description;
		
		private System.Nullable<bool> _IsSelected;
		
		public fn_GetDataSetFolderResult()
		{
		}
		
		[DataMemberAttribute(Order=1)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier", Storage="_DataSetId")]
		public System.Nullable<System.Guid> DataSetId
		{
			get
			{
				return this._DataSetId;
			}
			set
			{
				if ((this._DataSetId != value))
				{
					this._DataSetId = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL", Storage="_FolderId")]
		public System.Guid FolderId
		{
			get
			{
				return this._FolderId;
			}
			set
			{
				if ((this._FolderId != value))
				{
					this._FolderId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(CanBeNull=false, DbType="NVarChar(255) NOT NULL", Storage="_FolderName")]
		[DataMemberAttribute(Order=3)]
		public string FolderName
		{
			get
			{
				return this._FolderName;
			}
			set
			{
				if ((this._FolderName != value))
				{
					this._FolderName = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(2000)", Storage="_Description")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit", Storage="_IsSelected")]
		[DataMemberAttribute(Order=5)]
		public System.Nullable<bool> IsSelected
		{
			get
			{
				return this._IsSelected;
			}
			set
			{
				if ((this._IsSelected != value))
				{
					this._IsSelected = value;
				}
			}
		}
	}
}
