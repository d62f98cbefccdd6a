/*
 * Defines four immutable generic record classes. Each one stores the values passed to its
 * constructor and exposes them through get-only properties. Equals accepts only an instance of the
 * exact same closed generic type, then compares the fields one by one with each type's default
 * equality comparer. GetHashCode combines the same fields in the same order, so equal instances
 * always produce the same hash and can serve as keys in hash-based collections. ToString lists
 * every field with a label inside braces. Debugger attributes hide the backing fields from
 * debugger views and make the debugger step over the constructors and overrides.
 */
using System.Diagnostics;

namespace Records
{
    /// <summary>
    /// Holds twenty-four values, one per type parameter, so the constructing code picks each
    /// field's type independently. Nothing is validated, and fields of reference or nullable type
    /// may be null.
    /// </summary>
    internal sealed class DefinitionRecord<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23>
    {
        /// <summary>
        /// DebuggerBrowsable Never hides each backing field from debugger windows, so only the
        /// matching property shows. The same attribute sits on every field in this file.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T0 _id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T1 _data;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T2 _key;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T3 _dataSetId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T4 _bestScore;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T5 _definitions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T6 _definitionCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T7 _bestDefinitionId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T8 _isDefinitionActual;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T9 _hyperlink;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T10 _pictureUrl;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T11 _prefferedDefinitionId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T12 _originalRow;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T13 _status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T14 _prevDefinitionId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T15 _approveBy;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T16 _approveDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T17 _outputDataHash;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T18 _notes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T19 _attributesPosition;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T20 _descriptionPosition;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T21 _ruleHash;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T22 _galbeRelBestScore;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T23 _valueColumn;

        /// <summary>
        /// Stores the arguments in parameter order and never changes them afterwards. Because of
        /// this, the hash code stays stable while an instance sits in a dictionary or hash set.
        /// DebuggerHidden makes the debugger step over this constructor.
        /// </summary>
        [DebuggerHidden]
        public DefinitionRecord(T0 id, T1 data, T2 key, T3 dataSetId, T4 bestScore, T5 definitions, T6 definitionCount, T7 bestDefinitionId, T8 isDefinitionActual, T9 hyperlink, T10 pictureUrl, T11 prefferedDefinitionId, T12 originalRow, T13 status, T14 prevDefinitionId, T15 approveBy, T16 approveDate, T17 outputDataHash, T18 notes, T19 attributesPosition, T20 descriptionPosition, T21 ruleHash, T22 galbeRelBestScore, T23 valueColumn)
        {
            // The assignments are one-to-one. A new field must also be added to Equals,
            // GetHashCode and ToString; otherwise equality and hashing will silently ignore it.
            _id = id;
            _data = data;
            _key = key;
            _dataSetId = dataSetId;
            _bestScore = bestScore;
            _definitions = definitions;
            _definitionCount = definitionCount;
            _bestDefinitionId = bestDefinitionId;
            _isDefinitionActual = isDefinitionActual;
            _hyperlink = hyperlink;
            _pictureUrl = pictureUrl;
            _prefferedDefinitionId = prefferedDefinitionId;
            _originalRow = originalRow;
            _status = status;
            _prevDefinitionId = prevDefinitionId;
            _approveBy = approveBy;
            _approveDate = approveDate;
            _outputDataHash = outputDataHash;
            _notes = notes;
            _attributesPosition = attributesPosition;
            _descriptionPosition = descriptionPosition;
            _ruleHash = ruleHash;
            _galbeRelBestScore = galbeRelBestScore;
            _valueColumn = valueColumn;
        }

        /// <summary>
        /// Every property is a plain getter over its readonly field, with no setter and no
        /// computation.
        /// </summary>
        public T0 Id
        {
            get { return _id; }
        }

        public T1 Data
        {
            get { return _data; }
        }

        public T2 Key
        {
            get { return _key; }
        }

        public T3 DataSetId
        {
            get { return _dataSetId; }
        }

        public T4 BestScore
        {
            get { return _bestScore; }
        }

        public T5 Definitions
        {
            get { return _definitions; }
        }

        public T6 DefinitionCount
        {
            get { return _definitionCount; }
        }

        public T7 BestDefinitionId
        {
            get { return _bestDefinitionId; }
        }

