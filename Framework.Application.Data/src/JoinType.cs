namespace Framework.Application.Data
{
    /// <summary>
    /// Represents the possible join types to associating
    /// the values of two entities.
    /// </summary>
    /// <example>
    /// Select ... From left [Inner|Outer Left|Outer Right|Outer|Full] Join right
    /// </example>
    public enum JoinType
    {
        /// <summary>
        /// Underlying values are 0 to 3. There is no separate value for a full join.
        /// </summary>
        Inner,
        Outer,
        OuterLeft,
        OuterRight
    }
}
