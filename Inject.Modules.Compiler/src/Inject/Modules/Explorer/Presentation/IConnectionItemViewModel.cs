/*
 * Contract for a connection entry in the explorer, exposing separate modify, create and remove
 * commands for views to bind.
 */
using Framework.Presentation;
using System.Windows.Input;

namespace Inject.Modules.Explorer.Presentation
{
    public interface IConnectionItemViewModel : IViewModel
    {
        ICommand ModifyCommand { get; }
        ICommand CreateCommand { get; }
        ICommand RemoveCommand { get; }
    }
}
