using System;
using System.Linq.Expressions;

namespace Framework.Expressions
{
    /// <summary>
    /// Builds a one-parameter lambda around the node that unOperator returns.
    /// </summary>
    internal static class UnaryOperatorFactory
    {
        public static Func<TValue, TResult> Create<TValue, TResult>(Func<ParameterExpression, UnaryExpression> unOperator)
        {
            var x = Expression.Parameter(typeof(TValue), "a");

            return Expression.Lambda<Func<TValue, TResult>>(unOperator(x), x).Compile();
        }
    }
}
