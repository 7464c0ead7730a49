/*
 * Non-generic contract for a transform model tree item, letting views bind its icon, add and
 * remove transform commands, property view command and toolbar without knowing the target type.
 */
using Framework.Interactivity;
using Framework.Presentation;
using System.Windows.Input;

namespace Inject.Modules.Compiler.Presentation
{
    public interface ITransformModelTreeViewItemModel : IViewModel
    {
        string IconPackUri { get; }
        ICommand AddTransformCommand { get; }
        ICommand ShowPropertyViewCommand { get; }

        ICommand RemoveTransformCommand { get; }

        CommandItemCollection<object> Toolbar { get; }
    }
}
