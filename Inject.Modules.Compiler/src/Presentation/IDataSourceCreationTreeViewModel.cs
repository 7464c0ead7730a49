using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Framework.Presentation;
using Framework.Interactivity;

namespace Inject.Modules.Compiler.Presentation
{
    using Infrastructure.Presentation;

    /// <summary>
    /// Data source creation tree view viewmodel interface.
    /// </summary>
    public interface IDataSourceCreationTreeViewModel : ITreeViewModel, INotifyPropertyChanged, IViewModelSelector<ITreeViewItemModel>
    {
        /// <summary>
        /// Create command.
        /// </summary>
        ICommand CreateCommand { get; }
    }
}
