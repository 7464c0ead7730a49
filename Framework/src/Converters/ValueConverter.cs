using System;
using System.Globalization;
using System.Text;

namespace Framework.Converters
{
  /// <summary>
  /// Bridges the untyped IValueConverter to typed overrides. A value of the wrong type throws
  /// InvalidCastException from the cast, and null for a value type NullReferenceException, even in
  /// TryConvert.
  /// </summary>
  public abstract class ValueConverter<TIn, TOut> : IValueConverter<TIn, TOut>
  {
    #region Methods

    object IValueConverter.Convert(object value, object parameter, CultureInfo culture)
    {
      return Convert((TIn)value, parameter, culture);
    }
    bool IValueConverter.TryConvert(object value, object parameter, CultureInfo culture, out object result)
    {
      TOut res;
      
      bool con = TryConvert((TIn)value, parameter, culture, out res);

      result = res;

      return con;
    }

    public abstract bool TryConvert(TIn value, object parameter, CultureInfo culture, out TOut result);
    public abstract TOut Convert(TIn value, object parameter, CultureInfo culture);

    #endregion
  }
}
