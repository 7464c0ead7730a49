/*
 * MEF-exported IValueConverter that formats a Guid as text, taking an optional format string from
 * the parameter.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
  [Export(typeof(IValueConverter))]
  [ExportMetadata("Source", typeof(Guid))]
  [ExportMetadata("Target", typeof(String))]
  [ExportMetadata("Id", "3C6DD1C2-D13A-4A3E-9E5F-D422421F80E4")]
  [ExportMetadata("Name", "Guid To String Converter")]
  public class GuidToString : ValueConverter<Guid, String>
  {
    #region Methods

    public override String Convert(Guid value, object parameter, CultureInfo culture)
    {
      string template = parameter as String;
      // A null, empty or non-string parameter gives the default hyphenated form; "N" gives 32
      // digits without hyphens, and an unknown format throws FormatException, which TryConvert
      // turns into false.
      return (string.IsNullOrEmpty(template) ? value.ToString() : value.ToString(parameter.ToString()));
    }
    public override bool TryConvert(Guid value, object parameter, CultureInfo culture, out String result)
    {
      result = null;

      try { result = Convert(value, parameter, culture); return true; }
      catch { return false; }
    }

    #endregion
  }
}
