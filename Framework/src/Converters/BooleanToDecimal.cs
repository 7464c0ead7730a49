/*
 * MEF-exported IValueConverter, described by Boolean source and Decimal target metadata, that maps
 * true to 1 and false to 0.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
  [Export(typeof(IValueConverter))]
  [ExportMetadata("Source", typeof(Boolean))]
  [ExportMetadata("Target", typeof(Decimal))]
  [ExportMetadata("Id", "AB66FEAD-0F29-493F-B4EB-7C3E5BBEB885")]
  [ExportMetadata("Name", "Boolean To Decimal Converter")]
  public class BooleanToDecimal : ValueConverter<Boolean, Decimal>
  {
    #region Methods
    
    public override Decimal Convert(Boolean value, object parameter, CultureInfo culture)
    {
      return (value ? (Decimal)1 : (Decimal)0);
    }
    public override bool TryConvert(bool value, object parameter, CultureInfo culture, out decimal result)
    {
      // Repeats the Convert mapping inline instead of calling it, so a change to one must be
      // copied to the other; always returns true.
      result = (value ? (Decimal)1 : (Decimal)0);

      return true;
    }

    #endregion
  }
}
