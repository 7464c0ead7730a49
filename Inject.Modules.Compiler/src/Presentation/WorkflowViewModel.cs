/*
 * Editable tree node for one workflow in the application, with one child per phase built from a
 * type-keyed factory table. Opening it publishes a request to show a WorkflowPaneModel. Removing
 * it first publishes close requests for the workflow, phase and compiler debug views, then lets
 * the base removal run, whose delegate deletes the workflow from its application's Workflows
 * collection.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Framework.Events;
using Framework.Interactivity;
using Framework.Application.Infrastructure;
using Framework.Presentation;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Infrastructure.Presentation;
using Inject.Modules.Compiler.Integration;

namespace Inject.Modules.Compiler.Presentation
{
    public class WorkflowViewModel : ApplicationTreeViewItemModel<Workflow>, IWorkflowViewModel
    {
        /// <summary>
        /// Maps each concrete phase type to a constructor for its child view model; keys must match
        /// runtime types exactly.
        /// </summary>
        private readonly Dictionary<Type, Func<Phase, ITreeViewItemModel>> _Factories;
        private Dictionary<Type, Func<Phase, ITreeViewItemModel>> Factories { get { return _Factories; } }

        public override bool IsEditable { get { return true; } }

        public WorkflowViewModel(Workflow item, ITreeViewItemModel parent)
            : base(item, parent, null, w => w.Application.Workflows.Remove(w), () => new WorkflowDescriptor(item))
        {
            // The factory table must exist before InsertChildren looks types up in it.
            _Factories = CreateFactories();
            InsertChildren();
        }

        private void InsertChildren()
        {
            // Children are added in PhaseType order, not in the order stored on the workflow.
            foreach (var action in Item.Phases.OrderBy(action => action.PhaseType))
            {
                // A phase whose runtime type is not one of the three keys makes the lookup throw
                // KeyNotFoundException.
                InsertChild(Factories[action.GetType()](action));
            }
        }

        protected override void BuildContextMenu()
        {
            // Remove and Rename are added ahead of whatever the base class contributes.
            _ContextMenu.Add(new CommandItem<object>("Remove", "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/clear_16x16.png", RemoveCommand, () => this));
            _ContextMenu.Add(new CommandItem<object>("Rename", null, RenameCommand, () => this));

            base.BuildContextMenu();
        }

        private Dictionary<Type, Func<Phase, ITreeViewItemModel>> CreateFactories()
        {
            return new Dictionary<Type, Func<Phase, ITreeViewItemModel>>()
                        {
                            {typeof (ExtractPhase), a => new ExtractPhaseViewModel(a as ExtractPhase, this)},
                            {typeof (TransformPhase), a => new TransformPhaseViewModel(a as TransformPhase, this)},
                            {typeof (LoadPhase), a => new LoadPhaseViewModel(a as LoadPhase, this)}
                        };
        }

        public override void OpenView(IEventAggregator eventAggregator)
        {
            // Each open builds a new WorkflowPaneModel, keyed by this view model's type.
            eventAggregator.GetEvent<ViewRequestEvent<Type>>().Publish(new ViewRequest<Type>(GetType(), new WorkflowPaneModel(Item), ViewRequestType.Show));
        }

        protected override void OnRemove(object parameter)
        {
            var aggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

            // Close requests carry no model, only the view model type that identifies the view to
            // close.
            aggregator.GetEvent<ViewRequestEvent<Type>>().Publish(new ViewRequest<Type>(GetType(), null, ViewRequestType.Close));
            aggregator.GetEvent<ViewRequestEvent<Type>>().Publish(new ViewRequest<Type>(typeof(ExtractPhaseViewModel), null, ViewRequestType.Close));
            aggregator.GetEvent<ViewRequestEvent<Type>>().Publish(new ViewRequest<Type>(typeof(TransformPhaseViewModel), null, ViewRequestType.Close));
            aggregator.GetEvent<ViewRequestEvent<Type>>().Publish(new ViewRequest<Type>(typeof(LoadPhaseViewModel), null, ViewRequestType.Close));
            aggregator.GetEvent<ViewRequestEvent<Type>>().Publish(new ViewRequest<Type>(typeof(ICompilerDebugViewModel), null, ViewRequestType.Close));

            base.OnRemove(parameter);
        }
    }
}
