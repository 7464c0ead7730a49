namespace Inject.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// Ordered set of levels over a model's attributes.
    /// </summary>
    public interface IHierarchy
    {
        /// <summary>
        /// Gets the levels. They should be defined as lowest to highest.
        /// </summary>
        IList<IHierarchyLevel> Levels { get; }
    }
}
