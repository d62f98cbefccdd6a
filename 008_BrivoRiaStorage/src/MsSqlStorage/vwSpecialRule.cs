/*
 * Maps each row of the dbo.vwSpecialRules view to an object that LINQ to SQL can read and
 * DataContractSerializer can transfer. Its columns mirror vwRegexpRule, with two differences: Text
 * and Word take the place of Expression, shifting every later DataMember order up by one to end at
 * 24, and ProjectId is a required Guid rather than a nullable one. LINQ to SQL writes the private
 * fields directly via each Storage name. Every setter just assigns when the new value differs,
 * with no notification or validation.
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
	/// No member is marked IsPrimaryKey, so this type serves queries only. A DataContext will not
	/// insert, update or delete through it.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwSpecialRules")]
	public class vwSpecialRule
	{
		
		/// <summary>
		/// Text and Word are both nullable NVarChar(250) columns, so either can come back null and
		/// must be checked before any string operation.
		/// </summary>
		private string _Text;
		
		private string _Word;
		
		/// <summary>
		/// DefinitionId, RuleId, InputId and PropertyId are plain Guid fields backing NOT NULL
		/// columns. A NULL in any of them would make loading the row fail.
		/// </summary>
		private System.Guid _DefinitionId;
		
		private string _DefinitionName;
		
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
		
		/// <summary>
		/// Unlike vwRegexpRule, ProjectId here is a non-nullable Guid mapped to a NOT NULL column.
		/// Code that shares logic between the two types cannot read this property as a
		/// Nullable&lt;Guid&gt;.
		/// </summary>
		private System.Guid _ProjectId;
		
		private System.Nullable<bool> _IsDisabled;

		private System.String _SearchOrderInfo;

		private System.Nullable<decimal> _Score;

		private System.Nullable<decimal> _Treshold;

		private System.Nullable<bool> _IsPrimary;

		private System.Nullable<bool> _IsIgnoreEmptyValue;

		private System.Nullable<int> _PrimaryAttributesCount;
		
		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create rows. DataContractSerializer
		/// builds instances without calling it, so any setup placed here would not run on
		/// deserialized objects.
		/// </summary>
		public vwSpecialRule()
		{
		}
		
		/// <summary>
		/// DataMember orders start here at 1 and run without gaps to 24. Serialized element order
		/// follows these numbers, so changing one moves that element for every client reading the
		/// output.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text", DbType="NVarChar(250)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		public string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				// String != compares ordinally and is case-sensitive. Replacing "abc" with "ABC"
				// passes the guard and is stored, while assigning an identical string is skipped.
				if ((this._Text != value))
				{
					this._Text = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Word", DbType="NVarChar(250)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyName", CanBeNull=false, DbType="NVarChar(200) NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsExclude", DbType="Bit")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=12)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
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
		/// The brackets in Name="[Order]" make the generated SQL treat ORDER, a reserved word, as a
		/// column identifier. Removing them breaks every query on this view.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Order", DbType="Int NOT NULL", Name="[Order]")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=14)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=15)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=16)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=17)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=18)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=19)]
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
		
		/// <summary>
		/// Decimal(24,10) allows 14 integer digits and 10 fractional digits. A Score of 0.75 is
		/// held as 0.7500000000 in the column, and the .NET decimal keeps whatever scale the reader
		/// supplies.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Score", DbType="Decimal(24,10)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=20)]
		public System.Nullable<decimal> Score
		{
			get
			{
				return this._Score;
			}
			set
			{
				// Decimal comparison ignores scale. If Score holds 0.75m, assigning 0.7500m fails
				// the guard, and the field keeps 0.75m with its original scale.
				if ((this._Score != value))
				{
					this._Score = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Treshold", DbType="Decimal(24,10)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=21)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=22)]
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
		
		/// <summary>
		/// IsIgnoreEmptyValue, IsPrimary and IsDisabled have three states each. Callers must decide
		/// how null behaves; for example, GetValueOrDefault() turns null into false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsIgnoreEmptyValue", DbType="Bit")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=23)]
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
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=24)]
		public System.Nullable<int> PrimaryAttributesCount
		{
			get
			{
				return this._PrimaryAttributesCount;
			}
			set
			{
				// The lifted int? comparison treats two nulls as equal and null versus 0 as
				// different. Assigning 0 to a null PrimaryAttributesCount therefore stores 0.
				if ((this._PrimaryAttributesCount != value))
				{
					this._PrimaryAttributesCount = value;
				}
			}
		}
	}
}
