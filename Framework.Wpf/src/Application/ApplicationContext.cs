using System.Configuration;
using Framework.Caching;

namespace Framework.Application
{
    /// <summary>
    /// Holds the cache and the configuration whose section of type T gives the settings.
    /// </summary>
    public class ApplicationContext<T> : IApplicationContext where T : ConfigurationSection
    {
        private readonly ICacheAdapter _Cache;
        private readonly IApplicationConfiguration<T> _Configuration;

        public ICacheAdapter Cache
        {
            get { return _Cache; }
        }

        public IApplicationConfiguration<T> Configuration
        {
            get { return _Configuration; }
        }

        public T Settings
        {
            get { return _Configuration.Settings; }
        }

        public ApplicationContext(ICacheAdapter cache, IApplicationConfiguration<T> configuration)
        {
            _Cache = cache;
            _Configuration = configuration;
        }
    }
}
