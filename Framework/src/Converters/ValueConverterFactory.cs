using System;
using System.Globalization;
using System.Linq;
using CommonServiceLocator;
using Framework.Reflection;

namespace Framework.Converters
{
    /// <summary>
    /// Finds the exported converter between two types through the service locator; a pair with
    /// no exported converter gets one over System.Convert.
    /// </summary>
    public static class ValueConverterFactory
    {
        public static IValueConverter Create(Type inType, Type outType)
        {
            var locator = ServiceLocator.Current.GetInstance<IValueConverterLocator>();
            var converter = locator.Converters?.Where(c => c.Metadata.Source == inType && c.Metadata.Target == outType)
                                              .Select(c => c.Value)
                                              .FirstOrDefault();

            return converter ?? (IValueConverter)Activator.CreateInstance(typeof(ChangeTypeConverter<,>).MakeGenericType(inType, outType));
        }

        public static IValueConverter<TIn, TOut> Create<TIn, TOut>()
        {
            return (IValueConverter<TIn, TOut>)Create(typeof(TIn), typeof(TOut));
        }

        private sealed class ChangeTypeConverter<TIn, TOut> : ValueConverter<TIn, TOut>
        {
            public override TOut Convert(TIn value, object parameter, CultureInfo culture)
            {
                return value == null ? default(TOut) : (TOut)System.Convert.ChangeType(value, typeof(TOut).GetNonNullableType(), culture);
            }

            public override bool TryConvert(TIn value, object parameter, CultureInfo culture, out TOut result)
            {
                try
                {
                    result = Convert(value, parameter, culture);
                    return true;
                }
                catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
                {
                    result = default(TOut);
                    return false;
                }
            }
        }
    }
}
