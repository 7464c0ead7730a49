/*
 * Gives application code access to a cache adapter through one read-only property.
 */
using Framework.Application.Infrastructure;
using Framework.Caching;

namespace Framework.Application
{
    public interface IApplicationContext
    {
        ICacheAdapter Cache { get; }
    }
}
