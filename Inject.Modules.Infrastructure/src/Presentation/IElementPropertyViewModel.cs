/*
 * Describes a view model for an element's property view, with a title and an icon given as a pack
 * URI.
 */
using Framework.Interactivity;
using Microsoft.Practices.Prism.Events;
namespace Inject.Modules.Infrastructure.Presentation
{
    public interface IElementPropertyViewModel
        : Framework.Presentation.IViewModel
    {
        string Title { get; }
        string IconPackUri { get; }
    }
}
