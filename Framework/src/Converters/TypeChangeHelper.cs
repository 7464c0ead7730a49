/*
 * Converts a value to a target type. To<T> first looks for a public op_Implicit or op_Explicit on
 * the value's runtime type that returns T, and otherwise falls back to ChangeType<T>.
 * ChangeType<T> maps null or empty text to default(T), parses enums and passes everything else to
 * Convert.ChangeType. The non-generic overload reaches the same path by reflection when the type
 * is known only at run time.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

using Framework.Reflection;

namespace Framework.Converters
{
    public static class TypeChangeHelper
    {
        public static object ChangeType(object value, Type type)
        {
            // Picks the overload whose single parameter is object, the generic one, and closes it
            // over the requested type.
            MethodInfo method = typeof(TypeChangeHelper).GetMethod("ChangeType", BindingFlags.Static | BindingFlags.Public, null, new Type[] { typeof(object) }, null);
            MethodInfo generic = method.MakeGenericMethod(new Type[] { type });
            return generic.Invoke(null, new object[] { value });
        }

        public static T ChangeType<T>(object value)
        {
            // A value whose ToString is empty counts as missing, so "" gives 0 for int and null
            // for a reference type.
            if (value == null || string.IsNullOrEmpty(value.ToString()))
                return default(T);

            Type type = typeof(T).GetNonNullableType();
            // Convert.ChangeType can't make an enum: it is parsed from its name or number.
            if (type.IsEnum)
                return (T)Enum.Parse(type, value.ToString());
            // Conversion uses the current culture, so "1,5" becomes 1.5 for a double only under a
            // culture with a comma decimal separator.
            return (T)Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }

        public static T To<T>(object obj)
        {
            Type fromType = obj.GetType();

            //retrieve a method with a return type of T and the name op_Implicit or op_Explicit

            MethodInfo convertMethod = fromType
                .GetMethods()
                .Where(m => m.ReturnType == typeof(T))
                .Where(m => m.Name == "op_Implicit" || m.Name == "op_Explicit")
                .FirstOrDefault();

            if (convertMethod != null)
                return (T)convertMethod.Invoke(null, new object[] { obj });
            else
                return ChangeType<T>(obj);
        }
    }
}
