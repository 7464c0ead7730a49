using System;
using Framework.Navigation;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Inject.Modules
{
    /// <summary>
    /// Prism module of the shell's home part: the observer that takes the view requests of the
    /// ribbon and the shell (keyed by view model type) to the views mapped to the regions. It has
    /// no views of its own.
    /// </summary>
    public class HomeModule : Framework.Modularity.Module
    {
        public HomeModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager)
        {
        }

        protected override void RegisterViewsAndServices()
        {
            if (!Container.IsRegistered<IViewRequestObserver<Type>>())
                Container.RegisterType<IViewRequestObserver<Type>, ViewRequestObserverByType>(new ContainerControlledLifetimeManager());

            // The observer answers requests only while it is alive: the container keeps it.
            Container.Resolve<IViewRequestObserver<Type>>();
        }

        protected override void RegisterViewsWithRegions()
        {
        }
    }
}
