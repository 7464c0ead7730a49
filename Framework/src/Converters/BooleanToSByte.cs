/*
 * MEF-exported IValueConverter from Boolean to SByte, as its metadata states, returning 1 for true
 * and 0 for false.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
  [Export(typeof(IValueConverter))]
  [ExportMetadata("Source", typeof(Boolean))]
  [ExportMetadata("Target", typeof(SByte))]
  [ExportMetadata("Id", "61DD428F-A745-4F40-90F0-A6A38D93F8CA")]
  [ExportMetadata("Name", "Boolean To Signed Byte Converter")]
  public class BooleanToSByte : ValueConverter<Boolean, SByte>
  {
    #region Methods

    public override SByte Convert(Boolean value, object parameter, CultureInfo culture)
    {
      return (value ? (SByte)1 : (SByte)0);
    }
    public override Boolean TryConvert(Boolean value, object parameter, CultureInfo culture, out SByte result)
    {
      // Convert has no failing input, so this always returns true.
      result = Convert(value, parameter, culture);

      return true;
    }

    #endregion
  }
}
