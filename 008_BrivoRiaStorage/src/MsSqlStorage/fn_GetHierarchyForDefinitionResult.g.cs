namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	public class fn_GetHierarchyForDefinitionResult
	{
		
		private System.Nullable<System.Guid> _DefinitionId;
		
		private System.Nullable<System.Guid> _ParentId;
		
		private string _DefinitionName;
		
		private System.Nullable<int> _Level;
		
		public fn_GetHierarchyForDefinitionResult()
		{
		}
		
		[DataMemberAttribute(Order=1)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier", Storage="_DefinitionId")]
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
