/*
 * Creates an extract phase with a default name and creation time, adds it to the given workflow,
 * and then tries to attach a single read-mode mapping. The unit of work taken from the service
 * locator is disposed when Create returns.
 */
using System;
using System.Linq;
using Framework.Application.Data;
using Framework.Integration;
using Inject.Models.Runtime;
using Inject.Models;
using CommonServiceLocator;
using Inject.Modules.Compiler.Properties;

namespace Inject.Modules.Compiler.Integration
{
    public sealed class ExtractPhaseFactory
    {
        #region static methods
        public static ExtractPhase Create(Workflow workflow)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var activity = unitOfWork.Create<ExtractPhase>();
                activity.Name = Resources.ExtractActivityFactoryDefaultName;
                activity.Creation = DateTime.Now;
                workflow.Phases.Add(activity);
                // Runs after the phase is added to the workflow, and AppendMapping reaches the
                // application's mappings through activity.Workflow.
                AppendMapping(activity);
                
                return activity;
            }
        }

        private static void AppendMapping(ExtractPhase activity)
        {
            // Extract picks read-mode mappings and uses no aggregation, so the rows read are inserted
            // as Added and the load writes them; load uses Union.
            var mappings = activity.Workflow.Application.Mappings.Where(m => m.ReadMode);
            // A mapping is attached only when exactly one mapping has ReadMode set: with zero, or
            // with three such mappings, the phase is returned with no mappings.
            if (mappings.Count() == 1)
            {
                activity.Mappings.Add(new PhaseMapping(mappings.Single(), ContextAggregation.None, ContextConflict.Replace));
            }
        }
        #endregion
    }
}
