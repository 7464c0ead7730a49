namespace Framework.Navigation
{
    /// <summary>
    /// Defines mapping of requests by keys to specific views in regions.
    /// </summary>
    /// <typeparam name="TKey">Type of key.</typeparam>
    public interface IViewRequestMap<TKey>
    {
        /// <summary>
        /// Adds the specified view to the map with keys.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="item">View.</param>
        /// <param name="show">True if shows view immidiately.</param>
        /// <returns>True if view is successfully added.</returns>
        bool AddToMap(TKey key, IRegionView item, bool show);


        /// <summary>
        /// Removes the specified view from the map.
        /// </summary>
        /// <param name="key">Key.</param>
        bool RemoveFromMap(TKey key);
    }
}
