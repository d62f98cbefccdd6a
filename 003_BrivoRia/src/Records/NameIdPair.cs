/*
 * Pairs a name with an id as an immutable value. The constructor stores both, and Equals,
 * GetHashCode and ToString read them name first. Both Equals and GetHashCode use each type's
 * default comparer, so equal pairs hash alike.
 */
namespace Records {
    using System.Collections.Generic;
    using System.Diagnostics;
    using sys=System;
    
    internal sealed class NameIdPair<T0, T1> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T0 _name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T1 _id;
        
        [DebuggerHidden]
        public NameIdPair(T0 Name, T1 Id) {
            this._name = Name;
            this._id = Id;
        }
        
        public T0 Name {
            get {
                return this._name;
            }
        }
        
        public T1 Id {
            get {
                return this._id;
            }
        }
        
        [DebuggerHidden]
        public override sys::Boolean Equals(sys::Object value) {
            // Only a NameIdPair with the same type arguments can match, and null gives false.
            var anonymousType = value as NameIdPair<T0, T1>;
            return ((anonymousType != null) && EqualityComparer<T0>.Default.Equals(this._name, anonymousType._name) && EqualityComparer<T1>.Default.Equals(this._id, anonymousType._id));
        }
        
        [DebuggerHidden]
        public override sys::Int32 GetHashCode() {
            // Takes a fixed seed plus the name's hash, multiplies by a constant, then adds the
            // id's hash. Because of the multiply step, the order of the two parts matters.
            return (((-2137609394) + EqualityComparer<T0>.Default.GetHashCode(this._name)) * -1521134295) + EqualityComparer<T1>.Default.GetHashCode(this._id);
        }
        
        [DebuggerHidden]
        public override sys::String ToString() {
            // Null parts are passed as null and appear as empty text in the format returned by
            // StringResolver.DecodeString.
            return sys::String.Format(null, StringResolver.DecodeString(-216923141), new sys::Object[] {
                        this._name?.ToString(),
                        this._id?.ToString()});
        }
    }
}
