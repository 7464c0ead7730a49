/*
 * Describes the shared state of an element view model: identity, name, icon, edit state and
 * context menu.
 */
using System;
using Framework.Interactivity;
namespace Inject.Modules.Infrastructure.Presentation
{
    public interface IElementViewModel
        : Framework.Presentation.IViewModel
    {
        Guid Uid { get; }
        string Name { get; }
        bool IsEditable { get; }
        /// <summary>
        /// EditionMode is the only settable member, and IsEditable is reported separately from it.
        /// </summary>
        bool EditionMode { get; set; }
        string IconPackUri { get; }
        CommandItemCollection<object> ContextMenu { get; }
    }
}
