namespace Framework.Application.Data
{
    /// <summary>
    /// The kinds of schema information a schema adapter reads.
    /// </summary>
    public enum DbCollectionType
    {
        Databases,
        Tables,
        Columns,
        ForeignKeys,
        ForeignColumns,
        Indexes
    }
}
