/*
 * Adds typed Convert and TryConvert overloads, with parameter and culture, to the untyped value
 * converter.
 */
namespace Framework.Converters
{
    public interface IValueConverter<TIn, TOut> : IValueConverter
    {
        TOut Convert(TIn value, object parameter, System.Globalization.CultureInfo culture);
        bool TryConvert(TIn value, object parameter, System.Globalization.CultureInfo culture, out TOut result);
    }
}
