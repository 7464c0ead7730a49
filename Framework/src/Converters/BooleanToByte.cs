/*
 * Converter exported through MEF as an IValueConverter, with metadata naming Boolean as source and
 * Byte as target, that maps true to 1 and false to 0.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
  [Export(typeof(IValueConverter))]
  [ExportMetadata("Source", typeof(Boolean))]
  [ExportMetadata("Target", typeof(Byte))]
  [ExportMetadata("Name", "Boolean To Byte Converter")]
  [ExportMetadata("Id", "0F534E01-86B4-4B44-872B-53107F24BBCD")]
  public class BooleanToByte : ValueConverter<Boolean, Byte>
  {
    #region Methods

    public override Byte Convert(Boolean value, object parameter, CultureInfo culture)
    {
      return (value ? (Byte)1 : (Byte)0);
    }
    public override Boolean TryConvert(Boolean value, object parameter, CultureInfo culture, out Byte result)
    {
      result = Convert(value, parameter, culture);

      // Every Boolean converts, so this never fails.
      return true;
    }

    #endregion
  }
}
