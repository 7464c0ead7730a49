/*
 * MEF-exported IValueConverter from Byte to Boolean that treats any nonzero byte as true.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
  [Export(typeof(IValueConverter))]
  [ExportMetadata("Id", "F64FCF1E-A705-4922-937D-B2CE9B1D9E4C")]
  [ExportMetadata("Target", typeof(Boolean))]
  [ExportMetadata("Source", typeof(Byte))]
  [ExportMetadata("Name", "Byte To Boolean Converter")]
  public class ByteToBoolean : ValueConverter<Byte, Boolean>
  {
    #region Methods

    public override Boolean Convert(Byte value, object parameter, CultureInfo culture)
    {
      // Only 0 maps to false; 1, 2 or 255 all give true, so 255 converted here and back through
      // BooleanToByte becomes 1.
      return (value != 0 ? true : false);
    }
    public override Boolean TryConvert(Byte value, object parameter, CultureInfo culture, out Boolean result)
    {
      result = Convert(value, parameter, culture);

      return true;
    }

    #endregion
  }
}
