/*
 * Binds the generic trigger view model to data entities and their mappings, and makes its
 * protected base constructor public.
 */
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public class DataEntityTriggerWorkflowViewModel : TriggerWorkflowViewModel<DataEntity, DataEntityMapping>
    {
        public DataEntityTriggerWorkflowViewModel(MappingElementTrigger<DataEntity, DataEntityMapping> item, ITreeViewItemModel parent)
            : base(item, parent)
        {
        }
    }
}
