/*
 * Declares a factory that builds a mapping trigger factory collection from a trigger task and a
 * mapping.
 */
using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
	public interface IDataMappingTriggerFactoryCollectionFactory<TTarget, TMapping>
		where TTarget : class, IDataElement
		where TMapping : TriggeredMappingElement<TTarget, TMapping>
	{
		IDataMappingTriggerFactoryCollection<TTarget, TMapping> Create(TriggerTask task, TMapping item);
	}
}
