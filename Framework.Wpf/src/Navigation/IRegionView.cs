using Framework.Presentation;


namespace Framework.Navigation
{
    /// <summary>
    /// Exposes access to data of a view that is a view model in some region.
    /// </summary>
    public interface IRegionView
    {
        /// <summary>
        /// Gets name of the region where view is shown.
        /// </summary>
        string RegionName { get; }

        /// <summary>
        /// Represents sub-region of region where the view is shown.
        /// </summary>
        string ViewName { get; }

        /// <summary>
        /// Gets view object associated with the view.
        /// </summary>
        object Content { get; }

        /// <summary>
        /// Gets view model with whom the view is associated.
        /// </summary>
        IViewModel Context { get; }
    }
}