        public T8 IsDefinitionActual
        {
            get { return _isDefinitionActual; }
        }

        public T9 Hyperlink
        {
            get { return _hyperlink; }
        }

        public T10 PictureUrl
        {
            get { return _pictureUrl; }
        }

        public T11 PrefferedDefinitionId
        {
            get { return _prefferedDefinitionId; }
        }

        public T12 OriginalRow
        {
            get { return _originalRow; }
        }

        public T13 Status
        {
            get { return _status; }
        }

        public T14 PrevDefinitionId
        {
            get { return _prevDefinitionId; }
        }

        public T15 ApproveBy
        {
            get { return _approveBy; }
        }

        public T16 ApproveDate
        {
            get { return _approveDate; }
        }

        public T17 OutputDataHash
        {
            get { return _outputDataHash; }
        }

        public T18 Notes
        {
            get { return _notes; }
        }

        public T19 AttributesPosition
        {
            get { return _attributesPosition; }
        }

        public T20 DescriptionPosition
        {
            get { return _descriptionPosition; }
        }

        public T21 RuleHash
        {
            get { return _ruleHash; }
        }

        public T22 GalbeRelBestScore
        {
            get { return _galbeRelBestScore; }
        }

        public T23 ValueColumn
        {
            get { return _valueColumn; }
        }

        /// <summary>
        /// Returns true only when value is a DefinitionRecord with identical type arguments and all
        /// twenty-four fields match, checked in declaration order and stopping at the first
        /// mismatch. Two records built from the same arguments are equal. Null input gives false,
        /// and so does any other class or the same class closed over different type arguments.
        /// </summary>
        [DebuggerHidden]
        public override bool Equals(object value)
        {
            // The as cast yields null instead of throwing when the type does not match, so the
            // single null check in the return covers both null input and wrong-type input.
            DefinitionRecord<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23> anon = value as DefinitionRecord<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23>;
            // Each field uses EqualityComparer of its own type. A field whose type does not
            // override Equals, such as many collection types, is therefore compared by reference,
            // not by content.
            return anon != null && System.Collections.Generic.EqualityComparer<T0>.Default.Equals(_id, anon._id) && System.Collections.Generic.EqualityComparer<T1>.Default.Equals(_data, anon._data) && System.Collections.Generic.EqualityComparer<T2>.Default.Equals(_key, anon._key) && System.Collections.Generic.EqualityComparer<T3>.Default.Equals(_dataSetId, anon._dataSetId) && System.Collections.Generic.EqualityComparer<T4>.Default.Equals(_bestScore, anon._bestScore) && System.Collections.Generic.EqualityComparer<T5>.Default.Equals(_definitions, anon._definitions) && System.Collections.Generic.EqualityComparer<T6>.Default.Equals(_definitionCount, anon._definitionCount) && System.Collections.Generic.EqualityComparer<T7>.Default.Equals(_bestDefinitionId, anon._bestDefinitionId) && System.Collections.Generic.EqualityComparer<T8>.Default.Equals(_isDefinitionActual, anon._isDefinitionActual) && System.Collections.Generic.EqualityComparer<T9>.Default.Equals(_hyperlink, anon._hyperlink) && System.Collections.Generic.EqualityComparer<T10>.Default.Equals(_pictureUrl, anon._pictureUrl) && System.Collections.Generic.EqualityComparer<T11>.Default.Equals(_prefferedDefinitionId, anon._prefferedDefinitionId) && System.Collections.Generic.EqualityComparer<T12>.Default.Equals(_originalRow, anon._originalRow) && System.Collections.Generic.EqualityComparer<T13>.Default.Equals(_status, anon._status) && System.Collections.Generic.EqualityComparer<T14>.Default.Equals(_prevDefinitionId, anon._prevDefinitionId) && System.Collections.Generic.EqualityComparer<T15>.Default.Equals(_approveBy, anon._approveBy) && System.Collections.Generic.EqualityComparer<T16>.Default.Equals(_approveDate, anon._approveDate) && System.Collections.Generic.EqualityComparer<T17>.Default.Equals(_outputDataHash, anon._outputDataHash) && System.Collections.Generic.EqualityComparer<T18>.Default.Equals(_notes, anon._notes) && System.Collections.Generic.EqualityComparer<T19>.Default.Equals(_attributesPosition, anon._attributesPosition) && System.Collections.Generic.EqualityComparer<T20>.Default.Equals(_descriptionPosition, anon._descriptionPosition) && System.Collections.Generic.EqualityComparer<T21>.Default.Equals(_ruleHash, anon._ruleHash) && System.Collections.Generic.EqualityComparer<T22>.Default.Equals(_galbeRelBestScore, anon._galbeRelBestScore) && System.Collections.Generic.EqualityComparer<T23>.Default.Equals(_valueColumn, anon._valueColumn);
        }

