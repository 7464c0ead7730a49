/*
 * Compiles a power delegate for numeric operand types. It converts each operand to Double unless
 * it is Double already, applies the operator, and converts the result to TResult unless TResult is
 * Double.
 */
using System;
using System.Linq.Expressions;

namespace Framework.Expressions
{
    internal static class PowerOperatorFactory
    {
        public static Func<TLeft, TRight, TResult> Create<TLeft, TRight, TResult>(Func<Expression, Expression, BinaryExpression> binOperator)
        {
            var x = Expression.Parameter(typeof(TLeft), "a");
            var y = Expression.Parameter(typeof(TRight), "b");

            var a = GetArgument<TLeft>(x);
            var b = GetArgument<TRight>(y);

            var e = binOperator(a, b);
            return Expression.Lambda<Func<TLeft, TRight, TResult>>(GetExpression<TResult>(e), x, y).Compile();
        }

        private static Expression GetExpression<TResult>(BinaryExpression expression)
        {
            if (typeof(TResult) != typeof(Double))
            {
                // The conversion drops the fraction: Int32 2 and -1 give 0.5 and then 0, while 2
                // and 10 give 1024.
                return Expression.Convert(expression, typeof(TResult));
            }
            return expression;
        }

        private static Expression GetArgument<TParam>(ParameterExpression parameter)
        {
            if (typeof(TParam) != typeof(Double))
            {
                return Expression.Convert(parameter, typeof(Double));
            }
            return parameter;
        }
    }
}
