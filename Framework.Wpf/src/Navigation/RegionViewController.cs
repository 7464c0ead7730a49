/*
 * Shows and removes region views for IRegionView descriptors through the Prism region manager.
 * NavigateTo validates the item with CanNavigateTo, finds its region, puts the item's content
 * there under its view name, sets its DataContext, then asks the region to navigate to that name.
 * RemoveFrom makes the same checks, then deactivates and removes whatever view is registered under
 * that name. Both return false instead of throwing when the item or region cannot be used.
 */
using System;
using Framework.Presentation;
using Microsoft.Practices.Prism.Regions;
using System.Windows;

namespace Framework.Navigation
{
    /// <summary>
    /// Coordinates the content of a single region to the value of RegionViewSelectorItem.ViewName when a single selection is made.
    /// <remarks>Used by the RegionViewMap and RegionSwitchMenu classes.</remarks>
    /// </summary>
    public class RegionViewController
    {
        private readonly IRegionManager _RegionManager;
       
        protected IRegionManager RegionManager
        {
            get { return _RegionManager; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionViewController"/> class.
        /// </summary>
        public RegionViewController(IRegionManager regionManager)
        {
            _RegionManager = regionManager;
        }

        /// <summary>
        /// Shows the specified item in the region.        
        /// </summary>
        /// <returns>Indicates the outcome of request in Boolean truth value.</returns>
        public virtual bool NavigateTo(IRegionView item, IViewModel model)
        {
            // CanNavigateTo has already confirmed that the item is non-null, has a view name and
            // names a registered region, so the region lookup below uses a known name.
            if (CanNavigateTo(item))
            {
                IRegion region = RegionManager.Regions[item.RegionName];

                if (region != null)
                {
                    // Content is read once into a local because a RegionView created without
                    // keepContentAlive disposes its old content and calls its delegate again on
                    // every read.
                    var view = item.Content;

                    if (view != null)
                    {
                        object existing = region.GetView(item.ViewName);

                        // Reference comparison: if the same instance is already registered under
                        // this name, it is not added a second time; a rebuilt instance replaces
                        // the old one.
                        if (existing != view)
                        {
                            if (existing != null)
                            {
                                region.Remove(existing);
                            }

                            region.Add(view, item.ViewName);
                        }

                        // A view model supplied by the item takes precedence, and the model
                        // argument is used only when the item's Context is null.
                        OnNavigateTo(view as FrameworkElement, item.Context ?? model);

                        region.RequestNavigate(item.ViewName);

                        return true;
                    }
                }
            }

            // Reached when the item fails validation, the region lookup yields null, or the item
            // has no content.
            return false;
        }

        public virtual bool RemoveFrom(IRegionView item)
        {
            if (CanNavigateTo(item))
            {
                IRegion region = RegionManager.Regions[item.RegionName];

                if (region != null)
                {
                    object existing = region.GetView(item.ViewName);

                    if (existing != null)
                    {
                        // The view is deactivated first so that the region no longer counts it as
                        // active when it is removed.
                        region.Deactivate(existing);
                        region.Remove(existing);

                        return true;
                    }
                }
            }

            return false;
        }

        public virtual bool CanNavigateTo(IRegionView item)
        {
            return (item != null && 
                    !String.IsNullOrEmpty(item.ViewName) && 
                    RegionManager.Regions.ContainsRegionWithName(item.RegionName));
        }

        private void OnNavigateTo(FrameworkElement view, IViewModel model)
        {
            if (view != null && model != null)
            {
                lock (view)
                {
                    view.DataContext = model;
                }
            }
        }
    }
}
