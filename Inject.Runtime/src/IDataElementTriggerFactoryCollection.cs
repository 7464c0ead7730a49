using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
	/// <summary>
	/// Common base of the activity and mapping trigger factory collections.
	/// </summary>
	public interface IDataElementTriggerFactoryCollection<TTarget, TMapping>
		where TTarget : class, IDataElement
		where TMapping : TriggeredMappingElement<TTarget, TMapping>
	{
	}
}
