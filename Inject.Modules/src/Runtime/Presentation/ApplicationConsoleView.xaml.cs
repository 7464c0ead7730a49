using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Inject.Modules.Runtime.Presentation
{
    /// <summary>
    /// The console in the designer's document region: the plan and the log of the run its model
    /// (the view request's) makes.
    /// </summary>
    public partial class ApplicationConsoleView : UserControl
    {
        public ApplicationConsoleView()
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// The model adds entries on the workflows' threads under this lock.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var model = e.NewValue as IApplicationConsoleModel;

            if (model != null)
                BindingOperations.EnableCollectionSynchronization(model.Events, model.Events);
        }
    }
}
