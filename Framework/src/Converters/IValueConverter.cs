/*
 * Declares a value converter whose Convert and TryConvert take an extra parameter and a culture.
 */
using System;

namespace Framework.Converters
{
    public interface IValueConverter
    {
        object Convert(object value, object parameter, System.Globalization.CultureInfo culture);
        bool TryConvert(object value, object parameter, System.Globalization.CultureInfo culture, out object result);
    }
}
