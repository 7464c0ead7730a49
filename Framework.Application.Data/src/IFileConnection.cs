namespace Framework.Application.Data
{
    /// <summary>
    /// Represents a file connection.
    /// </summary>
    public interface IFileConnection : IConnection
    {
        /// <summary>
        /// Returns the data source associated with this connection.
        /// </summary>
        IDataSource GetSource();

        /// <summary>
        /// The path of the schema information to read.
        /// </summary>
        string SchemaPath { get; }

        /// <summary>
        /// Indicates that the schema information is already defined in the file.
        /// </summary>
        bool SchemaOnFirsRow { get; }

        /// <summary>
        /// Indicates the number of rows reserved for header information.
        /// </summary>
        int HeaderSizeInRows { get; }

        /// <summary>
        /// Indicates the number of rows reserved for footer information.
        /// </summary>
        int FooterSizeInRows { get; }
    }
}
