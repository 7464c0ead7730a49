using System.Windows.Input;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Model tree of a transform phase; the selected node can be opened and its properties shown.
    /// </summary>
    public interface ITransformModelTreeViewModel : ITreeViewModel
    {
        ICommand ShowPropertyViewCommand { get; }
        ICommand OpenCurrentCommand { get; }
    }
}
