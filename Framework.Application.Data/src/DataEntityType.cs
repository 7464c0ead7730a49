namespace Framework.Application.Data
{
    /// <summary>
    /// Specifies the type of data store an entity presents.
    /// </summary>
    public enum DataEntityType
    {
        /// <summary>
        /// The type of data entity is a table.
        /// </summary>
        Table = 0,
        /// <summary>
        /// The type of data entity is a select statement (view).
        /// </summary>
        View = 1,
        /// <summary>
        /// The type of data entity is a sequence.
        /// </summary>
        Sequence = 2
    }
}
