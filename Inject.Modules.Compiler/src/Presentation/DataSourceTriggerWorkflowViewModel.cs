/*
 * Binds the generic trigger view model to data sources and their mappings, and makes its protected
 * base constructor public.
 */
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public class DataSourceTriggerWorkflowViewModel : TriggerWorkflowViewModel<DataSource, DataSourceMapping>
    {
        public DataSourceTriggerWorkflowViewModel(MappingElementTrigger<DataSource, DataSourceMapping> item, ITreeViewItemModel parent)
            : base(item, parent)
        {
        }
    }
}
