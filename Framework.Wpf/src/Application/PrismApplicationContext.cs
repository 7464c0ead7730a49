/*
 * Extends the base application context with the Prism services a WPF shell works with: the Unity
 * container, the region manager and the event aggregator. The constructor hands the cache and
 * configuration to the base and keeps the three services in read-only fields, which the properties
 * return as they are. No argument is checked for null, so a null passed in appears later as a null
 * property. T is the configuration section type that the base context is given through its
 * configuration.
 */
using System.Configuration;
using Framework.Caching;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Unity;

namespace Framework.Application
{
    public class PrismApplicationContext<T>
        : ApplicationContext<T>, IPrismApplicationContext where T : ConfigurationSection
    {
        #region Public member(s)

        public IUnityContainer Container
        {
            get { return _Container; }
        }

        public IRegionManager RegionManager
        {
            get { return _RegionManager; }
        }

        public IEventAggregator EventAggregator
        {
            get { return _EventAggregator; }
        }

        #endregion

        #region Private member(s)

        private readonly IUnityContainer _Container;
        private readonly IRegionManager _RegionManager;
        private readonly IEventAggregator _EventAggregator;

        #endregion

        #region Constructor(s)

        public PrismApplicationContext(IUnityContainer container, IRegionManager regionManager, IEventAggregator eventAggregator, ICacheAdapter cache, IApplicationConfiguration<T> configuration)
            : base(cache, configuration)
        {
            _Container = container;
            _RegionManager = regionManager;
            _EventAggregator = eventAggregator;
        }

        #endregion
    }
}
