/*
 * Holds one row of the dbo.vwVocabularyWord_ProductItems view for LINQ to SQL and data-contract
 * serialization: a vocabulary word with its replacement and category, a definition count and text,
 * and the owning project. Columns load into the fields named by Storage, and each setter stores a
 * value only when it differs from the current one.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwVocabularyWord_ProductItems")]
	public class vwVocabularyWord_ProductItem
	{
		
		private System.Guid _Id;
		
		private string _Word;
		
		private string _Replacement;
		
		private string _Category;
		
		/// <summary>
		/// DefinitionCount is Int NOT NULL and Definitions is a nullable NVarChar(MAX); the mapping
		/// does not tie them together, so a count of 0 does not by itself mean Definitions is null.
		/// </summary>
		private int _DefinitionCount;
		
		private string _Definitions;
		
		/// <summary>
		/// ProjectId is a plain Guid here because its column is UniqueIdentifier NOT NULL, unlike
		/// the nullable ProjectId of the other view mappings.
		/// </summary>
		private System.Guid _ProjectId;
		
		public vwVocabularyWord_ProductItem()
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
		
		/// <summary>
		/// Word is the only text column marked CanBeNull=false; Replacement and Category may load
		/// as null.
		/// </summary>
		[DataMemberAttribute(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250) NOT NULL", Storage="_Word", CanBeNull=false)]
		public string Word
		{
			get
			{
				return this._Word;
			}
			set
			{
				if ((this._Word != value))
				{
					this._Word = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(400)", Storage="_Replacement")]
		public string Replacement
		{
			get
			{
				return this._Replacement;
			}
			set
			{
				if ((this._Replacement != value))
				{
					this._Replacement = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250)", Storage="_Category")]
		public string Category
		{
			get
			{
				return this._Category;
			}
			set
			{
				if ((this._Category != value))
				{
					this._Category = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_DefinitionCount")]
		public int DefinitionCount
		{
			get
			{
				return this._DefinitionCount;
			}
			set
			{
				if ((this._DefinitionCount != value))
				{
					this._DefinitionCount = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=6)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(MAX)", Storage="_Definitions")]
		public string Definitions
		{
			get
			{
				return this._Definitions;
			}
			set
			{
				if ((this._Definitions != value))
				{
					this._Definitions = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=7)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL", Storage="_ProjectId")]
		public System.Guid ProjectId
		{
			get
			{
				return this._ProjectId;
			}
			set
			{
				if ((this._ProjectId != value))
				{
					this._ProjectId = value;
				}
			}
		}
	}
}
