using Inject.Models;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Inject.Modules
{
    /// <summary>
    /// Prism module of the modeler. Its editors are created by the property grid from the
    /// descriptors' Editor attributes, so it registers no views; it registers the dimension model
    /// locator that axes read their attributes through.
    /// </summary>
    public class ModelerModule : Framework.Modularity.Module
    {
        public ModelerModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager)
        {
        }

        protected override void RegisterViewsAndServices()
        {
            if (!Container.IsRegistered<IDimensionModelLocator>())
                Container.RegisterType<IDimensionModelLocator, DimensionModelLocator>(new ContainerControlledLifetimeManager());
        }

        protected override void RegisterViewsWithRegions()
        {
        }
    }
}
