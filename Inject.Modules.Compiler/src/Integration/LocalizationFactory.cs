/*
 * Creates a Localization through a unit of work resolved from the service locator, gives it the
 * default resource name and the current local time, and adds it to the application's Localizations
 * before returning it.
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
	public sealed class LocalizationFactory
    {
        public static Localization Create(Application application)
        {
            using (IUnitOfWork work = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                Localization item = work.Create<Localization>();

                item.Name = Resources.LocalizationFactoryDefaultName;
                item.Creation = DateTime.Now;

                application.Localizations.Add(item);

                return item;
            }
        }
    }
}
