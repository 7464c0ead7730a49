namespace Inject.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines a model.
    /// </summary>
    public interface IDimensionModel
    {
        /// <summary>
        /// Gets the list of attributes which belong to a model and are shared
        /// by all dimensions (within the model).
        /// </summary>
        IList<IDimensionAttribute> Attributes { get; }

        /// <summary>
        /// Gets the list of hierarchies which belong to a model and are shared
        /// by all dimensions (within the model).
        /// </summary>
        IList<IHierarchy> Hierarchies { get; }

        /// <summary>
        /// Gets the name of a model.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the unique identifier of a model.
        /// </summary>
        string Id { get; }
    }
}
