/*
 * Compiles a delegate that calls a public static method of a given type whose parameters are
 * exactly (TLeft, TRight), such as Math.Max for two Doubles.
 */
using System;
using System.Linq.Expressions;

namespace Framework.Expressions
{
    internal static class BinaryMethodCallFactory
    {
        public static Func<TLeft, TRight, TResult> Create<TLeft, TRight, TResult>(Type type, String methodName)
        {
            var leftType = typeof(TLeft);
            var rightType = typeof(TRight);

            var leftArg = Expression.Parameter(leftType, "x");
            var rightArg = Expression.Parameter(rightType, "y");

            // If no method matches, GetMethod returns null and Expression.Call throws.
            var method = type.GetMethod(methodName, new[] { leftType, rightType });
            var call = Expression.Call(null, method, leftArg, rightArg);

            return Expression.Lambda<Func<TLeft, TRight, TResult>>(call, leftArg, rightArg).Compile();
        }
    }
}
