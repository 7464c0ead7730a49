using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
	/// <summary>
	/// Represents a factory type to create an <see cref="IDataActivityTriggerFactoryCollection{TTarget, TMapping}"/> instnace.
	/// </summary>
	public interface IDataActivityTriggerFactoryCollectionFactory<TTarget, TMapping>
		where TTarget : class, IDataElement
		where TMapping : TriggeredMappingElement<TTarget, TMapping>
	{
		/// <summary>
		/// Creates a new <see cref="IDataActivityTriggerFactoryCollection{TTarget, TMapping}"/> instance.
		/// </summary>
		IDataActivityTriggerFactoryCollection<TTarget, TMapping> Create(DataActivity phase, TriggerTask task, TMapping item);
	}
}
