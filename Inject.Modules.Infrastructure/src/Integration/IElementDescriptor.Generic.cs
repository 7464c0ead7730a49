using System.ComponentModel;
using Inject.Models;

namespace Inject.Modules.Infrastructure.Integration
{
    /// <summary>
    /// Descriptor of an element of type T, raising PropertyChanged as the element is edited.
    /// </summary>
    public interface IElementDescriptor<T> : IElementDescriptor, INotifyPropertyChanged
        where T : class, IElement<T>, new()
    {
    }
}
