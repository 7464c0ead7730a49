using System.Collections.Generic;
using Framework.Presentation;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;

namespace Framework.Navigation
{   
    /// <summary>
    /// Indexes a collection of IRegionView objects by a given key.
    /// </summary>
    public class RegionViewMap<TKey> : NotificationObject, IRegionViewMap<TKey>
    {
        /// <summary>
        /// Each key holds a set, so one key can drive several region views at once, and the same
        /// view is never listed twice under one key.
        /// </summary>
        private readonly Dictionary<TKey, HashSet<IRegionView>> _Items;

        private readonly RegionViewController _Controller;

        protected Dictionary<TKey, HashSet<IRegionView>> Items
        {
            get { return _Items; }
        }

        protected RegionViewController Controller
        {
            get { return _Controller; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionViewMap{TKey}"/> class.
        /// </summary>
        public RegionViewMap(IRegionManager regionManager)
        {
            _Items = new Dictionary<TKey, HashSet<IRegionView>>();

            _Controller = new RegionViewController(regionManager);
        }

        /// <summary>
        /// Adds an RegionView instance to the Map
        /// </summary>
        public bool AddToMap(TKey key, IRegionView item)
        {
            HashSet<IRegionView> set;

            // The first item for a key creates that key's set.
            if (!Items.TryGetValue(key, out set))
            {
                set = new HashSet<IRegionView>();

                Items.Add(key, set);
            }
            else
            {
                // Adding an item that is already under this key leaves the map unchanged and
                // returns false.
                if (set.Contains(item))
                {
                    return false;
                }
            }

            return set.Add(item);
        }

        /// <summary>
        /// Removes a RegionView instance from the Map
        /// </summary>
        public bool RemoveFromMap(TKey key)
        {
            // This drops the key and all its views from the map only. Views already placed in
            // regions stay there; call RemoveView first to take them out.
            return Items.Remove(key);
        }

        /// <summary>
        /// Requests both the Region and View for the specified key.
        /// </summary>
        /// <remarks>
        /// IRegion - Navigates to the IRegionView.ViewName within the IRegionView.RegionName region
        /// </remarks>
        public bool RequestView(TKey key)
        {
            return RequestView(key, null);
        }

        /// <summary>
        /// Requests both the Region and View for the specified key.
        /// </summary>
        /// <remarks>
        /// IRegion - Navigates to the IRegionView.ViewName within the IRegionView.RegionName region
        /// </remarks>
        public bool RequestView(TKey key, IViewModel viewModel)
        {
            HashSet<IRegionView> set;
            
            // An unknown key returns false and touches no region.
            if (Items.TryGetValue(key, out set))
            {
                return NavigateTo(set, viewModel);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Removes the view from a specified key.
        /// </summary>
        public bool RemoveView(TKey key)
        {
            HashSet<IRegionView> set;

            if (Items.TryGetValue(key, out set))
            {
                return RemoveFromRegion(set);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Removes all views from the region.
        /// </summary>
        public void RemoveAllViews()
        {
            // The views are taken out of their regions, but every key stays in the map, so the
            // views can be requested again later.
            foreach (var entry in Items.Values)
            {
                RemoveFromRegion(entry);
            }
        }

        /// <summary>
        /// Navigates to the specified IRegionView instance.
        /// </summary>
        protected bool NavigateTo(IEnumerable<IRegionView> items, IViewModel model)
        {
            // Every view under the key gets the same model. A false result from
            // Controller.NavigateTo is ignored, so this always returns true.
            foreach (var entry in items)
            {
                Controller.NavigateTo(entry, model);
            }

            return true;
        }

        /// <summary>
        /// A false result from Controller.RemoveFrom is ignored, so this always returns true.
        /// </summary>
        protected bool RemoveFromRegion(IEnumerable<IRegionView> items)
        {
            foreach (var entry in items)
            {
                Controller.RemoveFrom(entry);
            }

            return true;
        }
    }
}
