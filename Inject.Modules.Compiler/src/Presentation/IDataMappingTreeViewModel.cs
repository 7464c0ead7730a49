using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    using Infrastructure.Presentation;

    /// <summary>
    /// Data mapping tree view interface.
    /// </summary>
    public interface IDataMappingTreeViewModel : ITreeViewModel, INotifyPropertyChanged, IViewModelSelector<ITreeViewItemModel>
    {
        /// <summary>
        /// Insert new data mapping command event.
        /// </summary>
        ICommand InsertCommand { get; }

        /// <summary>
        /// Remove data mapping command event.
        /// </summary>
        ICommand RemoveCommand { get; }

        /// <summary>
        /// Filter command event.
        /// </summary>
        ICommand FilterCommand { get; }

        /// <summary>
        /// Remap command event.
        /// </summary>
        ICommand RemapCommand { get; }
    }
}
