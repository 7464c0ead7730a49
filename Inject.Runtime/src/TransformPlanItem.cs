/*
 * Wraps a model element operation as a workflow plan item whose icon, type and name are all read
 * from the operation's factory.
 */
using System;
using Inject.Models.Runtime;
using Inject.Models.Modeler;

namespace Inject.Runtime
{
	public class TransformPlanItem<TTarget> : WorkflowPlanItem<ModelElementOperation<TTarget>>, ITransformPlanItem
		where TTarget : ModelElement<TTarget>
	{
		public override string IconPackUri
		{
			get
			{
				// Item is the operation given to the base constructor.
				return Item.Factory.Icon;
			}
		}
		public Type Type
		{
			get
			{
				return Item.Factory.Type;
			}
		}
		public string Name
		{
			get
			{
				return Item.Factory.Name;
			}
		}

		public TransformPlanItem(ModelElementOperation<TTarget> item)
			: base(item)
		{
		}
	}
}
