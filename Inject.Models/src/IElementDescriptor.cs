namespace Inject.Models
{
    /// <summary>
    /// Marks an object that describes the editable properties of an element.
    /// </summary>
    public interface IElementDescriptor
    {
    }
}
