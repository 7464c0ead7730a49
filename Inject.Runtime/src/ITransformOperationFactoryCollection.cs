/*
 * Declares an observable list of transform factories for one model element type, where insertion
 * also takes a transform phase and the target element.
 */
using Framework.Collections;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
	/// <summary>
	/// Represents a transform trigger factory collection.
	/// </summary>
	public interface ITransformOperationFactoryCollection<TTarget> : IObservableList<ITransformFactory<TTarget>>
		where TTarget : ModelElement<TTarget>
	{
		void TryInsert(TransformPhase phase, TTarget element, ITransformFactory<TTarget> factory);
	}
}
