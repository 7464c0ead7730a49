namespace Inject.Models.Designer
{
    /// <summary>
    /// A component that copies itself as its own type.
    /// </summary>
    public interface IComponentDescriptor<T> : IComponentDescriptor, IElement<T> where T : IComponentDescriptor
    {
    }
}
