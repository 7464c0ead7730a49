/*
 * Property-grid descriptor for a workflow that exposes its schedule and execution mode under
 * "Common". The schedule string is edited with a cron-expression editor. Both setters write to the
 * workflow and raise a change notification only when the value differs.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using Inject.Modules.Infrastructure.Integration;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Controls;

namespace Inject.Modules.Compiler.Integration
{
    [DisplayName("Workflow")]
    public class WorkflowDescriptor : ElementDescriptor<Workflow>
    {
        [DisplayName("Scheduler")]
        [Editor(typeof(CronExpressionEditor), typeof(CronExpressionEditor))]
        [Category("Common")]
        public string Scheduling
        {
            get { return Item.Scheduling; }
            set
            {
                // String inequality here compares by value, so assigning an equal schedule string
                // neither writes nor notifies.
                if (Item.Scheduling != value)
                {
                    Item.Scheduling = value;
                    NotifyPropertyChanged(() => Scheduling);
                }
            }
        }

        [DisplayName("Execution Mode")]
        [Category("Common")]
        public ExecutionMode ExecutionMode
        {
            get { return Item.ExecutionMode; }
            set
            {
                // The same change-only rule applies to the execution mode.
                if (Item.ExecutionMode != value)
                {
                    Item.ExecutionMode = value;
                    NotifyPropertyChanged(() => ExecutionMode);
                }
            }
        }

        public WorkflowDescriptor(Workflow element)
            : base(element)
        {
        }
    }
}
