/*
 * Creates a transform phase with its default resource name and the current local time, and appends
 * it to the workflow's phases. WorkflowFactory calls it after the extract factory and before the
 * load factory, so the phases are added in that order.
 */
using System;
using Framework.Integration;
using Inject.Models.Runtime;
using CommonServiceLocator;
using Inject.Modules.Compiler.Properties;

namespace Inject.Modules.Compiler.Integration
{
    public sealed class TransformPhaseFactory
    {
        #region static methods
        /// <summary>
        /// The transform phase starts with no mappings, unlike the extract and load phases.
        /// </summary>
        public static TransformPhase  Create(Workflow workflow)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var activity = unitOfWork.Create<TransformPhase>();
                activity.Name = Resources.TransformActivityFactoryDefaultName;
                activity.Creation = DateTime.Now;
                workflow.Phases.Add(activity);
                return activity;                
            }
        }       
        #endregion
    }
}
