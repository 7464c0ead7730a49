using Framework.Application.Infrastructure;
using Framework.Infrastructure;
using Framework.Reflection.Caching;
using Framework.Validation;
using Inject.Modules.Infrastructure;
using Inject.Modules.Infrastructure.Composition;
using Inject.Modules.Infrastructure.Loggers;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Ellerio.Eety.Infrastructure
{
    /// <summary>
    /// Registers the shared services of the infrastructure (class cache, validation, logging,
    /// settings templates, copy/paste store) where the program has not registered them; it has no views.
    /// </summary>
    public partial class InfrastructureModule : Framework.Modularity.Module
    {
        public InfrastructureModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager)
        {
        }

        protected override void RegisterViewsAndServices()
        {
            RegisterIfMissing<IClassCache, ApplicationClassCache>(true);
            RegisterIfMissing<IValidationFactory, ValidationFactory>(true);
            RegisterIfMissing<ILoggingService, Log4NetService>(true);
            RegisterIfMissing<ISettingsResourcesLocator, SettingsResourcesLocator>(true);
            RegisterRuntimeServices();
            // The copy/paste store answers item requests only while it is alive: the container
            // keeps it from now on.
            RegisterIfMissing<IItemRequestObserver, ItemRequestObserver>(true);
            Container.Resolve<IItemRequestObserver>();
        }

        partial void RegisterRuntimeServices();

        protected override void RegisterViewsWithRegions()
        {
        }

        private void RegisterIfMissing<TFrom, TTo>(bool singleton) where TTo : TFrom
        {
            if (Container.IsRegistered<TFrom>())
                return;

            if (singleton)
                Container.RegisterType<TFrom, TTo>(new ContainerControlledLifetimeManager());
            else
                Container.RegisterType<TFrom, TTo>();
        }
    }
}
