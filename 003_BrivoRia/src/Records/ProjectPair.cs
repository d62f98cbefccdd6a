/*
 * Holds a key and a project as an immutable pair with value equality over both parts. The key is
 * read through the GetKey method, while the project is a property. Equals and GetHashCode agree
 * because both use the default comparers in key-then-project order.
 */
namespace Records {
    using System.Collections.Generic;
    using System.Diagnostics;
    using sys=System;
    
    internal sealed class ProjectPair<T0, T1> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T0 _key;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly T1 _project;
        
        [DebuggerHidden]
        public ProjectPair(T0 Id, T1 prj) {
            this._key = Id;
            this._project = prj;
        }
        
        public T0 GetKey() {
            return this._key;
        }
        
        public T1 Project {
            get {
                return this._project;
            }
        }
        
        [DebuggerHidden]
        public override sys::Boolean Equals(sys::Object value) {
            var anonymousType = value as ProjectPair<T0, T1>;
            // Both key and project must match, so two pairs with the same key but different
            // projects are unequal.
            return ((anonymousType != null) && EqualityComparer<T0>.Default.Equals(this._key, anonymousType._key) && EqualityComparer<T1>.Default.Equals(this._project, anonymousType._project));
        }
        
        [DebuggerHidden]
        public override sys::Int32 GetHashCode() {
            // Takes a fixed seed plus the key's hash, multiplies by a constant, then adds the
            // project's hash.
            return (((1885739839) + EqualityComparer<T0>.Default.GetHashCode(this._key)) * -1521134295) + EqualityComparer<T1>.Default.GetHashCode(this._project);
        }
        
        [DebuggerHidden]
        public override sys::String ToString() {
            // Writes the key, then the project, into the format returned by
            // StringResolver.DecodeString. Null parts appear as empty text.
            return sys::String.Format(null, StringResolver.DecodeString(-216922717), new sys::Object[] {
                        this._key?.ToString(),
                        this._project?.ToString()});
        }
    }
}
