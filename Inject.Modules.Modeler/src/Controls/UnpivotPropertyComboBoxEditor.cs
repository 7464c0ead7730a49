/*
 * Fills a property-grid combo box from the GetToProperties list of the UnpivotDescriptor being
 * edited. The list is rebuilt whenever that descriptor reports a "To" change. ResolveValueBinding
 * captures the descriptor and subscribes before delegating to the base binding. CreateItemsSource
 * and the handler then read the captured descriptor.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Inject.Modules.Modeler.Integration;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
namespace Inject.Modules.Modeler.Controls
{
    public class UnpivotPropertyComboBoxEditor:ComboBoxEditor
    {
        UnpivotDescriptor Descriptor { get; set; }
        /// <summary>
        /// Only a "To" change triggers a reload of the combo box items.
        /// </summary>
        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "To":
                { 
                    Editor.ItemsSource = Descriptor.GetToProperties();
                    break;
                }
            }
        }
        protected override void ResolveValueBinding(PropertyItem propertyItem)
        {
            // Requires the edited instance to be an UnpivotDescriptor; otherwise Descriptor is
            // null and the subscription throws.
            Descriptor = propertyItem.Instance as UnpivotDescriptor;
            Descriptor.PropertyChanged += OnPropertyChanged;
            base.ResolveValueBinding(propertyItem);
        }
        protected override IList<object> CreateItemsSource(PropertyItem propertyItem)
        {
            return Descriptor.GetToProperties();
        }
    }
}
