namespace Framework.Application.Data
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Base of the provider service factories: each service type maps to the delegate that makes
    /// it, as the subclass builds them.
    /// </summary>
    public abstract class ProviderServiceFactory : IProviderServiceFactory
    {
        private readonly Lazy<Dictionary<Type, Func<IProviderService>>> _Services;

        protected ProviderServiceFactory()
        {
            _Services = new Lazy<Dictionary<Type, Func<IProviderService>>>(() =>
            {
                var services = new Dictionary<Type, Func<IProviderService>>();
                Build(services);
                return services;
            });
        }

        public abstract bool IsAvailable(IProvider provider);

        protected abstract void Build(Dictionary<Type, Func<IProviderService>> services);

        /// <summary>
        /// A new instance on each call; null when the provider has no such service.
        /// </summary>
        public T Create<T>() where T : IProviderService
        {
            Func<IProviderService> create;
            return _Services.Value.TryGetValue(typeof(T), out create) ? (T)create() : default(T);
        }
    }
}
