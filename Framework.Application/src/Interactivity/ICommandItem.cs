/*
 * A list entry bound to a command, with a typed parameter, enabled, checked and toggle state, and
 * a list of child items of the same kind for nesting.
 */
using System.Collections.Generic;
using System.Windows;

using Framework.Application.Infrastructure;

namespace Framework.Interactivity
{
    public interface ICommandItem<T> : IListItem, ICommandAdapter
    {
        T Parameter { get; }

        bool Enabled { get; set; }
        bool Checked { get; set; }
        bool IsToggle { get; }

        IList<ICommandItem<T>> Children { get; }
    }
}
