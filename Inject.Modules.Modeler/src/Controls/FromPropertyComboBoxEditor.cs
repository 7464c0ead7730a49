/*
 * Supplies the choices for a property-grid combo box from the edited object's GetFromProperties
 * list. It hooks into that object's PropertyChanged event so the list refreshes whenever "From"
 * changes. ResolveValueBinding must run first, because it stores the selector that
 * CreateItemsSource and the handler both read.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Inject.Modules.Modeler.Integration;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
namespace Inject.Modules.Modeler.Controls
{
    public class FromPropertyComboBoxEditor:ComboBoxEditor
    {
        IPropertySelector Selector { get; set; }
        /// <summary>
        /// Only a "From" change swaps the combo box's ItemsSource; all other property names are
        /// ignored.
        /// </summary>
        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "From":
                {
                    Editor.ItemsSource = Selector.GetFromProperties();
                    break;
                }
            }
        }
        protected override void ResolveValueBinding(PropertyItem propertyItem)
        {
            // The edited instance is expected to implement IPropertySelector; otherwise Selector
            // is null and the subscription on the next line throws.
            Selector = propertyItem.Instance as IPropertySelector;
            Selector.PropertyChanged += OnPropertyChanged;
            base.ResolveValueBinding(propertyItem);
        }
        protected override IList<object> CreateItemsSource(PropertyItem propertyItem)
        {
            return Selector.GetFromProperties();
        }
    }
}
