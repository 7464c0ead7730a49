/*
 * Creates a load phase with a default name and creation time, adds it to the given workflow, and
 * attaches a write-mode mapping only when there is exactly one.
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
    public sealed class LoadPhaseFactory
    {
        #region static methods.
        public static LoadPhase Create(Workflow workflow)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var activity = unitOfWork.Create<LoadPhase>();
                activity.Name = Resources.LoadActivityFactoryDefaultName;
                activity.Creation = DateTime.Now;
                workflow.Phases.Add(activity);
                // Called after the phase is added, since AppendMapping reads activity.Workflow.
                AppendMapping(activity);
                return activity;
            }
        }

        private static void AppendMapping(LoadPhase activity)
        {
            var mappings = activity.Workflow.Application.Mappings.Where(m => m.WriteMode);
            // Only exactly one WriteMode mapping is attached, with Union aggregation and Replace
            // conflict; zero or several leave the phase without mappings.
            if (mappings.Count() == 1)
            {
                activity.Mappings.Add(new PhaseMapping(mappings.Single(), ContextAggregation.Union, ContextConflict.Replace));
            }
        }
        #endregion
    }
}
