/*
 * Extends the application context with the Unity container, Prism region manager and event
 * aggregator used to compose views.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Unity;

namespace Framework.Application
{
    public interface IPrismApplicationContext : IApplicationContext
    {
        IUnityContainer Container { get; }
        IRegionManager RegionManager { get; }
        IEventAggregator EventAggregator { get; }
    }
}
