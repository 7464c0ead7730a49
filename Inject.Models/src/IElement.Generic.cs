namespace Inject.Models
{
    using Framework;

    /// <summary>
    /// An element that copies itself as its own type.
    /// </summary>
    public interface IElement<T> : IElement, ICloneable<T>
    {
    }
}
