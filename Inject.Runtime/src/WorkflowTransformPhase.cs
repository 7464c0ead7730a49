using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
    /// <summary>
    /// Runs the phase's transforms over the data context: first the property transforms, in one
    /// pass over each classifier's items, then the classifier transforms by priority.
    /// </summary>
    public class WorkflowTransformPhase : PhaseTask
    {
        private readonly TransformPhase _Phase;

        private TransformPhase Phase
        {
            get { return _Phase; }
        }

        public WorkflowTransformPhase(TransformPhase phase, IDataContext<Guid> context)
            : base(context)
        {
            _Phase = phase;
        }

        public override void Start(CancellationTokenSource cancellation)
        {
            base.Start(cancellation);
            try
            {
                var properties = Phase.Operations.OfType<TransformPhaseOperation<Property>>().ToList();
                foreach (var classifier in properties.Select(o => o.Target.Classifier).Distinct())
                {
                    cancellation.Token.ThrowIfCancellationRequested();
                    Transform(classifier, properties.Where(o => o.Target.Classifier == classifier));
                }
                foreach (var operation in Phase.Operations.OfType<TransformPhaseOperation<Classifier>>().OrderBy(o => o.Operation.Priority))
                {
                    cancellation.Token.ThrowIfCancellationRequested();
                    operation.Operation.Create(operation.Target).Invoke(this, Context);
                }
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
        /// A property is computed after the properties its formula reads, then by priority.
        /// </summary>
        private void Transform(Classifier classifier, IEnumerable<TransformPhaseOperation<Property>> operations)
        {
            var set = Context[classifier.Uid];
            if (set == null)
                return;
            var graph = new TransformGraph<Property>();
            var transforms = operations.Select(o => new { o.Target, Transform = o.Operation.Create(o.Target) }).ToList();
            transforms.ForEach(t => t.Transform.AddToGraph(graph));
            var order = graph.TopologicalSort(true);
            using (var iterator = new ItemIterator(set))
            {
                foreach (var t in transforms.OrderBy(t => order.IndexOf(t.Target)).ThenBy(t => t.Transform.Priority))
                    t.Transform.Invoke(this, iterator);
                iterator.Iterate();
            }
        }
    }
}
