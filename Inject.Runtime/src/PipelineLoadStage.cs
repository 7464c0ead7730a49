using System;
using System.Threading;
using System.Threading.Tasks;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Messaging;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
    /// <summary>
    /// Writes one load source of every context it accepts, on the stage's own thread and in the
    /// transaction scope of the source's provider, committed once all contexts are written. The
    /// source, its triggers and its provider's services are made on the thread that builds the
    /// stage, so stage threads do not create plug-in parts side by side.
    /// </summary>
    public class PipelineLoadStage : PipelineStage<IDataContext<Guid>>, ILoggable
    {
        private readonly LoadPhase _Phase;
        private readonly DataSourceMapping _Source;
        private readonly bool _CompleteTransaction;
        private readonly DataSource _DataSource;
        private readonly IProviderServiceFactory _Services;

        public PipelineLoadStage(LoadPhase phase, PhaseMapping mapping, DataSourceMapping source, bool completeTransaction)
        {
            _Phase = phase;
            _Source = source;
            _CompleteTransaction = completeTransaction;
            _DataSource = DataSourceFactory.Create(phase, source);
            _Services = ProviderServiceFactoryFactory.Create(_DataSource.Connection.GetProvider());
        }

        protected override void StartProcessing(CancellationTokenSource cancellation)
        {
            using (var scope = new LoadScope(_Services, _DataSource.Connection))
            {
                try
                {
                    Consume(cancellation);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                if (_CompleteTransaction && Status == TaskStatus.RanToCompletion && !cancellation.IsCancellationRequested)
                    scope.Complete();
            }
        }

        protected override TaskStatus Process(IDataContext<Guid> context, CancellationTokenSource cancellation)
        {
            try
            {
                WorkflowLoadPhase.Load(_DataSource, context, this, cancellation.Token);
                return TaskStatus.RanToCompletion;
            }
            catch (OperationCanceledException)
            {
                return TaskStatus.Canceled;
            }
            catch (Exception e)
            {
                this.Error(e, _Source, Resources.PhaseFaulted, _Phase.Name);
                return TaskStatus.Faulted;
            }
        }
    }
}
