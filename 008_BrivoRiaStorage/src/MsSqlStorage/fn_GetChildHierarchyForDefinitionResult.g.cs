namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	public class fn_GetChildHierarchyForDefinitionResult
	{
		
		private System.Nullable<System.Guid> _DefinitionId;
		
		private System.Nullable<System.Guid> _ParentId;
		
		private string _DefinitionName;
		
		private System.Nullable<int> _Level;
		
		public fn_GetChildHierarchyForDefinitionResult()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier", Storage="_ParentId")]
		[DataMemberAttribute(Order=2)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(400)", Storage="_DefinitionName")]
		[DataMemberAttribute(Order=3)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Name="[Level]", Storage="_Level")]
		[DataMemberAttribute(Order=4)]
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
	}
}
