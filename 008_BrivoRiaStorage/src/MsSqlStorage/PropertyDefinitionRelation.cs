using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.Serialization;

namespace BrivoRia.Storage.MsSqlStorage {
	/// <summary>
	/// Each instance links two property ids and is mapped both as a LINQ to SQL row of
	/// dbo.PropertyDefinitionRelations and as a data contract, so one object can be loaded from the
	/// table and serialized.
	/// </summary>
	[DataContract()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PropertyDefinitionRelations")]
	
	public class PropertyDefinitionRelation {
		/// <summary>
		/// LINQ to SQL reads and writes this field directly through the column's Storage setting,
		/// skipping the property setter.
		/// </summary>
		private System.Guid _GeneralPropertyId;
		private System.Guid _DependentPropertyId;

        public PropertyDefinitionRelation() {
		}

        /// <summary>
        /// Marked as a key together with DependentPropertyId, so LINQ to SQL identifies a row by
        /// the pair of ids.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralPropertyId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]        
		[DataMember(Order=1)]
        public System.Guid GeneralPropertyId {
			get {
                return this._GeneralPropertyId;
			}
			set {
				// Assigning an equal value leaves the field untouched, and no change notification
				// is raised either way.
				if ((this._GeneralPropertyId != value)) {
                        this._GeneralPropertyId = value;  
				}
			}
		}
		
		/// <summary>
		/// Written second in the serialized contract, after GeneralPropertyId.
		/// </summary>
		[DataMember(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DependentPropertyId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid DependentPropertyId {
			get {
				return this._DependentPropertyId;
			}
			set {
				if ((this._DependentPropertyId != value)) {
                    this._DependentPropertyId = value;
				}
			}
		}
	}
}
