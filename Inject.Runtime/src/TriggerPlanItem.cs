/*
 * Wraps a mapping element trigger as a workflow plan item. Icon, type and name come from the
 * trigger's factory, and the Uid comes from the mapping element it is attached to.
 */
using Framework.Application.Data;
using Inject.Models.Runtime;
using System;

namespace Inject.Runtime
{
	public class TriggerPlanItem<TTarget, TMapping> : WorkflowPlanItem<MappingElementTrigger<TTarget, TMapping>>, ITriggerPlanItem
		where TTarget : class, IDataElement
		where TMapping : TriggeredMappingElement<TTarget, TMapping>, new()
	{
		public override string IconPackUri
		{
			get
			{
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
		public override Guid Uid
		{
			get
			{
				return Item.Element.Uid;
			}
		}

		public TriggerPlanItem(MappingElementTrigger<TTarget, TMapping> item, TMapping element)
			: base(item)
		{
			// The constructor changes the passed trigger by setting its Element, which Uid then
			// reads.
			item.Element = element;
		}
	}
}
