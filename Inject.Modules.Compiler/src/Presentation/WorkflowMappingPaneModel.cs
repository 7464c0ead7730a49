/*
 * Pairs a workflow plan tree with a tree of the workflow's application model. When the selection
 * in the model tree changes, the selected item is passed to the plan's filter command. The toolbar
 * collection is created empty.
 */
namespace Inject.Modules.Compiler.Presentation
{
    using System.ComponentModel;
    using Framework.Interactivity;
    using Framework.Presentation;
    using Inject.Models.Runtime;

    public class WorkflowMappingPaneModel : ViewModel, IWorkflowMappingPaneModel
    {
        #region Fields
        private readonly CommandItemCollection<object> _Toolbar;
        private readonly WorkflowPlanViewModel _Plan;
        private readonly ModelTreeViewModel _Model;
        #endregion Fields

        #region Properties
        public CommandItemCollection<object> Toolbar { get { return _Toolbar; } }
        public IWorkflowPlanViewModel Plan { get { return _Plan; } }
        public IModelTreeViewModel Model { get { return _Model; } }
        #endregion Properties
        #region Constructors and Destructors
        public WorkflowMappingPaneModel(Workflow item)
        {
            _Toolbar = BuildToolbar();
            _Plan = new WorkflowPlanViewModel(item);
            _Model = new ModelTreeViewModel(item.Application.Model);
            // Only the model tree is watched, so changes raised by the plan never reach this
            // handler.
            _Model.PropertyChanged += OnPropertyChanged;
        }
        #endregion Constructors and Destructors
        #region Methods
        private CommandItemCollection<object> BuildToolbar()
        {
            var commands = new CommandItemCollection<object>();
            return commands;
        }

        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SelectedItem":
                    // The sender check ignores other sources, and CanExecute guards the call, so a
                    // selection the filter command rejects leaves the plan as it was.
                    if (sender == Model && Plan.FilterCommand.CanExecute(Model.SelectedItem)) Plan.FilterCommand.Execute(Model.SelectedItem);
                    break;
            }
        } 
        #endregion Methods
    }
}