        /// <summary>
        /// Starts from a fixed seed. For each field in declaration order, it multiplies the running
        /// value by the same constant and adds that field's default-comparer hash. The result
        /// therefore depends on every field and on their order. A null field contributes the
        /// comparer's hash for null instead of throwing.
        /// </summary>
        [DebuggerHidden]
        public override int GetHashCode()
        {
            // The products and sums wrap around within int. The result only has to be
            // deterministic and agree with Equals, not be unique, so distinct records may share a
            // hash.
            return (((((((((((((((((((((((-1003109141 + System.Collections.Generic.EqualityComparer<T0>.Default.GetHashCode(_id)) * -1521134295 + System.Collections.Generic.EqualityComparer<T1>.Default.GetHashCode(_data)) * -1521134295 + System.Collections.Generic.EqualityComparer<T2>.Default.GetHashCode(_key)) * -1521134295 + System.Collections.Generic.EqualityComparer<T3>.Default.GetHashCode(_dataSetId)) * -1521134295 + System.Collections.Generic.EqualityComparer<T4>.Default.GetHashCode(_bestScore)) * -1521134295 + System.Collections.Generic.EqualityComparer<T5>.Default.GetHashCode(_definitions)) * -1521134295 + System.Collections.Generic.EqualityComparer<T6>.Default.GetHashCode(_definitionCount)) * -1521134295 + System.Collections.Generic.EqualityComparer<T7>.Default.GetHashCode(_bestDefinitionId)) * -1521134295 + System.Collections.Generic.EqualityComparer<T8>.Default.GetHashCode(_isDefinitionActual)) * -1521134295 + System.Collections.Generic.EqualityComparer<T9>.Default.GetHashCode(_hyperlink)) * -1521134295 + System.Collections.Generic.EqualityComparer<T10>.Default.GetHashCode(_pictureUrl)) * -1521134295 + System.Collections.Generic.EqualityComparer<T11>.Default.GetHashCode(_prefferedDefinitionId)) * -1521134295 + System.Collections.Generic.EqualityComparer<T12>.Default.GetHashCode(_originalRow)) * -1521134295 + System.Collections.Generic.EqualityComparer<T13>.Default.GetHashCode(_status)) * -1521134295 + System.Collections.Generic.EqualityComparer<T14>.Default.GetHashCode(_prevDefinitionId)) * -1521134295 + System.Collections.Generic.EqualityComparer<T15>.Default.GetHashCode(_approveBy)) * -1521134295 + System.Collections.Generic.EqualityComparer<T16>.Default.GetHashCode(_approveDate)) * -1521134295 + System.Collections.Generic.EqualityComparer<T17>.Default.GetHashCode(_outputDataHash)) * -1521134295 + System.Collections.Generic.EqualityComparer<T18>.Default.GetHashCode(_notes)) * -1521134295 + System.Collections.Generic.EqualityComparer<T19>.Default.GetHashCode(_attributesPosition)) * -1521134295 + System.Collections.Generic.EqualityComparer<T20>.Default.GetHashCode(_descriptionPosition)) * -1521134295 + System.Collections.Generic.EqualityComparer<T21>.Default.GetHashCode(_ruleHash)) * -1521134295 + System.Collections.Generic.EqualityComparer<T22>.Default.GetHashCode(_galbeRelBestScore)) * -1521134295 + System.Collections.Generic.EqualityComparer<T23>.Default.GetHashCode(_valueColumn);
        }

