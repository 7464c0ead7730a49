/*
 * Describes a windows view model that exposes a collection of command items.
 */
using System;
using Framework.Interactivity;
namespace Inject.Modules.Infrastructure.Presentation
{
    public interface IWindowsViewModel
        : Framework.Presentation.IViewModel
    {
        CommandItemCollection<Object> Commands { get; }
    }
}
