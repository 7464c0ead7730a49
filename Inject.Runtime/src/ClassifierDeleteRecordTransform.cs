/*
 * Deletes the records that match a stored filter from a classifier's item set. The deletion runs
 * only when the transform is invoked with a Guid-keyed data context as its argument.
 */
using System;
using Framework;
using Framework.Application.Data;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    public class ClassifierDeleteRecordTransform : Transform<Classifier>
    {
        private readonly Filter _Filter;

        private Filter Filter
        {
            get { return _Filter; }
        }

        public ClassifierDeleteRecordTransform(string label, int priority, Classifier classifier, Filter filter) : base( classifier, label, priority  )
        {
            _Filter = filter;
        }

        protected override void Action(Classifier classifier, object sender, object arg)
        {
            // Any other argument type, including null, makes the cast give null, so the action
            // silently does nothing.
            IDataContext<Guid> dataContext = arg as IDataContext<Guid>;

            if (dataContext != null)
            {
                // The filter is turned into an expression for this classifier, and it is applied
                // to the item set that the context keys by the classifier's Uid.
                var expression = ClassifierFilterExpressionBuilder.Build(classifier, Filter);
                IItemSet itemSet = dataContext[classifier.Uid];
                itemSet.Delete(expression);
            }
        }
    }
}
