/*
 * Holds one row of the dbo.vwUsers view for LINQ to SQL and data-contract serialization, with a
 * user's login, names, description, role and phone numbers. LINQ to SQL loads columns straight
 * into the fields named by Storage, and each setter stores a value only when it differs from the
 * current one.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq.Mapping;
	using System.Runtime.Serialization;
	
	
	[DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwUsers")]
	public class vwUser
	{
		
		private System.Guid _Id;
		
		private string _Login;
		
		private string _FirstName;
		
		private string _LastName;
		
		private string _Description;
		
		/// <summary>
		/// The role is kept as the UserRoles enum though its column is Int NOT NULL; LINQ to SQL
		/// converts the stored integer, and an integer with no named member still loads as that
		/// numeric enum value.
		/// </summary>
		private BrivoRia.Core.Entities.Security.UserRoles _RoleName;
		
		private string _MobilePhone;
		
		private string _WorkPhone;
		
		public vwUser()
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
		/// Login is the only text column declared NOT NULL with CanBeNull=false; FirstName,
		/// LastName, Description and both phone fields may load as null.
		/// </summary>
		[DataMemberAttribute(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250) NOT NULL", Storage="_Login", CanBeNull=false)]
		public string Login
		{
			get
			{
				return this._Login;
			}
			set
			{
				if ((this._Login != value))
				{
					this._Login = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(255)", Storage="_FirstName")]
		public string FirstName
		{
			get
			{
				return this._FirstName;
			}
			set
			{
				if ((this._FirstName != value))
				{
					this._FirstName = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(255)", Storage="_LastName")]
		public string LastName
		{
			get
			{
				return this._LastName;
			}
			set
			{
				if ((this._LastName != value))
				{
					this._LastName = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(2000)", Storage="_Description")]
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
		
		/// <summary>
		/// The serialized member carries the enum, and DataContractSerializer writes enum values by
		/// member name, so renaming a UserRoles member changes what clients receive.
		/// </summary>
		[DataMemberAttribute(Order=6)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_RoleName")]
		public BrivoRia.Core.Entities.Security.UserRoles RoleName
		{
			get
			{
				return this._RoleName;
			}
			set
			{
				if ((this._RoleName != value))
				{
					this._RoleName = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=7)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50)", Storage="_MobilePhone")]
		public string MobilePhone
		{
			get
			{
				return this._MobilePhone;
			}
			set
			{
				if ((this._MobilePhone != value))
				{
					this._MobilePhone = value;
				}
			}
		}
		
		[DataMemberAttribute(Order=8)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50)", Storage="_WorkPhone")]
		public string WorkPhone
		{
			get
			{
				return this._WorkPhone;
			}
			set
			{
				if ((this._WorkPhone != value))
				{
					this._WorkPhone = value;
				}
			}
		}
	}
}
