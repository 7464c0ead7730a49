namespace Framework.Application.Data
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents an abstraction of a relationship between two properties.
    /// </summary>
    /// <remarks>
    /// SourceName and TargetName contain the name of the property
    /// and IReference the name of the property in a composite key that
    /// is used to associcate the target with the source by its value. 
    /// </remarks>
    public interface IDataAssociation : IDataSourceElement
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
        /// Returns the source entity of this relationship.
        /// </summary>
        IDataEntity GetSource();

        /// <summary>
        /// Returns the target entity of this relationship.
        /// </summary>
        IDataEntity GetTarget();

        /// <summary>
        /// Returns all property references associated with
        /// the source property and the target property.
        /// </summary>
        IList<IDataReference> GetReferences();
    }
}
