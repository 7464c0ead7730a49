/*
 * Keeps a duplicate-free set of region views and applies one navigation or removal to all of them
 * through a controller built from the region manager. RequestView and RemoveFromRegion walk every
 * stored view in insertion order, handing each to the controller, and report true whatever the
 * controller does.
 */
using Framework.Presentation;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.Generic;
using System.Linq;

namespace Framework.Navigation
{
    public class RegionViewList : NotificationObject
    {
        private readonly RegionViewController _Controller;
        private readonly List<IRegionView> _Items;

        public RegionViewList(IRegionManager regionManager)
        {
            _Items = new List<IRegionView>();
            _Controller = new RegionViewController(regionManager);
        }

        protected RegionViewController Controller
        {
            get { return _Controller; }
        }

        protected ICollection<IRegionView> Items
        {
            get { return _Items; }
        }

        public bool Add(IRegionView item)
        {
            // Contains uses the item's equality, so adding a view already held returns false and
            // each view is navigated at most once per request.
            if (!Items.Contains(item))
            {
                Items.Add(item);
                return true;
            }
            return false;
        }

        public bool Remove(IRegionView item)
        {
            // Returns false when the view was not held.
            return Items.Remove(item);
        }

        public bool RequestView(IViewModel viewModel)
        {
            return NavigateTo(Items, viewModel);
        }

        protected bool NavigateTo(IEnumerable<IRegionView> items, IViewModel model)
        {
            foreach (var item in items)
                Controller.NavigateTo(item, model);
            return true;
        }

        public bool RemoveFromRegion()
        {
            return RemoveFromRegion(Items);
        }

        protected bool RemoveFromRegion(IEnumerable<IRegionView> items)
        {
            foreach (var item in items)
                Controller.RemoveFrom(item);
            return true;
        }
    }
}
