// Stand-in for Prism's PropertySupport (Microsoft.Practices.Prism.Mvvm), written from this project's callers.
using System;
using System.Linq.Expressions;

namespace Microsoft.Practices.Prism.Mvvm
{
    public static class PropertySupport
    {
        /// <summary>
        /// The member name of a <c>() => this.Property</c> expression.
        /// </summary>
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            return ((MemberExpression)propertyExpression.Body).Member.Name;
        }
    }
}
