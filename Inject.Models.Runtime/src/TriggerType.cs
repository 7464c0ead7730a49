using System.Xml.Serialization;
using Framework;
using Framework.Application;


namespace Inject.Models.Runtime
{
    /// <summary>
    /// Describes the level of the element a trigger applies to.
    /// </summary>
    /// <remarks>
    /// Trigger hierarchy.  The inner-most trigger that is enabled executes, generally
    /// disabling child triggers.
    /// </remarks>
    public enum TriggerType
    {
        /// <summary>
        /// Ordered from outer to inner level; values are serialized, so the numbers must stay
        /// stable.
        /// </summary>
        Source = 0,
        Entity = 1,
        Property = 2,
        Default = 3,

        // Other names the runtime trigger factories (045) export under.
        Extract = Entity,
        Manual = Property,
        PropertyDefault = Default
    }
}
