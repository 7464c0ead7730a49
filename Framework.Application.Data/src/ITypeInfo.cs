namespace Framework.Application.Data
{
    using System;

    /// <summary>
    /// Represents the type information of a data store.
    /// </summary>
    public interface ITypeInfo
    {
        /// <summary>
        /// Gets the Type that corresponds the DBType.
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the data type of the database provider.
        /// </summary>
        int ProviderType { get; }

        /// <summary>
        /// Gets the size of the data required to represent the value.
        /// </summary>
        int Size { get; }
    }
}
