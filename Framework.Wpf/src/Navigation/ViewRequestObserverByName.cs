/*
 * Specialises the view request observer to string keys, backed by a name-keyed region view map
 * that the constructor builds from the region manager; show and close requests arrive through the
 * base class subscription.
 */
using Framework.Application.Infrastructure;
using Framework.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace Framework.Navigation
{
    public class ViewRequestObserverByName : ViewRequestObserver<string>
    {
        private RegionViewMapByName _ViewMap;

        public ViewRequestObserverByName(IRegionManager regionManager, IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            _ViewMap = new RegionViewMapByName(regionManager);
        }

        protected override IRegionViewMap<string> ViewMap
        {
            get { return _ViewMap; }
        }
    }
}
