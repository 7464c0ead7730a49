using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Framework.Interactivity;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Item of the solution tree that can be renamed in place, with its own icon and context menu.
    /// EditionMode turns inline renaming on and off, and IsEditable tells whether the item allows
    /// renaming at all. RenameCommand and ShowPropertyViewCommand back the context menu entries.
    /// </summary>
    public interface ISolutionTreeViewItemModel : ITreeViewItemModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets viewmodel localized name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets or sets viewmodel edition status.
        /// </summary>
        bool EditionMode { get; set; }

        /// <summary>
        /// Gets viewmodel edition capabilities state.
        /// </summary>
        bool IsEditable { get; }

        /// <summary>
        /// Gets viewmodel iconpack uri.
        /// </summary>
        string IconPackUri { get; }

        /// <summary>
        /// Gets item context menu.
        /// </summary>
        CommandItemCollection<Object> ContextMenu { get; }

        /// <summary>
        /// Gets rename command.
        /// </summary>
        ICommand RenameCommand { get; }

        /// <summary>
        /// Gets show property view command.
        /// </summary>
        ICommand ShowPropertyViewCommand { get; }
    }
}
