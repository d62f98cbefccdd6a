/*
 * Adapts a comparison delegate to IComparer<T>; a null delegate is rejected at construction.
 */
using System;
using System.Collections.Generic;

namespace BrivoRia.Core.Helpers
{
    public class LambdaComparer<T> : IComparer<T>
    {
        private readonly Func<T, T, int> _compareMethod;

        public LambdaComparer(Func<T, T, int> lambdaComparer)
        {
            if (lambdaComparer == null)
            {
                throw new ArgumentNullException("lambdaComparer");
            }
            _compareMethod = lambdaComparer;
        }

        /// <summary>
        /// Explicit implementation, so Compare is reachable only through an IComparer&lt;T&gt;
        /// reference.
        /// </summary>
        int IComparer<T>.Compare(T x, T y)
        {
            return _compareMethod(x, y);
        }
    }
}
