using System;
using Framework.Presentation;
using Microsoft.Practices.Prism.Regions;

namespace Framework.Navigation
{
    /// <summary>
    /// Implements a custom RegionViewMap that indexes the keys by a Type object.
    /// </summary>
    public class RegionViewMapByType : RegionViewMap<Type>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionViewMapByType"/> class.
        /// </summary>
        public RegionViewMapByType(IRegionManager regionManager) : base(regionManager)
        {
        }

        #endregion

        #region Public Members        

        /// <summary>
        /// Adds an RegionView instance to the Map with the type T as the Key.
        /// </summary>
        public bool AddToMap<T>(RegionView item)
        {
            // The key is T itself, not the item's view name or content type.
            return AddToMap(typeof(T), item);
        }

       /// <summary>
        /// Removes the view from a specified key.
        /// </summary>
        public bool RemoveFromMap<T>()
        {
            return RemoveFromMap(typeof(T));
        }

        /// <summary>
        /// Requests that the item be navigated to based on the ViewModel's type.        
        /// </summary>
        public bool RequestView(IViewModel viewModel)
        {
            // Keyed on the runtime type of the view model, so a derived view model does not find
            // views registered under its base type. A null viewModel throws here.
            return RequestView(viewModel.GetType(), viewModel);
        }

        /// <summary>
        /// Removes a view by the type of its ViewModel.
        /// </summary>
        public bool RemoveFromRegion(IViewModel viewModel)
        {
            // Removes by the runtime type of the view model, the same key rule as
            // RequestView(IViewModel).
            return RemoveView(viewModel.GetType());
        }

        /// <summary>
        /// Requests that the item be navigated to based on the T type information.        
        /// </summary>
        public bool RequestView<T>(IViewModel viewModel)
        {
            // Keys on T whatever the model's runtime type is, but the model is still passed on to
            // the views.
            return RequestView(typeof(T), viewModel);
        }

        /// <summary>
        /// Removes a view by the T type information
        /// </summary>
        public bool RemoveFromRegion<T>()
        {
            return RemoveView(typeof(T));
        }

        #endregion
    }
}
