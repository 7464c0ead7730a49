using System.Windows.Input;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Model tree of a transform phase; the selected node's properties can be shown.
    /// </summary>
    public interface ITransformModelTreeViewModel : ITreeViewModel
    {
        ICommand ShowPropertyViewCommand { get; }
    }
}
