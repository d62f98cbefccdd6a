/*
 * Adapts an equality delegate and an optional hash delegate to IEqualityComparer<T>, and rejects
 * either delegate if null.
 */
using System;
using System.Collections.Generic;

namespace BrivoRia.Core.Helpers
{
    public class LambdaEqualityComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> _comparer;
        private readonly Func<T, int> _hashMethod;

        /// <summary>
        /// The default hash is the item's own GetHashCode. Hash-based collections find an item only
        /// if its hash matches, so when the lambda treats items with different hashes as equal,
        /// supply a matching hash delegate.
        /// </summary>
        public LambdaEqualityComparer(Func<T, T, bool> lambdaEqualityComparer)
            : this(lambdaEqualityComparer, hashObject => hashObject.GetHashCode())
        { }

        public LambdaEqualityComparer(Func<T, T, bool> lambdaEqualityComparer, Func<T, int> lambdaHash)
        {
            if (lambdaEqualityComparer == null)
            {
                throw new ArgumentNullException("lambdaEqualityComparer");
            }
            if (lambdaHash == null)
            {
                throw new ArgumentNullException("lambdaHash");
            }
            _comparer = lambdaEqualityComparer;
            _hashMethod = lambdaHash;
        }

        bool IEqualityComparer<T>.Equals(T x, T y)
        {
            return _comparer(x, y);
        }

        int IEqualityComparer<T>.GetHashCode(T obj)
        {
            return _hashMethod(obj);
        }
    }
}
