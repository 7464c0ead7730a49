/*
 * Builds an IAccessor for one property by turning its get and set methods into typed delegates. It
 * passes them to a non-public constructor of Accessor<,>, closed over the entity type and the
 * property type. A getter or setter delegate is built only when the property can read or write;
 * otherwise null goes in its place. Both helpers try the public accessor method first and fall
 * back to a non-public one.
 */
using System;
using System.Reflection;

using Framework.Exceptions;

namespace Framework.Reflection.Accessors
{
    public static class PropertyAccessorFactory
    {
        public static IAccessor Create(Type entityType, PropertyInfo property)
        {
            Type propertyType = property.PropertyType;

            Delegate getter = (property.CanRead) ? CreateGetAccessor(entityType, property) : null;
            Delegate setter = (property.CanWrite) ? CreateSetAccessor(entityType, property) : null;

            var accessorType = typeof(Accessor<,>).MakeGenericType(entityType, propertyType);

            // The binding flags let Activator reach the non-public constructor. The argument
            // order, getter then setter, must match that constructor's parameters.
            return (IAccessor)Activator.CreateInstance(accessorType, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { getter, setter }, null);
        }



        private static Delegate CreateGetAccessor(Type entityType, PropertyInfo property)
        {
            Type propertyType = property.PropertyType;
            MethodInfo getExpressionMethod = property.GetGetMethod();

            if (getExpressionMethod == null)
                getExpressionMethod = property.GetGetMethod(true);
            if (getExpressionMethod != null)
            {
                Type integralGetAccessor = typeof(GetAccessor<,>).MakeGenericType(entityType, propertyType);
                // CreateDelegate throws ArgumentException if the method's signature does not fit
                // GetAccessor closed over these two types.
                return Delegate.CreateDelegate(integralGetAccessor, getExpressionMethod);
            }
            else
                throw new ReflectionException(ReflectionError.MissingPropertyAccessor, property);
        }

        private static Delegate CreateSetAccessor(Type entityType, PropertyInfo property)
        {
            Type propertyType = property.PropertyType;
            MethodInfo setExpressionMethod = property.GetSetMethod();

            if (setExpressionMethod == null)
                setExpressionMethod = property.GetSetMethod(true);
            if (setExpressionMethod != null)
            {
                Type integralSetAccessor = typeof(SetAccessor<,>).MakeGenericType(entityType, propertyType);
                return Delegate.CreateDelegate(integralSetAccessor, setExpressionMethod);
            }
            else
                throw new ReflectionException(ReflectionError.MissingPropertyAccessor, property);
        }
    }
}
