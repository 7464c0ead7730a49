/*
 * Compiles x => x.Method() for a public parameterless instance method of TResult. A missing name
 * makes GetMethod return null and Expression.Call throw.
 */
using System;
using System.Linq.Expressions;

namespace Framework.Expressions
{
    internal static class NullaryMethodCallFactory
    {
        public static Func<TResult, TResult> Create<TResult>(String methodName)
        {
            var type = typeof(TResult);

            var resultArg = Expression.Parameter(typeof(TResult), "x");

            var method = type.GetMethod(methodName, Type.EmptyTypes);
            var call = Expression.Call(resultArg, method);

            return Expression.Lambda<Func<TResult, TResult>>(call, resultArg).Compile();
        }
    }
}
