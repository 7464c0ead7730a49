/*
 * Gets a property's name from a lambda such as () => this.Count, which yields "Count".
 */
using System;
using System.Linq.Expressions;

namespace Framework.Reflection
{
    public static class ReflectionExpressions
    {
        public static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
                throw new ArgumentNullException("propertyExpression");

            // An ArgumentException with an empty message is thrown when the body is not a member
            // access, when the member is a field and not a property, or when the property's getter
            // is static.
            var memberExpression = propertyExpression.Body as MemberExpression;
            if (memberExpression == null)
                throw new ArgumentException(string.Empty, "propertyExpression");

            var propertyInfo = memberExpression.Member as System.Reflection.PropertyInfo;
            if (propertyInfo == null)
                throw new ArgumentException(string.Empty, "propertyExpression");

            var getMethod = propertyInfo.GetGetMethod(true);
            if (getMethod.IsStatic)
                throw new ArgumentException(string.Empty, "propertyExpression");

            return memberExpression.Member.Name;
        }
    }
}
