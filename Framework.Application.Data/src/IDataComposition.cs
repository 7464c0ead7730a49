namespace Framework.Application.Data
{
    /// <summary>
    /// Represents an abstraction of a relationship between two properties
    /// using an explicit relational operator (e.g. inner join).
    /// </summary>
    /// <remarks>
    /// PropertyNameSource and PropertyNameTarget contain the name of the property
    /// and IReference the name of the property in a composite key that
    /// is used to associcate the target with the source by its value.
    /// </remarks>
    public interface IDataComposition : IDataAssociation
    {
        /// <summary>
        /// The relation type can be explicitly specified.
        /// </summary>
        JoinType JoinType { get; set; }
    }
}
