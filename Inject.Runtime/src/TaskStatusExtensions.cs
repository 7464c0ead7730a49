/*
 * Maps a task status to display text taken from the resources.
 */
#region

using System.Threading.Tasks;
using Inject.Runtime.Properties;

#endregion

namespace Inject.Runtime
{
    public static class TaskStatusExtensions
    {
		#region Methods

		public static string GetString(this TaskStatus status)
		{
			// The three waiting states, WaitingForActivation, WaitingToRun and
			// WaitingForChildrenToComplete, fall to the default case and share one waiting text.
			switch (status)
			{
                case TaskStatus.RanToCompletion:
                    return Resources.TaskStatusRanToCompletion;
                case TaskStatus.Canceled:
                    return Resources.TaskStatusCanceled;
                case TaskStatus.Faulted:
                    return Resources.TaskStatusFaulted;
                case TaskStatus.Running:
                    return Resources.TaskStatusRunning;
                case TaskStatus.Created:
                    return Resources.TaskStatusCreated;
                default:
			        return Resources.TaskStatusWaiting;
			}
		}

		#endregion
    }
}
