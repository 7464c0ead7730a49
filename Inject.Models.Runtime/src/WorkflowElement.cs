/*
 * The base for workflow elements, with IsBlocking false by default; PhaseMapping and
 * TransformPhaseOperation override it.
 */
using Framework;

namespace Inject.Models.Runtime
{
  public abstract class WorkflowElement<T> : Element<T>, IWorkflowElement<T> where T : IWorkflowElement
  {
    public virtual bool IsBlocking
    {
      get { return false; }
    }
    protected WorkflowElement()
    {
    }
    protected WorkflowElement(WorkflowElement<T> original) : base(original)
    {
    }
  }
}
