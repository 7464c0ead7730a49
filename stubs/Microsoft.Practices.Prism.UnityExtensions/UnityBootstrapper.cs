// Stand-in for Prism's UnityBootstrapper (Microsoft.Practices.Prism.UnityExtensions), over the served Unity; written from this project's callers.
using System;
using System.Windows;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    /// <summary>
    /// Run: logger, module catalog, container, container registrations, service locator, region
    /// adapter mappings, shell, modules; in that order.
    /// </summary>
    public abstract class UnityBootstrapper
    {
        private bool _UseDefaultConfiguration = true;

        public IUnityContainer Container { get; protected set; }

        protected ILoggerFacade Logger { get; set; }

        protected IModuleCatalog ModuleCatalog { get; set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            Run(true);
        }

        public virtual void Run(bool runWithDefaultConfiguration)
        {
            _UseDefaultConfiguration = runWithDefaultConfiguration;

            Logger = CreateLogger();
            ModuleCatalog = CreateModuleCatalog();
            ConfigureModuleCatalog();
            Container = new UnityContainer();
            ConfigureContainer();
            ConfigureServiceLocator();
            ConfigureRegionAdapterMappings();
            Shell = CreateShell();

            if (Shell != null)
                InitializeShell();

            InitializeModules();
            Logger.Log("Bootstrapper sequence completed.", Category.Debug, Priority.Low);
        }

        protected abstract ILoggerFacade CreateLogger();

        protected abstract DependencyObject CreateShell();

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual void ConfigureModuleCatalog()
        {
        }

        /// <summary>
        /// Registers the logger and the module catalog, and (with the default configuration) the
        /// service locator, module manager, region adapter mappings, region manager and event
        /// aggregator as singletons where missing.
        /// </summary>
        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance<ILoggerFacade>(Logger);
            Container.RegisterInstance<IModuleCatalog>(ModuleCatalog);

            if (_UseDefaultConfiguration)
            {
                RegisterTypeIfMissing(typeof(IServiceLocator), typeof(UnityServiceLocator), true);
                RegisterTypeIfMissing(typeof(IModuleManager), typeof(ModuleManager), true);
                RegisterTypeIfMissing(typeof(RegionAdapterMappings), typeof(RegionAdapterMappings), true);
                RegisterTypeIfMissing(typeof(IRegionManager), typeof(RegionManager), true);
                RegisterTypeIfMissing(typeof(IEventAggregator), typeof(EventAggregator), true);
            }
        }

        protected virtual void ConfigureServiceLocator()
        {
            var locator = Container.Resolve<IServiceLocator>();

            ServiceLocator.SetLocatorProvider(() => locator);
        }

        /// <summary>
        /// The registered mappings, or null when none are registered.
        /// </summary>
        protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            return Container.IsRegistered<RegionAdapterMappings>() ? Container.Resolve<RegionAdapterMappings>() : null;
        }

        protected virtual void InitializeShell()
        {
        }

        protected virtual void InitializeModules()
        {
            Container.Resolve<IModuleManager>().Run();
        }

        /// <summary>
        /// A singleton registration also makes the implementation type itself resolve to the same
        /// instance, so asking for either gives one object.
        /// </summary>
        protected void RegisterTypeIfMissing(Type fromType, Type toType, bool registerAsSingleton)
        {
            if (Container.IsRegistered(fromType))
            {
                Logger.Log("Type is already registered: " + fromType.Name, Category.Debug, Priority.Low);
            }
            else if (registerAsSingleton)
            {
                if (fromType != toType)
                    Container.RegisterType(toType, new ContainerControlledLifetimeManager());

                Container.RegisterType(fromType, toType, new ContainerControlledLifetimeManager());
            }
            else
            {
                Container.RegisterType(fromType, toType);
            }
        }
    }
}
