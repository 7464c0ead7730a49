namespace Framework.Application.Data
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents a generic process.
    /// </summary>
    public interface IDataProcess : IDisposable
    {
        /// <summary>
        /// Starts the process.
        /// </summary>
        void Start();

        /// <summary>
        /// Cancels the process.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Gets a indicator that the background process is running.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Gets the status of the thread of the background process.
        /// </summary>
        TaskStatus Status { get; }
    }
}
