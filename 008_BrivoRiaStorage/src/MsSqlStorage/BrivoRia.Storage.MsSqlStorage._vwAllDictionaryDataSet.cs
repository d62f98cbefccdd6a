/*
 * Maps the dbo.vwAllDictionaryDataSets view to a flat, serializable row type with sixteen columns,
 * each exposed as a DataMember in fixed order 1 to 16. The class has no change notification and no
 * association. No column is marked as primary key, so a DataContext can query rows through it but
 * cannot insert, update or delete through it. Each setter just stores the value, and the
 * inequality check only skips writing a value that is already equal.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.Serialization;
namespace BrivoRia.Storage.MsSqlStorage {
	[Table(Name="dbo.vwAllDictionaryDataSets")]
	[DataContract]
	public class vwAllDictionaryDataSet {
		private int _ProjectDictionaryDataSetId;
		
		private int _ProjectDictionaryId;
		
		private System.Guid _DataSetId;
		
		private System.Nullable<int> _MiddleRowLength;
		
		private System.Nullable<int> _MinRowLength;
		
		private System.Nullable<int> _MaxRowLength;
		
		private bool _IsGenerated;
		
		private bool _IsSelected;
		
		private string _ConnString;
		
		private string _TableName;
		
		private string _DataSetCaption;
		
		private string _DataSetDescription;
		
		private int _DataSetRows;
		
		private byte _DictionaryType;
		
		private System.Guid _ProjectId;
		
		private string _DictionaryCaption;
		/// <summary>
		/// Until a view row is materialized, every field keeps its type default: 0 for the ints and
		/// the byte, Guid.Empty, false, and null for the strings and nullable ints.
		/// </summary>
		public vwAllDictionaryDataSet() {
		}
		
		/// <summary>
		/// Int NOT NULL maps to a plain int, and the DataMember keeps the default EmitDefaultValue,
		/// so this member is written even when it is 0.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectDictionaryDataSetId", DbType="Int NOT NULL")]
		[DataMember(Order = 1)]
		public int ProjectDictionaryDataSetId {
			get {
				return this._ProjectDictionaryDataSetId;
			}
			set {
				if ((this._ProjectDictionaryDataSetId != value)) {
					this._ProjectDictionaryDataSetId = value;
				}
			}
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectDictionaryId", DbType="Int NOT NULL")]
		[DataMember(Order = 2)]
		public int ProjectDictionaryId {
			get {
				return this._ProjectDictionaryId;
			}
			set {
				if ((this._ProjectDictionaryId != value)) {
					this._ProjectDictionaryId = value;
				}
			}
		}
		
		/// <summary>
		/// On an instance that never came from the view, this Guid column holds Guid.Empty.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSetId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 3)]
		public System.Guid DataSetId {
			get {
				return this._DataSetId;
			}
			set {
				if ((this._DataSetId != value)) {
					this._DataSetId = value;
				}
			}
		}
		
		/// <summary>
		/// The three row-length columns are nullable in the view. A SQL NULL reads back as null,
		/// not 0, and lifted arithmetic on any of them yields null.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiddleRowLength", DbType="Int")]
		[DataMember(Order = 4)]
		public System.Nullable<int> MiddleRowLength {
			get {
				return this._MiddleRowLength;
			}
			set {
				if ((this._MiddleRowLength != value)) {
					this._MiddleRowLength = value;
				}
			}
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinRowLength", DbType="Int")]
		[DataMember(Order = 5)]
		public System.Nullable<int> MinRowLength {
			get {
				return this._MinRowLength;
			}
			set {
				if ((this._MinRowLength != value)) {
					this._MinRowLength = value;
				}
			}
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxRowLength", DbType="Int")]
		[DataMember(Order = 6)]
		public System.Nullable<int> MaxRowLength {
			get {
				return this._MaxRowLength;
			}
			set {
				if ((this._MaxRowLength != value)) {
					this._MaxRowLength = value;
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL columns map to plain bool, so false is both the default and a real stored
		/// value.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsGenerated", DbType="Bit NOT NULL")]
		[DataMember(Order = 7)]
		public bool IsGenerated {
			get {
				return this._IsGenerated;
			}
			set {
				if ((this._IsGenerated != value)) {
					this._IsGenerated = value;
				}
			}
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSelected", DbType="Bit NOT NULL")]
		[DataMember(Order = 8)]
		public bool IsSelected {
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
		/// CanBeNull=false records that the column rejects NULL, but the property itself still
		/// accepts and returns null on an instance built in code. NVarChar(MAX) sets no fixed
		/// width.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConnString", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		[DataMember(Order = 9)]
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
		/// Follows the same null rule as ConnString, with a 250-character column width that the
		/// setter does not enforce.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableName", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		[DataMember(Order = 10)]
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
		
		/// <summary>
		/// The caption and description are nullable NVarChar columns of 250 and 2500 characters,
		/// and each serializes as null when the view has no value.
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
		/// Int NOT NULL, so unlike the row-length columns this one cannot carry a missing value.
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
		
		/// <summary>
		/// TinyInt maps to byte, so only values from 0 to 255 fit; the codes themselves are not
		/// interpreted anywhere in this class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DictionaryType", DbType="TinyInt NOT NULL")]
		[DataMember(Order = 14)]
		public byte DictionaryType {
			get {
				return this._DictionaryType;
			}
			set {
				if ((this._DictionaryType != value)) {
					this._DictionaryType = value;
				}
			}
		}
		
		/// <summary>
		/// Guid NOT NULL; rows are matched to a project only by this value, because the class holds
		/// no reference to a project entity.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 15)]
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
		/// This is the last DataMember (Order 16), and its 100-character width is narrower than the
		/// other text columns in this view.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DictionaryCaption", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		[DataMember(Order = 16)]
		public string DictionaryCaption {
			get {
				return this._DictionaryCaption;
			}
			set {
				if ((this._DictionaryCaption != value)) {
					this._DictionaryCaption = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
