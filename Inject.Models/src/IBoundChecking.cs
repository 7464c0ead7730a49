/*
 * Validates a lower and upper bound pair before it is used for type T, throwing at the first rule
 * broken. The checks run in this order: null arguments, then each bound's BoundType, then each
 * bound's value type. The rule for the value type depends on IndexType.
 */
using System;
using Framework.Reflection;
using Framework.Exceptions;

namespace Inject.Models
{
    public sealed class IBoundChecking
    {
        #region Methods
        public static void Check<T>(IBound lowerBound, IBound upperBound)
        {
            if(lowerBound == null)
                throw new ArgumentException("lowerBound");
            if(upperBound == null)
                throw new ArgumentException("upperBound");
            // Arguments swapped in order fail here, because each bound must carry the matching
            // BoundType.
            if(lowerBound.BoundType != BoundType.Lower)
                throw new AssertException<BoundType>(AssertOperator.Equality, BoundType.Lower, lowerBound.BoundType);
            if(upperBound.BoundType != BoundType.Upper)
                throw new AssertException<BoundType>(AssertOperator.Equality, BoundType.Upper, upperBound.BoundType);
            // An absolute bound's value is checked against T, while a relative bound's value is
            // checked against Int32. Check<DateTime> can therefore pair an absolute lower bound
            // with a relative upper bound. A bound whose IndexType is neither value gets no value
            // check.
            if(lowerBound.IndexType == IndexType.Absolute && !typeof(T).CanAssign(lowerBound.Value))
                throw new InvalidOperationException("Value.Type");
            if(upperBound.IndexType == IndexType.Absolute && !typeof(T).CanAssign(upperBound.Value))
                throw new InvalidOperationException("Value.Type");
            if(lowerBound.IndexType == IndexType.Relative && !typeof(Int32).CanAssign(lowerBound.Value))
                throw new InvalidOperationException("Value.Type");
            if(upperBound.IndexType == IndexType.Relative && !typeof(Int32).CanAssign(upperBound.Value))
                throw new InvalidOperationException("Value.Type");
        }
        #endregion
    }
}
