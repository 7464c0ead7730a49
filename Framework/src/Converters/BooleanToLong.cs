/*
 * MEF-exported IValueConverter, tagged with Boolean source and Int64 target metadata, that yields
 * 1 for true and 0 for false.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
  [Export(typeof(IValueConverter))]
  [ExportMetadata("Source", typeof(Boolean))]
  [ExportMetadata("Target", typeof(Int64))]
  [ExportMetadata("Id", "CE8CF437-3EA3-4B52-9326-3DFB5B5E48AF")]
  [ExportMetadata("Name", "Boolean To Long Converter")]
  public class BooleanToLong : ValueConverter<Boolean, Int64>
  {
    #region Methods

    public override Int64 Convert(Boolean value, object parameter, CultureInfo culture)
    {
      return (value ? (Int64)1 : (Int64)0);
    }
    public override Boolean TryConvert(Boolean value, object parameter, CultureInfo culture, out Int64 result)
    {
      // Reuses Convert, which accepts every Boolean, so success is always reported.
      result = Convert(value, parameter, culture);

      return true;
    }

    #endregion
  }
}
