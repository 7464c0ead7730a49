/*
 * Compiles x => x.Property for a public property of TType with no conversion added, so the
 * property's type must fit TResult. A missing name makes GetProperty return null and
 * Expression.Property throw.
 */
using System;
using System.Linq.Expressions;

namespace Framework.Expressions
{
    internal static class PropertyCallFactory
    {
        public static Func<TType, TResult> Create<TType, TResult>(String propertyName)
        {
            var type = typeof(TType);

            var typeArg = Expression.Parameter(typeof(TType), "x");

            var property = type.GetProperty(propertyName);
            var call = Expression.Property(typeArg, property);

            return Expression.Lambda<Func<TType, TResult>>(call, typeArg).Compile();
        }
    }
}
