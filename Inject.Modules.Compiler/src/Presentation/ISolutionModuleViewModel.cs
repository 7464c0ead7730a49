using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    using Infrastructure.Presentation;

    /// <summary>
    /// Integration module node viewmodel interface.
    /// </summary>
    public interface ISolutionModuleViewModel : ISolutionTreeViewItemModel, INotifyPropertyChanged, IOpenViewHandler
    {
        /// <summary>
        /// New command.
        /// </summary>
        ICommand NewCommand { get; }

        /// <summary>
        /// Open command.
        /// </summary>
        ICommand OpenCommand { get; }

        /// <summary>
        /// Save command.
        /// </summary>
        ICommand SaveCommand { get; }
    }
}
