/*
 * Declares an observable list of trigger factories that also acts as a data element trigger
 * factory collection, with insertion taking no data activity phase.
 */
using Framework.Application.Data;
using Framework.Collections;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
	/// <summary>
	/// Represents a mapping trigger factory collection.
	/// </summary>
	public interface IDataMappingTriggerFactoryCollection<TTarget, TMapping> :
		IDataElementTriggerFactoryCollection<TTarget, TMapping>,
		IObservableList<ITriggerFactory<TTarget, TMapping>>
		where TTarget : class, IDataElement
		where TMapping : TriggeredMappingElement<TTarget, TMapping>
	{
		/// <summary>
		/// Takes the trigger task and mapping alongside the factory.
		/// </summary>
		void TryInsert(TriggerTask task, TMapping mapping, ITriggerFactory<TTarget, TMapping> factory);
	}
}
