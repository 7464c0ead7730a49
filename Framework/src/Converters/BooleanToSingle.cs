/*
 * MEF-exported IValueConverter from Boolean to Single, per its metadata, producing 1 for true and
 * 0 for false.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
  [Export(typeof(IValueConverter))]
  [ExportMetadata("Source", typeof(Boolean))]
  [ExportMetadata("Target", typeof(Single))]
  [ExportMetadata("Id", "584CB535-C2C7-42A8-9CF4-680DDDAC867A")]
  [ExportMetadata("Name", "Boolean To Single Converter")]
  public class BooleanToSingle : ValueConverter<Boolean, Single>
  {
    #region Methods

    public override Single Convert(Boolean value, object parameter, CultureInfo culture)
    {
      return (value ? (Single)1 : (Single)0);
    }
    public override bool TryConvert(bool value, object parameter, CultureInfo culture, out float result)
    {
      // float is Single; Convert covers both Boolean values, so this always succeeds.
      result = Convert(value, parameter, culture);

      return true;
    }

    #endregion
  }
}
