/*
 * MEF-exported IValueConverter with Boolean source and UInt16 target metadata, giving 1 for true
 * and 0 for false.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{

  [Export(typeof(IValueConverter))]
  [ExportMetadata("Source", typeof(Boolean))]
  [ExportMetadata("Target", typeof(UInt16))]
  [ExportMetadata("Id", "9BD70598-8824-4639-9136-CCB20371BC19")]
  [ExportMetadata("Name", "Boolean To Unsigned Short Converter")]
  public class BooleanToUShort : ValueConverter<Boolean, UInt16>
  {
    #region Methods

    public override UInt16 Convert(Boolean value, object parameter, CultureInfo culture)
    {
      return (value ? (UInt16)1 : (UInt16)0);
    }
    public override Boolean TryConvert(Boolean value, object parameter, CultureInfo culture, out UInt16 result)
    {
      // Convert accepts both Boolean values, so this returns true in every case.
      result = Convert(value, parameter, culture);

      return true;
    }

    #endregion
  }
}
