namespace Framework.Application.Data
{
    /// <summary>
    /// Represents an abstraction of a relationship between two properties.
    /// </summary>
    public interface IDataReference : IDataSourceElement
    {
        /// <summary>
        /// Gets the entity name of the source.
        /// </summary>
        string SourceName { get; }

        /// <summary>
        /// Gets the entity name of the target.
        /// </summary>
        string TargetName { get; }

        /// <summary>
        /// Returns the source property of this relationship.
        /// </summary>
        IDataProperty GetSource();

        /// <summary>
        /// Returns the target property of this relationship.
        /// </summary>
        IDataProperty GetTarget();
    }
}
