using System.ComponentModel;

namespace Framework.Presentation
{
    /// <summary>
    /// A model over an item of type T that describes itself to the component model.
    /// </summary>
    public interface ICustomTypeDescriptorModel<T> : ICustomTypeDescriptor where T : class
    {
    }
}
