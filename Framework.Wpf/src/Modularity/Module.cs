using Framework;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;

namespace Framework.Modularity
{
    /// <summary>
    /// Supplies an approach to initialize and load backbone of application modules and services
    /// </summary>
    public abstract class Module : IModule
    {
        private readonly IUnityContainer _Container;

        private readonly IRegionManager _RegionManager;

        /// <summary>
        /// Gets a reference to the dependency injection engine.
        /// </summary>
        protected IUnityContainer Container
        {
            get { return _Container;  }
        }

        /// <summary>
        /// Gets a reference to the region manager to register views with regions.
        /// </summary>
        protected IRegionManager RegionManager
        {
            get { return _RegionManager;  }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Module"/> class.
        /// </summary>
        /// <param name="container">
        /// Reference to container that will be used to register services.
        /// </param>
        /// <param name="regionManager">
        /// Reference to region manager that will be used to register all views with their corresponding regions.
        /// </param>
        protected Module(IUnityContainer container, IRegionManager regionManager)
        {
            // Neither argument is checked. A null container or region manager only shows up when a
            // derived class uses it.
            _Container = container;
            _RegionManager = regionManager;
        }      

        /// <summary>
        /// Registers the module views and services, then registers the views with their regions.
        /// </summary>
        public void Initialize()
        {
            // The order matters. Container registration runs first, so implementations of
            // RegisterViewsWithRegions can rely on the types that RegisterViewsAndServices has
            // already registered.
            RegisterViewsAndServices();
            RegisterViewsWithRegions();
        }

        /// <summary>
        /// Registers the module views with their corresponding regions
        /// </summary>
        /// <remarks>
        /// Implementors of this method should register views to combine content to host regions.
        /// </remarks>
        protected abstract void RegisterViewsWithRegions();

        /// <summary>
        /// Registers the module views and services.
        /// </summary>
        protected abstract void RegisterViewsAndServices();       
    }
}
