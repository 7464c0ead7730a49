/*
 * MEF-exported IValueConverter from byte arrays to Guid values, whose TryConvert turns any
 * construction failure into false.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
  [Export(typeof(IValueConverter))]
  [ExportMetadata("Source", typeof(byte[]))]
  [ExportMetadata("Target", typeof(Guid))]
  [ExportMetadata("Id", "48307761-7373-4135-BA68-144322C6A7AD")]
  [ExportMetadata("Name", "Byte[] To Guid Converter")]
  public class ByteArrayToGuid : ValueConverter<Byte[], Guid>
  {
    #region Methods

    public override Guid Convert(byte[] value, object parameter, CultureInfo culture)
    {
      // The Guid constructor needs exactly 16 bytes; other lengths throw ArgumentException and
      // null throws ArgumentNullException.
      return new Guid(value);
    }
    public override bool TryConvert(byte[] value, object parameter, CultureInfo culture, out Guid result)
    {
      // Preset so that a failed conversion leaves Guid.Empty in result.
      result = default(Guid);

      try
      {
        result = Convert(value, parameter, culture);
        return true;
      }
      catch
      {
        return false;
      }
    }

    #endregion
  }
}
