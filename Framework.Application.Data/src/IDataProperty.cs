namespace Framework.Application.Data
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a property of a data container.
    /// </summary>
    public interface IDataProperty : IDataSourceElement
    {
        /// <summary>
        /// Gets the ordinal position of this property.
        /// </summary>
        /// <remarks>
        /// Represents the 1-base ordinal position.
        /// </remarks>
        int Ordinal { get; }

        /// <summary>
        /// Gets the schema in which the property is defined.
        /// </summary>
        string Schema { get; }

        /// <summary>
        /// Gets an unique id for this entity.
        /// </summary>
        /// <remarks>
        /// This is the compositum of the entity name and the identifier of the property.
        /// </remarks>
        Guid PropertyUid { get; }

        /// <summary>
        /// Gets the data type of the property.
        /// </summary>
        Type PropertyType { get; }

        /// <summary>
        /// Gets or sets the display format of the property.
        /// </summary>
        string Format { get; set; }

        /// <summary>
        /// Gets or sets the original expression of the property.
        /// </summary>
        string Expression { get; set; }

        /// <summary>
        /// Gets the provider specific data type.
        /// </summary>
        int ProviderType { get; }

        /// <summary>
        /// Gets the default value of the property.
        /// </summary>
        object DefaultValue { get; }

        /// <summary>
        /// Gets a value indicating whether the property is an auto-increment column.
        /// </summary>
        bool AutoIncrement { get; }

        /// <summary>
        /// Gets a value indicating whether the property is a primary key column.
        /// </summary>
        bool IsPrimaryKey { get; }

        /// <summary>
        /// Gets a value indicating whether the property is an identity column.
        /// </summary>
        bool IsIdentity { get; }

        /// <summary>
        /// Gets a value indicating whether the property is nullable.
        /// </summary>
        bool IsNullable { get; }

        /// <summary>
        /// Gets a value indicating whether the property is a read-only.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Gets a value indicating whether the column only contains unique values.
        /// </summary>
        bool IsUnique { get; }

        /// <summary>
        /// Gets a list of defined permitted value.
        /// </summary>
        IList<object> GetPickList();

        /// <summary>
        /// Gets type information associated with this property.
        /// </summary>
        ITypeInfo GetTypeInfo();

        /// <summary>
        /// Gets the width of the data store.
        /// </summary>
        /// <remarks>
        /// Length in characters, bytes or similar.
        /// </remarks>
        int GetWidth();

        /// <summary>
        /// Gets the associated parent.
        /// </summary>
        IDataEntity GetEntity();
    }
}
