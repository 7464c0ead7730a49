// Stand-in for Prism's region manager (Microsoft.Practices.Prism.Regions), written from this project's callers.
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
    }

    public interface IRegionCollection
    {
        /// <summary>
        /// The region with that name, or null when there is none.
        /// </summary>
        IRegion this[string regionName] { get; }

        bool ContainsRegionWithName(string regionName);

        void Add(IRegion region);
    }

    public class RegionManager : IRegionManager
    {
        private readonly RegionCollection _Regions = new RegionCollection();

        public IRegionCollection Regions
        {
            get { return _Regions; }
        }

        private sealed class RegionCollection : IRegionCollection
        {
            private readonly Dictionary<string, IRegion> _Items = new Dictionary<string, IRegion>();

            public IRegion this[string regionName]
            {
                get
                {
                    IRegion region;
                    return regionName != null && _Items.TryGetValue(regionName, out region) ? region : null;
                }
            }

            public bool ContainsRegionWithName(string regionName)
            {
                return regionName != null && _Items.ContainsKey(regionName);
            }

            public void Add(IRegion region)
            {
                _Items.Add(region.Name, region);
            }
        }
    }
}
