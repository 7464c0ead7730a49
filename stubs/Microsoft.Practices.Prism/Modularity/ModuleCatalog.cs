// Stand-in for Prism's modularity (Microsoft.Practices.Prism.Modularity), written from this project's callers.
using System;
using System.Collections.Generic;
using CommonServiceLocator;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public interface IModuleCatalog
    {
        /// <summary>
        /// The module types, in the order they were added.
        /// </summary>
        IEnumerable<Type> Modules { get; }
    }

    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<Type> _Modules = new List<Type>();

        public IEnumerable<Type> Modules
        {
            get { return _Modules; }
        }

        public ModuleCatalog AddModule(Type moduleType)
        {
            _Modules.Add(moduleType);
            return this;
        }
    }

    public interface IModuleManager
    {
        void Run();
    }

    /// <summary>
    /// Resolves each catalogued module through the service locator and initializes it, in order.
    /// </summary>
    public class ModuleManager : IModuleManager
    {
        private readonly IModuleCatalog _Catalog;
        private readonly IServiceLocator _Locator;

        public ModuleManager(IModuleCatalog catalog, IServiceLocator locator)
        {
            _Catalog = catalog;
            _Locator = locator;
        }

        public void Run()
        {
            foreach (var type in _Catalog.Modules)
                ((IModule)_Locator.GetInstance(type)).Initialize();
        }
    }
}
