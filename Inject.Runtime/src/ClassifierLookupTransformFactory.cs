/*
 * Exports a factory for a lookup transform, offered for classifiers that have at least one
 * property with lookups. The operation stores two Guid arguments, Lookup and Target. Create
 * resolves each one against the properties of the operation's target classifier and passes the
 * resulting Lookup and Property, either of which may be null, to the new transform.
 */
using Framework;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace Inject.Runtime
{
	[Export(typeof(ITransformFactory))]
	[ExportMetadata("Id", "78C40400-C5CB-479D-B436-31B2C3ED08BA")]
	[ExportMetadata("Name", "Classifier Lookup Transformation")]
	[ExportMetadata("Type", TransformType.Classifier)]
	[ExportMetadata("Target", typeof(ClassifierLookupTransform))]
	public class ClassifierLookupTransformFactory : TransformFactory<ClassifierLookupTransform, Classifier>
	{
		public const string Lookup = "Lookup";
		public const string Target = "Target";

		public override bool IsBlocking { get { return true; } }

		public override bool Singleton { get { return false; } }

		public ClassifierLookupTransformFactory()
			: base(Resources.LookupTransformName, "/Inject.Runtime;component/Assets/Images/transform-lookup.png", 3, new
				[] {Lookup, Target})
		{
		}

		private Lookup GetLookup(ModelElementOperation<Classifier> transform)
		{
			// Flattens the lookups of every property into one sequence and keeps the one whose Uid
			// equals the Lookup argument; SingleOrDefault yields null when none matches and throws
			// when two do.
			return
				transform.Target.Properties.SelectMany(p => p.Lookups, (p, l) => new {p, l})
					.Where(a => a.l.Uid == transform.GetArgument<Guid>(Lookup)).Select(a => a.l).SingleOrDefault();
		}

		private Property GetTarget(ModelElementOperation<Classifier> transform)
		{
			// Null when no property carries the Target Guid, and an exception when more than one
			// does.
			return transform.Target.Properties.SingleOrDefault(p => p.Uid == transform.GetArgument<Guid>(Target));
		}

		public override bool Accept(Classifier classifier)
		{
			return classifier.Properties.Any(p => p.Lookups.Count > 0);
		}

		public override Transform<Classifier> Create(ModelElementOperation<Classifier> transform, Classifier classifier)
		{
			return new ClassifierLookupTransform(base.Name, base.Priority, classifier, GetLookup(transform), GetTarget(transform));
		}
	}
}
