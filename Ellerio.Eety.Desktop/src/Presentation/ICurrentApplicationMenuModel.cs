/*
 * Commands for an application menu's new, open, save and save-as entries, exposed as ICommand for
 * binding.
 */
using System.Windows.Input;

namespace Ellerio.Eety.Desktop.Presentation
{
    public interface ICurrentApplicationMenuModel
    {
        ICommand NewCommand { get; }

        ICommand OpenCommand { get; }

        ICommand SaveCommand { get; }

        ICommand SaveAsCommand { get; }
    }
}
