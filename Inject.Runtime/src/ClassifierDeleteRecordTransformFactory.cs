/*
 * Exports a factory that offers a delete-records transform and builds it from one Filter argument.
 * A MEF container finds it through the ITransformFactory contract and the metadata below. Create
 * reads the Filter argument from the operation and hands it to the new transform, together with
 * the factory's name, its priority and the classifier.
 */
using System.ComponentModel.Composition;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
	[Export(typeof(ITransformFactory))]
	[ExportMetadata("Id", "8F53BF1B-F768-4AF1-8037-0A4F8BED564A")]
	[ExportMetadata("Name", "Delete Records Transformation")]
	[ExportMetadata("Type", TransformType.Classifier)]
	[ExportMetadata("Target", typeof(ClassifierDeleteRecordTransform))]
	public class ClassifierDeleteRecordTransformFactory : TransformFactory<ClassifierDeleteRecordTransform, Classifier>
	{
        public const string Filter = "Filter";

		public ClassifierDeleteRecordTransformFactory()
			: base(Resources.DeleteRecordTransform, "/Inject.Runtime;component/Assets/Images/transform-deleterecord.png", 1, new[] { Filter})
		{
		}

        private Filter GetFilter(ModelElementOperation<Classifier> transform)
        {
            return transform.GetArgument<Filter>(Filter);
        }

		public override bool Accept(Classifier classifier)
		{
			// No condition is checked, so the transform is offered for every classifier.
			return true;
		}

		public override Transform<Classifier> Create(ModelElementOperation<Classifier> transform, Classifier classifier)
		{
			return new ClassifierDeleteRecordTransform(base.Name, base.Priority, classifier, GetFilter(transform));
		}
	}
}
