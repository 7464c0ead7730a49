using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Framework.Presentation;

using Inject.Models.Modeler;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Model tree view model interface.
    /// </summary>
    public interface IModelTreeViewModel : ITreeViewModel, INotifyPropertyChanged, IViewModelSelector<ITreeViewItemModel>
    {
        /// <summary>
        /// Root model view model.
        /// </summary>
        ModelViewModel Root { get; }

        /// <summary>
        /// Insert new model in tree.
        /// </summary>
        /// <param name="model">Model to insert.</param>
        ModelViewModel Insert(Model model);

        /// <summary>
        /// Insert new classifier in tree.
        /// </summary>
        /// <param name="classifier">Classifier to insert.</param>
        ClassifierViewModel Insert(Classifier classifier);

        /// <summary>
        /// Show property viewer command event.
        /// </summary>
        ICommand ShowPropertyViewCommand { get; }
    }
}
