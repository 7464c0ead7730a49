/*
 * Declares an observable list of trigger factories that also acts as a data element trigger
 * factory collection.
 */
using Framework.Application.Data;
using Framework.Collections;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
	/// <summary>
	/// Represents a data activity trigger factory collection.
	/// </summary>
	public interface IDataActivityTriggerFactoryCollection<TTarget, TMapping> :
		IDataElementTriggerFactoryCollection<TTarget, TMapping>,
		IObservableList<ITriggerFactory<TTarget, TMapping>>

		where TTarget: class, IDataElement
		where TMapping: TriggeredMappingElement<TTarget, TMapping>
	{
		/// <summary>
		/// Unlike the mapping collection, insertion here also takes a data activity phase besides
		/// the task and mapping.
		/// </summary>
		void TryInsert(DataActivity phase, TriggerTask task, TMapping mapping, ITriggerFactory<TTarget, TMapping> factory);
	}
}
