// Stand-in for the Xceed WPF toolkit's property grid: one row per browsable property of
// SelectedObject, its display name beside an editor. The editor is the property's ITypeEditor
// (named by its EditorAttribute), else a combo box for an enum, a check box for a bool, or a text
// box converting through the property's TypeConverter.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

namespace Xceed.Wpf.Toolkit.PropertyGrid
{
    public class PropertyGrid : ContentControl
    {
        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register(
            "SelectedObject", typeof(object), typeof(PropertyGrid), new PropertyMetadata(null, (d, e) => ((PropertyGrid)d).Build()));

        public object SelectedObject
        {
            get { return GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }

        private void Build()
        {
            var rows = new Grid();
            rows.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            rows.ColumnDefinitions.Add(new ColumnDefinition());
            if (SelectedObject != null)
                foreach (var property in TypeDescriptor.GetProperties(SelectedObject).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable))
                {
                    var item = new PropertyItem(SelectedObject, property);
                    var label = new TextBlock { Text = property.DisplayName, Margin = new Thickness(2) };
                    var editor = ResolveEditor(item);
                    Grid.SetRow(label, rows.RowDefinitions.Count);
                    Grid.SetRow(editor, rows.RowDefinitions.Count);
                    Grid.SetColumn(editor, 1);
                    rows.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    rows.Children.Add(label);
                    rows.Children.Add(editor);
                }
            Content = new ScrollViewer { Content = rows, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        private static FrameworkElement ResolveEditor(PropertyItem item)
        {
            var type = item.PropertyDescriptor.Attributes.OfType<EditorAttribute>()
                .Select(a => Type.GetType(a.EditorTypeName)).FirstOrDefault(t => t != null && typeof(ITypeEditor).IsAssignableFrom(t));
            if (type != null)
                return ((ITypeEditor)Activator.CreateInstance(type)).ResolveEditor(item);

            var mode = item.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay;
            if (item.PropertyType.IsEnum)
                return Bind(new ComboBox { ItemsSource = Enum.GetValues(item.PropertyType), IsEnabled = !item.IsReadOnly }, Selector.SelectedItemProperty, item, mode, null);
            if (item.PropertyType == typeof(bool))
                return Bind(new CheckBox { IsEnabled = !item.IsReadOnly }, ToggleButton.IsCheckedProperty, item, mode, null);
            return Bind(new TextBox { IsReadOnly = item.IsReadOnly }, TextBox.TextProperty, item, mode, new TextConverter(item.PropertyDescriptor.Converter));
        }

        private static FrameworkElement Bind(FrameworkElement editor, DependencyProperty target, PropertyItem item, BindingMode mode, IValueConverter converter)
        {
            editor.Margin = new Thickness(2);
            BindingOperations.SetBinding(editor, target, new Binding("Value") { Source = item, Mode = mode, Converter = converter });
            return editor;
        }

        private sealed class TextConverter : IValueConverter
        {
            private readonly TypeConverter _Converter;

            public TextConverter(TypeConverter converter)
            {
                _Converter = converter;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return _Converter.ConvertToString(null, culture, value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Text the converter can't read leaves the property as it was.
                return _Converter.IsValid(value) ? _Converter.ConvertFromString(null, culture, (string)value) : Binding.DoNothing;
            }
        }
    }
}
