// Stand-in for the Xceed WPF toolkit's property grid editor contract.
using System.Windows;

namespace Xceed.Wpf.Toolkit.PropertyGrid.Editors
{
    public interface ITypeEditor
    {
        FrameworkElement ResolveEditor(PropertyItem propertyItem);
    }
}
