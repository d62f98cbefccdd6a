/*
 * Pairs a words value with a data set value as an immutable record with value equality. Its
 * lower-case property names match the constructor parameters. Equals and GetHashCode both use the
 * default comparers over words, then dataSet, so equal pairs hash alike.
 */
namespace Records {
    using System.Collections.Generic;
    using System.Diagnostics;
    using sys=System;
    
    internal sealed class WordsDataSet<T0, T1> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T0 _words;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T1 _dataSet;
        
        [DebuggerHidden]
        public WordsDataSet(T0 words, T1 dataSet) {
            this._words = words;
            this._dataSet = dataSet;
        }
        
        public T0 words {
            get {
                return this._words;
            }
        }
        
        public T1 dataSet {
            get {
                return this._dataSet;
            }
        }
        
        [DebuggerHidden]
        public override sys::Boolean Equals(sys::Object value) {
            var anonymousType = value as WordsDataSet<T0, T1>;
            // Returns true only when the other object is a WordsDataSet with the same type
            // arguments and both parts match.
            return ((anonymousType != null) && EqualityComparer<T0>.Default.Equals(this._words, anonymousType._words) && EqualityComparer<T1>.Default.Equals(this._dataSet, anonymousType._dataSet));
        }
        
        [DebuggerHidden]
        public override sys::Int32 GetHashCode() {
            // Takes a fixed seed plus the words hash, multiplies by a constant, then adds the data
            // set hash.
            return (((-1554596053) + EqualityComparer<T0>.Default.GetHashCode(this._words)) * -1521134295) + EqualityComparer<T1>.Default.GetHashCode(this._dataSet);
        }
        
        [DebuggerHidden]
        public override sys::String ToString() {
            // Writes words, then data set, into the format returned by
            // StringResolver.DecodeString. Null parts appear as empty text.
            return sys::String.Format(null, StringResolver.DecodeString(-216920716), new sys::Object[] {
                        this._words?.ToString(),
                        this._dataSet?.ToString()});
        }
    }
}
