// Stand-in for the Xceed WPF toolkit's combo box editor: a ComboBox filled by CreateItemsSource
// whose selected item is bound to the property item's Value.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Xceed.Wpf.Toolkit.PropertyGrid.Editors
{
    public abstract class ComboBoxEditor : ITypeEditor
    {
        public ComboBox Editor { get; protected set; }

        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            Editor = new ComboBox();
            ResolveValueBinding(propertyItem);
            return Editor;
        }

        protected virtual void ResolveValueBinding(PropertyItem propertyItem)
        {
            Editor.ItemsSource = CreateItemsSource(propertyItem);
            var binding = new Binding("Value")
            {
                Source = propertyItem,
                Mode = propertyItem.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay
            };
            BindingOperations.SetBinding(Editor, Selector.SelectedItemProperty, binding);
        }

        protected abstract IList<object> CreateItemsSource(PropertyItem propertyItem);
    }
}
