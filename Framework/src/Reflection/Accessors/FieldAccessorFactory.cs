using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Framework.Reflection.Accessors
{
    public static class FieldAccessorFactory
    {
        public static IAccessor Create(Type entityType, FieldInfo field)
        {
            Type fieldType = field.FieldType;
            var obj = Expression.Parameter(entityType, "obj");
            var value = Expression.Parameter(fieldType, "value");
            var member = Expression.Field(field.IsStatic ? null : obj, field);

            Delegate getter = Expression.Lambda(typeof(GetAccessor<,>).MakeGenericType(entityType, fieldType), member, obj).Compile();
            // A read-only field gets no setter.
            Delegate setter = (field.IsInitOnly || field.IsLiteral) ? null :
                Expression.Lambda(typeof(SetAccessor<,>).MakeGenericType(entityType, fieldType), Expression.Assign(member, value), obj, value).Compile();

            var accessorType = typeof(Accessor<,>).MakeGenericType(entityType, fieldType);

            return (IAccessor)Activator.CreateInstance(accessorType, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { getter, setter }, null);
        }
    }
}
