#region Using Directives

using System.Windows.Input;

using Framework.Interactivity;
using Framework.Presentation;
using Framework.Interactivity.Behaviors;

using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Integration;

using Microsoft.Practices.Prism.Commands;

#endregion

namespace Inject.Modules.Modeler.Presentation
{
    #region IModelTreeViewModel Interface

    /// <summary>
    /// IModelTreeViewModel interface.
    /// </summary>
    public interface IModelTreeViewModel : ITreeViewModel
    {

        #region Properties

        /// <summary>
        /// Gets title.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Gets icon pack uri.
        /// </summary>
        string IconPackUri { get; }

        /// <summary>
        /// Gets rename command.
        /// </summary>
        ICommand RenameCommand { get; }

        /// <summary>
        /// Gets open current command.
        /// </summary>
        ICommand OpenCurrentCommand { get; }

        /// <summary>
        /// Gets show property view command.
        /// </summary>
        ICommand ShowPropertyViewCommand { get; }

        /// <summary>
        /// Gets toolbar.
        /// </summary>
        CommandItemCollection<object> Toolbar { get; }

        #endregion

    }

    #endregion

}
