namespace Framework.Application.Data
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents a generic remotely process.
    /// </summary>
    public interface IWorkFlowProcess : IDataProcess, IDisposable
    {
        /// <summary>
        /// Raised when the process ends and carries its final task status.
        /// </summary>
        event EventHandler<EventArgs<TaskStatus>> RunCompleted;
    }
}
