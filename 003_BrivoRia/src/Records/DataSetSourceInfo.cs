/*
 * Holds nine values describing a data set source as an immutable record with value equality. The
 * constructor stores each argument in a readonly field, and the read-only properties return those
 * fields unchanged. Equals, GetHashCode and ToString all walk the same nine fields in the same
 * order. Equals and GetHashCode both use EqualityComparer<T>.Default for each field, so instances
 * that compare equal also hash equal and can be used as dictionary keys. Nothing is validated, so
 * nulls are stored as given.
 */
namespace Records {
    using System.Collections.Generic;
    using System.Diagnostics;
    using sys=System;
    
    /// <summary>
    /// Each type parameter is the type of one field, in constructor order. Instances closed over
    /// different type arguments are different types and never compare equal.
    /// </summary>
    internal sealed class DataSetSourceInfo<T0, T1, T2, T3, T4, T5, T6, T7, T8> {
        /// <summary>
        /// This field and the other eight are hidden from the debugger's variable view, so only the
        /// public properties show there.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T0 _id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T1 _sourceType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T2 _connString;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T3 _tableName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T4 _createDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T5 _createdBy;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T6 _dataSetCaption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T7 _dataSetDescription;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T8 _dataSetRows;
        
        /// <summary>
        /// Copies the arguments into the fields in order without checking any of them, so null,
        /// empty or default values are kept as passed.
        /// </summary>
        [DebuggerHidden]
        public DataSetSourceInfo(T0 Id, T1 SourceType, T2 ConnString, T3 TableName, T4 CreateDate, T5 CreatedBy, T6 DataSetCaption, T7 DataSetDescription, T8 DataSetRows) {
            this._id = Id;
            this._sourceType = SourceType;
            this._connString = ConnString;
            this._tableName = TableName;
            this._createDate = CreateDate;
            this._createdBy = CreatedBy;
            this._dataSetCaption = DataSetCaption;
            this._dataSetDescription = DataSetDescription;
            this._dataSetRows = DataSetRows;
        }
        
        public T0 Id {
            get {
                return this._id;
            }
        }
        
        public T1 SourceType {
            get {
                return this._sourceType;
            }
        }
        
        public T2 ConnString {
            get {
                return this._connString;
            }
        }
        
        public T3 TableName {
            get {
                return this._tableName;
            }
        }
        
        public T4 CreateDate {
            get {
                return this._createDate;
            }
        }
        
        public T5 CreatedBy {
            get {
                return this._createdBy;
            }
        }
        
        public T6 DataSetCaption {
            get {
                return this._dataSetCaption;
            }
        }
        
        public T7 DataSetDescription {
            get {
                return this._dataSetDescription;
            }
        }
        
        public T8 DataSetRows {
            get {
                return this._dataSetRows;
            }
        }
        
        /// <summary>
        /// Returns false for null or for any object that is not this exact closed generic type; the
        /// class is sealed, so no subclass can match. Otherwise it compares the fields pairwise
        /// with each type's default comparer and stops at the first mismatch.
        /// </summary>
        [DebuggerHidden]
        public override sys::Boolean Equals(sys::Object value) {
            var anonymousType = value as DataSetSourceInfo<T0, T1, T2, T3, T4, T5, T6, T7, T8>;
            return ((anonymousType != null) && EqualityComparer<T0>.Default.Equals(this._id, anonymousType._id) && EqualityComparer<T1>.Default.Equals(this._sourceType, anonymousType._sourceType) && EqualityComparer<T2>.Default.Equals(this._connString, anonymousType._connString) && EqualityComparer<T3>.Default.Equals(this._tableName, anonymousType._tableName) && EqualityComparer<T4>.Default.Equals(this._createDate, anonymousType._createDate) && EqualityComparer<T5>.Default.Equals(this._createdBy, anonymousType._createdBy) && EqualityComparer<T6>.Default.Equals(this._dataSetCaption, anonymousType._dataSetCaption) && EqualityComparer<T7>.Default.Equals(this._dataSetDescription, anonymousType._dataSetDescription) && EqualityComparer<T8>.Default.Equals(this._dataSetRows, anonymousType._dataSetRows));
        }
        
        /// <summary>
        /// Starts from a fixed seed plus the hash of Id. For each later field it multiplies the
        /// running value by a fixed constant and adds that field's hash. Because of the multiply
        /// step, the same values placed in different fields usually give a different result. A null
        /// reference field adds 0.
        /// </summary>
        [DebuggerHidden]
        public override sys::Int32 GetHashCode() {
            var hash = 1211730839 + EqualityComparer<T0>.Default.GetHashCode(this._id);
            hash = (hash * -1521134295) + EqualityComparer<T1>.Default.GetHashCode(this._sourceType);
            hash = (hash * -1521134295) + EqualityComparer<T2>.Default.GetHashCode(this._connString);
            hash = (hash * -1521134295) + EqualityComparer<T3>.Default.GetHashCode(this._tableName);
            hash = (hash * -1521134295) + EqualityComparer<T4>.Default.GetHashCode(this._createDate);
            hash = (hash * -1521134295) + EqualityComparer<T5>.Default.GetHashCode(this._createdBy);
            hash = (hash * -1521134295) + EqualityComparer<T6>.Default.GetHashCode(this._dataSetCaption);
            hash = (hash * -1521134295) + EqualityComparer<T7>.Default.GetHashCode(this._dataSetDescription);
            return (hash * -1521134295) + EqualityComparer<T8>.Default.GetHashCode(this._dataSetRows);
        }
        
        /// <summary>
        /// Fills the format string returned by StringResolver.DecodeString with each field's text,
        /// in field order. A null field is passed as null, which String.Format writes as empty
        /// text.
        /// </summary>
        [DebuggerHidden]
        public override sys::String ToString() {
            return sys::String.Format(null, StringResolver.DecodeString(-216916965), new sys::Object[] {
                        this._id?.ToString(),
                        this._sourceType?.ToString(),
                        this._connString?.ToString(),
                        this._tableName?.ToString(),
                        this._createDate?.ToString(),
                        this._createdBy?.ToString(),
                        this._dataSetCaption?.ToString(),
                        this._dataSetDescription?.ToString(),
                        this._dataSetRows?.ToString()});
        }
    }
}
