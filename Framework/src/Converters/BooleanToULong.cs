/*
 * MEF-exported IValueConverter, described as Boolean to UInt64 in its metadata, mapping true to 1
 * and false to 0.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{

  [Export(typeof(IValueConverter))]
  [ExportMetadata("Source", typeof(Boolean))]
  [ExportMetadata("Target", typeof(UInt64))]
  [ExportMetadata("Id", "E67AE798-4C61-4AFE-89BB-263814B26965")]
  [ExportMetadata("Name", "Boolean To Unsigned Long Converter")]
  public class BooleanToULong : ValueConverter<Boolean, UInt64>
  {
    #region Methods

    public override UInt64 Convert(Boolean value, object parameter, CultureInfo culture)
    {
      return (value ? (UInt64)1 : (UInt64)0);
    }
    public override Boolean TryConvert(Boolean value, object parameter, CultureInfo culture, out UInt64 result)
    {
      // Every Boolean maps through Convert, so the method always reports success.
      result = Convert(value, parameter, culture);

      return true;
    }

    #endregion
  }
}
