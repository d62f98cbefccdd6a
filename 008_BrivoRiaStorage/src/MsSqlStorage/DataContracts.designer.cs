namespace BrivoRia.Storage.MsSqlStorage
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[global::System.Runtime.Serialization.DataContractAttribute()]
	public partial class sp_GetVocabularyWordsResult
	{
		
		private System.Nullable<long> _ROW_NUMBER;
		
		private System.Guid _Id;
		
		private string _Word;
		
		private string _Replacement;
		
		private string _Category;
		
		private System.Nullable<int> _DefinitionCount;
		
		private string _Definitions;
		
		public sp_GetVocabularyWordsResult()
		{
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "BigInt", Storage = "_ROW_NUMBER")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public System.Nullable<long> ROW_NUMBER
		{
			get
			{
				return this._ROW_NUMBER;
			}
			set
			{
				if ((this._ROW_NUMBER != value))
				{
					this._ROW_NUMBER = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "UniqueIdentifier NOT NULL", Storage = "_Id")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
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
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "NVarChar(250)", Storage = "_Word")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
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
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "NVarChar(400)", Storage = "_Replacement")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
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
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "NVarChar(250)", Storage = "_Category")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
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
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_DefinitionCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public System.Nullable<int> DefinitionCount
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
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "NVarChar(MAX)", Storage = "_Definitions")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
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
	}
	
	[global::System.Runtime.Serialization.DataContractAttribute()]
	public partial class sp_GetWordVariationPerAttributeResult
	{
		
		private System.Guid _VocabularyWordWariationId;
		
		private System.Guid _VocabularyWordId;

        private string _Text;
		
		public sp_GetWordVariationPerAttributeResult()
		{
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "UniqueIdentifier NOT NULL", Storage = "_VocabularyWordWariationId")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public System.Guid VocabularyWordWariationId
		{
			get
			{
				return this._VocabularyWordWariationId;
			}
			set
			{
				if ((this._VocabularyWordWariationId != value))
				{
					this._VocabularyWordWariationId = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "UniqueIdentifier NOT NULL", Storage = "_VocabularyWordId")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public System.Guid VocabularyWordId
		{
			get
			{
				return this._VocabularyWordId;
			}
			set
			{
				if ((this._VocabularyWordId != value))
				{
					this._VocabularyWordId = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "NVarChar(250)", Storage = "_Text")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				if ((this._Text != value))
				{
					this._Text = value;
				}
			}
		}
	}
	
	[global::System.Runtime.Serialization.DataContractAttribute()]
	public partial class sp_MatchingStatisticResult
	{
		
		private System.Nullable<int> _TotalRows;
		
		private System.Nullable<int> _MatchedRows;
		
		private System.Nullable<int> _BadMatchedRows;

        private System.Nullable<int> _NonMatchedRows;

        public sp_MatchingStatisticResult()
		{
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_TotalRows")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
		public System.Nullable<int> TotalRows
		{
			get
			{
				return this._TotalRows;
			}
			set
			{
				if ((this._TotalRows != value))
				{
					this._TotalRows = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_MatchedRows")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public System.Nullable<int> MatchedRows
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
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_BadMatchedRows")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public System.Nullable<int> BadMatchedRows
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
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_NonMatchedRows")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public System.Nullable<int> NonMatchedRows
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
	}
	
	[global::System.Runtime.Serialization.DataContractAttribute()]
	public partial class sp_MoveItemToAnotherColumnResult
	{
		
		private System.Nullable<System.Guid> _Column1;
		
		public sp_MoveItemToAnotherColumnResult()
		{
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "", DbType = "UniqueIdentifier", Storage = "_Column1")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public System.Nullable<System.Guid> Column1
		{
			get
			{
				return this._Column1;
			}
			set
			{
				if ((this._Column1 != value))
				{
					this._Column1 = value;
				}
			}
		}
	}
	
	[global::System.Runtime.Serialization.DataContractAttribute()]
	public partial class sp_ProjectStatisticResult
	{
		
		private System.Nullable<int> _DataSetCount;
		
		private System.Nullable<int> _TotalRawDataCount;
		
		private System.Nullable<int> _SelectedRawDataCount;
		
		private System.Nullable<int> _DefinitionCount;
		
		private System.Nullable<int> _AttributeCount;
		
		private System.Nullable<int> _TotalPatternCount;
		
		private System.Nullable<int> _ProjectPatternCount;
		
		private System.Nullable<int> _SystemPatternCount;
		
		private System.Nullable<int> _VocabularyWordCount;
		
		private System.Nullable<int> _WordVariationCount;
		
		private System.Nullable<int> _ExcludeWordCount;
		
		private System.Nullable<int> _RulesCount;
		
		private System.Nullable<int> _OutputColumnCount;
		
		public sp_ProjectStatisticResult()
		{
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_DataSetCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public System.Nullable<int> DataSetCount
		{
			get
			{
				return this._DataSetCount;
			}
			set
			{
				if ((this._DataSetCount != value))
				{
					this._DataSetCount = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_TotalRawDataCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public System.Nullable<int> TotalRawDataCount
		{
			get
			{
				return this._TotalRawDataCount;
			}
			set
			{
				if ((this._TotalRawDataCount != value))
				{
					this._TotalRawDataCount = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_SelectedRawDataCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public System.Nullable<int> SelectedRawDataCount
		{
			get
			{
				return this._SelectedRawDataCount;
			}
			set
			{
				if ((this._SelectedRawDataCount != value))
				{
					this._SelectedRawDataCount = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_DefinitionCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public System.Nullable<int> DefinitionCount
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
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_AttributeCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public System.Nullable<int> AttributeCount
		{
			get
			{
				return this._AttributeCount;
			}
			set
			{
				if ((this._AttributeCount != value))
				{
					this._AttributeCount = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_TotalPatternCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public System.Nullable<int> TotalPatternCount
		{
			get
			{
				return this._TotalPatternCount;
			}
			set
			{
				if ((this._TotalPatternCount != value))
				{
					this._TotalPatternCount = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_ProjectPatternCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public System.Nullable<int> ProjectPatternCount
		{
			get
			{
				return this._ProjectPatternCount;
			}
			set
			{
				if ((this._ProjectPatternCount != value))
				{
					this._ProjectPatternCount = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_SystemPatternCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public System.Nullable<int> SystemPatternCount
		{
			get
			{
				return this._SystemPatternCount;
			}
			set
			{
				if ((this._SystemPatternCount != value))
				{
					this._SystemPatternCount = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_VocabularyWordCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public System.Nullable<int> VocabularyWordCount
		{
			get
			{
				return this._VocabularyWordCount;
			}
			set
			{
				if ((this._VocabularyWordCount != value))
				{
					this._VocabularyWordCount = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_WordVariationCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public System.Nullable<int> WordVariationCount
		{
			get
			{
				return this._WordVariationCount;
			}
			set
			{
				if ((this._WordVariationCount != value))
				{
					this._WordVariationCount = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_ExcludeWordCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public System.Nullable<int> ExcludeWordCount
		{
			get
			{
				return this._ExcludeWordCount;
			}
			set
			{
				if ((this._ExcludeWordCount != value))
				{
					this._ExcludeWordCount = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_RulesCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public System.Nullable<int> RulesCount
		{
			get
			{
				return this._RulesCount;
			}
			set
			{
				if ((this._RulesCount != value))
				{
					this._RulesCount = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_OutputColumnCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public System.Nullable<int> OutputColumnCount
		{
			get
			{
				return this._OutputColumnCount;
			}
			set
			{
				if ((this._OutputColumnCount != value))
				{
					this._OutputColumnCount = value;
				}
			}
		}
	}
	
	[global::System.Runtime.Serialization.DataContractAttribute()]
	public partial class sp_SetPrefferedDefinitionResult
	{
		
		private System.Guid _ProductItemId;
		
		private string _Data;
		
		private string _KeyField;
		
		private System.Guid _DataSetId;
		
		private string _SourceName;
		
		private System.Guid _ProjectId;
		
		private System.Nullable<int> _BestScore;
		
		private string _Definitions;

        private System.Nullable<int> _DefinitionCount;

        private System.Nullable<System.Guid> _BestDefinitionId;

        private string _Hyperlink;

        private string _PictureLink;

        private bool _IsDefinitionActual;

        private string _PrefferedDefinition;

        private System.Nullable<System.Guid> _PrefferedDefinitionId;

        private string _Notes;

        private string _OriginalRow;

        private int _ApproveStatus;

        private string _ApproveStatusName;

        private System.Nullable<System.DateTime> _CreateDate;

        private string _UserName;

        private string _OutputDataHash;

        private System.Nullable<bool> _IsDefinitionMatch;

		public sp_SetPrefferedDefinitionResult()
		{
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "UniqueIdentifier NOT NULL", Storage = "_ProductItemId")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 1)]	
        public System.Guid ProductItemId
		{
			get
			{
				return this._ProductItemId;
			}
			set
			{
				if ((this._ProductItemId != value))
				{
					this._ProductItemId = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(CanBeNull = false, DbType = "NVarChar(MAX) NOT NULL", Storage = "_Data")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 2)]	
        public string Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this._Data = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(CanBeNull = false, DbType = "NVarChar(2000) NOT NULL", Storage = "_KeyField")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 3)]	
        public string KeyField
		{
			get
			{
				return this._KeyField;
			}
			set
			{
				if ((this._KeyField != value))
				{
					this._KeyField = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "UniqueIdentifier NOT NULL", Storage = "_DataSetId")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 4)]	
        public System.Guid DataSetId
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
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(CanBeNull = false, DbType = "NVarChar(250) NOT NULL", Storage = "_SourceName")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 5)]	
        public string SourceName
		{
			get
			{
				return this._SourceName;
			}
			set
			{
				if ((this._SourceName != value))
				{
					this._SourceName = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "UniqueIdentifier NOT NULL", Storage = "_ProjectId")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 6)]	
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
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_BestScore")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 7)]	
        public System.Nullable<int> BestScore
		{
			get
			{
				return this._BestScore;
			}
			set
			{
				if ((this._BestScore != value))
				{
					this._BestScore = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "NVarChar(2000)", Storage = "_Definitions")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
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
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int", Storage = "_DefinitionCount")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public System.Nullable<int> DefinitionCount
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
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "UniqueIdentifier", Storage = "_BestDefinitionId")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public System.Nullable<System.Guid> BestDefinitionId
		{
			get
			{
				return this._BestDefinitionId;
			}
			set
			{
				if ((this._BestDefinitionId != value))
				{
					this._BestDefinitionId = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "NVarChar(800)", Storage = "_Hyperlink")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public string Hyperlink
		{
			get
			{
				return this._Hyperlink;
			}
			set
			{
				if ((this._Hyperlink != value))
				{
					this._Hyperlink = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "NVarChar(800)", Storage = "_PictureLink")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public string PictureLink
		{
			get
			{
				return this._PictureLink;
			}
			set
			{
				if ((this._PictureLink != value))
				{
					this._PictureLink = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Bit NOT NULL", Storage = "_IsDefinitionActual")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public bool IsDefinitionActual
		{
			get
			{
				return this._IsDefinitionActual;
			}
			set
			{
				if ((this._IsDefinitionActual != value))
				{
					this._IsDefinitionActual = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "NVarChar(400)", Storage = "_PrefferedDefinition")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        public string PrefferedDefinition
		{
			get
			{
				return this._PrefferedDefinition;
			}
			set
			{
				if ((this._PrefferedDefinition != value))
				{
					this._PrefferedDefinition = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "UniqueIdentifier", Storage = "_PrefferedDefinitionId")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
        public System.Nullable<System.Guid> PrefferedDefinitionId
		{
			get
			{
				return this._PrefferedDefinitionId;
			}
			set
			{
				if ((this._PrefferedDefinitionId != value))
				{
					this._PrefferedDefinitionId = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "NVarChar(400)", Storage = "_Notes")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
        public string Notes
		{
			get
			{
				return this._Notes;
			}
			set
			{
				if ((this._Notes != value))
				{
					this._Notes = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "NVarChar(MAX)", Storage = "_OriginalRow")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
        public string OriginalRow
		{
			get
			{
				return this._OriginalRow;
			}
			set
			{
				if ((this._OriginalRow != value))
				{
					this._OriginalRow = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Int NOT NULL", Storage = "_ApproveStatus")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 18)]	
        public int ApproveStatus
		{
			get
			{
				return this._ApproveStatus;
			}
			set
			{
				if ((this._ApproveStatus != value))
				{
					this._ApproveStatus = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "VarChar(8)", Storage = "_ApproveStatusName")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 19)]
        public string ApproveStatusName
		{
			get
			{
				return this._ApproveStatusName;
			}
			set
			{
				if ((this._ApproveStatusName != value))
				{
					this._ApproveStatusName = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "DateTime", Storage = "_CreateDate")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 20)]
        public System.Nullable<System.DateTime> CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this._CreateDate = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "NVarChar(256)", Storage = "_UserName")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 21)]
        public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					this._UserName = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "NVarChar(256)", Storage = "_OutputDataHash")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 22)]
        public string OutputDataHash
		{
			get
			{
				return this._OutputDataHash;
			}
			set
			{
				if ((this._OutputDataHash != value))
				{
					this._OutputDataHash = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(DbType = "Bit", Storage = "_IsDefinitionMatch")]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 23)]
        public System.Nullable<bool> IsDefinitionMatch
		{
			get
			{
				return this._IsDefinitionMatch;
			}
			set
			{
				if ((this._IsDefinitionMatch != value))
				{
					this._IsDefinitionMatch = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
