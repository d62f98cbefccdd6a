/*
 * Represents one row of the 34-column dbo.vwItemDefinition view for LINQ to SQL reads and
 * DataContractSerializer transport. LINQ to SQL writes each column straight into the private field
 * named by its Storage setting. Because no Name is given, it takes the column name from the
 * property name. The DataMember Order numbers 1 to 34 fix the serialized element order. As no
 * column is a primary key, a DataContext can query these rows but cannot track or save changes to
 * them.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// This Name must name the database object as it exists; unlike dbo.vwExactRules and
	/// dbo.vwFormatDefinitions, it is singular.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwItemDefinition")]
	[DataContract]
	public class vwItemDefinition
	{

		/// <summary>
		/// Fields for NOT NULL columns use value types (Guid, int, bool, byte). Each column that
		/// allows NULL uses Nullable&lt;T&gt; or a string, so a NULL from the view becomes null.
		/// </summary>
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

		private string _BestDefinition;

		private string _Hyperlink;

		private string _PictureLink;

		private bool _IsDefinitionActual;

		private string _PrefferedDefinition;

		private System.Nullable<System.Guid> _PrefferedDefinitionId;

		private string _Notes;

		private string _OriginalRow;

		private int _ApproveStatus;

		private string _ApproveStatusName;

		private System.Nullable<System.DateTime> _ApproveDate;

		private string _UserName;

		private string _OutputDataHash;

		private System.Nullable<bool> _IsDefinitionMatch;

		private string _ConnString;

		private System.Nullable<System.DateTime> _CreateDate;

		private string _DataSetCaption;

		private int _AttributesPosition;

		private int _DescriptionPosition;

		private string _RuleHash;

		private System.Nullable<decimal> _GalbeRelBestScore;

		private byte _ProductType;

		private string _ProductTypeName;

		private string _ValueColumn;

		public vwItemDefinition()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductItemId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 1)]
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

		/// <summary>
		/// NVarChar(MAX) NOT NULL with CanBeNull=false means the view always supplies a string
		/// here, and LINQ to SQL does not treat Data as nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		[DataMember(Order = 2)]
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

		/// <summary>
		/// KeyField holds up to 2000 characters and is never NULL. The other strings marked
		/// CanBeNull=false are Data, SourceName and ConnString.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KeyField", DbType="NVarChar(2000) NOT NULL", CanBeNull=false)]
		[DataMember(Order = 3)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 4)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceName", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		[DataMember(Order = 5)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 6)]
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

		/// <summary>
		/// This is an Int column, so BestScore carries whole numbers only, unlike the
		/// Decimal(24,10) GalbeRelBestScore. It reads as null whenever the view returns NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BestScore", DbType="Int")]
		[DataMember(Order = 7)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Definitions", DbType="NVarChar(2000)")]
		[DataMember(Order = 8)]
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

		/// <summary>
		/// A NULL count arrives as null rather than 0, so code that needs a number must choose its
		/// own default, for example GetValueOrDefault(), which gives 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionCount", DbType="Int")]
		[DataMember(Order = 9)]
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

		/// <summary>
		/// BestDefinitionId and PrefferedDefinitionId are the two nullable Guid columns here, and
		/// each reads as null when the view has no value. BestDefinition and PrefferedDefinition
		/// are separate NVarChar(400) strings that this class does not keep in step with them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BestDefinitionId", DbType="UniqueIdentifier")]
		[DataMember(Order = 10)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BestDefinition", DbType="NVarChar(400)")]
		[DataMember(Order = 11)]
		public string BestDefinition
		{
			get
			{
				return this._BestDefinition;
			}
			set
			{
				if ((this._BestDefinition != value))
				{
					this._BestDefinition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hyperlink", DbType="NVarChar(800)")]
		[DataMember(Order = 12)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PictureLink", DbType="NVarChar(800)")]
		[DataMember(Order = 13)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDefinitionActual", DbType="Bit NOT NULL")]
		[DataMember(Order = 14)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrefferedDefinition", DbType="NVarChar(400)")]
		[DataMember(Order = 15)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrefferedDefinitionId", DbType="UniqueIdentifier")]
		[DataMember(Order = 16)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="NVarChar(400)")]
		[DataMember(Order = 17)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalRow", DbType="NVarChar(MAX)")]
		[DataMember(Order = 18)]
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

		/// <summary>
		/// ApproveStatus is a NOT NULL int, so it is never null. ApproveStatusName is a separate
		/// column, and this class does not derive one from the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApproveStatus", DbType="Int NOT NULL")]
		[DataMember(Order = 19)]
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

		/// <summary>
		/// VarChar rather than NVarChar, so the column is stored in a non-Unicode code page and
		/// holds at most 11 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApproveStatusName", DbType="VarChar(11)")]
		[DataMember(Order = 20)]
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

		/// <summary>
		/// A NULL date reads as null, not DateTime.MinValue. SQL datetime stores time in steps of
		/// about 3 ms, so a value written through SQL may read back slightly different.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApproveDate", DbType="DateTime")]
		[DataMember(Order = 21)]
		public System.Nullable<System.DateTime> ApproveDate
		{
			get
			{
				return this._ApproveDate;
			}
			set
			{
				if ((this._ApproveDate != value))
				{
					this._ApproveDate = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(256)")]
		[DataMember(Order = 22)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutputDataHash", DbType="NVarChar(256)")]
		[DataMember(Order = 23)]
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

		/// <summary>
		/// Nullable&lt;bool&gt; has three states, so a test such as IsDefinitionMatch == true
		/// treats null like false, while IsDefinitionMatch == false is also false for null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDefinitionMatch", DbType="Bit")]
		[DataMember(Order = 24)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnString", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		[DataMember(Order = 25)]
		public string ConnString
		{
			get
			{
				return this._ConnString;
			}
			set
			{
				if ((this._ConnString != value))
				{
					this._ConnString = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime")]
		[DataMember(Order = 26)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetCaption", DbType="NVarChar(250)")]
		[DataMember(Order = 27)]
		public string DataSetCaption
		{
			get
			{
				return this._DataSetCaption;
			}
			set
			{
				if ((this._DataSetCaption != value))
				{
					this._DataSetCaption = value;
				}
			}
		}

		/// <summary>
		/// Both position columns are NOT NULL ints, so, unlike the nullable BestScore, they always
		/// hold a number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributesPosition", DbType="Int NOT NULL")]
		[DataMember(Order = 28)]
		public int AttributesPosition
		{
			get
			{
				return this._AttributesPosition;
			}
			set
			{
				if ((this._AttributesPosition != value))
				{
					this._AttributesPosition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescriptionPosition", DbType="Int NOT NULL")]
		[DataMember(Order = 29)]
		public int DescriptionPosition
		{
			get
			{
				return this._DescriptionPosition;
			}
			set
			{
				if ((this._DescriptionPosition != value))
				{
					this._DescriptionPosition = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RuleHash", DbType="VarChar(50)")]
		[DataMember(Order = 30)]
		public string RuleHash
		{
			get
			{
				return this._RuleHash;
			}
			set
			{
				if ((this._RuleHash != value))
				{
					this._RuleHash = value;
				}
			}
		}

		/// <summary>
		/// Decimal(24,10) allows up to 14 integer digits and 10 decimals; a value such as
		/// 0.8750000000 is held exactly because decimal stores base-ten digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GalbeRelBestScore", DbType="Decimal(24,10)")]
		[DataMember(Order = 31)]
		public System.Nullable<decimal> GalbeRelBestScore
		{
			get
			{
				return this._GalbeRelBestScore;
			}
			set
			{
				if ((this._GalbeRelBestScore != value))
				{
					this._GalbeRelBestScore = value;
				}
			}
		}

		/// <summary>
		/// TinyInt maps to byte, so ProductType ranges from 0 to 255. Assigning from an int needs
		/// an explicit cast, which wraps in an unchecked context: (byte)256 becomes 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductType", DbType="TinyInt NOT NULL")]
		[DataMember(Order = 32)]
		public byte ProductType
		{
			get
			{
				return this._ProductType;
			}
			set
			{
				if ((this._ProductType != value))
				{
					this._ProductType = value;
				}
			}
		}

		/// <summary>
		/// This column holds at most 9 non-Unicode characters and is separate from ProductType;
		/// nothing in this class keeps the two consistent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductTypeName", DbType="VarChar(9)")]
		[DataMember(Order = 33)]
		public string ProductTypeName
		{
			get
			{
				return this._ProductTypeName;
			}
			set
			{
				if ((this._ProductTypeName != value))
				{
					this._ProductTypeName = value;
				}
			}
		}

		/// <summary>
		/// ValueColumn is the last member, at Order 34. A new view column needs its own field, its
		/// own Storage string and the next DataMember Order before it appears in queries and in
		/// serialized output.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValueColumn", DbType="NVarChar(MAX)")]
		[DataMember(Order = 34)]
		public string ValueColumn
		{
			get
			{
				return this._ValueColumn;
			}
			set
			{
				if ((this._ValueColumn != value))
				{
					this._ValueColumn = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
