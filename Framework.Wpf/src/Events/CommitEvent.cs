/*
 * Prism aggregator event carrying an entity that was just saved and committed.
 */
using Microsoft.Practices.Prism.Events;

namespace Framework.Events
{
    public class CommitEvent<TEntity> : CompositePresentationEvent<TEntity>
    {
    }
}
