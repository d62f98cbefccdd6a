/*
 * Maps the dbo.vwDeletedProjects view to a serializable row of six DataMember properties in order
 * 1 to 6. It raises no change events and marks no primary key, so LINQ to SQL can read rows
 * through it but cannot insert, update or delete through it. Setters store a value only when it
 * differs.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.Serialization;
namespace BrivoRia.Storage.MsSqlStorage {
	[Table(Name="dbo.vwDeletedProjects")]
	[DataContract]
	public class vwDeletedProject {
		private System.Guid _Id;
		
		private string _Name;
		
		private string _Description;
		
		private System.Guid _CreatedBy;
		
		private System.Nullable<System.Guid> _UpdatedBy;
		
		private bool _IsDeleted;
		/// <summary>
		/// Until filled from the view, the strings are null, Id and CreatedBy are Guid.Empty,
		/// UpdatedBy is null and IsDeleted is false.
		/// </summary>
		public vwDeletedProject() {
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 1)]
		public System.Guid Id {
			get {
				return this._Id;
			}
			set {
				if ((this._Id != value)) {
					this._Id = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(256) NOT NULL with CanBeNull=false, whereas Description shares the 256 width
		/// but may be null.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		[DataMember(Order = 2)]
		public string Name {
			get {
				return this._Name;
			}
			set {
				if ((this._Name != value)) {
					this._Name = value;
				}
			}
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(256)")]
		[DataMember(Order = 3)]
		public string Description {
			get {
				return this._Description;
			}
			set {
				if ((this._Description != value)) {
					this._Description = value;
				}
			}
		}
		
		/// <summary>
		/// CreatedBy is a required Guid and UpdatedBy a nullable one. A null UpdatedBy is distinct
		/// from Guid.Empty, and the lifted != treats the two as different.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 4)]
		public System.Guid CreatedBy {
			get {
				return this._CreatedBy;
			}
			set {
				if ((this._CreatedBy != value)) {
					this._CreatedBy = value;
				}
			}
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdatedBy", DbType="UniqueIdentifier")]
		[DataMember(Order = 5)]
		public System.Nullable<System.Guid> UpdatedBy {
			get {
				return this._UpdatedBy;
			}
			set {
				if ((this._UpdatedBy != value)) {
					this._UpdatedBy = value;
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL, so it reads as a plain bool; the value is carried as read, and nothing in
		/// this class filters rows by it.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDeleted", DbType="Bit NOT NULL")]
		[DataMember(Order = 6)]
		public bool IsDeleted {
			get {
				return this._IsDeleted;
			}
			set {
				if ((this._IsDeleted != value)) {
					this._IsDeleted = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
