using System;
using System.Collections.Generic;
using Framework.Expressions;

namespace Inject.Runtime.Grammar
{
    /// <summary>
    /// Division that gives the result type's default (0 for numbers) for a zero divisor instead of
    /// throwing or giving an infinity.
    /// </summary>
    public static class DivideByZeroWrapper<TLeft, TRight, TResult>
    {
        public static Func<TLeft, TRight, TResult> Division
        {
            get
            {
                var division = ArithmeticBinaryOperatorLocator<TLeft, TRight, TResult>.Division;
                return (x, y) => EqualityComparer<TRight>.Default.Equals(y, default(TRight)) ? default(TResult) : division(x, y);
            }
        }
    }
}
