/*
 * MEF-exported IValueConverter, carrying Boolean source and Int16 target metadata, that maps true
 * to 1 and false to 0.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{

  [Export(typeof(IValueConverter))]
  [ExportMetadata("Id", "BC7688D6-64DD-462C-80AA-46F4185D488E")]
  [ExportMetadata("Source", typeof(Boolean))]
  [ExportMetadata("Target", typeof(Int16))]
  [ExportMetadata("Name", "Boolean To Short Converter")]
  public class BooleanToShort : ValueConverter<Boolean, Int16>
  {
    #region Methods

    public override Int16 Convert(Boolean value, object parameter, CultureInfo culture)
    {
      return (value ? (Int16)1 : (Int16)0);
    }
    public override Boolean TryConvert(Boolean value, object parameter, CultureInfo culture, out Int16 result)
    {
      // Both Boolean values convert through Convert, so the return is always true.
      result = Convert(value, parameter, culture);

      return true;
    }

    #endregion
  }
}
