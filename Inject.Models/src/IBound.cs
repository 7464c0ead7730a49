namespace Inject.Models
{
    /// <summary>
    /// One end of a range on a dimension attribute; a lower and an upper bound together delimit a
    /// series.
    /// </summary>
    public interface IBound
    {
        /// <summary>
        /// Gets the type of bound.
        /// </summary>
        BoundType BoundType { get; }

        /// <summary>
        /// Gets the index type.
        /// </summary>
        IndexType IndexType { get; }

        /// <summary>
        /// Gets the type of start.
        /// </summary>
        StartType StartType { get; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        object Value { get; }

        /// <summary>
        /// Gets the actual value.
        /// </summary>
        object Actual { get; }

        /// <summary>
        /// Gets the opposite bound. By convention, only relative values can
        /// have opposite bounds.
        /// </summary>
        IBound Opposite { get; }
    }
}
