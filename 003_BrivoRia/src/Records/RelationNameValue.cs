/*
 * Carries a relation id, a name and a value as an immutable triple with value equality. The
 * constructor stores them, and Equals, GetHashCode and ToString each process them in that order.
 * Both Equals and GetHashCode use EqualityComparer<T>.Default, so equal triples hash alike and can
 * serve as dictionary keys or be grouped.
 */
namespace Records {
    using System.Collections.Generic;
    using System.Diagnostics;
    using sys=System;
    
    internal sealed class RelationNameValue<T0, T1, T2> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T0 _relationId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T1 _name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T2 _value;
        
        [DebuggerHidden]
        public RelationNameValue(T0 RelationId, T1 Name, T2 Value) {
            this._relationId = RelationId;
            this._name = Name;
            this._value = Value;
        }
        
        public T0 RelationId {
            get {
                return this._relationId;
            }
        }
        
        public T1 Name {
            get {
                return this._name;
            }
        }
        
        public T2 Value {
            get {
                return this._value;
            }
        }
        
        [DebuggerHidden]
        public override sys::Boolean Equals(sys::Object value) {
            var anonymousType = value as RelationNameValue<T0, T1, T2>;
            // All three parts must be equal under their default comparers. Null, or a triple with
            // other type arguments, returns false.
            return ((anonymousType != null) && EqualityComparer<T0>.Default.Equals(this._relationId, anonymousType._relationId) && EqualityComparer<T1>.Default.Equals(this._name, anonymousType._name) && EqualityComparer<T2>.Default.Equals(this._value, anonymousType._value));
        }
        
        [DebuggerHidden]
        public override sys::Int32 GetHashCode() {
            // Starts from a fixed seed plus the relation id's hash, then does two rounds of
            // multiply-and-add: the first adds the name's hash and the second adds the value's.
            // The same three values in another order therefore usually give another hash.
            return (((((-494606018) + EqualityComparer<T0>.Default.GetHashCode(this._relationId)) * -1521134295) + EqualityComparer<T1>.Default.GetHashCode(this._name)) * -1521134295) + EqualityComparer<T2>.Default.GetHashCode(this._value);
        }
        
        [DebuggerHidden]
        public override sys::String ToString() {
            // Null parts are passed as null, which String.Format writes as empty text.
            return sys::String.Format(null, StringResolver.DecodeString(-216922988), new sys::Object[] {
                        this._relationId?.ToString(),
                        this._name?.ToString(),
                        this._value?.ToString()});
        }
    }
}
