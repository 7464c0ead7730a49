namespace Inject.Models.Runtime
{
    /// <summary>
    /// An element of a data mapping, found in the mapping by its uid.
    /// </summary>
    public interface IMappingElement : IElement
    {
    }

    public interface IMappingElement<T> : IMappingElement, IElement<T>
    {
    }
}
