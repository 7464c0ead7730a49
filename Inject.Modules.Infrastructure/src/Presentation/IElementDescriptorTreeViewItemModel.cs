/*
 * Describes tree items that carry a title and a command to show their property view, with a
 * generic variant that also exposes an element descriptor.
 */
using System.Windows.Input;
using Inject.Models;
namespace Inject.Modules.Infrastructure.Presentation
{
    public interface IElementDescriptorTreeViewItemModel
        : IElementTreeViewItemModel
    {
        string Title { get; }
        ICommand ShowPropertyViewCommand { get; }
    }

    public interface IElementDescriptorTreeViewItemModel<T>
        : IElementDescriptorTreeViewItemModel
        where T: class, IElement<T>, new()
    {
        /// <summary>
        /// T must be a reference type with a parameterless constructor that implements IElement of
        /// itself.
        /// </summary>
        Integration.IElementDescriptor<T> Descriptor { get; }
    }
}
