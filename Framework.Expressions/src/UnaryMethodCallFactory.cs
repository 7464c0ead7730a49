/*
 * Compiles a => Type.Method(a) for a public static method whose only parameter is exactly
 * TOperand. If none matches, GetMethod returns null and Expression.Call throws.
 */
using System;
using System.Linq.Expressions;

namespace Framework.Expressions
{
    internal static class UnaryMethodCallFactory
    {
        public static Func<TOperand, TResult> Create<TOperand, TResult>(Type type, String methodName)
        {
            var operandArg = Expression.Parameter(typeof(TOperand), "a");

            var method = type.GetMethod(methodName, new[] { typeof(TOperand) });
            var call = Expression.Call(null, method, operandArg);

            return Expression.Lambda<Func<TOperand, TResult>>(call, operandArg).Compile();
        }
    }
}
