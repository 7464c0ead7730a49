namespace Inject.Models.Runtime
{
    public interface IWorkflowElement<T> : IWorkflowElement, IElement<T>
    {
    }
}
