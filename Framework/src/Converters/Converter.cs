/*
 * Wraps a forward and a backward IValueConverter, made by ValueConverterFactory for the in/out
 * type pair and its reverse, together with fixed parameters and a culture. Convert and TryConvert
 * use the forward converter and the convert parameter, while ConvertBack and TryConvertBack use
 * the backward one and the back parameter. Neither converter is requested from the factory until
 * its direction is first used.
 */
using System;
using System.Globalization;
using System.Text;

namespace Framework.Converters
{
  public class Converter : IConverter
  {
    #region Fields (5)

    private readonly object _ConvertParameter;
    private readonly object _ConvertBackParameter;
    private readonly CultureInfo _Culture;
    private readonly Lazy<IValueConverter> _InConverter;
    private readonly Lazy<IValueConverter> _OutConverter;

    #endregion
    #region Constructors

    public Converter(Type inType, object convertParameter, Type outType, object convertBackParameter, CultureInfo culture)
    {
      // A null culture is replaced by the current culture at construction, not at each conversion.
      _Culture              = (culture == null ? CultureInfo.CurrentCulture : culture);
      _ConvertParameter     = convertParameter;
      _ConvertBackParameter = convertBackParameter;

      // Lazy's default thread-safe mode runs each factory call at most once; if it throws, the
      // same exception is rethrown on every later use of that direction.
      _InConverter  = new Lazy<IValueConverter>(() => this.Create(inType, outType));
      _OutConverter = new Lazy<IValueConverter>(() => this.Create(outType, inType));
    }
    public Converter(Type inType, Type outType, CultureInfo culture)
      : this(inType, null, outType, null, culture)
    {
    }
    public Converter(Type inType, Type outType)
      : this(inType, null, outType, null, null)
    {
    }


    #endregion
    #region Methods
        
    private IValueConverter Create(Type inType, Type outType)
    {
      return ValueConverterFactory.Create(inType, outType);
    }
    public object Convert(object value)
    {
      return InConverter.Convert(value, ConvertParameter, Culture);
    }
    public object ConvertBack(object value, Type targetType)
    {
      return OutConverter.Convert(value, ConvertBackParameter, Culture);
    }
    public bool TryConvert(object value, out object result)
    {
      // Failures from creating the converter propagate from here rather than returning false.
      return InConverter.TryConvert(value, ConvertParameter, Culture, out result);
    }
    public bool TryConvertBack(object value, Type targetType, out object result)
    {
      return OutConverter.TryConvert(value, ConvertBackParameter, Culture, out result);
    }

    #endregion

    #region Properties (5)

    private IValueConverter InConverter
    {
      get { return _InConverter.Value; }
    }
    private IValueConverter OutConverter
    {
      get { return _OutConverter.Value; }
    }
    private object ConvertParameter
    {
      get { return _ConvertParameter; }
    }
    private object ConvertBackParameter
    {
      get { return _ConvertBackParameter; }
    }
    private CultureInfo Culture
    {
      get { return _Culture; }
    }


    #endregion
  }
}
