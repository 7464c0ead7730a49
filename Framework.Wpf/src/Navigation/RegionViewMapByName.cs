using Microsoft.Practices.Prism.Regions;

namespace Framework.Navigation
{
    /// <summary>
    /// Implements a custom RegionViewMap that indexes the keys by a string value.
    /// </summary>
    public class RegionViewMapByName : RegionViewMap<string>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionViewMapByName"/> class.
        /// </summary>
        public RegionViewMapByName(IRegionManager regionManager) : base(regionManager)
        {
        }

        #endregion

        #region Public Members       

        /// <summary>
        /// Adds an RegionView instance to the Map by the viewName being suppplied as the Key.
        /// </summary>
        public bool AddToMap(RegionView item)
        {
            // The view name is the key. Two views with the same view name but different regions
            // share one key and are shown or removed together.
            return AddToMap(item.ViewName, item);
        }

        #endregion
    }
}
