/*
 * Declares a cache of IClass descriptions keyed by Type, with lookup, add and get-or-add.
 */
namespace Framework.Reflection.Caching
{
    public interface IClassCache
    {
        bool TryGet(System.Type entityType, out IClass entity);
        IClass Add(System.Type entityType);
        IClass GetOrAdd(System.Type entityType);
    }
}
