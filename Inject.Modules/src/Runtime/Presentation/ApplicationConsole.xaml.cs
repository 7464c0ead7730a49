using System.Windows;
using System.Windows.Data;
using Inject.Runtime;

namespace Inject.Modules.Runtime.Presentation
{
    /// <summary>
    /// The console window: shows the plan and the log of the workflows its model runs.
    /// </summary>
    public partial class ApplicationConsole : Window, IApplicationConsole
    {
        private readonly IApplicationConsoleModel _Model;

        public ApplicationConsole(IApplicationConsoleModel model)
        {
            InitializeComponent();

            _Model = model;
            // The model adds entries on the workflows' threads under this lock.
            BindingOperations.EnableCollectionSynchronization(model.Events, model.Events);
            DataContext = model;
        }

        /// <summary>
        /// Shows the window and starts the run.
        /// </summary>
        public void ShowView()
        {
            Show();
            _Model.Run();
        }
    }
}
