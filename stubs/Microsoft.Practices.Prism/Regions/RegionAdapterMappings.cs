// Stand-in for Prism's region adapter mappings (Microsoft.Practices.Prism.Regions), written from this project's callers.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionAdapter
    {
        IRegion Initialize(object regionTarget, string regionName);
    }

    /// <summary>
    /// Which adapter turns a control of a given type into a region.
    /// </summary>
    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, IRegionAdapter> _Mappings = new Dictionary<Type, IRegionAdapter>();

        public void RegisterMapping(Type controlType, IRegionAdapter adapter)
        {
            _Mappings[controlType] = adapter;
        }

        /// <summary>
        /// The adapter of the closest registered base type, or null.
        /// </summary>
        public IRegionAdapter GetMapping(Type controlType)
        {
            for (var type = controlType; type != null; type = type.BaseType)
            {
                IRegionAdapter adapter;

                if (_Mappings.TryGetValue(type, out adapter))
                    return adapter;
            }

            return null;
        }
    }
}
