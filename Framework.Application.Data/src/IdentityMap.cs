/*
 * A thread-safe map from item keys to items, used as the storage behind an item set.
 */
using System.Collections.Concurrent;

namespace Framework.Application.Data
{
    internal class IdentityMap : ConcurrentDictionary<IKey, IItem>
    {
    }
}
