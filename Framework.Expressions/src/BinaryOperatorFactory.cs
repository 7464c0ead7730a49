/*
 * Turns a builder of a System.Linq.Expressions binary node into a compiled two-argument delegate;
 * the binary operator locator uses it for each operator it caches.
 */
using System;
using System.Linq.Expressions;

namespace Framework.Expressions
{
    internal static class BinaryOperatorFactory
    {
        public static Func<TLeft, TRight, TResult> Create<TLeft, TRight, TResult>(Func<Expression, Expression, BinaryExpression> binOperator)
        {
            var x = Expression.Parameter(typeof(TLeft), "a");
            var y = Expression.Parameter(typeof(TRight), "b");

            var e = binOperator(x, y);
            return Expression.Lambda<Func<TLeft, TRight, TResult>>(e, x, y).Compile();
        }
    }
}
