/*
 * MEF-exported IValueConverter that turns a Guid into the 16 bytes returned by Guid.ToByteArray, a
 * new array on each call.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
  [Export(typeof(IValueConverter))]
  [ExportMetadata("Source", typeof(Guid))]
  [ExportMetadata("Target", typeof(Byte[]))]
  [ExportMetadata("Id", "D1BD8DF6-C250-4468-A672-D812315B8BE4")]
  [ExportMetadata("Name", "Guid To Byte[] Converter")]
  public class GuidToByteArray : ValueConverter<Guid, Byte[]>
  {
    #region Methods

    public override Byte[] Convert(Guid value, object parameter, CultureInfo culture)
    {
      // ByteArrayToGuid's Guid(byte[]) constructor reads this byte order back, so the two
      // converters round-trip.
      return value.ToByteArray();
    }
    public override Boolean TryConvert(Guid value, object parameter, CultureInfo culture, out Byte[] result)
    {
      // On any exception the result stays null and false is returned.
      result = null;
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
