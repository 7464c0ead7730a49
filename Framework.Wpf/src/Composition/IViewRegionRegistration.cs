/*
 * Describes a view registration by the name of its target region.
 */
using Framework.Modularity;

namespace Framework.Composition
{
    public interface IViewRegionRegistration
    {
        string RegionName { get; }
    }
}
