using Inject.Models.Modeler;

namespace Inject.Runtime
{
	/// <summary>
	/// Represents a transform operation factory definition.
	/// </summary>
	public interface ITransformOperationFactoryCollectionFactory<TTarget>
		where TTarget : ModelElement<TTarget>
	{
		/// <summary>
		/// Creates a new <see cref="ITransformOperationFactoryCollection{TTarget}"/> instance.
		/// </summary>
		ITransformOperationFactoryCollection<TTarget> Create(Inject.Models.Runtime.TransformPhase phase, TTarget item);
	}
}
