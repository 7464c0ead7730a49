/*
 * Tree item for a workflow's extract phase. It gets renaming and its context menu from
 * PhaseViewModel and its descriptor from ExtractPhaseDescriptor. When opened, it publishes a
 * request to show an ExtractPhasePaneModel wrapping the phase.
 */
using System;
using Framework.Application.Infrastructure;
using Framework.Events;
using Framework.Expressions;
using Framework.Presentation;
using Framework.Interactivity;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Infrastructure.Presentation;
using Inject.Runtime;
using Microsoft.Practices.Prism.Events;

namespace Inject.Modules.Compiler.Presentation
{
    public class ExtractPhaseViewModel : PhaseViewModel<ExtractPhase>
    {
        /// <summary>
        /// The descriptor comes from a factory that the base invokes, and it captures the same item
        /// that is handed to the base.
        /// </summary>
        public ExtractPhaseViewModel(ExtractPhase item, ITreeViewItemModel parent) : base(item, parent, () => new ExtractPhaseDescriptor(item)) { }

        public override void OpenView(IEventAggregator eventAggregator)
        {
            // Keyed by this view-model type, which lets WorkflowViewModel close this pane by type
            // when the workflow is removed.
            eventAggregator.GetEvent<ViewRequestEvent<Type>>().Publish(new ViewRequest<Type>(GetType(), new ExtractPhasePaneModel(Item), ViewRequestType.Show));
        }
    }
}
