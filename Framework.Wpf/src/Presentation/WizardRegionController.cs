/*
 * Drives a wizard whose pages are shown in one named Prism region, looking up or adding each
 * page's view before asking the region to navigate to it.
 */
using System.Windows;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace Framework.Presentation
{
    public class WizardRegionController<TPayload> : WizardController<TPayload> where TPayload : class
    {
        private readonly IRegionManager _RegionManager;
        private readonly string _RegionName;

        private IRegionManager RegionManager
        {
            get { return _RegionManager; }
        }

        private string RegionName
        {
            get { return _RegionName; }
        }

        protected WizardRegionController(IEventAggregator eventAggregator, IRegionManager regionManager, string regionName, IWizardPageItemCollection pages, TPayload payload)
            : base(eventAggregator, pages, payload)
        {
            _RegionManager = regionManager;
            _RegionName = regionName;
            // Called after the fields are assigned, so any navigation it triggers can reach the
            // region.
            GotoFirstPage();
        }

        protected override bool OnNavigateTo(WizardPageItem item)
        {
            IRegion region = RegionManager.Regions[RegionName];

            if (region != null)
            {
                object view = region.GetView(item.ViewName);

                // A view already registered under the page's name is reused; otherwise the page's
                // Content is added under that name.
                if (view == null && item.Content != null)
                {
                    view = item.Content;
                    region.Add(view, item.ViewName);
                }

                if (view != null)
                {
                    // The base controller must accept the move before the region navigates; a view
                    // just added stays in the region even if it refuses.
                    if (base.OnNavigateTo(item))
                    {
                        region.RequestNavigate(item.ViewName);
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
