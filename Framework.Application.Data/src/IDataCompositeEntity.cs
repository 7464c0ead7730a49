namespace Framework.Application.Data
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents an abstraction of a relationship between two data containers.
    /// </summary>
    public interface IDataCompositeEntity : IDataSourceElement
    {
        /// <summary>
        /// Returns all compositions associated with this entity.
        /// </summary>
        IList<IDataComposition> GetCompositions();
    }
}
