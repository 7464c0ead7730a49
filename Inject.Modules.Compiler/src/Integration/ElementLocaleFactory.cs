/*
 * Creates an ElementLocale through a unit of work resolved from the service locator, gives it the
 * default resource name and the current local time, and adds it to the given localization before
 * returning it.
 */
using System;

using CommonServiceLocator;
using Microsoft.Practices.Prism.Regions;

using Framework.Integration;

using Inject.Models;
using Inject.Models.Runtime;

using Inject.Modules.Compiler.Properties;

namespace Inject.Modules.Compiler.Integration
{
	public sealed class ElementLocaleFactory
    {
        public static ElementLocale Create(Localization localization, IElement element)
        {
            using (IUnitOfWork work = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                ElementLocale item = work.Create<ElementLocale>();
                item.Name = Resources.ElementLocaleFactoryDefaultName;
                item.Creation = DateTime.Now;

                // Only the element's Uid is kept, so the locale refers to the element by identity
                // rather than holding it.
                item.ElementUid = element.Uid;

                localization.Elements.Add(item);

                return item;
            }
        }
    }
}
