/*
 * Presents a classifier aggregation transform for editing. The constructor collects, once, every
 * aggregation in the model whose target is the transformed classifier, and exposes them as
 * Aggregations. The Aggregation property reads and writes the chosen aggregation through
 * ClassifierAggregationTransformFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework.Events;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public class ClassifierAggregationTransformTemplate : ModelElementTransformTemplate<Classifier>
    {
        private readonly IEnumerable<Aggregation> _Aggregations;

        public Aggregation Aggregation
        {
            get { return ClassifierAggregationTransformFactory.GetAggregation(Item); }
            set
            {
                // value must not be null, since its Uid is read. Picking the aggregation already
                // stored under "Aggregation" neither writes it again nor raises
                // RefreshRequestEvent.
                if (Item.GetArgument<Guid>("Aggregation") != value.Uid)
                {
                    ClassifierAggregationTransformFactory.SetAggregation(Item, value);
                    RefreshRequestEvent.RaiseEvent(Item);
                }
            }
        }

        public IEnumerable<Aggregation> Aggregations
        {
            get { return _Aggregations; }
        }

        public ClassifierAggregationTransformTemplate(ModelElementOperation<Classifier> item) 
            : base(item)
        {
            _Aggregations = GetAggregations(item);
        }

        private List<Aggregation> GetAggregations(ModelElementOperation<Classifier> transform)
        {
            Classifier classifier = transform.Target;

            // Only operations whose ToUid is this classifier's Uid and that are Aggregation
            // instances are kept. ToList fixes the result at construction, so operations added to
            // the model later are not listed.
            return classifier.Model.Operations.Where(o => o.ToUid == classifier.Uid).OfType<Aggregation>().ToList();
        }
    }
}
