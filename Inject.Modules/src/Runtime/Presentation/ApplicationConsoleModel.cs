using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Presentation;
using Inject.Modules.Infrastructure.Loggers;
using Inject.Runtime;
using Microsoft.Practices.Prism.Commands;

namespace Inject.Modules.Runtime.Presentation
{
    /// <summary>
    /// Runs the workflows of the current solution one after the other and keeps every entry the
    /// logging service writes meanwhile (the engine's and its own: each workflow's status as it
    /// starts and ends), as the log4net observer over the plan of those workflows. The designer
    /// shows it as the compiler's debug view.
    /// </summary>
    public class ApplicationConsoleModel : Log4NetObserver, IApplicationConsoleModel, ICompilerDebugViewModel, ILoggable
    {
        private readonly DelegateCommand<object> _CancelCommand;
        private volatile bool _Canceled;
        private volatile IWorkFlowProcess _Process;

        public ICommand CancelCommand
        {
            get { return _CancelCommand; }
        }

        public ApplicationConsoleModel(ILoggingService service)
            : base((Log4NetService)service, new WorkflowPlan(SolutionLocator.Resolve().Application.Workflows))
        {
            _CancelCommand = new DelegateCommand<object>(OnCancel);
        }

        protected override bool Accept(LoggingItem item)
        {
            return true;
        }

        /// <summary>
        /// Entries come from the workflows' threads; the view reads them under the same lock.
        /// </summary>
        public override void OnNext(IList<LoggingItem> items)
        {
            lock (Events)
                base.OnNext(items);
        }

        /// <summary>
        /// Runs on a background thread; a workflow that does not run to completion, or a cancel,
        /// ends the run before the next workflow. The run is the workflows' callback: a workflow
        /// whose schedule is not met at the minute the run starts (UTC) is skipped.
        /// </summary>
        public Task Run()
        {
            return Run(true);
        }

        /// <summary>
        /// Unscheduled, as the designer runs the solution now, every workflow runs.
        /// </summary>
        public Task Run(bool scheduled)
        {
            var workflows = SolutionLocator.Resolve().Application.Workflows.ToList();
            var start = new DateTime(DateTime.UtcNow.Ticks / TimeSpan.TicksPerMinute * TimeSpan.TicksPerMinute, DateTimeKind.Utc);

            return Task.Run(() =>
            {
                foreach (var workflow in workflows)
                {
                    bool met;
                    try
                    {
                        met = !scheduled || workflow.IsScheduled(start);
                    }
                    catch (FormatException e)
                    {
                        // A schedule that can't be read faults its workflow alone; the next ones still run.
                        this.Error(e, workflow, "{0}: {1}", workflow.Name, TaskStatus.Faulted.GetString());
                        continue;
                    }
                    if (!met)
                        this.Notice(workflow, "{0}: Skipped, its schedule is not met", workflow.Name);
                    else if (_Canceled || Run(workflow) != TaskStatus.RanToCompletion)
                        break;
                }
            });
        }

        private TaskStatus Run(Workflow workflow)
        {
            using (var done = new ManualResetEventSlim())
            using (var process = WorkFlowProcessFactory.Create(workflow, true))
            {
                var status = TaskStatus.Created;
                process.RunCompleted += (s, e) =>
                {
                    status = e.Value;
                    done.Set();
                };
                workflow.Instance = process;
                _Process = process;
                this.Notice(workflow, "{0}: {1}", workflow.Name, TaskStatus.Running.GetString());
                process.Start();
                done.Wait();
                _Process = null;
                this.Notice(workflow, "{0}: {1}", workflow.Name, status.GetString());
                return status;
            }
        }

        private void OnCancel(object parameter)
        {
            _Canceled = true;

            var process = _Process;
            if (process != null && process.IsRunning)
                process.Cancel();
        }
    }
}
