using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Framework.Presentation;
using Inject.Modules.Infrastructure.Loggers;
using Inject.Runtime;

namespace Inject.Modules.Runtime.Presentation
{
    /// <summary>
    /// Runs the current solution's workflows and holds their log and plan.
    /// </summary>
    public interface IApplicationConsoleModel : IViewModel
    {
        ObservableCollection<LoggingItem> Events { get; }

        IWorkflowPlan Plan { get; }

        ICommand CancelCommand { get; }

        Task Run();

        Task Run(bool scheduled);
    }
}
