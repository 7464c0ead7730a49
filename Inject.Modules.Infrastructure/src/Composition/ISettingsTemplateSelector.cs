/*
 * Chooses a WPF DataTemplate for a settings item from the item and its container.
 */
using System.Windows.Controls;
using System.Windows;
namespace Inject.Modules.Infrastructure.Composition
{
    public interface ISettingsTemplateSelector
    {
        DataTemplate SelectTemplate(object item, DependencyObject container);
    }
}
