/*
 * Chooses a WPF data template for items that describe a delegate type by searching the resource
 * dictionaries that an IDelegateResourceLocator from the service locator supplies; any other item
 * goes to the base selector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Framework.Application.Data;
using CommonServiceLocator;

namespace Inject.Modules.Compiler.Presentation
{
    public sealed class DelegateTemplateSelector : DataTemplateSelector, IDelegateTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            IDelegateDescriptor descriptor = item as IDelegateDescriptor;
            if (descriptor != null)
            {
                IDelegateResourceLocator locator = ServiceLocator.Current.GetInstance<IDelegateResourceLocator>();
                if (locator.Resources != null)
                {
                    foreach (var r in locator.Resources)
                    {
                        ResourceDictionary d = r.Value as ResourceDictionary;
                        if (d != null)
                        {
                            // A template matches only when its DataType is exactly the
                            // descriptor's Type; the first match in the first dictionary that has
                            // one wins.
                            List<DataTemplate> templates = d.Values.OfType<DataTemplate>().Where(t => t.DataType as System.Type == descriptor.Type).ToList();
                            if (templates.Count > 0)
                                return templates[0];
                        }
                    }
                }
                // A descriptor with no matching template gets an empty template rather than the
                // base selection.
                return new DataTemplate();
            }
            return base.SelectTemplate(item, container);
        }
    }
}
