using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// Represents a collection of workflows.
    /// </summary>
    public class WorkflowCollection : ElementCollection<Application, Workflow>
    {
        //------------------------------------------------------------
        // Construction
        //------------------------------------------------------------
        #region Construction
        public WorkflowCollection(Application parent)
            : base(parent) { }

        public WorkflowCollection(Application parent, WorkflowCollection original)
          : base(parent, original) { }
        #endregion

        //------------------------------------------------------------
        // Implementation
        //------------------------------------------------------------
        protected override void InsertItem(Application parent, Workflow item)
        { item.Application = parent; }




    }


}
