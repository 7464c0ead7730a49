using Framework.Application.Data;
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Trigger node of a workflow plan.
    /// </summary>
    public interface ITriggerWorkflowViewModel<TTarget, TMapping> : ITreeViewItemModel
        where TTarget : class, IDataElement
        where TMapping : TriggeredMappingElement<TTarget, TMapping>
    {
        string Name { get; }
        string IconPackUri { get; }
    }
}
