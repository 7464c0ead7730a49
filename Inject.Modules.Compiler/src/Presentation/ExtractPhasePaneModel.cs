/*
 * Specialises the data activity pane for extract phases, and always builds its mapping tree for
 * the execution trigger task.
 */
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using Inject.Models;
using Inject.Providers;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;
using Inject.Modules.Infrastructure;
using Framework.Application;
using Framework.Application.Data;
using Framework.Presentation;
using Framework.Interactivity;

namespace Inject.Modules.Compiler.Presentation
{
    public class ExtractPhasePaneModel : DataActivityPaneModel<ExtractPhase>
    {
        /// <summary>
        /// Callers cannot choose the task; every extract phase pane passes TriggerTask.Execution to
        /// the base pane.
        /// </summary>
        public ExtractPhasePaneModel(ExtractPhase item) : base(item, TriggerTask.Execution) {}
    }
}
