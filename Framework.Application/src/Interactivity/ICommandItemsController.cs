/*
 * Exposes a command together with a CommandItemCollection<T> of items.
 */
using System.ComponentModel.Composition;
using System.Windows;

namespace Framework.Interactivity
{
    public interface ICommandItemsController<T> : ICommandAdapter
    {
        CommandItemCollection<T> Items { get; }
    }
}
