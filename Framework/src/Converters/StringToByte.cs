/*
 * Parses text into a byte for the exported converter. The NumberStyles value comes from the
 * parameter's text when that text names a style, and otherwise falls back to Integer. Convert
 * throws on bad or out-of-range input, while TryConvert reports failure through its return value.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
    [Export(typeof(IValueConverter))]
    [ExportMetadata("Id", "095FB634-8BEC-453E-85CB-C8655C4E1FE8")]
    [ExportMetadata("Name", "String To Byte Converter")]
    [ExportMetadata("Source", typeof(string))]
    [ExportMetadata("Target", typeof(byte))]
    public class StringToByte : ValueConverter<string, byte>
    {
        public override byte Convert(string value, object parameter, CultureInfo culture)
        {
            NumberStyles style;
            if (parameter == null || !Enum.TryParse(parameter.ToString(), out style))
                style = NumberStyles.Integer;

            // With parameter "HexNumber", "FF" parses to 255. With the Integer default, "300" does
            // not fit a byte and throws OverflowException.
            return byte.Parse(value, style, culture.NumberFormat);
        }

        public override bool TryConvert(string value, object parameter, CultureInfo culture, out byte result)
        {
            NumberStyles style;
            if (parameter == null || !Enum.TryParse(parameter.ToString(), out style))
                style = NumberStyles.Integer;

            return byte.TryParse(value, style, culture.NumberFormat, out result);
        }
    }
}
