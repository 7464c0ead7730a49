namespace Framework.Application.Data
{
    /// <summary>
    /// Represents the possible aggregation methods of two item contexts.
    /// </summary>
    public enum ContextAggregation
    {
        /// <summary>
        /// Uses no specific aggregation method.
        /// </summary>
        None,
        /// <summary>
        /// Basic union, where all unique rows from both data sets are used.
        /// </summary>
        /// <remarks>
        /// Concatenation, duplicate rows of row key, set by option.
        /// </remarks>
        Union,
        /// <summary>
        /// Basic difference, where only unique rows of right are used
        /// and only common rows of left are used.
        /// </summary>
        /// <remarks>
        /// Inner equi-join where left and right are unmatched
        /// between left.key and rights foreign key.
        /// </remarks>
        Exclusion,
        /// <summary>
        /// Basic intersection, where only unique rows are used
        /// and only common rows of left are used.
        /// </summary>
        /// <remarks>
        /// Inner equi-join where left and right are matched
        /// between left.key and rights foreign key.
        /// </remarks>
        Intersection
    }
}
