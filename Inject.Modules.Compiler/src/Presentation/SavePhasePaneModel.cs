using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Pane of a load phase, as ExtractPhasePaneModel is for an extract phase.
    /// </summary>
    public class SavePhasePaneModel : DataActivityPaneModel<LoadPhase>
    {
        public SavePhasePaneModel(LoadPhase item) : base(item, TriggerTask.Execution) {}
    }
}
