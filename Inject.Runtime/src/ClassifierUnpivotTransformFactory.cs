/*
 * Exports a factory for the unpivot transform, offered only for a classifier that some Unpivot
 * operation in its model writes into. The operation stores only the Guid of that Unpivot, under
 * the Unpivot key. The static setters write that Guid, and GetPivot or GetUnpivot resolve it back
 * from the model's Operations when the transform is created.
 */
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Guid = System.Guid;

namespace Inject.Runtime
{
	[Export(typeof(ITransformFactory))]
	[ExportMetadata("Name", "Class Unpivot Table Transformation")]
	[ExportMetadata("Type", TransformType.Classifier)]
	[ExportMetadata("Id", "200DFEEE-3C26-4117-A9CE-A0D93E3C9AB7")]
	[ExportMetadata("Target", typeof(ClassifierUnpivotTransform))]
	public class ClassifierUnpivotTransformFactory : TransformFactory<ClassifierUnpivotTransform, Classifier>
	{
		public const String Unpivot = "Unpivot";

		public override bool IsBlocking
		{
			get { return true; }
		}

		public ClassifierUnpivotTransformFactory()
			: base(Resources.UnpivotTableTransform, "/Inject.Runtime;component/Assets/Images/transform-unpivot-table.png", 2, new[] { Unpivot })
		{

		}

		private Unpivot GetPivot(ModelElementOperation<Classifier> transform)
		{
			Guid uid = transform.GetArgument<Guid>(Unpivot);
			// SingleOrDefault throws if two operations share the Uid. The as cast below turns an
			// operation of another type into null, and a null Unpivot makes the transform's
			// CanInvoke return false.
			Object result = transform.Target.Model.Operations.SingleOrDefault(o => o.Uid == uid);

			if (result != null)
			{
				return result as Unpivot;
			}

			return null;
		}

		public static void SetAggregation(ModelElementOperation<Classifier> transform, Unpivot unpivot)
		{
			// Stores the same key and value as SetUnpivot.
			transform.SetArgument(Unpivot, unpivot.Uid);
		}

		public static Unpivot GetUnpivot(ModelElementOperation<Classifier> transform)
		{
			var result = transform.Target.Model.Operations.SingleOrDefault(o => o.Uid == transform.GetArgument<Guid>(Unpivot));

			if(result != null)
				return result as Unpivot;

			return null;
		}

		public static void SetUnpivot(ModelElementOperation<Classifier> transform, Unpivot unpivot)
		{
			transform.SetArgument(Unpivot, unpivot.Uid);
		}

		public override bool Accept(Classifier classifier)
		{
			// Matches on ToUid, so a classifier that is only the source of an Unpivot is not
			// offered this transform.
			return classifier.Model.Operations.OfType<Unpivot>().Any(o => o.ToUid == classifier.Uid);
		}

		public override Transform<Classifier> Create(ModelElementOperation<Classifier> transform, Classifier classifier)
		{
			return new ClassifierUnpivotTransform(base.Name, (Int32)base.Priority, classifier, GetPivot(transform));
		}
	}
}
