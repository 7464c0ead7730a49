using System;
using System.Collections.Generic;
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
    /// Writes the data context to every source of the phase's mappings. All sources are written in
    /// the transaction scopes of their providers, committed together at the end when the phase is
    /// to complete its transaction and rolled back otherwise.
    /// </summary>
    public class WorkflowLoadPhase : PhaseTask
    {
        private readonly LoadPhase _Phase;
        private readonly bool _CompleteTransaction;

        private LoadPhase Phase
        {
            get { return _Phase; }
        }

        public WorkflowLoadPhase(LoadPhase phase, IDataContext<Guid> context, bool completeTransaction)
            : base(context)
        {
            _Phase = phase;
            _CompleteTransaction = completeTransaction;
        }

        public override void Start(CancellationTokenSource cancellation)
        {
            base.Start(cancellation);
            var scopes = new List<LoadScope>();
            try
            {
                foreach (var mapping in Phase.Mappings.Where(m => m.Mapping != null))
                    foreach (var sourceMapping in mapping.Mapping.Sources)
                    {
                        var source = DataSourceFactory.Create(Phase, sourceMapping);
                        scopes.Add(new LoadScope(ProviderServiceFactoryFactory.Create(source.Connection.GetProvider()), source.Connection));
                        Load(source, Context, this, cancellation.Token);
                    }
                if (_CompleteTransaction)
                    scopes.ForEach(s => s.Complete());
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
            finally
            {
                for (var i = scopes.Count - 1; i >= 0; i--)
                    scopes[i].Dispose();
            }
        }

        /// <summary>
        /// The source's triggers run as it starts, once its rows are selected from the context and
        /// before it is written. Per entity, the rows' property triggers prepare them, then added,
        /// modified and deleted rows are written and the written identities mapped.
        /// </summary>
        internal static void Load(DataSource source, IDataContext<Guid> context, object sender, CancellationToken token)
        {
            source.RaiseTriggers(TriggerTask.SourceStart, TriggerEvent.BeforeAction, sender, context);
            source.RaiseTriggers(TriggerTask.Select, TriggerEvent.AfterSelection, sender, context);
            source.RaiseTriggers(TriggerTask.SourceComplete, TriggerEvent.BeforeAction, sender, context);
            foreach (var entity in source.Entities)
            {
                token.ThrowIfCancellationRequested();
                var items = context[entity.EntityUid].ToList();
                using (var adapter = DataAdapterFactory.Create(context, entity))
                {
                    entity.RaiseTriggers(TriggerTask.SourceComplete, TriggerEvent.BeforeAction, adapter, context);
                    foreach (var item in items)
                        foreach (var property in entity.Properties)
                        {
                            property.RaiseTriggers(TriggerTask.SourceComplete, TriggerEvent.AfterSelection, adapter, item);
                            property.RaiseTriggers(TriggerTask.PreProcess, TriggerEvent.Before, adapter, item);
                        }
                    entity.RaiseTriggers(TriggerTask.PreProcess, TriggerEvent.After, adapter, context);
                    adapter.Insert(items.Where(i => i.State == ItemState.Added));
                    adapter.Update(items.Where(i => i.State == ItemState.Modified));
                    adapter.Delete(items.Where(i => i.State == ItemState.Deleted));
                    entity.RaiseTriggers(TriggerTask.Write, TriggerEvent.MapIdentity, adapter, context);
                }
            }
        }
    }
}
