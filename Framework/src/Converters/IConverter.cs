/*
 * Declares an untyped two-way converter with plain and Try forms; converting back takes the target
 * type.
 */
namespace Framework.Converters
{
    public interface IConverter
    {
        object Convert(object value);
        object ConvertBack(object value, System.Type targetType);
        
        bool TryConvert(object value, out object result);
        bool TryConvertBack(object value, System.Type targetType, out object result);
    }
}
