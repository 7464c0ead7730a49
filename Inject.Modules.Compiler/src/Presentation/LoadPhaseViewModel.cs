/*
 * Tree item for a workflow's load phase. It takes renaming and its context menu from
 * PhaseViewModel and its descriptor from LoadPhaseDescriptor. When opened, it publishes a request
 * to show a SavePhasePaneModel wrapping the phase.
 */
using System;
using Microsoft.Practices.Prism.Events;
using Framework.Application.Infrastructure;
using Framework.Events;
using Framework.Presentation;
using Framework.Interactivity;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Infrastructure.Presentation;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public class LoadPhaseViewModel : PhaseViewModel<LoadPhase>
    {
        /// <summary>
        /// The base receives only a factory for the descriptor, and that factory wraps the same
        /// item given to the base.
        /// </summary>
        public LoadPhaseViewModel(LoadPhase item, ITreeViewItemModel parent) : base(item, parent, () => new LoadPhaseDescriptor(item)) { }

        public override void OpenView(IEventAggregator eventAggregator)
        {
            // Keyed by this view-model type, which lets WorkflowViewModel close this pane by type
            // when the workflow is removed.
            eventAggregator.GetEvent<ViewRequestEvent<Type>>().Publish(new ViewRequest<Type>(GetType(), new SavePhasePaneModel(Item), ViewRequestType.Show));
        }
    }
}
