using System.Collections.Generic;
using Inject.Modules.Compiler.Integration;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

namespace Inject.Modules.Compiler.Controls
{
    /// <summary>
    /// Lists the data mappings a phase mapping may point at.
    /// </summary>
    public class MappingComboBoxEditor : ComboBoxEditor
    {
        protected override IList<object> CreateItemsSource(PropertyItem propertyItem)
        {
            return (propertyItem.Instance as PhaseMappingDescriptor).GetMappings();
        }
    }
}
