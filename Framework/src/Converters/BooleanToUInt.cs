/*
 * MEF-exported IValueConverter with Boolean source and UInt32 target metadata that converts true
 * to 1 and false to 0.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
  [Export(typeof(IValueConverter))]
  [ExportMetadata("Source", typeof(Boolean))]
  [ExportMetadata("Target", typeof(UInt32))]
  [ExportMetadata("Id", "B8CBCE55-1A79-4B4F-8CCF-2AD1F37DFB43")]
  [ExportMetadata("Name", "Boolean To Unsigned Integer Converter")]
  public class BooleanToUInt : ValueConverter<Boolean, UInt32>
  {
    #region Methods

    public override UInt32 Convert(Boolean value, object parameter, CultureInfo culture)
    {
      return (value ? (UInt32)1 : (UInt32)0);
    }
    public override Boolean TryConvert(Boolean value, object parameter, CultureInfo culture, out UInt32 result)
    {
      // Delegates to Convert, which cannot fail for any Boolean, so true is always returned.
      result = Convert(value, parameter, culture);
      
      return true;
    }

    #endregion
  }
}
