using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
    /// <summary>
    /// Reads every source of the phase's mappings into the data context, entity by entity, through
    /// the adapters of the sources' providers.
    /// </summary>
    public class WorkflowExtractPhase : PhaseTask
    {
        private readonly ExtractPhase _Phase;

        private ExtractPhase Phase
        {
            get { return _Phase; }
        }

        public WorkflowExtractPhase(ExtractPhase phase, IDataContext<Guid> context)
            : base(context)
        {
            _Phase = phase;
        }

        public override void Start(CancellationTokenSource cancellation)
        {
            base.Start(cancellation);
            try
            {
                foreach (var mapping in Phase.Mappings.Where(m => m.Mapping != null))
                    foreach (var source in mapping.Mapping.Sources)
                        Extract(DataSourceFactory.Create(Phase, source), mapping, cancellation.Token);
                Status = TaskStatus.RanToCompletion;
            }
            catch (OperationCanceledException)
            {
                Status = TaskStatus.Canceled;
            }
            catch (Exception e)
            {
                this.Error(e, Phase, Resources.PhaseFaulted, Phase.Name);
                Status = TaskStatus.Faulted;
            }
        }

        /// <summary>
        /// Source triggers run as the source starts and once its entities are selected; entity
        /// triggers of row creation run after each entity is read. A mapping without aggregation
        /// inserts the rows read, any other merges them into the context.
        /// </summary>
        private void Extract(DataSource source, PhaseMapping mapping, CancellationToken token)
        {
            source.RaiseTriggers(TriggerTask.SourceStart, TriggerEvent.BeforeAction, this, Context);
            foreach (var entity in source.Entities.Where(e => e.CanSelect))
            {
                token.ThrowIfCancellationRequested();
                var set = Context[entity.EntityUid];
                var filter = Phase.Filters.FirstOrDefault(f => f.EntityUid == entity.EntityUid);
                using (var adapter = DataAdapterFactory.Create(Context, entity))
                {
                    adapter.DataReceived += item =>
                    {
                        token.ThrowIfCancellationRequested();
                        if (item == null)
                            return;
                        if (mapping.Aggregation == ContextAggregation.None)
                            set.Insert(item);
                        else
                            set.Add(item, mapping.Aggregation, mapping.Conflict);
                    };
                    adapter.Select(DataFilterExpressionBuilder.Build(entity, filter == null ? null : filter.Filter));
                    entity.RaiseTriggers(TriggerTask.Create, TriggerEvent.Insertion, adapter, Context);
                }
            }
            source.RaiseTriggers(TriggerTask.Select, TriggerEvent.AfterSelection, this, Context);
        }
    }
}