        /// <summary>
        /// Produces one line of the form { Id = ..., Data = ..., ... } with the fields in
        /// declaration order. Each field is first turned into a string with its own ToString. A
        /// null field becomes a null argument, which string.Format prints as empty text, so a null
        /// Notes appears as "Notes = " with nothing after it.
        /// </summary>
        [DebuggerHidden]
        public override string ToString()
        {
            // The doubled braces at both ends are escapes that print literal braces. The null
            // provider makes string.Format fall back to the current culture, although every
            // argument is already a string at this point.
            return string.Format((System.IFormatProvider)null, "{{ Id = {0}, Data = {1}, Key = {2}, DataSetId = {3}, BestScore = {4}, Definitions = {5}, DefinitionCount = {6}, BestDefinitionId = {7}, IsDefinitionActual = {8}, Hyperlink = {9}, PictureUrl = {10}, PrefferedDefinitionId = {11}, OriginalRow = {12}, Status = {13}, PrevDefinitionId = {14}, ApproveBy = {15}, ApproveDate = {16}, OutputDataHash = {17}, Notes = {18}, AttributesPosition = {19}, DescriptionPosition = {20}, RuleHash = {21}, GalbeRelBestScore = {22}, ValueColumn = {23} }}", new object[] { _id?.ToString(), _data?.ToString(), _key?.ToString(), _dataSetId?.ToString(), _bestScore?.ToString(), _definitions?.ToString(), _definitionCount?.ToString(), _bestDefinitionId?.ToString(), _isDefinitionActual?.ToString(), _hyperlink?.ToString(), _pictureUrl?.ToString(), _prefferedDefinitionId?.ToString(), _originalRow?.ToString(), _status?.ToString(), _prevDefinitionId?.ToString(), _approveBy?.ToString(), _approveDate?.ToString(), _outputDataHash?.ToString(), _notes?.ToString(), _attributesPosition?.ToString(), _descriptionPosition?.ToString(), _ruleHash?.ToString(), _galbeRelBestScore?.ToString(), _valueColumn?.ToString() });
        }
    }

    /// <summary>
    /// Two-value record that uses the same equality, hashing and formatting scheme as
    /// DefinitionRecord, with its own hash seed.
    /// </summary>
    internal sealed class DataPair<T0, T1>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T0 _first;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T1 _second;

        [DebuggerHidden]
        public DataPair(T0 first, T1 second)
        {
            _first = first;
            _second = second;
        }

        public T0 First
        {
            get { return _first; }
        }

        public T1 Second
        {
            get { return _second; }
        }

        /// <summary>
        /// Example: two DataPair&lt;int, string&gt; instances built from (1, "a") are equal. (1,
        /// "a") against (1, "b") fails on the second field. A DataPair&lt;long, string&gt; never
        /// equals a DataPair&lt;int, string&gt;, even with the same numbers, because the cast
        /// fails.
        /// </summary>
        [DebuggerHidden]
        public override bool Equals(object value)
        {
            DataPair<T0, T1> anon = value as DataPair<T0, T1>;
            return anon != null && System.Collections.Generic.EqualityComparer<T0>.Default.Equals(_first, anon._first) && System.Collections.Generic.EqualityComparer<T1>.Default.Equals(_second, anon._second);
        }

        /// <summary>
        /// The first hash is added to the seed and the sum is multiplied before the second hash is
        /// added. Swapping the two values therefore generally changes the result.
        /// </summary>
        [DebuggerHidden]
        public override int GetHashCode()
        {
            return (787219611 + System.Collections.Generic.EqualityComparer<T0>.Default.GetHashCode(_first)) * -1521134295 + System.Collections.Generic.EqualityComparer<T1>.Default.GetHashCode(_second);
        }

