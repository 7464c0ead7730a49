using System.Windows.Input;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Node listing an application's connections.
    /// </summary>
    public interface IConnectionGroupViewModel : ITreeViewItemModel
    {
        ICommand AddCommand { get; }
    }
}
