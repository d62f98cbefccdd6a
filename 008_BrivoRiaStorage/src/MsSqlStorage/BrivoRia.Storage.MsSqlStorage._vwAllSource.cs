/*
 * Maps the dbo.vwAllSources view to a serializable row with thirteen DataMember properties in
 * fixed order 1 to 13. There is no change notification, no association and no primary key, so LINQ
 * to SQL can read rows through it but cannot submit inserts, updates or deletes. Each setter only
 * stores the value when it differs.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.Serialization;
namespace BrivoRia.Storage.MsSqlStorage {
	[Table(Name="dbo.vwAllSources")]
	[DataContract]
	public class vwAllSource {
		private System.Guid _Id;
		
		private string _TableName;
		
		private System.Guid _ProjectId;
		
		private string _ConnString;
		
		private string _UserName;
		
		private System.DateTime _CreateDate;
		
		private System.Nullable<System.Guid> _FolderId;
		
		private string _FolderName;
		
		private System.Nullable<bool> _IsSelected;
		
		private int _SourceType;
		
		private string _DataSetCaption;
		
		private string _DataSetDescription;
		
		private int _DataSetRows;
		/// <summary>
		/// Every field starts at its default: Guid.Empty, null strings and nullables, 0, and
		/// DateTime.MinValue for CreateDate.
		/// </summary>
		public vwAllSource() {
		}
		
		/// <summary>
		/// Id is a plain column here, not a primary key, so LINQ to SQL keeps no identity map for
		/// these rows and each query materializes fresh objects.
		/// </summary>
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
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableName", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		[DataMember(Order = 2)]
		public string TableName {
			get {
				return this._TableName;
			}
			set {
				if ((this._TableName != value)) {
					this._TableName = value;
				}
			}
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 3)]
		public System.Guid ProjectId {
			get {
				return this._ProjectId;
			}
			set {
				if ((this._ProjectId != value)) {
					this._ProjectId = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column as non-null, but the property does not reject null on
		/// an instance built in code; NVarChar(MAX) gives no fixed width.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnString", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		[DataMember(Order = 4)]
		public string ConnString {
			get {
				return this._ConnString;
			}
			set {
				if ((this._ConnString != value)) {
					this._ConnString = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(511) and nullable, so a row may have no user name.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(511)")]
		[DataMember(Order = 5)]
		public string UserName {
			get {
				return this._UserName;
			}
			set {
				if ((this._UserName != value)) {
					this._UserName = value;
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL maps to a non-nullable DateTime. A default-built instance holds
		/// DateTime.MinValue, which lies below the range of the SQL datetime type.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime NOT NULL")]
		[DataMember(Order = 6)]
		public System.DateTime CreateDate {
			get {
				return this._CreateDate;
			}
			set {
				if ((this._CreateDate != value)) {
					this._CreateDate = value;
				}
			}
		}
		
		/// <summary>
		/// FolderId and FolderName are each nullable, and nothing in this class ties one to the
		/// other.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FolderId", DbType="UniqueIdentifier")]
		[DataMember(Order = 7)]
		public System.Nullable<System.Guid> FolderId {
			get {
				return this._FolderId;
			}
			set {
				if ((this._FolderId != value)) {
					this._FolderId = value;
				}
			}
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FolderName", DbType="NVarChar(255)")]
		[DataMember(Order = 8)]
		public string FolderName {
			get {
				return this._FolderName;
			}
			set {
				if ((this._FolderName != value)) {
					this._FolderName = value;
				}
			}
		}
		
		/// <summary>
		/// Unlike the Bit NOT NULL IsSelected of vwAllDictionaryDataSet, this one is a
		/// Nullable&lt;bool&gt;, so it has three states, and the lifted != treats null and false as
		/// different.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSelected", DbType="Bit")]
		[DataMember(Order = 9)]
		public System.Nullable<bool> IsSelected {
			get {
				return this._IsSelected;
			}
			set {
				if ((this._IsSelected != value)) {
					this._IsSelected = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL; values are carried as raw ints with no mapping to named cases here.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceType", DbType="Int NOT NULL")]
		[DataMember(Order = 10)]
		public int SourceType {
			get {
				return this._SourceType;
			}
			set {
				if ((this._SourceType != value)) {
					this._SourceType = value;
				}
			}
		}
		
		/// <summary>
		/// The caption and description are nullable columns of 250 and 2500 characters, and the
		/// setters do not check their length.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetCaption", DbType="NVarChar(250)")]
		[DataMember(Order = 11)]
		public string DataSetCaption {
			get {
				return this._DataSetCaption;
			}
			set {
				if ((this._DataSetCaption != value)) {
					this._DataSetCaption = value;
				}
			}
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetDescription", DbType="NVarChar(2500)")]
		[DataMember(Order = 12)]
		public string DataSetDescription {
			get {
				return this._DataSetDescription;
			}
			set {
				if ((this._DataSetDescription != value)) {
					this._DataSetDescription = value;
				}
			}
		}
		
		/// <summary>
		/// This is the last DataMember (Order 13); as Int NOT NULL it is always serialized, even as
		/// 0.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetRows", DbType="Int NOT NULL")]
		[DataMember(Order = 13)]
		public int DataSetRows {
			get {
				return this._DataSetRows;
			}
			set {
				if ((this._DataSetRows != value)) {
					this._DataSetRows = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
