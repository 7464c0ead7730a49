/*
 * A collection of command items that can also be looked up by text or by position, changed at an
 * index, and that reports a selected item.
 */
using System.Collections.Generic;

namespace Framework.Interactivity
{
    public interface ICommandItemCollection<T> : ICollection<ICommandItem<T>>
    {
        ICommandItem<T> this[string text] { get; }
        ICommandItem<T> this[int index] { get; }
        ICommandItem<T> SelectedItem { get; }

        void Insert(int index, ICommandItem<T> command);
        void Remove(int index);
    }
}