        /// <summary>
        /// The labels are the short names f and ds, not First and Second. A pair of 1 and null
        /// prints as "{ f = 1, ds =  }", with nothing after the second equals sign.
        /// </summary>
        [DebuggerHidden]
        public override string ToString()
        {
            return string.Format((System.IFormatProvider)null, "{{ f = {0}, ds = {1} }}", new object[] { _first?.ToString(), _second?.ToString() });
        }
    }

    /// <summary>
    /// Five-value record. Equality and hashing cover all five fields, IsDefault included, so two
    /// records that differ only in that flag are not equal.
    /// </summary>
    internal sealed class ProjectRecord<T0, T1, T2, T3, T4>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T0 _id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T1 _projectId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T2 _name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T3 _description;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T4 _isDefault;

        [DebuggerHidden]
        public ProjectRecord(T0 id, T1 projectId, T2 name, T3 description, T4 isDefault)
        {
            _id = id;
            _projectId = projectId;
            _name = name;
            _description = description;
            _isDefault = isDefault;
        }

        public T0 Id
        {
            get { return _id; }
        }

        public T1 ProjectId
        {
            get { return _projectId; }
        }

        public T2 Name
        {
            get { return _name; }
        }

        public T3 Description
        {
            get { return _description; }
        }

        public T4 IsDefault
        {
            get { return _isDefault; }
        }

        /// <summary>
        /// Compares Id, ProjectId, Name, Description and IsDefault in that order, after the same
        /// exact-type cast as the other records.
        /// </summary>
        [DebuggerHidden]
        public override bool Equals(object value)
        {
            ProjectRecord<T0, T1, T2, T3, T4> anon = value as ProjectRecord<T0, T1, T2, T3, T4>;
            return anon != null && System.Collections.Generic.EqualityComparer<T0>.Default.Equals(_id, anon._id) && System.Collections.Generic.EqualityComparer<T1>.Default.Equals(_projectId, anon._projectId) && System.Collections.Generic.EqualityComparer<T2>.Default.Equals(_name, anon._name) && System.Collections.Generic.EqualityComparer<T3>.Default.Equals(_description, anon._description) && System.Collections.Generic.EqualityComparer<T4>.Default.Equals(_isDefault, anon._isDefault);
        }

        /// <summary>
        /// Uses the same fold as the other records from its own seed: one multiply-and-add per
        /// field after the first, four in all.
        /// </summary>
        [DebuggerHidden]
        public override int GetHashCode()
        {
            return ((((1107165974 + System.Collections.Generic.EqualityComparer<T0>.Default.GetHashCode(_id)) * -1521134295 + System.Collections.Generic.EqualityComparer<T1>.Default.GetHashCode(_projectId)) * -1521134295 + System.Collections.Generic.EqualityComparer<T2>.Default.GetHashCode(_name)) * -1521134295 + System.Collections.Generic.EqualityComparer<T3>.Default.GetHashCode(_description)) * -1521134295 + System.Collections.Generic.EqualityComparer<T4>.Default.GetHashCode(_isDefault);
        }

        /// <summary>
        /// Labels the output with the full property names, unlike the two pair classes.
        /// </summary>
        [DebuggerHidden]
        public override string ToString()
        {
            return string.Format((System.IFormatProvider)null, "{{ Id = {0}, ProjectId = {1}, Name = {2}, Description = {3}, IsDefault = {4} }}", new object[] { _id?.ToString(), _projectId?.ToString(), _name?.ToString(), _description?.ToString(), _isDefault?.ToString() });
        }
    }

    /// <summary>
    /// Pairs a property value with a definition value. Two pairs are equal only when both members
    /// match under their default comparers.
    /// </summary>
    internal sealed class PropertyDefinitionPair<T0, T1>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T0 _property;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T1 _definition;

        [DebuggerHidden]
        public PropertyDefinitionPair(T0 property, T1 definition)
        {
            _property = property;
            _definition = definition;
        }

        public T0 Property
        {
            get { return _property; }
        }

        public T1 Definition
        {
            get { return _definition; }
        }

        [DebuggerHidden]
        public override bool Equals(object value)
        {
            PropertyDefinitionPair<T0, T1> anon = value as PropertyDefinitionPair<T0, T1>;
            return anon != null && System.Collections.Generic.EqualityComparer<T0>.Default.Equals(_property, anon._property) && System.Collections.Generic.EqualityComparer<T1>.Default.Equals(_definition, anon._definition);
        }

        [DebuggerHidden]
        public override int GetHashCode()
        {
            // Uses the same two-step fold as DataPair with a different seed, so property order
            // matters for the hash.
            return (492069659 + System.Collections.Generic.EqualityComparer<T0>.Default.GetHashCode(_property)) * -1521134295 + System.Collections.Generic.EqualityComparer<T1>.Default.GetHashCode(_definition);
        }

        /// <summary>
        /// Labels are p and def. A null member prints as empty text, as in the other records.
        /// </summary>
        [DebuggerHidden]
        public override string ToString()
        {
            return string.Format((System.IFormatProvider)null, "{{ p = {0}, def = {1} }}", new object[] { _property?.ToString(), _definition?.ToString() });
        }
    }
}
