/*
 * Maps one row of the dbo.ProjectState table for LINQ to SQL and serializes the same five values
 * as a data contract in DataMember order.
 */
namespace BrivoRia.Storage.MsSqlStorage{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	using System.Runtime.Serialization;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProjectState")]
    [DataContract]
	public class ProjectState
	{
		
		/// <summary>
		/// Each column's Storage name points at one of these fields, so LINQ to SQL reads and
		/// writes them directly instead of calling the setters.
		/// </summary>
		private System.Guid _ProjectID;
		
		private System.Guid _ProjectSessionId;
		
		private System.Guid _ProjectUserId;
		
		private System.DateTime _UpdateDateTime;
		
		private string _RuleHash;

        /// <summary>
        /// LINQ to SQL needs a public parameterless constructor to create instances when it reads
        /// rows.
        /// </summary>
        public ProjectState()
		{
		}

        [DataMember(Order=1), global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProjectID
		{
			get
			{
				return _ProjectID;
			}
			// The inequality check only skips assigning an equal value; no change notification is
			// raised.
			set
			{
				if ((_ProjectID != value))
				{
					_ProjectID = value;
				}
			}
		}
		
		[DataMember(Order=2), global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectSessionId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProjectSessionId
		{
			get
			{
				return _ProjectSessionId;
			}
			set
			{
				if ((_ProjectSessionId != value))
				{
					_ProjectSessionId = value;
				}
			}
		}
		
		[DataMember(Order=3), global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectUserId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProjectUserId
		{
			get
			{
				return _ProjectUserId;
			}
			set
			{
				if ((_ProjectUserId != value))
				{
					_ProjectUserId = value;
				}
			}
		}
		
		/// <summary>
		/// SQL DateTime cannot hold DateTime.MinValue, so this must be set before an insert.
		/// </summary>
		[DataMember(Order=4), global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime UpdateDateTime
		{
			get
			{
				return _UpdateDateTime;
			}
			set
			{
				if ((_UpdateDateTime != value))
				{
					_UpdateDateTime = value;
				}
			}
		}
		
		/// <summary>
		/// The column takes at most 50 characters and no null.
		/// </summary>
		[DataMember(Order=5), global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RuleHash", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string RuleHash
		{
			get
			{
				return _RuleHash;
			}
			set
			{
				if ((_RuleHash != value))
				{
					_RuleHash = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
