/*
 * Maps the dbo.vwAttributeDefaultValue view to a serializable row of five DataMember properties,
 * ordered 1 to 5. It has no change events and no primary key, so LINQ to SQL can query rows
 * through it but cannot submit changes through it. Each setter only stores a value that differs.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.Serialization;
namespace BrivoRia.Storage.MsSqlStorage {
	[Table(Name="dbo.vwAttributeDefaultValue")]
	[DataContract]
	public class vwAttributeDefaultValue {
		private System.Guid _PropertyId;
		
		private string _PropertyName;
		
		private System.Guid _DefinitionId;
		
		private string _DefaultValue;
		
		private System.Guid _ProjectId;
		/// <summary>
		/// A new instance holds Guid.Empty in its three Guid fields and null in both strings until
		/// a view row fills them.
		/// </summary>
		public vwAttributeDefaultValue() {
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 1)]
		public System.Guid PropertyId {
			get {
				return this._PropertyId;
			}
			set {
				if ((this._PropertyId != value)) {
					this._PropertyId = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(200) NOT NULL with CanBeNull=false, whereas DefaultValue below is NVarChar(250)
		/// and nullable, so a null DefaultValue is a legitimate value from the view.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyName", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		[DataMember(Order = 2)]
		public string PropertyName {
			get {
				return this._PropertyName;
			}
			set {
				if ((this._PropertyName != value)) {
					this._PropertyName = value;
				}
			}
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 3)]
		public System.Guid DefinitionId {
			get {
				return this._DefinitionId;
			}
			set {
				if ((this._DefinitionId != value)) {
					this._DefinitionId = value;
				}
			}
		}
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultValue", DbType="NVarChar(250)")]
		[DataMember(Order = 4)]
		public string DefaultValue {
			get {
				return this._DefaultValue;
			}
			set {
				if ((this._DefaultValue != value)) {
					this._DefaultValue = value;
				}
			}
		}
		
		/// <summary>
		/// ProjectId is a plain column here, not a key, so rows sharing a ProjectId are separate
		/// objects with no identity tracking.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 5)]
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
	}
}
#pragma warning restore 1591
