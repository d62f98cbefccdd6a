/*
 * Maps each row of the dbo.vwRegexpTree view to a flat object for LINQ to SQL reads and
 * DataContractSerializer transfer, with DataMember orders 1 to 15. Each row carries Id, ParentId,
 * Root and Level values, but the class holds no references between rows, so any hierarchy must be
 * assembled by whoever consumes the list. LINQ to SQL fills the fields directly through their
 * Storage names, and the setters only compare and assign.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace BrivoRia.Storage.MsSqlStorage
{
	/// <summary>
	/// With no IsPrimaryKey member, the DataContext treats this type as read-only. Because Id is
	/// nullable, nothing in the mapping guarantees that a row has an identifier.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwRegexpTree")]
	public class vwRegexpTree
	{
		
		/// <summary>
		/// All identifier fields are Nullable&lt;Guid&gt;, so any of them can be null when the view
		/// yields NULL. Callers must test HasValue before reading Value.
		/// </summary>
		private System.Nullable<System.Guid> _Id;
		
		private System.Nullable<System.Guid> _ParentId;
		
		private System.Nullable<System.Guid> _Root;
		
		private System.Nullable<int> _IndexX;
		
		private System.Nullable<int> _IndexY;
		
		private string _Options;
		
		private System.Nullable<System.Guid> _RelationId;
		
		private System.Nullable<int> _Level;
		
		private string _Name;
		
		private string _Expression;
		
		private string _CategoryName;
		
		private string _Description;
		
		/// <summary>
		/// UseForMatch is the only non-nullable value field. A NULL in that column makes
		/// materialization fail rather than yield false.
		/// </summary>
		private bool _UseForMatch;
		
		private string _MatchExample;
		
		private System.Nullable<System.Guid> _ProjectId;
		
		/// <summary>
		/// LINQ to SQL uses this parameterless constructor when reading rows.
		/// DataContractSerializer does not call it, so any initialization placed here would be
		/// skipped on deserialization.
		/// </summary>
		public vwRegexpTree()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		public System.Nullable<System.Guid> Id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentId", DbType="UniqueIdentifier")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Root", DbType="UniqueIdentifier")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public System.Nullable<System.Guid> Root
		{
			get
			{
				return this._Root;
			}
			set
			{
				if ((this._Root != value))
				{
					this._Root = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IndexX", DbType="Int")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public System.Nullable<int> IndexX
		{
			get
			{
				return this._IndexX;
			}
			set
			{
				if ((this._IndexX != value))
				{
					this._IndexX = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IndexY", DbType="Int")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public System.Nullable<int> IndexY
		{
			get
			{
				return this._IndexY;
			}
			set
			{
				if ((this._IndexY != value))
				{
					this._IndexY = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Options", DbType="NVarChar(MAX)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public string Options
		{
			get
			{
				return this._Options;
			}
			set
			{
				// String != compares ordinally and is case-sensitive. Replacing "a" with "A"
				// counts as a change and is stored, while assigning identical text is skipped.
				if ((this._Options != value))
				{
					this._Options = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelationId", DbType="UniqueIdentifier")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public System.Nullable<System.Guid> RelationId
		{
			get
			{
				return this._RelationId;
			}
			set
			{
				if ((this._RelationId != value))
				{
					this._RelationId = value;
				}
			}
		}
		
		/// <summary>
		/// Name="[Level]" makes LINQ to SQL emit the column name in brackets, so the server reads
		/// it as a plain identifier whatever keyword list it uses.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Level", DbType="Int", Name="[Level]")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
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
		
		/// <summary>
		/// CanBeNull=false marks Name, Expression and CategoryName as never NULL in the view. Their
		/// setters still accept null, so this rule covers only values loaded through the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", CanBeNull=false, DbType="NVarChar(250) NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this._Name = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expression", CanBeNull=false, DbType="NVarChar(MAX) NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
		public string Expression
		{
			get
			{
				return this._Expression;
			}
			set
			{
				if ((this._Expression != value))
				{
					this._Expression = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CategoryName", CanBeNull=false, DbType="NVarChar(250) NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(250)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=12)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseForMatch", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
		public bool UseForMatch
		{
			get
			{
				return this._UseForMatch;
			}
			set
			{
				if ((this._UseForMatch != value))
				{
					this._UseForMatch = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MatchExample", DbType="NVarChar(250)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=14)]
		public string MatchExample
		{
			get
			{
				return this._MatchExample;
			}
			set
			{
				if ((this._MatchExample != value))
				{
					this._MatchExample = value;
				}
			}
		}
		
		/// <summary>
		/// ProjectId is nullable here, as in vwRegexpRule. In vwSpecialRule it is a required Guid.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=15)]
		public System.Nullable<System.Guid> ProjectId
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
