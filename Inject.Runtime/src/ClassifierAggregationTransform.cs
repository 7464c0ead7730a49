/*
 * Builds grouped rows in a target item set from a source item set, as described by one
 * Aggregation. Action reads the source rows once, copying grouping columns into a candidate target
 * row whose key picks or inserts the target row. Each source row is fed to a set of aggregate
 * operations kept per key. Results are written only after every source row has been read.
 * CanInvoke checks the data context and the aggregation's wiring.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Framework.Application.Data;
using Inject.Models.Runtime;
using Inject.Models.Modeler;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
    public class ClassifierAggregationTransform : Transform<Classifier> 
    {
        /// <summary>
        /// Set once by the constructor; CanInvoke returns false when it is null.
        /// </summary>
        private readonly Aggregation _Aggregation;

        private Aggregation Aggregation { get { return _Aggregation; } }

        public ClassifierAggregationTransform(string label, int priority, Classifier classifier, Aggregation aggregation) : base(classifier, label, priority)
        {
            _Aggregation = aggregation;
        }

        /// <summary>
        /// Returns a fresh set of operation instances on each call, so every target key keeps its
        /// own running state. Columns whose operator is GroupBy are grouping columns and get no
        /// operation.
        /// </summary>
        private List<IAggregateOperation> Build(Aggregation aggregation)
        {
            var aggregateOperations = new List<IAggregateOperation>();
            foreach (Aggregate aggregate in Aggregation.Aggregates.Where(a => a.Operator != AggregateOperator.GroupBy))
            {
                // One operation per non-grouping aggregate, in the order the aggregates are
                // listed.
                aggregateOperations.Add(AggregateOperatorFactory.Create(aggregate));
            }
            return aggregateOperations;
        }

        protected override void Action(Classifier classifier, object sender, object arg)
        {
            var dataContext = arg as IDataContext<Guid>;
            // Any other argument leaves the target set untouched.
            if (dataContext != null)
            {
                IItemSet fromItemSet = dataContext[Aggregation.FromUid];
                IItemSet toItemSet = dataContext[Aggregation.ToUid];

                // Rows sharing a key feed the same operation list. For example, keys A, A, B from
                // three source rows give two entries: A's operations receive Next twice and B's
                // once.
                var aggregateOperationses = new Dictionary<IKey, IList<IAggregateOperation>>();
                // Operator GroupBy marks a grouping column. Its value is copied as-is and, through
                // the target key, decides which group a source row joins.
                var aggregateColumns = Aggregation.Aggregates.Where(a => a.Operator == AggregateOperator.GroupBy).ToArray();
                foreach (IItem fromItem in fromItemSet)
                {
                    // A candidate row is created for every source row but is kept only when its
                    // key is new.
                    IItem toItem = toItemSet.Create();
                    foreach (Aggregate aggregateColumn in aggregateColumns)
                    {
                        toItem[aggregateColumn.ToUid] = fromItem[aggregateColumn.FromUid];
                    }
                    // The key is read after the grouping columns are filled, so it depends on
                    // their values.
                    IKey key = toItem.Key;
                    IItem existingToItem = toItemSet.Single(key);
                    // If a row with this key already exists, the candidate is dropped and the
                    // existing row receives the results.
                    if (existingToItem == null)
                    {
                        toItemSet.Insert(toItem);
                    }
                    if (!aggregateOperationses.ContainsKey(key))
                    {
                        aggregateOperationses[key] = Build(Aggregation);
                    }
                    foreach (IAggregateOperation aggregateOperation in aggregateOperationses[key])
                    {
                        aggregateOperation.Next(fromItem);
                    }
                }

                // Second pass: each operation writes into the row fetched again by key, after it
                // has seen every row of its group.
                foreach (KeyValuePair<IKey, IList<IAggregateOperation>> aggregateOperation in aggregateOperationses)
                {
                    foreach (IAggregateOperation operation in aggregateOperation.Value)
                    {
                        operation.Result(toItemSet.Single(aggregateOperation.Key));
                    }
                }
            }
        }

        /// <summary>
        /// True only when arg is an IDataContext&lt;Guid&gt;, an aggregation is set, both item sets
        /// are ItemSet instances, and From and To are resolved. Every aggregate must also have a
        /// To, and any aggregate without a From must use the All uid.
        /// </summary>
        protected override bool CanInvoke(Classifier classifier, object sender, object arg)
        {
            var dataContext = arg as IDataContext<Guid>;
            if (dataContext != null)
            {
                if (Aggregation == null) return false;
                IItemSet fromItemSet = dataContext[Aggregation.FromUid];
                IItemSet toItemSet = dataContext[Aggregation.ToUid];

                if(!(fromItemSet is ItemSet) || !(toItemSet is ItemSet)) return false;

                if (Aggregation.From == null || Aggregation.To == null) return false;
                if (Aggregation.Aggregates.Any(a => a.To == null)) return false;

                // FromUid does not exist in FromItemTable
                if (Aggregation.Aggregates.Any(a => a.From == null && a.FromUid != Inject.Models.Modeler.Aggregation.All.Uid))
                {
                    return false;
                }
                return true;
            }
            return false;
        }
    }
}
