namespace Inject.Models
{
    /// <summary>
    /// Provide metadata for a model.
    /// </summary>
    public interface IDimensionModelMetaData
    {
        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the invariant name for model.
        /// Invariant is an agreed upon identifier used in system maintenance
        /// configurations.
        /// </summary>
        string Invariant { get; }
    }
}
