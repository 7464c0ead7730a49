namespace Framework.Application.Data
{
    using System;

    /// <summary>
    /// Represents a data key of the storage.
    /// </summary>
    public interface IDataKey
    {
        /// <summary>
        /// Guids of the key properties. A composite key holds more than one.
        /// </summary>
        Guid[] Keys { get; }
    }
}
