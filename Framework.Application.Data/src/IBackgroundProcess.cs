namespace Framework.Application.Data
{
    using System;

    /// <summary>
    /// Represents a generic backround process.
    /// </summary>
    public interface IBackgroundProcess : IDataProcess, IDisposable
    {
        /// <summary>
        /// Stops the background process.
        /// </summary>
        void Stop();
    }
}
