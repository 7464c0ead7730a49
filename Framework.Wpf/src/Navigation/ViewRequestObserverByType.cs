/*
 * Specialises the view request observer to Type keys, backed by a type-keyed region view map built
 * from the region manager in the constructor, to which the base class subscription then routes
 * requests.
 */
using Framework.Application.Infrastructure;
using Framework.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using System;

namespace Framework.Navigation
{
    public class ViewRequestObserverByType : ViewRequestObserver<Type>
    {
        private RegionViewMapByType _ViewMap;

        public ViewRequestObserverByType(IRegionManager regionManager, IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            _ViewMap = new RegionViewMapByType(regionManager);
        }

        protected override IRegionViewMap<Type> ViewMap
        {
            get { return _ViewMap; }
        }
    }
}
