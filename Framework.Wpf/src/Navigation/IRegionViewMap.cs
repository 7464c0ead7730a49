using Framework.Presentation;

namespace Framework.Navigation
{
    /// <summary>
    /// Defines region view map behavior.
    /// </summary>
    public interface IRegionViewMap<TKey>
    {
        /// <summary>
        /// Adds region view to the map.
        /// </summary>
        bool AddToMap(TKey key, IRegionView item);

        /// <summary>
        /// Removes item from the map.
        /// </summary>
        /// <param name="key">Key for item.</param>
        bool RemoveFromMap(TKey key);

        /// <summary>
        /// Requests to show a view by the specified view map key in the associated region defined in
        /// an implementation.
        /// </summary>
        bool RequestView(TKey key);

        /// <summary>
        /// Requests to show a view by the specified view map key in the associated region defined in
        /// an implementation.
        /// </summary>
        /// <param name="viewModel">
        /// View model to bind the view object.
        /// </param>
        bool RequestView(TKey key, IViewModel viewModel);

        /// <summary>
        /// Removes a view in the specified view map key.
        /// </summary>
        bool RemoveView(TKey key);

        /// <summary>
        /// Removes all views. Views mapped with keys stay unchanged.
        /// </summary>
        void RemoveAllViews();
    }
}
