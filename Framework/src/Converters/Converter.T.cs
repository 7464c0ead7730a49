/*
 * Generic front for Converter that passes typeof(TIn) and typeof(TOut) as the forward and back
 * types.
 */
using System;

namespace Framework.Converters
{
  public sealed class Converter<TIn, TOut> : Converter
  {
    #region Constructors

    public Converter(object convertParameter, object convertBackParameter, System.Globalization.CultureInfo culture)
      : base(typeof(TIn), convertParameter, typeof(TOut), convertBackParameter, culture)
    {
    }
    public Converter(object convertParameter, object convertBackParameter)
      : this(convertParameter, convertBackParameter, (System.Globalization.CultureInfo)null)
    {
    }
    /// <summary>
    /// Null parameters and a null culture; the base then falls back to the current culture.
    /// </summary>
    public Converter()
      : this(null, null, null)
    {
    }


    #endregion
  }
}
