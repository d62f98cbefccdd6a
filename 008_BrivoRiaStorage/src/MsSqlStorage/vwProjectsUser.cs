/*
 * Holds one row of the dbo.vwProjectsUsers view as LINQ to SQL reads it, pairing a user's Id with
 * one project's details and an allowance flag, and serializes it as a data contract in field
 * order. Loaded values go straight into the fields named by Storage, and each setter changes its
 * field only when the new value differs.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwProjectsUsers")]
	public class vwProjectsUser
	{
		
		/// <summary>
		/// UserId is the only NOT NULL column here; ProjectId is nullable, so the type admits a row
		/// whose ProjectId is null, and every text field may also be null.
		/// </summary>
		private System.Guid _UserId;
		
		private System.Nullable<System.Guid> _ProjectId;
		
		private string _Name;
		
		private string _Description;
		
		private string _CreatedBy;
		
		private string _UpdatedBy;
		
		private string _Status;
		
		/// <summary>
		/// IsAllowed maps a nullable Bit, so it has three states; a test like IsAllowed == true
		/// treats null as not allowed, while IsAllowed != false treats null as allowed.
		/// </summary>
		private System.Nullable<bool> _IsAllowed;
		
		public vwProjectsUser()
		{
		}
		
		[DataMemberAttribute(Order=1)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL", Storage="_UserId")]
		public System.Guid UserId
		{
			get
			{
				return this._UserId;
			}
			set
			{
				if ((this._UserId != value))
				{
					this._UserId = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier", Storage="_ProjectId")]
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
		
		[DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(256)", Storage="_Name")]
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
		
		[DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(256)", Storage="_Description")]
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
		
		[DataMemberAttribute(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250)", Storage="_CreatedBy")]
		public string CreatedBy
		{
			get
			{
				return this._CreatedBy;
			}
			set
			{
				if ((this._CreatedBy != value))
				{
					this._CreatedBy = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=6)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250)", Storage="_UpdatedBy")]
		public string UpdatedBy
		{
			get
			{
				return this._UpdatedBy;
			}
			set
			{
				if ((this._UpdatedBy != value))
				{
					this._UpdatedBy = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=7)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(20)", Storage="_Status")]
		public string Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this._Status = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=8)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit", Storage="_IsAllowed")]
		public System.Nullable<bool> IsAllowed
		{
			get
			{
				return this._IsAllowed;
			}
			set
			{
				// Comparing bool? values with != counts a move between null and false as a change,
				// so the field is updated in that case.
				if ((this._IsAllowed != value))
				{
					this._IsAllowed = value;
				}
			}
		}
	}
}
