using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Framework.Application.Data;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Inject.Modules
{
    /// <summary>
    /// Starts the compiler part: the locators through which trigger and transform nodes find their
    /// editor templates (IDelegateTemplateFactory) and the dictionaries holding their views
    /// (IDelegateResource), filled with this assembly's exports. It has no region views of its own.
    /// </summary>
    public class CompilerModule : Framework.Modularity.Module
    {
        public CompilerModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager)
        {
        }

        protected override void RegisterViewsAndServices()
        {
            if (!Container.IsRegistered<IDelegateTemplateFactoryLocator>())
                Container.RegisterType<IDelegateTemplateFactoryLocator, DelegateTemplateFactoryLocator>(new ContainerControlledLifetimeManager());
            if (!Container.IsRegistered<IDelegateResourceLocator>())
                Container.RegisterType<IDelegateResourceLocator, DelegateResourceLocator>(new ContainerControlledLifetimeManager());

            var composition = new CompositionContainer(new AssemblyCatalog(GetType().Assembly));
            composition.ComposeParts(Container.Resolve<IDelegateTemplateFactoryLocator>(), Container.Resolve<IDelegateResourceLocator>());
        }

        protected override void RegisterViewsWithRegions()
        {
        }
    }
}
