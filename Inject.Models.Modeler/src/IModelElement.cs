namespace Inject.Models.Modeler
{
    /// <summary>
    /// An element of a model, found in the model by its uid.
    /// </summary>
    public interface IModelElement : IElement
    {
    }

    /// <summary>
    /// A model element that copies itself as its own type.
    /// </summary>
    public interface IModelElement<T> : IModelElement, IElement<T>
    {
    }
}
