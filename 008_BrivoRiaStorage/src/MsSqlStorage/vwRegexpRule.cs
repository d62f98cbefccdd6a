/*
 * Maps each row of the dbo.vwRegexpRules database view to an object that LINQ to SQL can
 * materialize and DataContractSerializer can send across a service boundary. LINQ to SQL fills the
 * private fields directly, using the Storage name in each ColumnAttribute, so the property setters
 * run only when other code assigns values. Every property pairs a column mapping with a DataMember
 * order from 1 to 23, and those numbers fix the element sequence in serialized output. No member
 * does more than store and return its value.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace BrivoRia.Storage.MsSqlStorage
{
	/// <summary>
	/// No member is marked IsPrimaryKey, so a DataContext can return these rows for reading but
	/// cannot insert, update or delete them through this type.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwRegexpRules")]
	public class vwRegexpRule
	{
		
		/// <summary>
		/// Backing fields are what LINQ to SQL writes to while reading rows, because each
		/// ColumnAttribute names one as its Storage. Renaming a field without updating that string
		/// breaks the mapping.
		/// </summary>
		private string _Expression;
		
		private System.Guid _DefinitionId;
		
		private string _DefinitionName;
		
		/// <summary>
		/// Nullable fields match columns whose DbType lacks NOT NULL, so a NULL from the view
		/// arrives here as null rather than zero.
		/// </summary>
		private System.Nullable<int> _AttributeCount;
		
		/// <summary>
		/// Non-nullable value fields match NOT NULL columns. If the view ever returns NULL for one
		/// of them, materialization fails instead of supplying a default.
		/// </summary>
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
		
		private System.Nullable<System.Guid> _ProjectId;
		
		private System.Nullable<bool> _IsDisabled;

		private System.String _SearchOrderInfo;

		/// <summary>
		/// Decimal(24,10) keeps up to 14 digits before the point and 10 after it, for example
		/// 12345678901234.0123456789. That fits within the .NET decimal range.
		/// </summary>
		private System.Nullable<decimal> _Score;

		private System.Nullable<decimal> _Treshold;

		private System.Nullable<bool> _IsPrimary;

		private System.Nullable<bool> _IsIgnoreEmptyValue;

		private System.Nullable<int> _PrimaryAttributesCount;
		
		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create instances while reading.
		/// DataContractSerializer builds objects without calling any constructor, so anything
		/// initialized here would be skipped on deserialization.
		/// </summary>
		public vwRegexpRule()
		{
		}

		
		/// <summary>
		/// CanBeNull=false declares to LINQ to SQL that this string column is never NULL, matching
		/// the NOT NULL DbType. The setter itself still accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expression", CanBeNull=false, DbType="NVarChar(MAX) NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		public string Expression
		{
			get
			{
				return _Expression;
			}
			set
			{
				// String inequality compares by value, so assigning an equal string leaves the
				// field untouched. No change notification is raised in either case.
				if ((_Expression != value))
				{				
					_Expression = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public System.Guid DefinitionId
		{
			get
			{
				return _DefinitionId;
			}
			set
			{
				if ((_DefinitionId != value))
				{
					_DefinitionId = value;
				}
			}
		}
		
		/// <summary>
		/// The setter does not check the 400-character length given in DbType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionName", DbType="NVarChar(400)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public string DefinitionName
		{
			get
			{
				return _DefinitionName;
			}
			set
			{
				if ((_DefinitionName != value))
				{
					_DefinitionName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributeCount", DbType="Int")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public System.Nullable<int> AttributeCount
		{
			get
			{
				return _AttributeCount;
			}
			set
			{
				// Comparison on int? is lifted. null != null is false and null != 5 is true, so
				// assigning null to a field that is already null does nothing, while assigning 5
				// replaces the null.
				if ((_AttributeCount != value))
				{
					_AttributeCount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRequired", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public bool IsRequired
		{
			get
			{
				return _IsRequired;
			}
			set
			{
				if ((_IsRequired != value))
				{
					_IsRequired = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Weight", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public int Weight
		{
			get
			{
				return _Weight;
			}
			set
			{
				if ((_Weight != value))
				{
					_Weight = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWeight", DbType="Int")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public System.Nullable<int> TotalWeight
		{
			get
			{
				return _TotalWeight;
			}
			set
			{
				if ((_TotalWeight != value))
				{
					_TotalWeight = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyName", CanBeNull=false, DbType="NVarChar(200) NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
		public string PropertyName
		{
			get
			{
				return _PropertyName;
			}
			set
			{
				if ((_PropertyName != value))
				{				
					_PropertyName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSpecial", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
		public bool IsSpecial
		{
			get
			{
				return _IsSpecial;
			}
			set
			{
				if ((_IsSpecial != value))
				{
					_IsSpecial = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsExclude", DbType="Bit")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
		public System.Nullable<bool> IsExclude
		{
			get
			{
				return _IsExclude;
			}
			set
			{
				if ((_IsExclude != value))
				{
					_IsExclude = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RuleType", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
		public int RuleType
		{
			get
			{
				return _RuleType;
			}
			set
			{
				if ((_RuleType != value))
				{
					_RuleType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RuleId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=12)]
		public System.Guid RuleId
		{
			get
			{
				return _RuleId;
			}
			set
			{
				if ((_RuleId != value))
				{
					_RuleId = value;
				}
			}
		}
		
		/// <summary>
		/// Name="[Order]" brackets the column name because ORDER is a reserved word in SQL. Without
		/// the brackets, the generated queries would not parse.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Order", DbType="Int NOT NULL", Name="[Order]")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
		public int Order
		{
			get
			{
				return _Order;
			}
			set
			{
				if ((_Order != value))
				{					
					_Order = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InputId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=14)]
		public System.Guid InputId
		{
			get
			{
				return _InputId;
			}
			set
			{
				if ((_InputId != value))
				{
					_InputId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=15)]
		public System.Guid PropertyId
		{
			get
			{
				return _PropertyId;
			}
			set
			{
				if ((_PropertyId != value))
				{
					_PropertyId = value;
				}
			}
		}
		
		/// <summary>
		/// ProjectId is nullable here, unlike the NOT NULL ProjectId in vwSpecialRule. Code
		/// handling both row types must check HasValue on this one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=16)]
		public System.Nullable<System.Guid> ProjectId
		{
			get
			{
				return _ProjectId;
			}
			set
			{
				if ((_ProjectId != value))
				{
					_ProjectId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDisabled", DbType="Bit")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=17)]
		public System.Nullable<bool> IsDisabled
		{
			get
			{
				return _IsDisabled;
			}
			set
			{
				if ((_IsDisabled != value))
				{
					_IsDisabled = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SearchOrderInfo", DbType="NVarChar(MAX)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=18)]
		public System.String SearchOrderInfo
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Score", DbType="Decimal(24,10)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=19)]
		public System.Nullable<decimal> Score
		{
			get
			{
				return this._Score;
			}
			set
			{
				// Decimal equality ignores trailing zeros. If Score holds 1.0m, assigning 1.00m
				// fails the guard, and the stored value keeps its original scale.
				if ((this._Score != value))
				{
					this._Score = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Treshold", DbType="Decimal(24,10)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=20)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=21)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=22)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrimaryAttributesCount", DbType="Int")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=23)]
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
