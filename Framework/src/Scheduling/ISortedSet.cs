/*
 * Adds TailSet, which returns a sorted set for a given limit.
 */
namespace Framework.Scheduling
{
    public interface ISortedSet : ISet
    {
        ISortedSet TailSet(object limit);
    }
}
