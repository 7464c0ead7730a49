using Framework.Application.Data;
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// The phase's sources, entities, properties and their triggers, rooted at the phase. The
    /// nodes pick the phase's task themselves: Execution is Load, the task of extract and load.
    /// </summary>
    public class DataActivityTreeViewModel : TreeViewModel, IDataActivityTreeViewModel
    {
        public DataActivityTreeViewModel(DataActivity item, TriggerTask task)
            : base(new DataActivityWorkflowViewModel(item, null))
        {
        }
    }
}
