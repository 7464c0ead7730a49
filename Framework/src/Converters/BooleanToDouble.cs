/*
 * MEF-exported IValueConverter with Boolean source and Double target metadata that turns true into
 * 1.0 and false into 0.0.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
  [Export(typeof(IValueConverter))]
  [ExportMetadata("Source", typeof(Boolean))]
  [ExportMetadata("Target", typeof(Double))]
  [ExportMetadata("Id", "FE2B1285-033A-4AED-BD1B-D1BB05644FBA")]
  [ExportMetadata("Name", "Boolean To Double Converter")]
  public class BooleanToDouble : ValueConverter<Boolean, Double>
  {
    #region Methods

    public override Double Convert(Boolean value, object parameter, CultureInfo culture)
    {
      return (value ? (Double)1 : (Double)0);
    }
    public override bool TryConvert(bool value, object parameter, CultureInfo culture, out double result)
    {
      // The mapping is written here a second time rather than delegated to Convert, so both must
      // change together; there is no failing case.
      result = (value ? (Double)1 : (Double)0);

      return true;
    }

    #endregion
  }
}
