using System.ComponentModel.Composition;

namespace Framework.Converters
{
	/// <summary>
	/// Defines a converter that converts a byte to a string.
	/// </summary>
	[Export(typeof(IValueConverter))]
	[ExportMetadata("Id", "D8E5B10C-041A-4B5B-9984-47479211A95C")]
	[ExportMetadata("Name", "Byte To String Converter")]
	[ExportMetadata("Source", typeof(byte))]
	[ExportMetadata("Target", typeof(string))]
	public class ByteToString : ValueConverter<byte, string>
	{
		#region Convert

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <param name="value">An object that specifies the value to convert.</param>
		/// <param name="parameter">An object that specifies the converter parameter to use.</param>
		/// <param name="culture">An object that represents the culture for which the conversion is to be performed.</param>
		/// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
		public override string Convert(byte value, object parameter, System.Globalization.CultureInfo culture)
		{
			// A parameter that is not a string, or is an empty string, falls back to the culture's
			// general number format.
			var format = parameter as string;
			return string.IsNullOrEmpty(format)
				? value.ToString(culture.NumberFormat)
				: value.ToString(parameter.ToString(), culture.NumberFormat);
		}

		/// <summary>
		/// Tries to convert a value.
		/// </summary>
		/// <param name="value">An object that specifies the value to convert.</param>
		/// <param name="parameter">An object that specifies the converter parameter to use.</param>
		/// <param name="culture">An object that represents the culture for which the conversion is to be performed.</param>
		/// <param name="result">An object that specifies the converted conversion.</param>
		/// <returns>True if the value could be converted, False otherwise.</returns>
		public override bool TryConvert(byte value, object parameter, System.Globalization.CultureInfo culture, out string result)
		{
			// Bad format strings and a null culture end up here and give false instead of
			// throwing.
			try
			{
				result = Convert(value, parameter, culture);
				return true;
			}
			catch
			{
				result = null;
				return false;
			}
		}

		#endregion Convert
	}
}
