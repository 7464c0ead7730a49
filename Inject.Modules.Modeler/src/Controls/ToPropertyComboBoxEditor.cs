/*
 * Supplies the choices for a property-grid combo box from the edited object's GetToProperties
 * list. It subscribes to the object's PropertyChanged event and refreshes the list whenever "To"
 * changes. ResolveValueBinding stores the selector before the base binding runs. CreateItemsSource
 * and the handler read that stored selector.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Inject.Modules.Modeler.Integration;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
namespace Inject.Modules.Modeler.Controls
{
    public class ToPropertyComboBoxEditor:ComboBoxEditor
    {
        IPropertySelector Selector { get; set; }
        /// <summary>
        /// Reacts only to a "To" change. It replaces the combo box's ItemsSource with a freshly
        /// fetched list.
        /// </summary>
        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "To":
                {
                    Editor.ItemsSource = Selector.GetToProperties();
                    break;
                }
            }
        }
        protected override void ResolveValueBinding(PropertyItem propertyItem)
        {
            // The edited instance must implement IPropertySelector, or Selector is null and the
            // subscription below throws.
            Selector = propertyItem.Instance as IPropertySelector;
            Selector.PropertyChanged += OnPropertyChanged;
            base.ResolveValueBinding(propertyItem);
        }
        protected override IList<object> CreateItemsSource(PropertyItem propertyItem)
        {
            return Selector.GetToProperties();
        }
    }
}
