/*
 * Maps each row of the dbo.vwExactRules view to a vwExactRule object for LINQ to SQL queries, and
 * the same object can be sent through DataContractSerializer. Each column has a private field that
 * LINQ to SQL fills directly through the column's Storage name. The public property with a
 * DataMember Order sets the serialized shape. No column is marked IsPrimaryKey, so a DataContext
 * can read these rows but cannot track them for insert, update or delete. The setters hold no
 * logic beyond skipping an assignment of an equal value, and they raise no change events.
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
	/// LINQ to SQL puts this Name into the FROM clause of every query over
	/// Table&lt;vwExactRule&gt;, so it must name the view as it exists in the database. The
	/// DataContract sets no Name or Namespace, so the contract name is the class name and its
	/// namespace comes from the CLR namespace; renaming either changes what serialized clients see.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwExactRules")]
	[DataContract]
	public class vwExactRule
	{

		/// <summary>
		/// Each field below is the target of one column's Storage string, so renaming a field
		/// without updating that string makes the mapping fail when the DataContext builds it.
		/// </summary>
		private string _Text;

		private string _Word;

		private System.Guid _DefinitionId;

		private string _DefinitionName;

		/// <summary>
		/// This is a Nullable&lt;int&gt; because the Int column allows NULL; reading .Value on a
		/// row where it is NULL throws, so check HasValue or use GetValueOrDefault.
		/// </summary>
		private System.Nullable<int> _AttributeCount;

		private bool _IsRequired;

		private int _Weight;

		private System.Nullable<int> _TotalWeight;

		private string _PropertyName;

		private bool _IsSpecial;

		private System.Nullable<bool> _IsExclude;

		private int _RuleType;

		private System.Guid _RuleId;

		private int _Order;

		private System.Guid _InputId;

		private System.Guid _PropertyId;

		private System.Nullable<int> _TextLen;

		private System.Guid _ProjectId;

		private System.Nullable<bool> _IsDisabled;

		private string _SearchOrderInfo;

		private System.Nullable<decimal> _Score;

		private System.Nullable<decimal> _Treshold;

		private System.Nullable<bool> _IsPrimary;

		private System.Nullable<bool> _IsIgnoreEmptyValue;

		private System.Nullable<int> _PrimaryAttributesCount;

		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create each row object before it
		/// writes the column values into the fields.
		/// </summary>
		public vwExactRule()
		{
		}

		/// <summary>
		/// The ColumnAttribute gives no Name, so LINQ to SQL uses the property name as the column
		/// name; Text must match the view's column. Without CanBeNull=false, this NVarChar(250)
		/// string is treated as nullable and may be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text", DbType="NVarChar(250)")]
		[DataMember(Order = 1)]
		public string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				// The inequality check only skips re-assigning a value the field already holds;
				// string != compares contents, so setting an equal string keeps the existing
				// reference.
				if ((this._Text != value))
				{
					this._Text = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Word", DbType="NVarChar(250)")]
		[DataMember(Order = 2)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 3)]
		public System.Guid DefinitionId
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionName", DbType="NVarChar(400)")]
		[DataMember(Order = 4)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributeCount", DbType="Int")]
		[DataMember(Order = 5)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRequired", DbType="Bit NOT NULL")]
		[DataMember(Order = 6)]
		public bool IsRequired
		{
			get
			{
				return this._IsRequired;
			}
			set
			{
				if ((this._IsRequired != value))
				{
					this._IsRequired = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Weight", DbType="Int NOT NULL")]
		[DataMember(Order = 7)]
		public int Weight
		{
			get
			{
				return this._Weight;
			}
			set
			{
				if ((this._Weight != value))
				{
					this._Weight = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWeight", DbType="Int")]
		[DataMember(Order = 8)]
		public System.Nullable<int> TotalWeight
		{
			get
			{
				return this._TotalWeight;
			}
			set
			{
				if ((this._TotalWeight != value))
				{
					this._TotalWeight = value;
				}
			}
		}

		/// <summary>
		/// Together with NOT NULL in the DbType, CanBeNull=false tells LINQ to SQL the view never
		/// returns NULL here, unlike Text, Word and DefinitionName.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyName", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		[DataMember(Order = 9)]
		public string PropertyName
		{
			get
			{
				return this._PropertyName;
			}
			set
			{
				if ((this._PropertyName != value))
				{
					this._PropertyName = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSpecial", DbType="Bit NOT NULL")]
		[DataMember(Order = 10)]
		public bool IsSpecial
		{
			get
			{
				return this._IsSpecial;
			}
			set
			{
				if ((this._IsSpecial != value))
				{
					this._IsSpecial = value;
				}
			}
		}

		/// <summary>
		/// Bit NULL maps to Nullable&lt;bool&gt;, so the setter uses a lifted comparison. With the
		/// field null, assigning false gives null != false, which is true, so false is stored.
		/// Assigning null again gives false, and nothing happens.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsExclude", DbType="Bit")]
		[DataMember(Order = 11)]
		public System.Nullable<bool> IsExclude
		{
			get
			{
				return this._IsExclude;
			}
			set
			{
				if ((this._IsExclude != value))
				{
					this._IsExclude = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RuleType", DbType="Int NOT NULL")]
		[DataMember(Order = 12)]
		public int RuleType
		{
			get
			{
				return this._RuleType;
			}
			set
			{
				if ((this._RuleType != value))
				{
					this._RuleType = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RuleId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 13)]
		public System.Guid RuleId
		{
			get
			{
				return this._RuleId;
			}
			set
			{
				if ((this._RuleId != value))
				{
					this._RuleId = value;
				}
			}
		}

		/// <summary>
		/// ORDER is a reserved word in T-SQL, so the Name wraps it in brackets to keep SQL such as
		/// SELECT [Order] valid; without them every query that reads this column would fail to
		/// parse.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Order]", Storage="_Order", DbType="Int NOT NULL")]
		[DataMember(Order = 14)]
		public int Order
		{
			get
			{
				return this._Order;
			}
			set
			{
				if ((this._Order != value))
				{
					this._Order = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InputId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 15)]
		public System.Guid InputId
		{
			get
			{
				return this._InputId;
			}
			set
			{
				if ((this._InputId != value))
				{
					this._InputId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 16)]
		public System.Guid PropertyId
		{
			get
			{
				return this._PropertyId;
			}
			set
			{
				if ((this._PropertyId != value))
				{
					this._PropertyId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextLen", DbType="Int")]
		[DataMember(Order = 17)]
		public System.Nullable<int> TextLen
		{
			get
			{
				return this._TextLen;
			}
			set
			{
				if ((this._TextLen != value))
				{
					this._TextLen = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 18)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDisabled", DbType="Bit")]
		[DataMember(Order = 19)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SearchOrderInfo", DbType="NVarChar(MAX)")]
		[DataMember(Order = 20)]
		public string SearchOrderInfo
		{
			get
			{
				return this._SearchOrderInfo;
			}
			set
			{
				if ((this._SearchOrderInfo != value))
				{
					this._SearchOrderInfo = value;
				}
			}
		}

		/// <summary>
		/// Decimal(24,10) keeps 24 digits with 10 after the point, leaving at most 14 before it, as
		/// in 12345678901234.0123456789; the .NET decimal holds that many digits without rounding.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Score", DbType="Decimal(24,10)")]
		[DataMember(Order = 21)]
		public System.Nullable<decimal> Score
		{
			get
			{
				return this._Score;
			}
			set
			{
				if ((this._Score != value))
				{
					this._Score = value;
				}
			}
		}

		/// <summary>
		/// Uses the same Decimal(24,10) type as Score, so both carry values of the same precision
		/// and scale.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Treshold", DbType="Decimal(24,10)")]
		[DataMember(Order = 22)]
		public System.Nullable<decimal> Treshold
		{
			get
			{
				return this._Treshold;
			}
			set
			{
				if ((this._Treshold != value))
				{
					this._Treshold = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsPrimary", DbType="Bit")]
		[DataMember(Order = 23)]
		public System.Nullable<bool> IsPrimary
		{
			get
			{
				return this._IsPrimary;
			}
			set
			{
				if ((this._IsPrimary != value))
				{
					this._IsPrimary = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsIgnoreEmptyValue", DbType="Bit")]
		[DataMember(Order = 24)]
		public System.Nullable<bool> IsIgnoreEmptyValue
		{
			get
			{
				return this._IsIgnoreEmptyValue;
			}
			set
			{
				if ((this._IsIgnoreEmptyValue != value))
				{
					this._IsIgnoreEmptyValue = value;
				}
			}
		}

		/// <summary>
		/// This is the last DataMember, at Order 25. A new column should take the next number,
		/// because renumbering existing members changes the element order that
		/// DataContractSerializer writes and expects.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrimaryAttributesCount", DbType="Int")]
		[DataMember(Order = 25)]
		public System.Nullable<int> PrimaryAttributesCount
		{
			get
			{
				return this._PrimaryAttributesCount;
			}
			set
			{
				if ((this._PrimaryAttributesCount != value))
				{
					this._PrimaryAttributesCount = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
