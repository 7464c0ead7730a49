using Framework.Reflection.Caching;
using Framework.Reflection.Factory;

namespace Inject.Modules.Infrastructure
{
    /// <summary>
    /// Class cache of the application, registered as its IClassCache.
    /// </summary>
    public class ApplicationClassCache : ClassCache<ClassHashCacheContainer, ClassFactory>
    {
    }
}
