/*
 * Logging observer that gathers log4net items from a workflow run into its event list. It also
 * passes each item's source to the workflow plan.
 */
using System.Collections.Generic;
using Framework.Application.Infrastructure;
using Inject.Runtime;

namespace Inject.Modules.Infrastructure.Loggers
{
    public class Log4NetObserver : LoggingObserver<LoggingItem>
    {
        #region Fields
        private readonly WorkflowPlan _Plan;
        #endregion

        #region Properties
        public IWorkflowPlan Plan
        {
            get { return _Plan; }
        }
        #endregion

        public Log4NetObserver(Log4NetService service, WorkflowPlan plan)
            : base(service)
        {
            _Plan = plan;
        }

        #region Overrides
        /// <summary>
        /// Plan.Select receives every item's Loggable, even when the item itself is filtered out.
        /// </summary>
        public override void OnNext(IList<LoggingItem> items)
        {
            foreach (var item in items)
            {
                if (Accept(item))
                {
                    Events.Add(item);
                }

                Plan.Select(item.Loggable);
            }
        }

        /// <summary>
        /// Notice items are dropped unless Verbose is on, and every other level always passes.
        /// </summary>
        protected override bool Accept(LoggingItem item)
        {
            return Verbose || item.Level != log4net.Core.Level.Notice.Value;
        }
        #endregion
    }
}
