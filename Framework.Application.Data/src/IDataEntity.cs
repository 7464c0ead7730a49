namespace Framework.Application.Data
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a generic data container.
    /// </summary>
    public interface IDataEntity : IDataSourceElement
    {
        /// <summary>
        /// Determines if this entity is a view.
        /// </summary>
        bool IsView { get; }

        /// <summary>
        /// Gets the schema in which the entity is defined.
        /// </summary>
        string Schema { get; }

        /// <summary>
        /// Gets an unique id for this entity.
        /// </summary>
        /// <remarks>
        /// This is the compositum of the datasource name and the identifier of the entity.
        /// </remarks>
        Guid EntityUid { get; }

        /// <summary>
        /// Gets true if an identifier column is used.
        /// </summary>
        bool IdentityOn { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the entity can be read.
        /// </summary>
        bool CanSelect { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the entity can insert data.
        /// </summary>
        bool CanInsert { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the entity can update data.
        /// </summary>
        bool CanUpdate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the entity can delete data.
        /// </summary>
        bool CanDelete { get; set; }

        /// <summary>
        /// Returns the unique key of this container.
        /// </summary>
        IDataKey GetKey();

        /// <summary>
        /// Returns all properties associated with this entity.
        /// </summary>
        IList<IDataProperty> GetProperties();

        /// <summary>
        /// Returns all associations associated with this entity.
        /// </summary>
        IList<IDataAssociation> GetAssociations();
    }
}
