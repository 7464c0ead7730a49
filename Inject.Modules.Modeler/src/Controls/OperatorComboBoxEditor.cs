/*
 * Fills a property-grid combo box with the operators offered by the AggregateDescriptor being
 * edited. Whenever that descriptor raises a change for its "From" property, the operator list is
 * rebuilt. ResolveValueBinding stores the descriptor and subscribes to it. CreateItemsSource and
 * the handler both depend on that stored descriptor.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Inject.Modules.Modeler.Integration;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
namespace Inject.Modules.Modeler.Controls
{
    public class OperatorComboBoxEditor:ComboBoxEditor
    {
        AggregateDescriptor Descriptor { get; set; }
        /// <summary>
        /// The operator list is reloaded on a "From" change, not an operator change, because
        /// GetOperators is reread after the source property is set.
        /// </summary>
        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "From":
                { 
                    Editor.ItemsSource = Descriptor.GetOperators();
                    break;
                }
            }
        }
        protected override void ResolveValueBinding(PropertyItem propertyItem)
        {
            // Requires the edited instance to be an AggregateDescriptor; any other type leaves
            // Descriptor null and the subscription throws.
            Descriptor = propertyItem.Instance as AggregateDescriptor;
            Descriptor.PropertyChanged += OnPropertyChanged;
            base.ResolveValueBinding(propertyItem);
        }
        protected override IList<object> CreateItemsSource(PropertyItem propertyItem)
        {
            return Descriptor.GetOperators();
        }
    }
}
