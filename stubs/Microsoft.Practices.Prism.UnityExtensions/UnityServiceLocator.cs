// Stand-in for Prism's Unity service locator adapter (Microsoft.Practices.Prism.UnityExtensions), over the served Unity.
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    public class UnityServiceLocator : ServiceLocatorImplBase
    {
        private readonly IUnityContainer _Container;

        public UnityServiceLocator(IUnityContainer container)
        {
            _Container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return _Container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _Container.ResolveAll(serviceType);
        }
    }
}
