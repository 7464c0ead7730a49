/*
 * Lets an item open its view through a Prism event aggregator passed in by the caller.
 */
using Microsoft.Practices.Prism.Events;
namespace Inject.Modules.Infrastructure.Presentation
{
    public interface IOpenViewHandler
    {
        void OpenView(IEventAggregator eventAggregator);
    }
}
