/*
 * MEF-exported IValueConverter whose metadata names Boolean as source and Int32 as target, mapping
 * true to 1 and false to 0.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
  [Export(typeof(IValueConverter))]
  [ExportMetadata("Source", typeof(Boolean))]
  [ExportMetadata("Target", typeof(Int32))]
  [ExportMetadata("Name", "Boolean To Integer Converter")]
  [ExportMetadata("Id", "F03EF272-D799-4B3A-A31C-78B2FA316462")]
  public class BooleanToInt : ValueConverter<Boolean, Int32>
  {
    #region Methods

    public override Int32 Convert(Boolean value, object parameter, CultureInfo culture)
    {
      return (value ? (Int32)1 : (Int32)0);
    }
    public override Boolean TryConvert(Boolean value, object parameter, CultureInfo culture, out Int32 result)
    {
      // Delegates to Convert, which handles every Boolean, so the result is always true.
      result = Convert(value, parameter, culture);

      return true;
    }

    #endregion
  }
}
