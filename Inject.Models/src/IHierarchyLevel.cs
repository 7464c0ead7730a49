namespace Inject.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// Node in a hierarchy linked to both its parent and its children.
    /// </summary>
    public interface IHierarchyLevel
    {
        /// <summary>
        /// Gets the level.
        /// </summary>
        int Level { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the parent. Typically at level+1.
        /// </summary>
        IHierarchyLevel Parent { get; }

        /// <summary>
        /// Gets the children.
        /// </summary>
        IList<IHierarchyLevel> Children { get; }
    }
}
