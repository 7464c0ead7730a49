namespace Inject.Models.Runtime
{
  /// <summary>
  /// Describes a workflow's execution status.
  /// </summary>
  public enum ApplicationStatus
  {
    /// <summary>
    /// Values are not consecutive; the numbers are stored, so keep them.
    /// </summary>
    Created = 0,
    RanToCompletion = 5,
    Faulted = 7
  }
}
