namespace Inject.Runtime
{
	/// <summary>
	/// A workflow phase run as a task over the workflow's data context.
	/// </summary>
	public interface IPhaseTask : ITask
	{
	}
}
