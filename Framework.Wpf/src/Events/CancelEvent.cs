/*
 * Prism aggregator event for a cancelled edit, carrying the edited payload.
 */
using Microsoft.Practices.Prism.Events;

namespace Framework.Events
{
    public class CancelEvent<TPayload> : CompositePresentationEvent<TPayload>
    {
    }
}
