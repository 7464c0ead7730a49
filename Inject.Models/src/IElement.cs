namespace Inject.Models
{
    using System;

    /// <summary>
    /// Common identity and timestamps of a stored element.
    /// </summary>
    public interface IElement
    {
        /// <summary>
        /// Gets the universal identifier which is unique across all
        /// applications. When unavailable, locally assigned unique identifier
        /// is used within scope of the application.
        /// </summary>
        /// <value>The uid.</value>
        Guid Uid { get; }

        /// <summary>
        /// Name, description and both timestamps are settable; Uid is read-only once assigned.
        /// </summary>
        string Name { get; set; }

        string Description { get; set; }

        DateTime Creation { get; set; }

        DateTime Revision { get; set; }
    }
}
