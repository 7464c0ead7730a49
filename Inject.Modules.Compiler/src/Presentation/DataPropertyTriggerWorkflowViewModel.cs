/*
 * Binds the generic trigger view model to data properties and their mappings, and makes its
 * protected base constructor public.
 */
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public class DataPropertyTriggerWorkflowViewModel : TriggerWorkflowViewModel<DataProperty, DataPropertyMapping>
    {
        public DataPropertyTriggerWorkflowViewModel(MappingElementTrigger<DataProperty, DataPropertyMapping> item, ITreeViewItemModel parent)
            : base(item, parent)
        {
        }
    }
}
