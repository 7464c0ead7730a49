/*
 * Creates a workflow with a default name and creation time, adds it to the application, and gives
 * it extract, transform and load phases.
 */
using System;
using Framework.Integration;
using Inject.Models.Runtime;
using CommonServiceLocator;
using Inject.Modules.Compiler.Properties;


namespace Inject.Modules.Compiler.Integration
{
    public sealed class WorkflowFactory
    {
        public static Workflow Create(Application application)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var workflow = unitOfWork.Create<Workflow>();
                workflow.Name = Resources.WorkflowFactoryDefaultName;
                workflow.Creation = DateTime.Now;
                application.Workflows.Add(workflow);
                // The phase factories run in this order, so each is added to workflow.Phases in
                // extract, transform, load order, and each opens its own unit of work inside this
                // one.
                ExtractPhaseFactory.Create(workflow);
                TransformPhaseFactory.Create(workflow);
                LoadPhaseFactory.Create(workflow);                
                return workflow;
            }
        }       
    }
}
