/*
 * Exported factory that creates ClassifierAggregationTransform instances. It stores an Aggregation
 * on a transform as its uid argument, then resolves it again from the classifier's model when
 * creating the transform.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
    [Export(typeof(ITransformFactory))]
    [ExportMetadata("Type", TransformType.Auto)]
    [ExportMetadata("Target", typeof(ClassifierAggregationTransform))]
    [ExportMetadata("Id", "1160D10E-09E2-4A64-A69A-2A2996C0B8CE")]
    [ExportMetadata("Name", "Classifier Agreggation Transformation")]
    public class ClassifierAggregationTransformFactory : TransformFactory<ClassifierAggregationTransform, Classifier>
    {
        public const string Aggregation = "Aggregation";

        /// <summary>
        /// Always reports blocking for transforms made by this factory.
        /// </summary>
        public override bool IsBlocking { get { return true; } }

        public ClassifierAggregationTransformFactory():base(Resources.AggregationTransformName, "/Inject.Runtime;component/Assets/Images/transform-aggregation.png", 2, new string[] {Aggregation}, null)
        {
        }

        /// <summary>
        /// Returns null when no model operation has the stored uid, or when the match is not an
        /// Aggregation. SingleOrDefault throws if two operations share the uid.
        /// </summary>
        public static Aggregation GetAggregation(ModelElementOperation<Classifier> transform)
        {
            Guid uid = transform.GetArgument<Guid>(Aggregation);
            ClassifierOperation classifierOperation = transform.Target.Model.Operations.SingleOrDefault(o => o.Uid == uid);
            return classifierOperation as Aggregation;
        }

        public static void SetAggregation(ModelElementOperation<Classifier> transform, Aggregation aggregation)
        {
            // Only the uid is stored; GetAggregation resolves it later against the model.
            transform.SetArgument(Aggregation, aggregation.Uid);
        }

        public override bool Accept(Classifier classifier)
        {
            // Accepts a classifier only if some Aggregation in its model targets that classifier's
            // uid.
            return classifier.Model.Operations.OfType<Aggregation>().Any(o => o.ToUid == classifier.Uid);
        }

        public override Transform<Classifier> Create(ModelElementOperation<Classifier> transform, Classifier classifier)
        {
            // The aggregation may be null here; the transform's CanInvoke then returns false.
            return new ClassifierAggregationTransform(Name, Priority, classifier, GetAggregation(transform));
        }
    }
}
