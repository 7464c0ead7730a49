namespace Inject.Models.Runtime
{
    /// <summary>
    /// Indicates that an activity prevents scheduling of activities after its execution.
    /// </summary>
    public interface IWorkflowElement : IElement
    {
        /// <summary>
        /// Defines an activity that blocks the process to guarantee
        /// its execution.
        /// </summary>
        bool IsBlocking { get; }
    }


}
