/*
 * Picks a WPF data template for settings view models from exported resource dictionaries. The
 * item's Id chooses a dictionary through its metadata, and its Key chooses a template inside that
 * dictionary. Any other item, or a lookup that finds nothing, falls back to the base selector.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;
using Inject.Modules.Infrastructure.Presentation;

namespace Inject.Modules.Infrastructure.Composition
{
    public sealed class SettingsTemplateSelector : DataTemplateSelector, ISettingsTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is ISettingsTemplateViewModel)
            {
                var locator = ServiceLocator.Current
                    .GetInstance<ISettingsResourcesLocator>();

                if (locator.Settings != null)
                {
                    var id = (item as ISettingsTemplateViewModel).Id;
                    var key = (item as ISettingsTemplateViewModel).Key;

                    // The first dictionary whose Id matches and that contains the key wins. A
                    // matching Id without the key lets the search go on to later dictionaries.
                    foreach (var setting in locator.Settings)
                    {
                        if (setting.Metadata.Id == id)
                        {
                            var resource = setting.Value as ResourceDictionary;

                            if (resource.Contains(key))
                            {
                                return resource[key] as DataTemplate;
                            }
                        }
                    }
                }
            }

            return base.SelectTemplate(item, container);
        }
    }
}
