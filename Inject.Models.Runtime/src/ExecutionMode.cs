namespace Inject.Models.Runtime
{
  /// <summary>
  /// Describes a workflow's execution management mode.
  /// </summary>
  public enum ExecutionMode
  {
    /// <summary>
    /// The workflow is managed by an application.
    /// </summary>
    Auto = 0,
    /// <summary>
    /// Allocated in-memory reference to the workflow instance.
    /// </summary>
    InMemory = 1,
    /// <summary>
    /// Serializing pipeline processing of an instance to storage.
    /// </summary>
    Pipeline = 2
  }


}
