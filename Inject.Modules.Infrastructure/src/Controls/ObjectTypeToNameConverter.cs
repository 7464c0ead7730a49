/*
 * Value converter that turns an object into a display name, for one-way bindings only.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Data;
using Framework.Reflection;
using Inject.Modules.Infrastructure.Integration;

namespace Inject.Modules.Infrastructure.Controls
{
    public class ObjectTypeToNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            var element = value as IElementDescriptor;

            // An element descriptor with a non-empty Name wins. Otherwise the type's own
            // DisplayName attribute is used, looked up without inheritance. Failing that, the bare
            // type name is shown, so an instance of a class Foo displays as Foo.
            if (element == null || string.IsNullOrEmpty(element.Name))
            {
                return AttributeHelper.IsDefined<DisplayNameAttribute>(value.GetType(), false)
                         ? AttributeHelper.Find<DisplayNameAttribute>(value.GetType(), false).DisplayName
                         : value.GetType().Name;
            }

            return element.Name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported and always throws.
            throw new NotImplementedException();
        }
    }
}
