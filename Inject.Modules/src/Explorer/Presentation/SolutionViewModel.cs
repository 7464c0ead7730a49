using System;
using CommonServiceLocator;
using Framework.Application.Infrastructure;
using Framework.Events;
using Framework.Presentation;
using Inject.Modules.Compiler.Presentation;
using Inject.Modules.Runtime.Presentation;
using Inject.Runtime;
using Microsoft.Practices.Prism.Events;

namespace Inject.Modules.Explorer.Presentation
{
    /// <summary>
    /// The solution node of the explorer: new, open and save through the solution file, with the
    /// groups of the solution's application under it. Its Open runs the solution's workflows in the
    /// console, the compiler's debug view.
    /// </summary>
    public class SolutionViewModel : SolutionModuleViewModel<SolutionFile>, ISolutionViewModel
    {
        public bool Debuggable
        {
            get { return Item.Application.Workflows.Count > 0; }
        }

        public override string Name
        {
            get { return Item.Application.Name; }
            set { Item.Application.Name = value; }
        }

        public SolutionViewModel(Solution item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            UpdateModel();
        }

        /// <summary>
        /// Shows the console over a new plan of the solution's workflows and runs them all now,
        /// whatever their schedule.
        /// </summary>
        public override void OpenView(IEventAggregator eventAggregator)
        {
            var console = ServiceLocator.Current.GetInstance<IApplicationConsoleModel>();

            eventAggregator.GetEvent<ViewRequestEvent<Type>>().Publish(new ViewRequest<Type>(typeof(ICompilerDebugViewModel), console, ViewRequestType.Show));
            console.Run(false);
        }

        /// <summary>
        /// New and open replace the solution's application, so the groups are built again.
        /// </summary>
        protected override void UpdateModel()
        {
            Children.Clear();
            InsertChild(new WorkflowGroupViewModel(Item.Application, this));
            InsertChild(new ConnectionGroupViewModel(Item.Application, this));
            InsertChild(new DataMappingGroupViewModel(Item.Application, this));
            InsertChild(new LocalizationGroupViewModel(Item.Application, this));
            RaisePropertyChanged(() => Name);
        }
    }
}
