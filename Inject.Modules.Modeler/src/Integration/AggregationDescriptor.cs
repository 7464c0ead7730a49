/*
 * Wraps an Aggregation for the property grid. The Aggregates list is rebuilt from the model on
 * every read. Changing To, through the base setter, rewrites the aggregate list from the target
 * classifier's key properties. CanRemove blocks deletion while any workflow's transform phase
 * still refers to this aggregation by Uid. Add, remove and reorder calls from the collection
 * editor act directly on the model's Aggregates collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Framework.Events;
using Framework.Integration;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Controls;
using Inject.Runtime;

namespace Inject.Modules.Modeler.Integration
{
    [DisplayName("Aggregation")]
    public class AggregationDescriptor : ClassifierOperationDescriptor
    {
        [Editor(typeof(AggregateCollectionEditor), typeof(AggregateCollectionEditor))]
        public List<AggregateDescriptor> Aggregates
        {
            // Each read yields fresh AggregateDescriptor wrappers around the same Aggregate
            // objects, so edits made through them reach the model, but adding to or removing from
            // the returned list has no effect on it.
            get { return BuildAggregates(); }
        }
        public AggregationDescriptor(Aggregation aggregation)
            : base(aggregation)
        {
        }
        public AggregationDescriptor()
            : this(new Aggregation())
        {
        }
        protected override void Update()
        {
            // The base call refreshes Name first, e.g. "Orders/Totals" when both ends are set.
            base.Update();

            var aggregation = (Item as Aggregation);
            if (aggregation != null)
            {
                // A single aggregate whose From is Aggregation.All is kept as is, so the default
                // count-everything aggregate survives a change of target.
                if (aggregation.Aggregates.Count == 1 && aggregation.Aggregates.First().FromUid == Aggregation.All.Uid)
                {
                    return;
                }

                //Add an aggregate for every key property on the classifier.
                aggregation.Aggregates.Clear();
                // Any previous aggregates are discarded; e.g. a target with key properties Id and
                // Region ends with two aggregates, one per key, in property order.
                foreach (var keyProperty in aggregation.To.Properties.Where(p => p.IsKey))
                {
                    aggregation.Aggregates.Add(AggregateFactory.Create(keyProperty));
                }

                // Both notifications follow the rebuild so that listeners read the new aggregates.
                NotifyPropertyChanged(() => Aggregates);
                RefreshRequestEvent.RaiseEvent(Item);
            }
        }
        private List<AggregateDescriptor> BuildAggregates()
        {
            var aggregates = new List<AggregateDescriptor>();

            var aggregation = Item as Aggregation;
            foreach (var aggregate in aggregation.Aggregates)
            {
                aggregates.Add(new AggregateDescriptor(aggregate));
            }

            return aggregates;
        }
        public void SetAggregation(AggregateDescriptor descriptor)
        {
            descriptor.SetAggregation(Item as Aggregation);
        }
        public void Remove(AggregateDescriptor descriptor)
        {
            Aggregation aggregation = Item as Aggregation;
            // SingleOrDefault throws if two aggregates share the Uid; a descriptor with no match
            // is ignored.
            Aggregate aggregate = aggregation.Aggregates.SingleOrDefault(a => a.Uid == descriptor.Uid);
            if (aggregate != null)
            {
                aggregation.Aggregates.Remove(aggregate);
            }
        }
        public void Move(int oldIndex, int newIndex)
        {
            Aggregation aggregation = Item as Aggregation;
            aggregation.Aggregates.Move(oldIndex, newIndex);
        }
        public bool CanAddAggregate(object parameter)
        {
            return Item.To != null;
        }
        public override bool CanRemove()
        {
            // Returns false as soon as one aggregation transform in any workflow names this Uid in
            // its "Aggregation" argument, and true only after every workflow has been checked.
            var aggregationUid = Uid;

            var solution = SolutionLocator.Resolve();
            Application application = solution.Application;
            foreach (Workflow workflow in application.Workflows)
            {
                // Only classifier transform operations in each workflow's TransformPhase are
                // examined.
                var phase = workflow.GetPhase<TransformPhase>();
                var transformOperations = phase.Operations.OfType<TransformPhaseOperation<Classifier>>().ToList();

                foreach (var transformOperation in transformOperations)
                {
                    if (transformOperation.Operation.Factory is ClassifierAggregationTransformFactory &&
                        transformOperation.Operation.GetArgument<Guid>("Aggregation") == aggregationUid)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        public override object Clone()
        {
            return new AggregationDescriptor(Item as Aggregation);
        }
    }
}
